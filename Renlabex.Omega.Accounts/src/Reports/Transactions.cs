/*
 * A report screen that lists journal lines over a date range, either for all nominal ledgers or
 * for one chosen ledger, and shows them in a print preview. LaunchReport reads the date range and
 * the radio choice, then queries tblJournal joined to ledger, summary, transaction, batch and
 * record rows. It adds a Debit/Credit column and builds the layout in code: one section holding a
 * group per ledger_id, each with a title and a column list. The two radio handlers keep the ledger
 * picker enabled only while "Selected nominal account" is checked.
 */
using System;
using System.Data;
using Renlabex.Omega.Controls;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Reports.Layout.Objects.List;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects.Triggers;

namespace Renlabex.Omega.Accounts.Reports
{
	using static Renlabex.Omega.Core.Managers;
    public class Transactions : OmegaReport
    {
        private Label label3;
        private DateRangeSetting dateRangeSetting1;
        private Label label1;
        private Label label2;
        private RadioButton rbAll;
        private RadioButton rbSelected;
        private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree ledgerChoiceComboTree1;
        private IContainer components = null;

        public Transactions()
        {
            InitializeComponent();

            // Category ledgers stay unselectable in the picker. LaunchReport still checks
            // ledger_is_cat on whatever ledger is chosen.
            this.ledgerChoiceComboTree1.AllowCategorySelection = false;
        }

        private void GetLedgers(string parentID)
        {
            DataTable o = DataManager.Query("SELECT * FROM tblLedger WHERE ledger_parent = " + parentID);
        }

