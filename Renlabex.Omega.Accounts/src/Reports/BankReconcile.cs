/*
 * Builds a bank reconciliation report in one of two modes chosen by radio buttons. In the first,
 * it shows transactions reconciled on a chosen earlier statement, plus those still open up to that
 * statement's date. In the second, it shows open transactions for a chosen bank within a date
 * range. The constructor fills the statement picker from tblReconcile. LaunchReport then reads the
 * picker, bank drop-down and date range, runs the journal queries, tags each row Debit or Credit,
 * lays out one or two lists and opens a print preview. The radio button handlers swap which half
 * of splitContainer2 is visible, and LaunchReport leaves its working values in the bankID and
 * statementDetails fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Reports;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.Objects.Formatting;

namespace Renlabex.Omega.Accounts.Reports
{
	using static Renlabex.Omega.Core.Managers;
    public class BankReconcile : OmegaReport
    {
        #region attribs
        /// <summary>
        /// Describes the chosen statement and is rebuilt on each LaunchReport, where it becomes the
        /// report's filter text. It stays empty when no statement row is found.
        /// </summary>
        private string statementDetails = "";
        /// <summary>
        /// Holds a ledger id, not a tblBank key. It is spliced into the journal queries to tell
        /// which side of each journal summary is the bank and which is the nominal.
        /// </summary>
        private string bankID;
        #endregion

        #region controls
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private Renlabex.Omega.Controls.DateRangeSetting dateRangeSetting1;
        private System.Windows.Forms.ComboBox cmbStatements;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbUnreconciled;
        private System.Windows.Forms.RadioButton rbPrevious;
        private Renlabex.Omega.Accounts.Controls.BanksDropDown cmbBanks;
        #endregion

        /// <summary>
        /// InitializeComponent has to run first because LoadStatements binds cmbStatements, which
        /// InitializeComponent creates.
        /// </summary>
        public BankReconcile()
        {
            InitializeComponent();
            LoadStatements();
        }

        /// <summary>
        /// Lists every reconciliation, newest first, with a combined label and reconcile_id as the
        /// value. For example, a bank named Main with statement number 12 shows as "Main - ", then
        /// the short date in the current culture, then " ( #12 )".
        /// </summary>
        private void LoadStatements()
        {
            DataTable dtReconciles = DataManager.Query(
                "SELECT reconcile_id, bank_name, reconcile_date, statement_number" +
                " FROM tblReconcile" +
                " INNER JOIN tblBank ON tblBank.bank_id = tblReconcile.bank_id" +
                " ORDER BY reconcile_date DESC");

            // This column exists only in the in-memory table and is filled row by row below.
            dtReconciles.Columns.Add("StatementDetails", typeof(String));

            foreach (DataRow dr in dtReconciles.Rows)
            {
                dr["StatementDetails"] = dr["bank_name"].ToString() + " - " + DateTime.Parse(dr["reconcile_date"].ToString()).ToShortDateString() +
                    " ( #" + dr["statement_number"].ToString() + " )";
            }

            // Display and value members are set before DataSource, so the combo binds directly to
            // the right columns.
            cmbStatements.DisplayMember = "StatementDetails";
            cmbStatements.ValueMember = "reconcile_id";
            cmbStatements.DataSource = dtReconciles;
        }

        /// <summary>
        /// Gathers the inputs, queries both transaction sets, builds the page layout and shows it
        /// in a modal preview. The preview is the only output.
        /// </summary>
        protected override void LaunchReport()
        {
            #region get bank details
            // A statement is always looked up, even in unreconciled mode. When no statement
            // exists the lookup returns no rows and the statement values stay empty.
            string statementID = cmbStatements.SelectedValue == null ? "-1" : cmbStatements.SelectedValue.ToString();
            DataTable dtBankDetails = DataManager.Query(
                "SELECT reconcile_posted, reconcile_date, bank_name, tblBank.ledger_id, statement_number FROM tblReconcile INNER JOIN tblBank ON tblBank.bank_id = tblReconcile.bank_id " +
                "WHERE reconcile_id = " + statementID);

            // When there is no statement, isPosted is false and reconcileDate is empty. bool.Parse
            // needs the column text to be True or False, which is how a boolean database value
            // prints.
            bool hasStatement = dtBankDetails.Rows.Count > 0;
            bool isPosted = hasStatement && bool.Parse(dtBankDetails.Rows[0]["reconcile_posted"].ToString());
            string reconcileDate = hasStatement ? dtBankDetails.Rows[0]["reconcile_date"].ToString() : "";

            // In previous mode the bank is the one owning the chosen statement; in unreconciled
            // mode it comes from the drop-down. The two radio buttons are exclusive, so only one
            // of these assignments runs.
            if (rbPrevious.Checked)
                bankID = dtBankDetails.Rows[0]["ledger_id"].ToString();

            if (rbUnreconciled.Checked)
                bankID = cmbBanks.LedgerID;

            statementDetails = !hasStatement ? "" : dtBankDetails.Rows[0]["bank_name"].ToString() + " - " + DateTime.Parse(dtBankDetails.Rows[0]["reconcile_date"].ToString()).ToShortDateString() +
                    " ( #" + dtBankDetails.Rows[0]["statement_number"].ToString() + " )";

            if (!isPosted && rbPrevious.Checked) //has not been posted and we are trying to run the previous reconciles
                Prompt.Alert("The reconcile you have chosen has not yet been completed. The report will show all transactions that have been reconciled, along with any unreconciled transactions up to that date", "Omega Accounts");
            #endregion

            #region get reconciled data
            // The LEFT JOIN on tblLedger picks the ledger on the far side from the bank: the
            // credit ledger when the bank is the debit ledger, and the reverse. That way
            // ledger_title names the nominal, and the rows are limited to the chosen statement.
            DataTable dtTrans = DataManager.Query(
                    "SELECT * FROM tblJournal INNER JOIN tblJournalSummary ON tblJournalSummary.journal_summary_id = tblJournal.journal_summary_id " +
                    "LEFT JOIN tblLedger ON ( tblJournalSummary.credit_ledger = tblLedger.ledger_id AND debit_ledger = " + bankID + " ) OR ( tblJournalSummary.debit_ledger = tblLedger.ledger_id AND credit_ledger = " + bankID + " ) " +
                    "LEFT JOIN tblFund ON tblFund.fund_id = tblJournalSummary.fund_id " +
                    "WHERE reconcile_id = " + statementID);

            dtTrans.Columns.Add("type", typeof(String));
            // This name has to match the TableName values given to the reconciled list and its
            // columns.
            dtTrans.TableName = "TransData";
            foreach (DataRow dr in dtTrans.Rows)
            {
                // Positive amounts are labelled Debit and everything else, zero included, Credit.
                // So 25.00 gives Debit, while -25.00 and 0 give Credit. The label carries the
                // direction because the amount formatter drops the sign.
                if (double.Parse(dr["journal_amount"].ToString()) > 0d)
                    dr["type"] = "Debit";
                else
                    dr["type"] = "Credit";
            }
            #endregion
            #region get unreconciled data
            // A reconcile_id of 0 marks a journal line not yet on any statement, and
            // tblJournal.ledger_id keeps only the bank ledger's own lines.
            string unreconsiledData =
                    "SELECT * FROM tblJournal INNER JOIN tblJournalSummary ON tblJournalSummary.journal_summary_id = tblJournal.journal_summary_id " +
                    "LEFT JOIN tblLedger ON ( tblJournalSummary.credit_ledger = tblLedger.ledger_id AND debit_ledger = " + bankID + " ) OR ( tblJournalSummary.debit_ledger = tblLedger.ledger_id AND credit_ledger = " + bankID + " ) " +
                    "LEFT JOIN tblFund ON tblFund.fund_id = tblJournalSummary.fund_id " +
                    "WHERE reconcile_id = 0 AND tblJournal.ledger_id = " + bankID;

            // Dates go into the SQL as text: the statement date exactly as read back from the
            // database, and the range ends through DateTime.ToString in the current culture.
            if (rbPrevious.Checked)
                unreconsiledData += " AND journal_date <= '" + reconcileDate + "'";

            if (rbUnreconciled.Checked)
                unreconsiledData += " AND ( journal_date >= '" + dateRangeSetting1.StartDate.ToString() + "' AND journal_date <= '" + dateRangeSetting1.EndDate.ToString() + "')";

            DataTable dtUnReconciled = DataManager.Query(unreconsiledData);

            dtUnReconciled.Columns.Add("type", typeof(String));
            foreach (DataRow dr in dtUnReconciled.Rows)
            {
                if (double.Parse(dr["journal_amount"].ToString()) > 0d)
                    dr["type"] = "Debit";
                else
                    dr["type"] = "Credit";
            }

            // This name has to match the TableName values used by the unreconciled list below.
            dtUnReconciled.TableName = "UnreconciledData";
            #endregion

            // Both tables go into one DataSet, and the lists pick their table out of it by name.
            DataSet dsData = new DataSet();
            dsData.Tables.Add(dtTrans);
            dsData.Tables.Add(dtUnReconciled);

            OmegaReportDocument rd = new OmegaReportDocument();
            rd.Title = "Bank Reconciliation Report";
            rd.FilterText = statementDetails;

            ReportPage page = rd.ReportPages[0];
            // The header and footer heights are in the report layout's own units.
            page.PageHeader.Height = 180;
            page.PageFooter.Height = 60;

            // A single formatter serves both Amount columns: two decimals, comma thousands, a £
            // symbol and blanks for zero. Negatives are shown as positive, so -1234.5 and 1234.5
            // print alike and only the Type column tells them apart.
            FormatNumber formatNumber = new FormatNumber();
            formatNumber.DecimalPlaces = 2;
            formatNumber.ThousandsSeperator = ",";
            formatNumber.DisplayWhenZero = false;
            formatNumber.ConvertNegativeToPositive = true;
            formatNumber.Symbol = "£";

            #region reconciled section
            // The reconciled list is built only in previous mode. Otherwise TransData still sits
            // in the DataSet, but no layout object names it.
            if (rbPrevious.Checked)
            {
                SectionObject detailSection1 = new SectionObject(page, SectionType.Detail);
                detailSection1.Y = 0;
                detailSection1.Width = 800;

                //add the section to the page
                page.Detail.Objects.Add(detailSection1);

                GroupObject grpData = new GroupObject(page);
                grpData.X = 10;
                grpData.Y = 10;
                grpData.GroupTable = "TransData";
                // Every row of TransData shares the one reconcile_id from the query, so this
                // yields a single group under the heading label.
                grpData.GroupField = "reconcile_id";
                detailSection1.Objects.Add(grpData);

                LabelObject lblDetails = new LabelObject();
                lblDetails.X = 60;
                lblDetails.Y = 10;
                lblDetails.Text = "Reconciled Transactions";
                lblDetails.FontSize = 10;
                lblDetails.FontStyle = FontStyle.Bold;
                lblDetails.Width = 200;
                grpData.Objects.Add(lblDetails);

                ListObject repInfo = new ListObject();
                repInfo.TableName = "TransData";
                repInfo.X = 105;
                repInfo.Y = 40;
                repInfo.UnderlineColumnHeadings = true;
                repInfo.ShowColumnsEveryTime = true;
                repInfo.TopPadding = 20;
                grpData.Objects.Add(repInfo);

                Column column = new Column(repInfo);
                column.FieldName = "journal_date";
                column.TableName = "TransData";
                column.Text = "Transaction Date";
                column.ColumnWidth = 100f;
                repInfo.AddColumn(column);

                column = new Column(repInfo);
                column.FieldName = "journal_amount";
                column.TableName = "TransData";
                column.Text = "Amount";
                column.ColumnWidth = 75f;
                repInfo.AddColumn(column);
                ((FieldObject)column.LinkedObject).Formatter = formatNumber;

                column = new Column(repInfo);
                column.FieldName = "type";
                column.TableName = "TransData";
                column.Text = "Type";
                column.ColumnWidth = 65f;
                repInfo.AddColumn(column);

                column = new Column(repInfo);
                column.FieldName = "fund_name";
                column.TableName = "TransData";
                column.Text = "Fund";
                column.ColumnWidth = 150f;
                repInfo.AddColumn(column);

                column = new Column(repInfo);
                column.FieldName = "ledger_title";
                column.TableName = "TransData";
                column.Text = "Nominal";
                column.ColumnWidth = 130f;
                repInfo.AddColumn(column);

                column = new Column(repInfo);
                column.FieldName = "summary_notes";
                column.TableName = "TransData";
                column.Text = "Notes";
                column.ColumnWidth = 150f;
                repInfo.AddColumn(column);
            }
            #endregion

            // The unreconciled section is built in both modes.
            SectionObject detailSection2 = new SectionObject(page, SectionType.Detail);
            detailSection2.Y = 5;
            detailSection2.Width = 800;

            //add the section to the page
            page.Detail.Objects.Add(detailSection2);

            #region unreconciled transactions
            LabelObject lblReconciled = new LabelObject();
            lblReconciled.X = 60;
            lblReconciled.Y = 10;
            lblReconciled.Text = "Unreconciled Transactions";
            lblReconciled.FontSize = 10;
            lblReconciled.FontStyle = FontStyle.Bold;
            lblReconciled.Width = 200;
            detailSection2.Objects.Add(lblReconciled);

            ListObject repReconciled = new ListObject();
            repReconciled.TableName = "UnreconciledData";
            repReconciled.X = 105;
            repReconciled.Y = 40;
            repReconciled.UnderlineColumnHeadings = true;
            repReconciled.ShowColumnsEveryTime = true;
            repReconciled.TopPadding = 20;
            detailSection2.Objects.Add(repReconciled);

            Column columnR = new Column(repReconciled);
            columnR.FieldName = "journal_date";
            columnR.TableName = "UnreconciledData";
            columnR.Text = "Transaction Date";
            columnR.ColumnWidth = 100f;
            repReconciled.AddColumn(columnR);

            columnR = new Column(repReconciled);
            columnR.FieldName = "journal_amount";
            columnR.TableName = "UnreconciledData";
            columnR.Text = "Amount";
            columnR.ColumnWidth = 75f;
            repReconciled.AddColumn(columnR);
            ((FieldObject)columnR.LinkedObject).Formatter = formatNumber;

            columnR = new Column(repReconciled);
            columnR.FieldName = "type";
            columnR.TableName = "UnreconciledData";
            columnR.Text = "Type";
            columnR.ColumnWidth = 65f;
            repReconciled.AddColumn(columnR);

            columnR = new Column(repReconciled);
            columnR.FieldName = "fund_name";
            columnR.TableName = "UnreconciledData";
            columnR.Text = "Fund";
            columnR.ColumnWidth = 150f;
            repReconciled.AddColumn(columnR);

            columnR = new Column(repReconciled);
            columnR.FieldName = "ledger_title";
            columnR.TableName = "UnreconciledData";
            columnR.Text = "Nominal";
            columnR.ColumnWidth = 130f;
            repReconciled.AddColumn(columnR);

            columnR = new Column(repReconciled);
            columnR.FieldName = "summary_notes";
            columnR.TableName = "UnreconciledData";
            columnR.Text = "Notes";
            columnR.ColumnWidth = 150f;
            repReconciled.AddColumn(columnR);
            #endregion

            // The DataSet is attached to the page after the layout is complete.
            page.ReportData = dsData;

            // ShowDialog blocks until the preview window is closed.
            Renlabex.Reports.Layout.PrintPreviewDialog prv = new Renlabex.Reports.Layout.PrintPreviewDialog();
            prv.Document = rd;
            prv.ShowDialog();
        }

        /// <summary>
        /// A SplitContainer lets only one panel be collapsed at a time, so collapsing Panel2 here
        /// leaves just the statement picker in Panel1.
        /// </summary>
        private void rbPrevious_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPrevious.Checked)
                splitContainer2.Panel2Collapsed = true;
            else
                splitContainer2.Panel1Collapsed = false;
        }

        /// <summary>
        /// Collapsing Panel1 leaves Panel2 with the bank drop-down and date range visible.
        /// </summary>
        private void rbUnreconciled_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPrevious.Checked)
                splitContainer2.Panel2Collapsed = false;
            else
                splitContainer2.Panel1Collapsed = true;
        }

        #region base
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container when disposing is true, then defers to the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region initialize
        /// <summary>
        /// Designer layout. rbPrevious starts checked and Panel2 of splitContainer2 starts
        /// collapsed, so the form opens in previous mode with only the statement picker showing.
        /// groupBoxArea1, splitContainer1, screenPanel1 and pnlButtonBar are not declared in this
        /// class and are only resized and filled here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BankReconcile));
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateRangeSetting1 = new Renlabex.Omega.Controls.DateRangeSetting();
            this.cmbStatements = new System.Windows.Forms.ComboBox();
            this.rbPrevious = new System.Windows.Forms.RadioButton();
            this.rbUnreconciled = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbBanks = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.splitContainer2);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.rbUnreconciled);
            this.groupBoxArea1.Controls.Add(this.rbPrevious);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Size = new System.Drawing.Size(455, 231);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(455, 231);
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Bank Reconciliation Report";
            this.screenPanel1.Size = new System.Drawing.Size(470, 280);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 280);
            this.pnlButtonBar.Size = new System.Drawing.Size(470, 50);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(435, 27);
            this.label3.TabIndex = 16;
            this.label3.Text = "The bank reconciliation report allows you to see what transactions were reconcile" +
                "d on previous reconciliations, or what transactions are still unreconciled";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(427, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Choose the date range and the bank that you want to see unreconciled transactions" +
                " from";
            // 
            // dateRangeSetting1
            // 
            this.dateRangeSetting1.DateValues = ((Renlabex.Omega.Controls.DateRangeValues)(resources.GetObject("dateRangeSetting1.DateValues")));
            this.dateRangeSetting1.EndDate = new System.DateTime(2007, 8, 3, 0, 0, 0, 0);
            this.dateRangeSetting1.Location = new System.Drawing.Point(3, 28);
            this.dateRangeSetting1.Name = "dateRangeSetting1";
            this.dateRangeSetting1.Size = new System.Drawing.Size(408, 32);
            this.dateRangeSetting1.StartDate = new System.DateTime(2007, 8, 3, 0, 0, 0, 0);
            this.dateRangeSetting1.TabIndex = 14;
            // 
            // cmbStatements
            // 
            this.cmbStatements.FormattingEnabled = true;
            this.cmbStatements.Location = new System.Drawing.Point(12, 9);
            this.cmbStatements.Name = "cmbStatements";
            this.cmbStatements.Size = new System.Drawing.Size(295, 21);
            this.cmbStatements.TabIndex = 17;
            // 
            // rbPrevious
            // 
            this.rbPrevious.AutoSize = true;
            this.rbPrevious.Checked = true;
            this.rbPrevious.Location = new System.Drawing.Point(18, 95);
            this.rbPrevious.Name = "rbPrevious";
            this.rbPrevious.Size = new System.Drawing.Size(136, 17);
            this.rbPrevious.TabIndex = 18;
            this.rbPrevious.TabStop = true;
            this.rbPrevious.Text = "Previous reconciliations";
            this.rbPrevious.UseVisualStyleBackColor = true;
            this.rbPrevious.CheckedChanged += new System.EventHandler(this.rbPrevious_CheckedChanged);
            // 
            // rbUnreconciled
            // 
            this.rbUnreconciled.AutoSize = true;
            this.rbUnreconciled.Location = new System.Drawing.Point(177, 95);
            this.rbUnreconciled.Name = "rbUnreconciled";
            this.rbUnreconciled.Size = new System.Drawing.Size(148, 17);
            this.rbUnreconciled.TabIndex = 19;
            this.rbUnreconciled.Text = "Unreconciled transactions";
            this.rbUnreconciled.UseVisualStyleBackColor = true;
            this.rbUnreconciled.CheckedChanged += new System.EventHandler(this.rbUnreconciled_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "View:";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Location = new System.Drawing.Point(18, 119);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label4);
            this.splitContainer2.Panel1.Controls.Add(this.cmbStatements);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.cmbBanks);
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.dateRangeSetting1);
            this.splitContainer2.Panel2Collapsed = true;
            this.splitContainer2.Size = new System.Drawing.Size(413, 100);
            this.splitContainer2.SplitterDistance = 209;
            this.splitContainer2.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(230, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Choose a previously reconciled bank statement";
            // 
            // cmbBanks
            // 
            this.cmbBanks.FormattingEnabled = true;
            this.cmbBanks.Location = new System.Drawing.Point(11, 66);
            this.cmbBanks.Name = "cmbBanks";
            this.cmbBanks.Size = new System.Drawing.Size(137, 21);
            this.cmbBanks.TabIndex = 16;
            // 
            // BankReconcile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(470, 330);
            this.Name = "BankReconcile";
            this.ReportText = "Bank Reconciliation Report";
            this.Text = "Bank Reconciliation Report";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
