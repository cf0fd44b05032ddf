namespace Renlabex.Omega
{
    partial class frmPreviousClaims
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreviousClaims));
            this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
            this.focusArea2 = new Renlabex.Omega.Controls.FocusArea();
            this.cmdAllocationReport = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.lstClaims = new Renlabex.Controls.RenlabexGrid();
            this.pnlScreen.SuspendLayout();
            this.focusArea2.SuspendLayout();
            this.focusArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.focusArea2);
            this.pnlScreen.Controls.Add(this.focusArea1);
            this.pnlScreen.Controls.Add(this.label1);
            this.pnlScreen.Controls.Add(this.infoImage1);
            this.pnlScreen.Controls.Add(this.lstClaims);
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.HelpTopic = "";
            this.pnlScreen.Icon = Renlabex.Omega.Properties.Resources.form_blue_24_shadow;
            this.pnlScreen.Location = new System.Drawing.Point(0, 0);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Previous Claims";
            this.pnlScreen.SecurityCode = "Finance\\Gift Aid\\View";
            this.pnlScreen.Size = new System.Drawing.Size(618, 328);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 0;
            // 
            // focusArea2
            // 
            this.focusArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea2.BackColor = System.Drawing.Color.Transparent;
            this.focusArea2.BarColor = System.Drawing.Color.Teal;
            this.focusArea2.Controls.Add(this.cmdAllocationReport);
            this.focusArea2.Controls.Add(this.label3);
            this.focusArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea2.Icon = Renlabex.Omega.Properties.Resources.document_ok_24_shadow;
            this.focusArea2.Location = new System.Drawing.Point(414, 185);
            this.focusArea2.Name = "focusArea2";
            this.focusArea2.Size = new System.Drawing.Size(192, 131);
            this.focusArea2.TabIndex = 3;
            this.focusArea2.Title = "Allocation Report";
            this.focusArea2.TitleColor = System.Drawing.Color.White;
            this.focusArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdAllocationReport
            // 
            this.cmdAllocationReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAllocationReport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAllocationReport.Image = Renlabex.Omega.Properties.Resources.document_check_16_plain;
            this.cmdAllocationReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAllocationReport.Location = new System.Drawing.Point(37, 97);
            this.cmdAllocationReport.Name = "cmdAllocationReport";
            this.cmdAllocationReport.Size = new System.Drawing.Size(142, 23);
            this.cmdAllocationReport.TabIndex = 1;
            this.cmdAllocationReport.Text = "&Allocation Report";
            this.cmdAllocationReport.UseVisualStyleBackColor = true;
            this.cmdAllocationReport.Click += new System.EventHandler(this.cmdAllocationReport_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(3, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(186, 58);
            this.label3.TabIndex = 0;
            this.label3.Text = "When you receive your reclaim cheque run this report to find out how the money should be distributed.";
            // 
            // focusArea1
            // 
            this.focusArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea1.BackColor = System.Drawing.Color.Transparent;
            this.focusArea1.BarColor = System.Drawing.Color.Teal;
            this.focusArea1.Controls.Add(this.cmdPrint);
            this.focusArea1.Controls.Add(this.label2);
            this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea1.Icon = Renlabex.Omega.Properties.Resources.printer3_shadow_24;
            this.focusArea1.Location = new System.Drawing.Point(414, 65);
            this.focusArea1.Name = "focusArea1";
            this.focusArea1.Size = new System.Drawing.Size(192, 114);
            this.focusArea1.TabIndex = 3;
            this.focusArea1.Title = "Reprint a Claim";
            this.focusArea1.TitleColor = System.Drawing.Color.White;
            this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPrint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdPrint.Image = Renlabex.Omega.Properties.Resources.printer3_plain_16;
            this.cmdPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPrint.Location = new System.Drawing.Point(95, 82);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(84, 23);
            this.cmdPrint.TabIndex = 1;
            this.cmdPrint.Text = "&Print";
            this.cmdPrint.UseVisualStyleBackColor = true;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(3, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(186, 44);
            this.label2.TabIndex = 0;
            this.label2.Text = "Select a claim from the list and press 'Print'.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(333, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Below you will find a list of Gift Aid claims previously raised by Omega.";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 43);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 1;
            this.infoImage1.Tooltip = "";
            // 
            // lstClaims
            // 
            this.lstClaims.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstClaims.BackColor = System.Drawing.Color.White;
            this.lstClaims.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstClaims.BorderWidth = 1;
            this.lstClaims.DefaultColumnWidth = 100;
            this.lstClaims.DefaultRowHeight = 18;
            this.lstClaims.EmptyMessage = "No Previous Gift Aid Claims";
            this.lstClaims.FireEvents = true;
            this.lstClaims.GridBehaviour = null;
            this.lstClaims.HeadingHeight = 18;
            this.lstClaims.Location = new System.Drawing.Point(12, 65);
            this.lstClaims.Name = "lstClaims";
            this.lstClaims.PrintColumnWidths = "";
            this.lstClaims.PrintLandscape = false;
            this.lstClaims.PrintTitle = "Untitled";
            this.lstClaims.SelectedIndex = -1;
            this.lstClaims.SelectedValue = null;
            this.lstClaims.Size = new System.Drawing.Size(396, 251);
            this.lstClaims.SortColumn = null;
            this.lstClaims.SortDirection = true;
            this.lstClaims.TabIndex = 0;
            this.lstClaims.VScrollPosition = 0;
            // 
            // frmPreviousClaims
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 328);
            this.Controls.Add(this.pnlScreen);
            this.Name = "frmPreviousClaims";
            this.Text = "Previous Claims";
            this.pnlScreen.ResumeLayout(false);
            this.pnlScreen.PerformLayout();
            this.focusArea2.ResumeLayout(false);
            this.focusArea1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public Renlabex.Omega.Controls.ScreenPanel pnlScreen;
        private Renlabex.Omega.Controls.FocusArea focusArea2;
        private Renlabex.Omega.Controls.FocusArea focusArea1;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private Renlabex.Controls.RenlabexGrid lstClaims;
        private System.Windows.Forms.Button cmdAllocationReport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdPrint;
        private System.Windows.Forms.Label label2;
    }
}