        /// <summary>
        /// Runs when the report is launched. It exits without any output when no ledger is chosen
        /// in selected mode, or when the chosen ledger is a category.
        /// </summary>
        protected override void LaunchReport()
        {
            DateTime fromDate = this.dateRangeSetting1.DateValues.fromDate;
            DateTime toDate = this.dateRangeSetting1.DateValues.toDate;
            string ledgCat = "False";
            string ledg = ledgerChoiceComboTree1.LedgerID;
            // In selected mode with an empty LedgerID, nothing is shown and no message is given.
            if (rbSelected.Checked && string.IsNullOrEmpty(ledg))
                return;
            // ledger_is_cat is compared as text. Only a value whose ToString is "False" lets the
            // report run, and in all-ledgers mode ledgCat keeps its initial "False".
            if (rbSelected.Checked)
                ledgCat = DataManager.ReturnValue("SELECT ledger_is_cat FROM tblLedger WHERE ledger_id = " + ledg).ToString();

            if (ledgCat == "False")
            {
                string sql = "";
                // This is the human-readable range shown as the report's filter text, for example
                // "01/08/2007 to 31/08/2007" in a day-first culture.
                string dates = fromDate.ToShortDateString() + " to " + toDate.ToShortDateString();
                // Dates are put into the SQL as literal strings built from DateTime.ToString, so
                // the database must read them in the current culture's format. The range runs to
                // the end of the toDate day.
                sql = "SELECT * FROM tblJournal INNER JOIN tblLedger ON tblLedger.ledger_id = tblJournal.ledger_id INNER JOIN tblJournalSummary ON tblJournalSummary.journal_summary_id = tblJournal.journal_summary_id LEFT JOIN tblTransaction ON tblJournalSummary.journal_summary_id = tblTransaction.journal_summary_id LEFT JOIN tblBatch ON tblTransaction.trans_batch = tblBatch.batch_number LEFT JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id WHERE ( journal_date >= '" + fromDate + "' AND journal_date < '" + toDate.Date.AddDays(1) + "')";
                // In all-ledgers mode there is no ledger filter, so every journal line in the
                // range is returned.
                if (rbSelected.Checked)
                    sql += " AND tblJournal.ledger_id = " + ledg;
                sql += " ORDER BY journal_date";
                DataTable data = DataManager.Query(sql);
                // The "type" column is added after the query, so it exists only in this in-memory
                // table.
                data.Columns.Add("type", typeof(string));
                // "TransData" must match the GroupTable and the TableName values set on the field,
                // list and columns below, or those objects will not bind to this table.
                data.TableName = "TransData";
                foreach (DataRow row in data.Rows)
                {
                    // A positive journal_amount is labelled Debit, and zero or a negative one is
                    // labelled Credit; for example 12.50 gives Debit and -12.50 gives Credit. The
                    // amount is parsed from its text form in the current culture.
                    if (double.Parse(row["journal_amount"].ToString()) > 0)
                        row["type"] = "Debit";
                    else
                        row["type"] = "Credit";
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(data);
                OmegaReportDocument r = new OmegaReportDocument();
                r.Title = "Transactions";
                r.FilterText = dates;
                Renlabex.Reports.Layout.Objects.ReportPage a = r.ReportPages[0];
                a.PageHeader.Height = 180;
                a.PageFooter.Height = 60;
                // The currency format uses 2 decimal places and comma thousands separators. It
                // leaves zero blank and shows negatives as positive, so -1234.5 appears as
                // 1,234.50 with the £ symbol and the sign survives only in the Type column.
                FormatNumber fDollars = new FormatNumber();
                fDollars.DecimalPlaces = 2;
                fDollars.ThousandsSeperator = ",";
                fDollars.DisplayWhenZero = false;
                fDollars.ConvertNegativeToPositive = true;
                fDollars.Symbol = "£";

                // A single independent section spans the detail area and holds the per-ledger
                // group.
                SectionObject aSection = new SectionObject(a, SectionType.GroupIndependant);
                aSection.Y = 0;
                aSection.Width = 800;
                a.Detail.Objects.Add(aSection);

                // The group repeats its contents for each ledger_id value in TransData.
                GroupObject go = new GroupObject(a);
                go.X = 10;
                go.Y = 10;
                go.GroupTable = "TransData";
                go.GroupField = "ledger_id";
                aSection.Objects.Add(go);

                // The ledger heading is a fixed label followed by the bound ledger_title field on
                // the same row.
                LabelObject lbl = new LabelObject();
                lbl.X = 60;
                lbl.Y = 25;
                lbl.Text = "Nominal Account:";
                lbl.FontSize = 10;
                lbl.FontStyle = FontStyle.Bold;
                lbl.Width = 120;
                go.Objects.Add(lbl);

                FieldObject fld = new FieldObject();
                fld.X = 185;
                fld.Y = 25;
                fld.TableName = "TransData";
                fld.FieldName = "ledger_title";
                fld.FontSize = 10;
                fld.FontStyle = FontStyle.Bold;
                fld.Width = 300;
                go.Objects.Add(fld);


                // The list sits below the heading and repeats its column headings each time it
                // prints, so every ledger group gets its own underlined header row.
                ListObject lo = new ListObject();
                lo.TableName = "TransData";
                lo.X = 85;
                lo.Y = 60;
                lo.UnderlineColumnHeadings = true;
                lo.ShowColumnsEveryTime = true;
                lo.TopPadding = 20;
                go.Objects.Add(lo);

                Column col = new Column(lo);
                col.FieldName = "journal_date";
                col.TableName = "TransData";
                col.Text = "Date";
                col.ColumnWidth = 90;
                lo.AddColumn(col);

                col = new Column(lo);
                col.FieldName = "journal_amount";
                col.TableName = "TransData";
                col.Text = "Amount";
                col.ColumnWidth = 65;
                // AddColumn must run before LinkedObject is used, because the field formatting and
                // SumTrigger print pump are set on the object the column creates.
                lo.AddColumn(col);
                (col.LinkedObject as FieldObject).Formatter = fDollars;
                (col.LinkedObject as FieldObject).HorizontalAlignment = StringAlignment.Far;
                SumTrigger ST = new SumTrigger();
                (col.LinkedObject as FieldObject).PrintPump = ST;

                col = new Column(lo);
                col.FieldName = "type";
                col.TableName = "TransData";
                col.Text = "Type";
                col.ColumnWidth = 65;
                lo.AddColumn(col);


                col = new Column(lo);
                col.FieldName = "trans_batch";
                col.TableName = "TransData";
                col.Text = "Batch";
                col.ColumnWidth = 85;
                lo.AddColumn(col);

                col = new Column(lo);
                col.FieldName = "batch_lodgement";
                col.TableName = "TransData";
                col.Text = "Ldg";
                col.ColumnWidth = 85;
                lo.AddColumn(col);

                col = new Column(lo);
                col.FieldName = "record_name";
                col.TableName = "TransData";
                col.Text = "Contact";
                col.ColumnWidth = 150;
                lo.AddColumn(col);

                col = new Column(lo);
                col.FieldName = "summary_notes";
                col.TableName = "TransData";
                col.Text = "Notes";
                col.ColumnWidth = 220;
                lo.AddColumn(col);

                // The data set is attached to the first page, which holds all of the layout built
                // above.
                a.ReportData = ds;
                
                // The preview is shown modally, so LaunchReport returns only after it is closed.
                Renlabex.Reports.Layout.PrintPreviewDialog d = new Renlabex.Reports.Layout.PrintPreviewDialog();
                d.Document = r as ReportDocument;
                d.ShowDialog();
            }

        }

        /// <summary>
        /// Both radio buttons raise CheckedChanged when the choice flips. This handler and the next
        /// one each set the same Enabled state from their own button.
        /// </summary>
        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAll.Checked)
                ledgerChoiceComboTree1.Enabled = false;
            else
                ledgerChoiceComboTree1.Enabled = true;
        }

