namespace Renlabex.Omega
{
    partial class IndividualConsent
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkConsent = new System.Windows.Forms.CheckBox();
            this.lblConsentItem = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkConsent
            // 
            this.chkConsent.Location = new System.Drawing.Point(6, 4);
            this.chkConsent.Name = "chkConsent";
            this.chkConsent.Size = new System.Drawing.Size(15, 14);
            this.chkConsent.TabIndex = 0;
            this.chkConsent.UseVisualStyleBackColor = true;
            this.chkConsent.CheckedChanged += new System.EventHandler(this.chkConsent_CheckedChanged);
            // 
            // lblConsentItem
            // 
            this.lblConsentItem.AutoSize = true;
            this.lblConsentItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConsentItem.Location = new System.Drawing.Point(30, 4);
            this.lblConsentItem.Name = "lblConsentItem";
            this.lblConsentItem.Size = new System.Drawing.Size(35, 13);
            this.lblConsentItem.TabIndex = 1;
            this.lblConsentItem.Text = "label1";
            // 
            // IndividualConsent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblConsentItem);
            this.Controls.Add(this.chkConsent);
            this.Name = "IndividualConsent";
            this.Size = new System.Drawing.Size(215, 23);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox chkConsent;
        private System.Windows.Forms.Label lblConsentItem;
    }
}
