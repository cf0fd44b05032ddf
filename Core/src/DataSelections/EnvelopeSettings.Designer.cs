namespace Renlabex.Omega.DataSelections
{
    partial class EnvelopeSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnvelopeSettings));
            this.chkPending = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rdAllocated = new System.Windows.Forms.RadioButton();
            this.rdUnallocated = new System.Windows.Forms.RadioButton();
            this.rdBoth = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.SuspendLayout();
            // 
            // chkPending
            // 
            this.chkPending.AutoSize = true;
            this.chkPending.Location = new System.Drawing.Point(19, 68);
            this.chkPending.Name = "chkPending";
            this.chkPending.Size = new System.Drawing.Size(198, 17);
            this.chkPending.TabIndex = 0;
            this.chkPending.Text = "Include Pending Envelope Transfers";
            this.chkPending.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(41, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(244, 40);
            this.label1.TabIndex = 1;
            this.label1.Text = "Checking this will include any changes stored in the \'transfer to\' column in Envel" +
                "ope Management.";
            // 
            // rdAllocated
            // 
            this.rdAllocated.AutoSize = true;
            this.rdAllocated.Location = new System.Drawing.Point(19, 142);
            this.rdAllocated.Name = "rdAllocated";
            this.rdAllocated.Size = new System.Drawing.Size(122, 17);
            this.rdAllocated.TabIndex = 3;
            this.rdAllocated.TabStop = true;
            this.rdAllocated.Text = "Allocated Envelopes";
            this.rdAllocated.UseVisualStyleBackColor = true;
            // 
            // rdUnallocated
            // 
            this.rdUnallocated.AutoSize = true;
            this.rdUnallocated.Location = new System.Drawing.Point(19, 165);
            this.rdUnallocated.Name = "rdUnallocated";
            this.rdUnallocated.Size = new System.Drawing.Size(135, 17);
            this.rdUnallocated.TabIndex = 4;
            this.rdUnallocated.TabStop = true;
            this.rdUnallocated.Text = "Unallocated Envelopes";
            this.rdUnallocated.UseVisualStyleBackColor = true;
            // 
            // rdBoth
            // 
            this.rdBoth.AutoSize = true;
            this.rdBoth.Location = new System.Drawing.Point(19, 188);
            this.rdBoth.Name = "rdBoth";
            this.rdBoth.Size = new System.Drawing.Size(47, 17);
            this.rdBoth.TabIndex = 5;
            this.rdBoth.TabStop = true;
            this.rdBoth.Text = "Both";
            this.rdBoth.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Show:";
            // 
            // ideaImage1
            // 
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(19, 25);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 2;
            this.ideaImage1.Tooltip = "";
            // 
            // EnvelopeSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rdBoth);
            this.Controls.Add(this.rdUnallocated);
            this.Controls.Add(this.rdAllocated);
            this.Controls.Add(this.ideaImage1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkPending);
            this.Name = "EnvelopeSettings";
            this.Size = new System.Drawing.Size(319, 209);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkPending;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private System.Windows.Forms.RadioButton rdAllocated;
        private System.Windows.Forms.RadioButton rdUnallocated;
        private System.Windows.Forms.RadioButton rdBoth;
        private System.Windows.Forms.Label label2;
    }
}