        private void rbSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSelected.Checked)
                ledgerChoiceComboTree1.Enabled = true;
            else
                ledgerChoiceComboTree1.Enabled = false;
        }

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
        /// The ledger picker starts disabled because rbAll starts checked, which matches the rule
        /// kept by the two radio handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Transactions));
            this.label3 = new System.Windows.Forms.Label();
            this.dateRangeSetting1 = new Renlabex.Omega.Controls.DateRangeSetting();
            this.label1 = new System.Windows.Forms.Label();
            this.rbSelected = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.ledgerChoiceComboTree1 = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.ledgerChoiceComboTree1);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.rbAll);
            this.groupBoxArea1.Controls.Add(this.rbSelected);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.dateRangeSetting1);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Size = new System.Drawing.Size(484, 226);
            // 
            // splitContainer1
            // 
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxArea1);
            this.splitContainer1.Size = new System.Drawing.Size(484, 226);
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Transactions Report";
            this.screenPanel1.Size = new System.Drawing.Size(499, 275);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 275);
            this.pnlButtonBar.Size = new System.Drawing.Size(499, 50);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(449, 27);
            this.label3.TabIndex = 17;
            this.label3.Text = "The transactions report allows you to review all transactions over a set date per" +
                "iod. You can choose to see transactions for a specific account, or for all accoun" +
                "ts. ";
            // 
            // dateRangeSetting1
            // 
            this.dateRangeSetting1.DateValues = ((Renlabex.Omega.Controls.DateRangeValues)(resources.GetObject("dateRangeSetting1.DateValues")));
            this.dateRangeSetting1.EndDate = new System.DateTime(2007, 8, 1, 0, 0, 0, 0);
            this.dateRangeSetting1.Location = new System.Drawing.Point(13, 88);
            this.dateRangeSetting1.Name = "dateRangeSetting1";
            this.dateRangeSetting1.Size = new System.Drawing.Size(408, 32);
            this.dateRangeSetting1.StartDate = new System.DateTime(2007, 8, 1, 0, 0, 0, 0);
            this.dateRangeSetting1.TabIndex = 18;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Date Range:";
            // 
            // rbSelected
            // 
            this.rbSelected.AutoSize = true;
            this.rbSelected.Location = new System.Drawing.Point(165, 151);
            this.rbSelected.Name = "rbSelected";
            this.rbSelected.Size = new System.Drawing.Size(148, 17);
            this.rbSelected.TabIndex = 21;
            this.rbSelected.Text = "Selected nominal account";
            this.rbSelected.UseVisualStyleBackColor = true;
            this.rbSelected.CheckedChanged += new System.EventHandler(this.rbSelected_CheckedChanged);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(21, 151);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(122, 17);
            this.rbAll.TabIndex = 22;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "All nominal accounts";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "View transactions for:";
            // 
            // ledgerChoiceComboTree1
            // 
            this.ledgerChoiceComboTree1.AllowCategorySelection = false;
            this.ledgerChoiceComboTree1.BackColor = System.Drawing.SystemColors.Window;
            this.ledgerChoiceComboTree1.Enabled = false;
            this.ledgerChoiceComboTree1.LedgerID = "";
            this.ledgerChoiceComboTree1.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.All;
            this.ledgerChoiceComboTree1.Location = new System.Drawing.Point(21, 174);
            this.ledgerChoiceComboTree1.MaximumSize = new System.Drawing.Size(10000, 21);
            this.ledgerChoiceComboTree1.Name = "ledgerChoiceComboTree1";
            this.ledgerChoiceComboTree1.SelectedNode = null;
            this.ledgerChoiceComboTree1.SelectedValue = "";
            this.ledgerChoiceComboTree1.SelectNullTags = true;
            this.ledgerChoiceComboTree1.Size = new System.Drawing.Size(380, 21);
            this.ledgerChoiceComboTree1.TabIndex = 24;
            // 
            // Transactions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(499, 325);
            this.Name = "Transactions";
            this.ReportText = "Transactions Report";
            this.Text = "Transactions Report";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
