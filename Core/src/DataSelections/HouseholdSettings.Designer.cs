namespace Renlabex.Omega.DataSelections
{
    partial class HouseholdSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HouseholdSettings));
            this.chkGroupByAddress = new System.Windows.Forms.CheckBox();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkGroupByAddress
            // 
            this.chkGroupByAddress.AutoSize = true;
            this.chkGroupByAddress.Location = new System.Drawing.Point(40, 89);
            this.chkGroupByAddress.Name = "chkGroupByAddress";
            this.chkGroupByAddress.Size = new System.Drawing.Size(110, 17);
            this.chkGroupByAddress.TabIndex = 0;
            this.chkGroupByAddress.Text = "Group by Address";
            this.chkGroupByAddress.UseVisualStyleBackColor = true;
            // 
            // ideaImage1
            // 
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(15, 34);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 1;
            this.ideaImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(37, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(244, 27);
            this.label1.TabIndex = 2;
            this.label1.Text = "If there is more than 1 family at the same address you can group these into one household.";
            // 
            // HouseholdSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ideaImage1);
            this.Controls.Add(this.chkGroupByAddress);
            this.Name = "HouseholdSettings";
            this.Size = new System.Drawing.Size(296, 167);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkGroupByAddress;
        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private System.Windows.Forms.Label label1;
    }
}
