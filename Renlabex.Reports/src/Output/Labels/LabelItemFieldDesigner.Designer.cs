namespace Renlabex.Reports.Output.Labels {
    partial class LabelItemFieldDesigner {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelItemFieldDesigner));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbFieldName = new Renlabex.Controls.ComboTree();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtWhenBlank = new System.Windows.Forms.TextBox();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.helpButton2 = new Renlabex.Controls.HelpButton();
            this.helpButton3 = new Renlabex.Controls.HelpButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select a Field:";
            // 
            // cmbFieldName
            // 
            this.cmbFieldName.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFieldName.Location = new System.Drawing.Point(83, 3);
            this.cmbFieldName.MaximumSize = new System.Drawing.Size(10000, 21);
            this.cmbFieldName.Name = "cmbFieldName";
            this.cmbFieldName.SelectedNode = null;
            this.cmbFieldName.SelectedValue = "";
            this.cmbFieldName.SelectNullTags = true;
            this.cmbFieldName.Size = new System.Drawing.Size(186, 21);
            this.cmbFieldName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Prefix:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Suffix:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "When Blank:";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(83, 31);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(155, 20);
            this.txtPrefix.TabIndex = 1;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(83, 54);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(155, 20);
            this.txtSuffix.TabIndex = 2;
            // 
            // txtWhenBlank
            // 
            this.txtWhenBlank.Location = new System.Drawing.Point(83, 77);
            this.txtWhenBlank.Name = "txtWhenBlank";
            this.txtWhenBlank.Size = new System.Drawing.Size(155, 20);
            this.txtWhenBlank.TabIndex = 3;
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "The text in this prefix box will be prepended to your field\'s value, but only if " +
    "that value isn\'t blank. e.g. \"District: \"";
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(244, 33);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 4;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // helpButton2
            // 
            this.helpButton2.BackColor = System.Drawing.Color.Transparent;
            this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.ButtonText = "";
            this.helpButton2.HelpText = "The text in this suffix box will be appended to your field\'s value, but only if t" +
    "hat value isn\'t blank.";
            this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
            this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
            this.helpButton2.Location = new System.Drawing.Point(244, 56);
            this.helpButton2.Name = "helpButton2";
            this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton2.Size = new System.Drawing.Size(16, 16);
            this.helpButton2.TabIndex = 4;
            this.helpButton2.TabStop = false;
            this.helpButton2.Tooltip = "";
            // 
            // helpButton3
            // 
            this.helpButton3.BackColor = System.Drawing.Color.Transparent;
            this.helpButton3.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.ButtonText = "";
            this.helpButton3.HelpText = "When the value of the field is blank for any label the contents of this box will" +
    " be output in it\'s place. e.g. \"N/A\"";
            this.helpButton3.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOff")));
            this.helpButton3.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOn")));
            this.helpButton3.Location = new System.Drawing.Point(244, 78);
            this.helpButton3.Name = "helpButton3";
            this.helpButton3.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton3.Size = new System.Drawing.Size(16, 16);
            this.helpButton3.TabIndex = 4;
            this.helpButton3.TabStop = false;
            this.helpButton3.Tooltip = "";
            // 
            // LabelItemFieldDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.helpButton3);
            this.Controls.Add(this.helpButton2);
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.txtWhenBlank);
            this.Controls.Add(this.txtSuffix);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbFieldName);
            this.Controls.Add(this.label1);
            this.Name = "LabelItemFieldDesigner";
            this.Size = new System.Drawing.Size(272, 106);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.ComboTree cmbFieldName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtWhenBlank;
        private Renlabex.Controls.HelpButton helpButton1;
        private Renlabex.Controls.HelpButton helpButton2;
        private Renlabex.Controls.HelpButton helpButton3;
    }
}
