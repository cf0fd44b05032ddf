namespace Renlabex.Omega.Accounts.Reports
{
    partial class FundIncomeExpense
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FundIncomeExpense));
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbSelectedFunds = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.dateRangeSetting1 = new Renlabex.Omega.Controls.DateRangeSetting();
            this.lblFundLabel = new System.Windows.Forms.Label();
            this.lstFunds = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbfc = new System.Windows.Forms.RadioButton();
            this.rbfn = new System.Windows.Forms.RadioButton();
            this.rbnfn = new System.Windows.Forms.RadioButton();
            this.rbtl = new System.Windows.Forms.RadioButton();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.groupBox1);
            this.groupBoxArea1.Controls.Add(this.lstFunds);
            this.groupBoxArea1.Controls.Add(this.lblFundLabel);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.rbSelectedFunds);
            this.groupBoxArea1.Controls.Add(this.rbAll);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.dateRangeSetting1);
            this.groupBoxArea1.Size = new System.Drawing.Size(490, 405);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(490, 405);
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Fund Income and Expense Report";
            this.screenPanel1.Size = new System.Drawing.Size(505, 454);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 454);
            this.pnlButtonBar.Size = new System.Drawing.Size(505, 50);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(403, 27);
            this.label3.TabIndex = 13;
            this.label3.Text = "This report shows a breakdown of the income and expense for each fund, based on th" +
                "e date selection below.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Date Range:";
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(23, 310);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(68, 17);
            this.rbAll.TabIndex = 14;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "All Funds";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // rbSelectedFunds
            // 
            this.rbSelectedFunds.AutoSize = true;
            this.rbSelectedFunds.Location = new System.Drawing.Point(23, 335);
            this.rbSelectedFunds.Name = "rbSelectedFunds";
            this.rbSelectedFunds.Size = new System.Drawing.Size(99, 17);
            this.rbSelectedFunds.TabIndex = 15;
            this.rbSelectedFunds.Text = "Selected Funds";
            this.rbSelectedFunds.UseVisualStyleBackColor = true;
            this.rbSelectedFunds.CheckedChanged += new System.EventHandler(this.rbSelectedFunds_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 287);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Fund selection:";
            // 
            // dateRangeSetting1
            // 
            this.dateRangeSetting1.DateValues = ((Renlabex.Omega.Controls.DateRangeValues)(resources.GetObject("dateRangeSetting1.DateValues")));
            this.dateRangeSetting1.EndDate = new System.DateTime(2007, 11, 21, 0, 0, 0, 0);
            this.dateRangeSetting1.Location = new System.Drawing.Point(4, 89);
            this.dateRangeSetting1.Name = "dateRangeSetting1";
            this.dateRangeSetting1.Size = new System.Drawing.Size(420, 32);
            this.dateRangeSetting1.StartDate = new System.DateTime(2007, 11, 21, 0, 0, 0, 0);
            this.dateRangeSetting1.TabIndex = 11;
            // 
            // lblFundLabel
            // 
            this.lblFundLabel.Location = new System.Drawing.Point(306, 311);
            this.lblFundLabel.Name = "lblFundLabel";
            this.lblFundLabel.Size = new System.Drawing.Size(129, 57);
            this.lblFundLabel.TabIndex = 18;
            this.lblFundLabel.Text = "Put a tick in the box of each fund you want to report on";
            this.lblFundLabel.Visible = false;
            // 
            // lstFunds
            // 
            this.lstFunds.FormattingEnabled = true;
            this.lstFunds.Location = new System.Drawing.Point(135, 313);
            this.lstFunds.Name = "lstFunds";
            this.lstFunds.Size = new System.Drawing.Size(165, 79);
            this.lstFunds.TabIndex = 19;
            this.lstFunds.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtl);
            this.groupBox1.Controls.Add(this.rbnfn);
            this.groupBox1.Controls.Add(this.rbfn);
            this.groupBox1.Controls.Add(this.rbfc);
            this.groupBox1.Location = new System.Drawing.Point(12, 132);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(436, 143);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report Type";
            // 
            // rbfc
            // 
            this.rbfc.AutoSize = true;
            this.rbfc.Checked = true;
            this.rbfc.Location = new System.Drawing.Point(26, 36);
            this.rbfc.Name = "rbfc";
            this.rbfc.Size = new System.Drawing.Size(163, 17);
            this.rbfc.TabIndex = 0;
            this.rbfc.TabStop = true;
            this.rbfc.Text = "Summary By Fund Categories";
            this.rbfc.UseVisualStyleBackColor = true;
            // 
            // rbfn
            // 
            this.rbfn.AutoSize = true;
            this.rbfn.Location = new System.Drawing.Point(26, 59);
            this.rbfn.Name = "rbfn";
            this.rbfn.Size = new System.Drawing.Size(146, 17);
            this.rbfn.TabIndex = 0;
            this.rbfn.Text = "Summary By Fund Names";
            this.rbfn.UseVisualStyleBackColor = true;
            // 
            // rbnfn
            // 
            this.rbnfn.AutoSize = true;
            this.rbnfn.Location = new System.Drawing.Point(26, 82);
            this.rbnfn.Name = "rbnfn";
            this.rbnfn.Size = new System.Drawing.Size(146, 17);
            this.rbnfn.TabIndex = 0;
            this.rbnfn.Text = "Nominals By Fund Names";
            this.rbnfn.UseVisualStyleBackColor = true;
            // 
            // rbtl
            // 
            this.rbtl.AutoSize = true;
            this.rbtl.Location = new System.Drawing.Point(26, 105);
            this.rbtl.Name = "rbtl";
            this.rbtl.Size = new System.Drawing.Size(100, 17);
            this.rbtl.TabIndex = 0;
            this.rbtl.Text = "Transaction List";
            this.rbtl.UseVisualStyleBackColor = true;
            // 
            // FundIncomeExpense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(505, 504);
            this.Name = "FundIncomeExpense";
            this.ReportText = "Fund Income and Expense Report";
            this.Text = "Fund Income and Expense Report";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

 
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbSelectedFunds;
        private System.Windows.Forms.RadioButton rbAll;
        private Renlabex.Omega.Controls.DateRangeSetting dateRangeSetting1;
        private System.Windows.Forms.Label lblFundLabel;
        private System.Windows.Forms.CheckedListBox lstFunds;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtl;
        private System.Windows.Forms.RadioButton rbnfn;
        private System.Windows.Forms.RadioButton rbfn;
        private System.Windows.Forms.RadioButton rbfc;
    }
}
