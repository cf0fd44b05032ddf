namespace Renlabex.Omega
{
    public partial class frmTransactionListingByFund
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransactionListingByFund));
            this.label3 = new System.Windows.Forms.Label();
            this.lifeBeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
            this.cmdAdvanced = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateRangeSetting1 = new Renlabex.Omega.Controls.DateRangeSetting();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.lifeBeltImage1);
            this.groupBoxArea1.Controls.Add(this.cmdAdvanced);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.dateRangeSetting1);
            this.groupBoxArea1.Size = new System.Drawing.Size(438, 158);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(438, 158);
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Transaction Listing";
            this.screenPanel1.Size = new System.Drawing.Size(453, 207);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 207);
            this.pnlButtonBar.Size = new System.Drawing.Size(453, 50);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(372, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "This report shows all the transactions matching the criteria you have selected.";
            // 
            // lifeBeltImage1
            // 
            this.lifeBeltImage1.BackColor = System.Drawing.Color.Transparent;
            this.lifeBeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifeBeltImage1.Image")));
            this.lifeBeltImage1.Location = new System.Drawing.Point(18, 128);
            this.lifeBeltImage1.Name = "lifeBeltImage1";
            this.lifeBeltImage1.Size = new System.Drawing.Size(16, 16);
            this.lifeBeltImage1.TabIndex = 10;
            this.lifeBeltImage1.Tooltip = "";
            // 
            // cmdAdvanced
            // 
            this.cmdAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAdvanced.Image = global::Renlabex.Omega.Properties.Resources.gear_shadow_16;
            this.cmdAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAdvanced.Location = new System.Drawing.Point(268, 123);
            this.cmdAdvanced.Name = "cmdAdvanced";
            this.cmdAdvanced.Size = new System.Drawing.Size(132, 23);
            this.cmdAdvanced.TabIndex = 9;
            this.cmdAdvanced.Text = "    Advanced Options";
            this.cmdAdvanced.UseVisualStyleBackColor = true;
            this.cmdAdvanced.Click += new System.EventHandler(this.cmdAdvanced_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Date Range:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "For more advanced search features click here";
            // 
            // dateRangeSetting1
            // 
            this.dateRangeSetting1.DateValues = ((Renlabex.Omega.Controls.DateRangeValues)(resources.GetObject("dateRangeSetting1.DateValues")));
            this.dateRangeSetting1.EndDate = new System.DateTime(2007, 7, 17, 0, 0, 0, 0);
            this.dateRangeSetting1.Location = new System.Drawing.Point(8, 78);
            this.dateRangeSetting1.Name = "dateRangeSetting1";
            this.dateRangeSetting1.Size = new System.Drawing.Size(408, 32);
            this.dateRangeSetting1.StartDate = new System.DateTime(2007, 7, 17, 0, 0, 0, 0);
            this.dateRangeSetting1.TabIndex = 6;
            // 
            // frmTransactionListingByFund
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(453, 257);
            this.Name = "frmTransactionListingByFund";
            this.ReportText = "Transaction Listing";
            this.Text = "Transaction Listing";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Windows Form Designer generated code

        #endregion

        private System.Windows.Forms.Label label3;
        private Renlabex.Controls.IconImages.LifebeltImage lifeBeltImage1;
        private System.Windows.Forms.Button cmdAdvanced;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Renlabex.Omega.Controls.DateRangeSetting dateRangeSetting1;
    }
}
