using Renlabex.Omega.Properties;

namespace Renlabex.Omega
{
    partial class frmConnectionSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private Renlabex.Controls.GroupBoxArea pnlConnectionSettings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbConnectionTypes;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        private Renlabex.Omega.Controls.ConnectionSettings.ConnectionSettingsBase conBase;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbConnectionTypes = new System.Windows.Forms.ComboBox();
            this.pnlConnectionSettings = new Renlabex.Controls.GroupBoxArea();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.pnlConnectionSettings);
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.ScreenName = "Connection Settings";
            this.screenPanel1.Size = new System.Drawing.Size(411, 150);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 150);
            this.pnlButtonBar.Size = new System.Drawing.Size(411, 50);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.txtName);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.cmbConnectionTypes);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(12, 51);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(384, 86);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Connection Details";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(136, 28);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(215, 20);
            this.txtName.TabIndex = 3;
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Connection Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Connection Type";
            // 
            // cmbConnectionTypes
            // 
            this.cmbConnectionTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnectionTypes.FormattingEnabled = true;
            this.cmbConnectionTypes.Location = new System.Drawing.Point(136, 52);
            this.cmbConnectionTypes.Name = "cmbConnectionTypes";
            this.cmbConnectionTypes.Size = new System.Drawing.Size(215, 21);
            this.cmbConnectionTypes.TabIndex = 2;
            // 
            // pnlConnectionSettings
            // 
            this.pnlConnectionSettings.BackColor = System.Drawing.Color.White;
            this.pnlConnectionSettings.BarColor = System.Drawing.Color.DarkRed;
            this.pnlConnectionSettings.DisabledBarColor = System.Drawing.Color.Transparent;
            this.pnlConnectionSettings.Highlighted = false;
            this.pnlConnectionSettings.Location = new System.Drawing.Point(12, 143);
            this.pnlConnectionSettings.Name = "pnlConnectionSettings";
            this.pnlConnectionSettings.Size = new System.Drawing.Size(384, 100);
            this.pnlConnectionSettings.TabIndex = 1;
            this.pnlConnectionSettings.Title = "Connection Settings";
            this.pnlConnectionSettings.TitleColor = System.Drawing.Color.White;
            this.pnlConnectionSettings.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pnlConnectionSettings.Visible = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Image = Resources.check_16_plain;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(213, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 28);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "   &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = Resources.delete_plain_16;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(307, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(92, 28);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "   &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 200);
            this.Name = "frmConnectionSettings";
            this.Text = "Connection Settings";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructor

        private string instanceName = "";

        #endregion

    }
}
