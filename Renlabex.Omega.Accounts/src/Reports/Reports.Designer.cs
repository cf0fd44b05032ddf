namespace Renlabex.Omega.Accounts.Reports
{
    partial class Reports
    {
        private Renlabex.Controls.ImageButton cmdStatement;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.ImageButton cmdTrialBalance;
        private Renlabex.Controls.ImageButton cmdBalanceSheet;
        private Renlabex.Controls.ImageButton cmdChartOfAccounts;
        private Renlabex.Controls.ImageButton cmdStatistical;
        private Renlabex.Controls.ImageButton cmdTransactions;
        private Renlabex.Controls.ImageButton cmdBankReconcile;
        private Renlabex.Controls.ImageButton imageButton1;
        private System.Windows.Forms.Panel panel1;
        private Renlabex.Controls.ImageButton cmdMonthlyTotals;
        private Renlabex.Controls.ImageButton cmdCashInHand;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdMonthlyTotals = new Renlabex.Controls.ImageButton();
			this.imageButton1 = new Renlabex.Controls.ImageButton();
			this.cmdBankReconcile = new Renlabex.Controls.ImageButton();
			this.cmdTransactions = new Renlabex.Controls.ImageButton();
			this.cmdStatistical = new Renlabex.Controls.ImageButton();
			this.cmdChartOfAccounts = new Renlabex.Controls.ImageButton();
			this.cmdBalanceSheet = new Renlabex.Controls.ImageButton();
			this.cmdTrialBalance = new Renlabex.Controls.ImageButton();
			this.cmdStatement = new Renlabex.Controls.ImageButton();
			this.cmdCashInHand = new Renlabex.Controls.ImageButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(257, 18);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select a report from the following options:";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.cmdCashInHand);
			this.panel1.Controls.Add(this.cmdMonthlyTotals);
			this.panel1.Controls.Add(this.imageButton1);
			this.panel1.Controls.Add(this.cmdBankReconcile);
			this.panel1.Controls.Add(this.cmdTransactions);
			this.panel1.Controls.Add(this.cmdStatistical);
			this.panel1.Controls.Add(this.cmdChartOfAccounts);
			this.panel1.Controls.Add(this.cmdBalanceSheet);
			this.panel1.Controls.Add(this.cmdTrialBalance);
			this.panel1.Controls.Add(this.cmdStatement);
			this.panel1.Location = new System.Drawing.Point(19, 42);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(860, 548);
			this.panel1.TabIndex = 9;
			// 
			// cmdMonthlyTotals
			// 
			this.cmdMonthlyTotals.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmdMonthlyTotals.BackColor = System.Drawing.Color.Lavender;
			this.cmdMonthlyTotals.BorderColor = System.Drawing.Color.SlateGray;
			this.cmdMonthlyTotals.ButtonText = "Monthly Totals Report";
			this.cmdMonthlyTotals.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.calendar_48_shadow;
			this.cmdMonthlyTotals.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.calendar_48_plain;
			this.cmdMonthlyTotals.Location = new System.Drawing.Point(440, 218);
			this.cmdMonthlyTotals.Name = "cmdMonthlyTotals";
			this.cmdMonthlyTotals.RollBorderColor = System.Drawing.Color.SlateGray;
			this.cmdMonthlyTotals.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdMonthlyTotals.Size = new System.Drawing.Size(329, 62);
			this.cmdMonthlyTotals.TabIndex = 8;
			this.cmdMonthlyTotals.Tooltip = "";
			this.cmdMonthlyTotals.Click += new System.EventHandler(this.cmdMonthlyTotals_Click);
			// 
			// imageButton1
			// 
			this.imageButton1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.imageButton1.BackColor = System.Drawing.Color.Lavender;
			this.imageButton1.BorderColor = System.Drawing.Color.SlateGray;
			this.imageButton1.ButtonText = "Fund Income & Expense Report";
			this.imageButton1.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.money2_edit_shadow_48;
			this.imageButton1.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.money2_edit_plain_48;
			this.imageButton1.Location = new System.Drawing.Point(440, 150);
			this.imageButton1.Name = "imageButton1";
			this.imageButton1.RollBorderColor = System.Drawing.Color.SlateGray;
			this.imageButton1.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.imageButton1.Size = new System.Drawing.Size(329, 62);
			this.imageButton1.TabIndex = 8;
			this.imageButton1.Tooltip = "";
			this.imageButton1.Click += new System.EventHandler(this.button1_Click);
			// 
			// cmdBankReconcile
			// 
			this.cmdBankReconcile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmdBankReconcile.BackColor = System.Drawing.Color.Lavender;
			this.cmdBankReconcile.BorderColor = System.Drawing.Color.SlateGray;
			this.cmdBankReconcile.ButtonText = "Bank Reconcile Report";
			this.cmdBankReconcile.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.document_ok_shadow_48;
			this.cmdBankReconcile.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.document_ok_plain_48;
			this.cmdBankReconcile.Location = new System.Drawing.Point(440, 82);
			this.cmdBankReconcile.Name = "cmdBankReconcile";
			this.cmdBankReconcile.RollBorderColor = System.Drawing.Color.SlateGray;
			this.cmdBankReconcile.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdBankReconcile.Size = new System.Drawing.Size(329, 62);
			this.cmdBankReconcile.TabIndex = 7;
			this.cmdBankReconcile.Tooltip = "";
			this.cmdBankReconcile.Click += new System.EventHandler(this.button2_Click);
			// 
			// cmdTransactions
			// 
			this.cmdTransactions.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmdTransactions.BackColor = System.Drawing.Color.Lavender;
			this.cmdTransactions.BorderColor = System.Drawing.Color.SlateGray;
			this.cmdTransactions.ButtonText = "Transactions History";
			this.cmdTransactions.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.history2_shadow_48;
			this.cmdTransactions.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.history2_48_plain;
			this.cmdTransactions.Location = new System.Drawing.Point(440, 14);
			this.cmdTransactions.Name = "cmdTransactions";
			this.cmdTransactions.RollBorderColor = System.Drawing.Color.SlateGray;
			this.cmdTransactions.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdTransactions.Size = new System.Drawing.Size(329, 62);
			this.cmdTransactions.TabIndex = 6;
			this.cmdTransactions.Tooltip = "";
			this.cmdTransactions.Click += new System.EventHandler(this.button3_Click);
			// 
			// cmdStatistical
			// 
			this.cmdStatistical.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmdStatistical.BackColor = System.Drawing.Color.Lavender;
			this.cmdStatistical.BorderColor = System.Drawing.Color.SlateGray;
			this.cmdStatistical.ButtonText = "Statistical Return";
			this.cmdStatistical.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.form_blue_48_shadow;
			this.cmdStatistical.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.form_blue_48_plain;
			this.cmdStatistical.Location = new System.Drawing.Point(105, 286);
			this.cmdStatistical.Name = "cmdStatistical";
			this.cmdStatistical.RollBorderColor = System.Drawing.Color.SlateGray;
			this.cmdStatistical.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdStatistical.Size = new System.Drawing.Size(329, 62);
			this.cmdStatistical.TabIndex = 2;
			this.cmdStatistical.Tooltip = "";
			this.cmdStatistical.Click += new System.EventHandler(this.cmdStatistical_Click);
			// 
			// cmdChartOfAccounts
			// 
			this.cmdChartOfAccounts.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmdChartOfAccounts.BackColor = System.Drawing.Color.Lavender;
			this.cmdChartOfAccounts.BorderColor = System.Drawing.Color.SlateGray;
			this.cmdChartOfAccounts.ButtonText = "Chart of Accounts";
			this.cmdChartOfAccounts.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.address_book_48_shadow;
			this.cmdChartOfAccounts.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.address_book_48_plain;
			this.cmdChartOfAccounts.Location = new System.Drawing.Point(105, 218);
			this.cmdChartOfAccounts.Name = "cmdChartOfAccounts";
			this.cmdChartOfAccounts.RollBorderColor = System.Drawing.Color.SlateGray;
			this.cmdChartOfAccounts.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdChartOfAccounts.Size = new System.Drawing.Size(329, 62);
			this.cmdChartOfAccounts.TabIndex = 0;
			this.cmdChartOfAccounts.Tooltip = "";
			this.cmdChartOfAccounts.Click += new System.EventHandler(this.cmdChartOfAccounts_Click);
			// 
			// cmdBalanceSheet
			// 
			this.cmdBalanceSheet.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmdBalanceSheet.BackColor = System.Drawing.Color.Lavender;
			this.cmdBalanceSheet.BorderColor = System.Drawing.Color.SlateGray;
			this.cmdBalanceSheet.ButtonText = "Balance Sheet";
			this.cmdBalanceSheet.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.scales_48_shadow;
			this.cmdBalanceSheet.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.scales_48_plain;
			this.cmdBalanceSheet.Location = new System.Drawing.Point(105, 150);
			this.cmdBalanceSheet.Name = "cmdBalanceSheet";
			this.cmdBalanceSheet.RollBorderColor = System.Drawing.Color.SlateGray;
			this.cmdBalanceSheet.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdBalanceSheet.Size = new System.Drawing.Size(329, 62);
			this.cmdBalanceSheet.TabIndex = 0;
			this.cmdBalanceSheet.Tooltip = "";
			this.cmdBalanceSheet.Click += new System.EventHandler(this.cmdBalanceSheet_Click);
			// 
			// cmdTrialBalance
			// 
			this.cmdTrialBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmdTrialBalance.BackColor = System.Drawing.Color.Lavender;
			this.cmdTrialBalance.BorderColor = System.Drawing.Color.SlateGray;
			this.cmdTrialBalance.ButtonText = "Trial Balance";
			this.cmdTrialBalance.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.document_check_48_shadow;
			this.cmdTrialBalance.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.document_check_48_plain;
			this.cmdTrialBalance.Location = new System.Drawing.Point(105, 14);
			this.cmdTrialBalance.Name = "cmdTrialBalance";
			this.cmdTrialBalance.RollBorderColor = System.Drawing.Color.SlateGray;
			this.cmdTrialBalance.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdTrialBalance.Size = new System.Drawing.Size(329, 62);
			this.cmdTrialBalance.TabIndex = 0;
			this.cmdTrialBalance.Tooltip = "";
			this.cmdTrialBalance.Click += new System.EventHandler(this.cmdTrialBalance_Click);
			// 
			// cmdStatement
			// 
			this.cmdStatement.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmdStatement.BackColor = System.Drawing.Color.Lavender;
			this.cmdStatement.BorderColor = System.Drawing.Color.SlateGray;
			this.cmdStatement.ButtonText = "Statement of Financial Activity";
			this.cmdStatement.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.note_view_shadow_48;
			this.cmdStatement.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.note_view_plain_48;
			this.cmdStatement.Location = new System.Drawing.Point(105, 82);
			this.cmdStatement.Name = "cmdStatement";
			this.cmdStatement.RollBorderColor = System.Drawing.Color.SlateGray;
			this.cmdStatement.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdStatement.Size = new System.Drawing.Size(329, 62);
			this.cmdStatement.TabIndex = 0;
			this.cmdStatement.Tooltip = "";
			this.cmdStatement.Click += new System.EventHandler(this.cmdStatement_Click);
			// 
			// cmdCashInHand
			// 
			this.cmdCashInHand.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmdCashInHand.BackColor = System.Drawing.Color.Lavender;
			this.cmdCashInHand.BorderColor = System.Drawing.Color.SlateGray;
			this.cmdCashInHand.ButtonText = "Cash in hand";
			this.cmdCashInHand.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.calendar_48_shadow;
			this.cmdCashInHand.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.calendar_48_plain;
			this.cmdCashInHand.Location = new System.Drawing.Point(440, 286);
			this.cmdCashInHand.Name = "cmdCashInHand";
			this.cmdCashInHand.RollBorderColor = System.Drawing.Color.SlateGray;
			this.cmdCashInHand.RollOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.cmdCashInHand.Size = new System.Drawing.Size(329, 62);
			this.cmdCashInHand.TabIndex = 8;
			this.cmdCashInHand.Tooltip = "";
			this.cmdCashInHand.Click += new System.EventHandler(this.cmdCashInHand_Click);
			// 
			// Reports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.DimGray;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Name = "Reports";
			this.Size = new System.Drawing.Size(896, 601);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion
    }
}
