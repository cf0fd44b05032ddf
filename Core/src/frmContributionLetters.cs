/*
 * Builds contribution letters as a Word mail merge from fund totals for each record over a chosen
 * date range. Run and Preview first call CheckTemplate, which stores the chosen template as a
 * local temp file in `template`. They then call Process. Process calls CreateReport, which fills
 * the shared `funds`, `fundTotals` and `fields` state and returns the report settings. Process
 * then generates the record rows, adds a Tax column, and either merges married couples or prunes
 * rows. It also builds a child Contributions table from `funds`, so CreateReport must run before
 * that loop. Finally it passes a two-table DataSet and the template to WordAutomatron.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Reports;
using Renlabex.Reports;
using Renlabex.Reports.Output;
using Renlabex.Reports.Generation;
using Field = Renlabex.Reports.Generation.Field;
using ProgressDialog = Renlabex.Reports.Dialogs.ProgressDialog;
using Renlabex.Reports.Dialogs;
using Renlabex.Reports.Generation.Sorts;
using Renlabex.Reports.Exceptions;
using System.IO;
using System.Collections.Generic;
using Renlabex.Controls;
using Renlabex.Controls.IconImages;
using System.Data.Common;

namespace Renlabex.Omega
{
    ///<summary>
    /// Fundraising - Contribution Letters.
    ///</summary>
    public class frmContributionLetters : OmegaBaseForm
    {
        private System.Windows.Forms.Button cmdrun;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private FocusArea focusArea1;
        private DateRangeSetting dateRangeSetting1;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private Panel pnlFunds;
        private Label label1;
        private RenlabexGrid lstFunds;
        private ComboBox cmbFundTypes;
        private TabPage tabPage2;
        private CheckBox chkIncludeNonContrib;
        private CheckBox chkMergeMarried;
        private CheckBox chkIncludeNonMembers;
        private CheckBox chkShowInactive;
        private TabPage tabPage4;
        private RadioButton rbSurname;
        private RadioButton rbSortEnvelope;
        private TabPage tabPage5;
        private GroupBoxArea groupBoxArea5;
        private global::Renlabex.Controls.NumericTextBox taxRate;
        private Label label4;
        private Label label2;
        private CheckBox chkTaxPayer;
        private TabPage tabPage3;
        private Button cmdEdit;
        private Label label3;
        private Label label5;
        private ComboBox cmbTemplates;
        /// <summary>
        /// Path of the temp copy of the chosen template. Only CheckTemplate sets it, and only when
        /// the download succeeds. Process hands it to WordAutomatron.
        /// </summary>
        private string template = "";
        private InfoImage infoImage1;

        /// <summary>
        /// Maps fund_id to fund name. The name is also the column that each fund's amount gets in
        /// the generated data, so Process reads amounts with r[name]. CreateReport rebuilds it on
        /// each run, and a repeated id would throw on Add.
        /// </summary>
        Dictionary<string, string> funds = new Dictionary<string, string>();
        /// <summary>
        /// Maps fund_id to the sum of trans_amount for that fund across all records in the date
        /// range. Every letter receives it as FundOverallTotal.
        /// </summary>
        Dictionary<string, double> fundTotals = new Dictionary<string, double>();
        /// <summary>
        /// Field definitions passed to GenerationSettings.GenerateData. CreateReport clears and
        /// refills the list on each run.
        /// </summary>
        List<Field> fields = new List<Field>();
        private Button cmdPreview;
        private System.ComponentModel.IContainer components = null;

        public frmContributionLetters()
        {
            InitializeComponent();
            // With no connection the constructor stops here, so the fund grid has no columns and
            // no templates are listed.
            if (!Core.Managers.Connected)
                return;

            

            // A single column fills the grid's width. Multiple selection lets a Custom Selection
            // include several funds.
            lstFunds.Columns.NewColumn("fund_name", "Fund Name");
            lstFunds.ColumnWidths = "100%";
            ((RenlabexGridBehaviourStandard)lstFunds.Behaviour).MultipleSelection = true;

            // Funds with a non-blank name, highest priority first. The same name filter is used
            // for All Funds in CreateReport.
            System.Data.DataTable dt = Core.Managers.DataManager.Query("SELECT " +
                "fund_id, fund_name FROM tblFund WHERE fund_name != '' " +
                "AND fund_name IS NOT NULL ORDER BY fund_priority DESC");

            RenlabexGridRow r;

            foreach (System.Data.DataRow row in dt.Rows)
            {
                r = lstFunds.Rows.NewRow();
                // The cell shows the fund name.
                r[0].Value = row[1].ToString();
                // The row Value holds the fund id. CreateReport reads it for Custom Selection.
                r.Value = row[0].ToString();
            }

            LoadTemplates();
        }

        private void LoadTemplates()
        {
            // Asks the server for the template files in the "Contribution Letters" folder. Only
            // the names are kept below.
            string[] templateFiles = Core.Managers.ServerCommunication.GetDocumentTemplates("Contribution Letters");

            DataTable table = new DataTable();
            table.Columns.Add("Name");

            // The placeholder is always the first entry. CheckTemplate rejects it by its text.
            DataRow r = table.NewRow();
            r[0] = "Please Select";
            table.Rows.Add(r);

            foreach(string t in templateFiles)
            {
                r = table.NewRow();
                // The extension is stripped for display. CheckTemplate adds ".dot" back to build
                // the server path.
                r[0] = Path.GetFileNameWithoutExtension(t);
                table.Rows.Add(r);
            }

            cmbTemplates.DisplayMember = "Name";
            cmbTemplates.ValueMember = "Name";
            // DataSource is assigned after DisplayMember and ValueMember, so the binding uses the
            // Name column. Rebinding on each call replaces the whole list.
            cmbTemplates.DataSource = table;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdrun_Click_1(object sender, EventArgs e)
        {
            // A failed check has already shown its own alert, so nothing more is done here.
            if (!CheckTemplate())
                return;

            // A ReportCancelledException raised while generating is swallowed, so cancelling
            // leaves this form open for another try.
            try
            {
                Process(false);
            }
            catch (ReportCancelledException)
            {
                // User has cancelled another dialog
                // closed by exception
            }
        }

        /// <summary>
        /// Returns true only when a real template is selected, downloaded and present on disk. Each
        /// of the three failures shows an alert and returns false.
        /// </summary>
        private bool CheckTemplate()
        {
            // The test is on the selected text, so any entry whose name is exactly "Please Select"
            // is treated as no selection.
            if (cmbTemplates.SelectedValue.ToString() == "Please Select")
            {
                Renlabex.Controls.Prompt.Alert("Sorry you must select a template from the list of contribution letter templates.", "Select Template");
                return false;
            }

            try
            {
                // The server path is folder, then name, then ".dot", so only templates stored with
                // that extension can load.
                SerialFile file = Managers.ServerCommunication.GetDocumentTemplate("Contribution Letters\\" + cmbTemplates.SelectedValue.ToString() + ".dot");
                // WriteToTempFile returns the local path. The merge later reads the template from
                // this path, not from the server.
                template = file.WriteToTempFile();
            }
            catch (Exception ex)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, the template could not be loaded. Possibly the template is open in another program.", "Template Failed");
                return false;
            }

            // Confirms that the temp file really exists before Process relies on it.
            if (!File.Exists(template))
            {
                Renlabex.Controls.Prompt.Alert("Sorry the template does not exist or cannot be opened!", "Template");
                return false;
            }

            return true;
        }

        private void cmdPreview_Click(object sender, EventArgs e)
        {
            // Preview follows the same path as Run, except that Process(true) keeps at most five
            // records.
            if (!CheckTemplate())
                return;

            try
            {
                Process(true);
            }
            catch (ReportCancelledException)
            {
                // User has cancelled another dialog
                // closed by exception
            }
        }

        /// <summary>
        /// Generates, adjusts and merges the letter data. It returns early with an alert when no
        /// rows remain. The form closes only after the Word merge completes, and a cancelled merge
        /// leaves it open.
        /// </summary>
        private void Process(bool preview)
        {
            // Clear Dialogs
            ProgressDialog.ClearDialogs();

            // Set up Progress Dialogs
            ProgressDialog dialog = ProgressDialog.GetDialog("AnnualReport");

            // Reassigned to the "Marriages" and "Tax" entries of the dialog as each stage starts.
            ProgressInformation progress;

            DataTable relTable = new DataTable();


            // Each row links rel_data_a to rel_data_b for relation type 2, with the name and
            // salutation texts of the rel_data_b record. Later code reads these by position: 0 and
            // 1 are the ids, 2 to 5 the addresses, 6 to 9 the salutations.
            relTable = Core.Managers.DataManager.Query(
        @"SELECT rel_data_a, 
                                                    rel_data_b, 
                                                    tblName.name_address_general, 
                                                    tblName.name_address_formal, 
                                                    tblName.name_address_legal,
                                                    tblName.name_address_report,
                                                    tblName.name_salutation_general, 
                                                    tblName.name_salutation_formal, 
                                                    tblName.name_salutation_legal,
                                                    tblName.name_salutation_report  
                                                    FROM tblRelData LEFT JOIN tblName ON tblRelData.rel_data_b = tblName.record_id
                                                    WHERE rel_id = 2"
            );

            // The marriage progress count is set before generation, from the number of relation
            // rows.
            if (chkMergeMarried.Checked)
            {
                progress = dialog["Marriages"];
                progress.Count = relTable.Rows.Count;
                progress.Message = "Merging Marrige Records";
                progress.Position = 0;
            }

            // CreateReport must run before GenerateData, because it fills `fields` and `funds`.
            GenerationSettings settings = CreateReport();

            DataSet set = settings.GenerateData(fields);
            // GenerateData clears the progress dialogs, so the run takes its dialog again.
            dialog = ProgressDialog.GetDialog("AnnualReport");

            // The same dates drive CreateReport's criteria and the gift aid queries below.
            DateTime fromDate = dateRangeSetting1.StartDate;
            DateTime toDate = dateRangeSetting1.EndDate;

            // Bounds for the unreported gift aid queries, built with GreaterThan and LessThan. The
            // reported queries below use >= and <= instead.
            string dateSql = Managers.DataManager.ReturnExpressionAsString(
                "trans_date", fromDate, SqlExpression.GreaterThan,
                SqlType.Date) +
                " AND " +
                Managers.DataManager.ReturnExpressionAsString("trans_date", toDate,
                SqlExpression.LessThan, SqlType.Date);

            // Gift aid already reported, summed for each gift_id. It is used when the tax payer
            // option is checked.
            DataTable giftaidReportedTransactions = Core.Managers.DataManager.Query("SELECT SUM(gift_aid_value), gift_id FROM " +
"tblTransaction WHERE trans_gift_aid_reported = 1 AND trans_claimable = 1 AND trans_date >= " +
Core.Managers.DataManager.ReturnValueAsString(fromDate, SqlType.DateTime) + " AND trans_date <= " +
Core.Managers.DataManager.ReturnValueAsString(toDate, SqlType.DateTime) + " GROUP BY gift_id");

            // The same reported sum, grouped by record_id for the default case.
            DataTable giftaidReportedTransactions2 = Core.Managers.DataManager.Query("SELECT SUM(gift_aid_value), record_id FROM " +
"tblTransaction WHERE trans_gift_aid_reported = 1 AND trans_claimable = 1 AND trans_date >= " +
Core.Managers.DataManager.ReturnValueAsString(fromDate, SqlType.DateTime) + " AND trans_date <= " +
Core.Managers.DataManager.ReturnValueAsString(toDate, SqlType.DateTime) + " GROUP BY record_id");

            // Claimable, gift-aided amounts not yet reported and dated on or after the
            // declaration's start, summed for each gift_id.
            DataTable giftaidTransactions = Core.Managers.DataManager.Query(
"SELECT SUM(trans_amount),gift_id FROM tblTransaction INNER JOIN tblGiftAid ON tblTransaction.gift_id = tblGiftAid.record_id " +
"WHERE " +
dateSql + " AND gift_aid_start_date <= trans_date AND trans_claimable = 1 AND gift_aid_giftaided = 1 AND trans_gift_aid_reported = 0 GROUP BY gift_id"
);

            // The same unreported sum, grouped by the transaction's record_id.
            DataTable giftaidTransactions2 = Core.Managers.DataManager.Query(
"SELECT SUM(trans_amount),tblTransaction.record_id FROM tblTransaction INNER JOIN tblGiftAid ON tblTransaction.gift_id = tblGiftAid.record_id " +
"WHERE " +
dateSql + " AND gift_aid_start_date <= trans_date AND trans_claimable = 1 AND gift_aid_giftaided = 1 AND trans_gift_aid_reported = 0 GROUP BY tblTransaction.record_id"
);

            // Added without a type, so it holds text. The loop below fills it with formatted
            // amounts.
            set.Tables[0].Columns.Add("Tax");

            // If taxRate does not parse, the rate stays at 22.
            double taxRateDouble = 22;
            try
            {
                taxRateDouble = Double.Parse(taxRate.Text);
            }
            catch (Exception)
            { }

            // Converts the percentage to the fraction a donor keeps, for example 22 becomes 0.78.
            taxRateDouble = 1 - (taxRateDouble / 100);

            // An empty currency symbol makes the "C" format give grouped digits with two decimals
            // and no symbol, for example 1234.5 becomes "1,234.50".
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
            nfi.CurrencySymbol = "";

            progress = dialog["Tax"];
            progress.Count = set.Tables[0].Rows.Count;
            progress.Message = "Calculating Tax Column";
            progress.Position = 0;

            foreach (DataRow r in set.Tables[0].Rows)
            {
                // This RecordNumber is matched against either gift_id or record_id in the gift aid
                // tables.
                string ID = r["RecordNumber"].ToString();

                progress.Position++;
                dialog.UpdateStatus();

                double tax = 0;

                // The default matches on record_id. The tax payer option switches both the column
                // and the tables to gift_id.
                string colName = "record_id";

                System.Data.DataView v = giftaidReportedTransactions2.DefaultView;
                System.Data.DataView v2 = giftaidTransactions2.DefaultView;
                if (chkTaxPayer.Checked)
                {
                    colName = "gift_id";
                    v = giftaidReportedTransactions.DefaultView;
                    v2 = giftaidTransactions.DefaultView;
                }

                // The filter is built as text, for example "record_id = 57". The first matching
                // row is the summed value.
                v.RowFilter = colName + " = " + ID;
                v2.RowFilter = colName + " = " + ID;

                // A reported value is already tax, so it is taken as is. If it does not parse,
                // TryParse gives 0.
                if (v.Count > 0)
                    Double.TryParse(v[0][0].ToString(), out tax);

                double totalRemainingTax = 0;
                if (v2.Count > 0)
                    Double.TryParse(v2[0][0].ToString(), out totalRemainingTax);

                // Grosses up the unreported amount to find its tax. For example, 78 at 22% gives
                // 78 / 0.78 - 78 = 22.
                totalRemainingTax = (totalRemainingTax / taxRateDouble) - totalRemainingTax;

                tax += totalRemainingTax;

                // Stored as text in the nfi format, for example 22 becomes "22.00".
                r["Tax"] = tax.ToString("C", nfi);
            }

            // Married records are combined into one row per couple. Without this option, the else
            // branch prunes rows instead.
            if (chkMergeMarried.Checked)
            {
                progress = dialog["Marriages"];

                // Keyed by rel_data_b. Each key lists the rel_data_a ids linked to it, and t1 to
                // t8 hold the key record's names and salutations.
                Dictionary<string, List<string>> marriageList = new Dictionary<string, List<string>>();

                Dictionary<string, string> t1 = new Dictionary<string, string>();
                Dictionary<string, string> t2 = new Dictionary<string, string>();
                Dictionary<string, string> t3 = new Dictionary<string, string>();
                Dictionary<string, string> t4 = new Dictionary<string, string>();
                Dictionary<string, string> t5 = new Dictionary<string, string>();
                Dictionary<string, string> t6 = new Dictionary<string, string>();
                Dictionary<string, string> t7 = new Dictionary<string, string>();
                Dictionary<string, string> t8 = new Dictionary<string, string>();


                // Merge them
                foreach (DataRow r in relTable.Rows)
                {
                    progress.Position++;
                    dialog.UpdateStatus();

                    string id = r[1].ToString();

                    // Only the first relation row for each key supplies its texts. Later rows for
                    // the same key only add to the list.
                    if (!t1.ContainsKey(id))
                    {
                        t1.Add(id, r[2].ToString());
                        t2.Add(id, r[3].ToString());
                        t3.Add(id, r[4].ToString());
                        t4.Add(id, r[5].ToString());
                        t5.Add(id, r[6].ToString());
                        t6.Add(id, r[7].ToString());
                        t7.Add(id, r[8].ToString());
                        t8.Add(id, r[9].ToString());
                    }

                    if (!marriageList.ContainsKey(id))
                        marriageList.Add(id, new List<string>());

                    List<string> tempList = marriageList[id];
                    tempList.Add(r[0].ToString());
                }

                Dictionary<string, List<string>>.Enumerator marriageEnumerator = marriageList.GetEnumerator();

                // These columns are summed across the couple: each fund column, then the total and
                // tax columns, plus PledgeAmount when it is present.
                List<string> items = new List<string>();

                Dictionary<string, string>.Enumerator fundEnumerator = funds.GetEnumerator();

                while (fundEnumerator.MoveNext())
                {
                    items.Add(fundEnumerator.Current.Value);
                }

                items.Add("Total");
                items.Add("Tax");
                items.Add("TotalClaimable");
                items.Add("TotalNonClaimable");

                if(set.Tables[0].Columns.Contains("PledgeAmount"))
                    items.Add("PledgeAmount");

                System.Data.DataView viewB = new DataView(set.Tables[0]);

                List<DataRow> discardedRows = new List<DataRow>();

                while (marriageEnumerator.MoveNext())
                {
                    // Only keys with exactly two linked records are merged. Others keep their
                    // separate rows.
                    if (marriageEnumerator.Current.Value.Count != 2)
                        continue;

                    string firstID = marriageEnumerator.Current.Value[0];
                    string secondID = marriageEnumerator.Current.Value[1];

                    DataRow spouse1Row = null;
                    DataRow spouse2Row = null;
                    DataRow mainRow = null;

                    // Find the corresponding DataRows
                    viewB.RowFilter = "RecordNumber = " + firstID;
                    if (viewB.Count > 0)
                        spouse1Row = viewB[0].Row;

                    viewB.RowFilter = "RecordNumber = " + secondID;
                    if (viewB.Count > 0)
                        spouse2Row = viewB[0].Row;

                    // The key record itself may also have a row of its own in the generated data.
                    viewB.RowFilter = "RecordNumber = " + marriageEnumerator.Current.Key;
                    if (viewB.Count > 0)
                        mainRow = viewB[0].Row;

                    // The later checks overwrite earlier ones, so the first spouse wins, then the
                    // second, then the key row. If all three exist, spouse1Row is kept.
                    DataRow targetRow = null;

                    if (mainRow != null)
                    {
                        targetRow = mainRow;
                    }

                    if (spouse2Row != null)
                    {
                        targetRow = spouse2Row;
                    }

                    if (spouse1Row != null)
                    {
                        targetRow = spouse1Row;
                    }

                    // When none of the three records has a row, the couple is skipped.
                    if (targetRow == null)
                        continue;

                    // Merge values
                    if (set.Tables[0].Columns.Contains("GeneralName"))
                        targetRow["GeneralName"] = t1[marriageEnumerator.Current.Key];

                    if (set.Tables[0].Columns.Contains("FormalName"))
                        targetRow["FormalName"] = t2[marriageEnumerator.Current.Key];

                    if (set.Tables[0].Columns.Contains("ReportName"))
                        targetRow["ReportName"] = t4[marriageEnumerator.Current.Key];

                    if (set.Tables[0].Columns.Contains("LegalName"))
                        targetRow["LegalName"] = t3[marriageEnumerator.Current.Key];

                    if (set.Tables[0].Columns.Contains("GeneralSalutation"))
                        targetRow["GeneralSalutation"] = t5[marriageEnumerator.Current.Key];

                    if (set.Tables[0].Columns.Contains("FormalSalutation"))
                        targetRow["FormalSalutation"] = t6[marriageEnumerator.Current.Key];

                    if (set.Tables[0].Columns.Contains("LegalSalutation"))
                        targetRow["LegalSalutation"] = t7[marriageEnumerator.Current.Key];

                    if (set.Tables[0].Columns.Contains("ReportSalutation"))
                        targetRow["ReportSalutation"] = t8[marriageEnumerator.Current.Key];

                    // Get Values
                    foreach (string s in items)
                    {
                        double v1 = 0;
                        double v2 = 0;
                        double v3 = 0;
                        if (mainRow != null)
                        {
                            Double.TryParse(mainRow[s].ToString(), out v3);
                        }

                        if (spouse2Row != null)
                        {
                            Double.TryParse(spouse2Row[s].ToString(), out v2);
                        }

                        if (spouse1Row != null)
                        {
                            Double.TryParse(spouse1Row[s].ToString(), out v1);
                        }

                        targetRow[s] = v1 + v2 + v3;
                    }

                    // The rows that were not kept are queued and removed after the loop, so viewB
                    // is not changed while it is in use.
                    if (targetRow != spouse1Row && spouse1Row != null)
                        discardedRows.Add(spouse1Row);

                    if (targetRow != spouse2Row && spouse2Row != null)
                        discardedRows.Add(spouse2Row);

                    if (targetRow != mainRow && mainRow != null)
                        discardedRows.Add(mainRow);
                }

                // Discard redundant Rows

                foreach (DataRow r in discardedRows)
                {
                    // Any exception from Remove is ignored, so the remaining rows are still
                    // removed.
                    try
                    {
                        set.Tables[0].Rows.Remove(r);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                // Remove rows with no trans

                List<string> allowed = new List<string>();
                // Collects the rel_data_a ids whose linked rel_data_b record has a row under
                // record_id. Then it removes rows of record_type 1 with Total 0 whose record_id is
                // one of those ids.
                List<DataRow> discarded = new List<DataRow>();
                DataView view = new DataView(set.Tables[0]);
                foreach (DataRow r in relTable.Rows)
                {
                    view.RowFilter = "record_id = " + r["rel_data_b"].ToString();
                    if (view.Count > 0)
                    {
                        if (!allowed.Contains(r["rel_data_a"].ToString()))
                            allowed.Add(r["rel_data_a"].ToString());
                    }
                }

                // Filters on the typed column values, so Total must equal 0 numerically.
                view.RowFilter = "record_type = 1 AND Total = 0";

                for (int i = 0; i < view.Count; i++)
                {
                    if (allowed.Contains(view[i]["record_id"].ToString()))
                        discarded.Add(view[i].Row);
                }

                foreach (DataRow r in discarded)
                    set.Tables[0].Rows.Remove(r);
            }

            // Keeps zero-total records only when they have an envelope number. CreateReport adds
            // its Total filter only when this box is unchecked.
            if (chkIncludeNonContrib.Checked)
            {
                List<DataRow> discarded = new List<DataRow>();

                foreach (DataRow r in set.Tables[0].Rows)
                {
                    // A blank envelope number and "0" are treated alike.
                    if (String.IsNullOrEmpty(r["EnvelopeNumber"].ToString()) || r["EnvelopeNumber"].ToString() == "0")
                    {
                        // Total is compared as text, so only a value whose text is exactly "0"
                        // counts.
                        if (r["Total"].ToString() == "0")
                            discarded.Add(r);
                    }
                }

                foreach (DataRow r in discarded)
                {
                    set.Tables[0].Rows.Remove(r);
                }
            }

            // Drops columns whose names are all lower case and contain an underscore, such as
            // "record_id". A name like "RecordNumber" is kept.
            List<System.Data.DataColumn> removableCols = new List<System.Data.DataColumn>();

            foreach (System.Data.DataColumn col in set.Tables[0].Columns)
            {
                string name = col.ColumnName.ToLower();

                // A name that equals its own lower-case form has no capital letters.
                if (col.ColumnName == name)
                {
                    if (col.ColumnName.Contains("_"))
                        removableCols.Add(col);
                }
            }

            foreach (System.Data.DataColumn col in removableCols)
            {
                // Contains is checked again before Remove.
                if(set.Tables[0].Columns.Contains(col.ColumnName))
                    set.Tables[0].Columns.Remove(col);
            }

            // Child table for the merge, with one row for each record and fund, in the order of
            // `funds`.
            DataTable contributions = new System.Data.DataTable();
            contributions.TableName = "Contributions";
            contributions.Columns.Add("ID", typeof(int));
            contributions.Columns.Add("RecordNumber", typeof(int));
            contributions.Columns.Add("FundName");
            contributions.Columns.Add("FundTotal");
            contributions.Columns.Add("FundOverallTotal");

            int recordId = 1;
            foreach (System.Data.DataRow r in set.Tables[0].Rows)
            {
                Dictionary<string, string>.Enumerator fundEnumerator = funds.GetEnumerator();
                while (fundEnumerator.MoveNext())
                {
                    DataRow r2 = contributions.NewRow();
                    r2["ID"] = recordId;
                    r2["RecordNumber"] = r["RecordNumber"].ToString();
                    r2["FundName"] = fundEnumerator.Current.Value;
                    // Reads the record's amount from the column CreateReport named after the fund.
                    r2["FundTotal"] = r[fundEnumerator.Current.Value].ToString();
                    // The same overall fund total is repeated on every record's row for that fund.
                    r2["FundOverallTotal"] = fundTotals[fundEnumerator.Current.Key];

                    contributions.Rows.Add(r2);
                }
            }

            DataTable clone = new DataTable();
            clone.TableName = "Records";
            // Clone copies the schema only, so the table starts empty.
            clone = set.Tables[0].Clone();

            if (preview)
            {
                // Preview imports up to five rows in the sorted view's order. With three rows, all
                // three are taken.
                for (int i = 0; i < Math.Min(5, set.Tables[0].Rows.Count); i++)
                {
                    clone.ImportRow(set.Tables[0].DefaultView[i].Row);
                }
            }
            else
            {
                // Copy brings all rows. The view's sort is copied across so that the clone's
                // default view is in the same order.
                clone = set.Tables[0].Copy();
                clone.DefaultView.Sort = set.Tables[0].DefaultView.Sort;
            }

            DataSet nSet = new DataSet();
            nSet.Tables.Add(clone);
            nSet.Tables.Add(contributions);
            // The relation links RecordNumber in Records to Contributions. Constraints are off, so
            // child rows for records left out of a preview need no parent.
            nSet.Relations.Add("Contributions", clone.Columns["RecordNumber"], contributions.Columns["RecordNumber"], false);

            // This check runs after pruning and after the preview limit, so both Run and Preview
            // can end here.
            if (clone.Rows.Count == 0)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, there are no letters to send!", "Contribution Letter");
                return;
            }

            // Generate Letters
            try
            {
                // The template path and the two related tables are passed to the merge.
                WordAutomatron automatron = new WordAutomatron(template, "", nSet);
                automatron.Process();
                // The form closes only after the merge has been processed.
                this.Close();
            }
            catch (WordMergeCancelledException)
            {
                // A cancelled merge returns quietly and leaves the form open.
                return;
            }
        }

        /// <summary>
        /// Builds the report settings for the chosen funds and options. As a side effect it fills
        /// `funds`, `fundTotals` and `fields`, which Process reads afterwards.
        /// </summary>
        private GenerationSettings CreateReport()
        {
            // Clearing first stops a second run from adding duplicate keys, which Add would
            // reject.
            funds.Clear();
            fundTotals.Clear();

            string fund = "";

            // The branch is chosen by the combo's text. Any other text leaves no funds and an
            // empty fund list.
            switch (cmbFundTypes.Text)
            {
                case "All Funds":
                    // A string of funds
                    System.Data.DataTable dt = Core.Managers.DataManager.Query("SELECT " +
                        "fund_id, fund_name FROM tblFund WHERE fund_name != '' " +
                        "AND fund_name IS NOT NULL ORDER BY fund_priority DESC, fund_name ASC");

                    foreach (DataRow r in dt.Rows)
                    {
                        funds.Add(r[0].ToString(), r[1].ToString());
                        // Builds a comma-separated id list with a trailing comma, which is trimmed
                        // below.
                        fund += r[0].ToString() + ",";
                    }

                    break;
                case "Envelope Funds":
                    // The same query with fund_sundry = 0, which limits it to envelope funds.
                    System.Data.DataTable dt1 = Core.Managers.DataManager.Query("SELECT fund_id, fund_name FROM tblFund WHERE fund_sundry = 0 " +
                        "AND fund_name != '' " +
                        "AND fund_name IS NOT NULL ORDER BY fund_priority DESC, fund_name ASC");

                    foreach (DataRow r in dt1.Rows)
                    {
                        funds.Add(r[0].ToString(), r[1].ToString());
                        fund += r[0].ToString() + ",";
                    }

                    break;
                case "Custom Selection":
                    // Each selected grid row carries its id in Value and its name in the first
                    // cell, as the constructor set them.
                    foreach (RenlabexGridRow r in lstFunds.SelectedRows)
                    {
                        funds.Add(r.Value.ToString(), r[0].Value.ToString());
                        fund += r.Value.ToString() + ",";
                    }
                    break;
            }

            // Removes the trailing comma, for example "3,7," becomes "3,7". An empty list stays
            // empty.
            if (fund.Length > 0)
                fund = fund.Substring(0, fund.Length - 1);

            // Prepare some objects

            DateRangeSetting setting = new DateRangeSetting();
            DateRangeValues values = new DateRangeValues();

            DateTime start = dateRangeSetting1.StartDate;
            DateTime end = dateRangeSetting1.EndDate;

            // A custom range carries the control's exact start and end dates into each income
            // criterion.
            values.customDate = true;
            values.dateType = "Custom";
            values.fromDate = start;
            values.toDate = end;

            setting.SetSettingValue(values);

            GenerationSettings settings = new GenerationSettings();

            // Member records are the data source, limited to record types 1 and 4 and following
            // the inactive and non-member checkboxes.
            Renlabex.Omega.DataSelections.Members base1 = new Renlabex.Omega.DataSelections.Members();
            settings.DataSelection = base1;

            base1.ShowInactive = chkShowInactive.Checked;
            base1.ShowNonMembers = chkIncludeNonMembers.Checked;
            base1.RecordTypes = "1, 4";
            base1.KeepHiddenFields = true;

            // The base fields come first. The loop then adds one amount field per fund, followed
            // by the three totals and two last fields.
            fields.Clear();
            fields.Add(base1.FieldByName("EnvelopeNumber"));
            fields.Add(base1.FieldByName("RecordNumber"));
            fields.Add(base1.FieldByName("GeneralName"));
            fields.Add(base1.FieldByName("FormalName"));
            fields.Add(base1.FieldByName("LegalName"));
            fields.Add(base1.FieldByName("ReportName"));
            fields.Add(base1.FieldByName("GeneralSalutation"));
            fields.Add(base1.FieldByName("FormalSalutation"));
            fields.Add(base1.FieldByName("LegalSalutation"));
            fields.Add(base1.FieldByName("ReportSalutation"));
            fields.Add(base1.FieldByName("Address1"));
            fields.Add(base1.FieldByName("Address2"));
            fields.Add(base1.FieldByName("Town"));
            fields.Add(base1.FieldByName("County"));
            fields.Add(base1.FieldByName("Postcode"));
            fields.Add(base1.FieldByName("PledgeAmount"));
            fields.Add(base1.FieldByName("D1"));
            fields.Add(base1.FieldByName("D2"));
            fields.Add(base1.FieldByName("D3"));
            fields.Add(base1.FieldByName("DistrictContact1"));
            fields.Add(base1.FieldByName("DistrictContact2"));
            fields.Add(base1.FieldByName("DistrictContact3"));

            int counter = 1;

            // RemoveEmptyEntries means an empty fund list adds no fund fields.
            string[] fundIds = fund.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string f in fundIds)
            {
                // Create the report Defs
                Renlabex.Omega.CustomFields.TransactionAmount trans =
                         new Renlabex.Omega.CustomFields.TransactionAmount();

                Renlabex.Omega.Controls.SelectedIncomeCriteria criteria =
                                        new Renlabex.Omega.Controls.SelectedIncomeCriteria();

                // Each fund field is limited to its own fund id and the same date range.
                criteria.Funds = f;
                criteria.DateValues = values;
                criteria.UseTaxPayer = chkTaxPayer.Checked;
                trans.IncomeCriteria = criteria;

                trans.TableName = "Records";
                string name = funds[f].ToString();

                // Blank names get a distinct run of spaces, so columns do not collide. The first
                // becomes " " and the second "  ".
                if (name == "")
                {
                    name = " ".PadLeft(counter, ' ');
                    counter++;
                }

                trans.FieldName = name;

                fields.Add(trans);

                // Work out the fund total

                string query = @"SELECT sum(trans_amount) FROM tblTransaction 
                                WHERE tblTransaction.trans_date > = '" + values.fromDate.ToShortDateString() + " 00:00:00' AND tblTransaction.trans_date < = '" + values.toDate.ToShortDateString() + @" 23:59:59' 
                                AND trans_fund = " + f;

                System.Data.DataTable dt = Core.Managers.DataManager.Query(query);

                double addedTotal = 0;
                // With no transactions the sum is empty, so TryParse leaves 0.
                double.TryParse(dt.Rows[0][0].ToString(), out addedTotal);

                fundTotals.Add(f, addedTotal);
            }

            // "Total" covers all selected funds. Process filters and sums on this column.
            Renlabex.Omega.CustomFields.TransactionAmount totalField = new
                    Renlabex.Omega.CustomFields.TransactionAmount();

            Renlabex.Omega.Controls.SelectedIncomeCriteria totalCriteria =
                            new Renlabex.Omega.Controls.SelectedIncomeCriteria();

            totalCriteria.Funds = fund;
            totalCriteria.DateValues = values;
            totalCriteria.UseTaxPayer = chkTaxPayer.Checked;
            totalField.IncomeCriteria = totalCriteria;
            totalField.FieldName = "Total";
            totalField.TableName = "Records";

            fields.Add(totalField);


            // The same fund set and dates, limited to claimable transactions.
            Renlabex.Omega.CustomFields.TransactionAmount totalClaimableField = new
                    Renlabex.Omega.CustomFields.TransactionAmount();

            Renlabex.Omega.Controls.SelectedIncomeCriteria totalClaimableCriteria =
                            new Renlabex.Omega.Controls.SelectedIncomeCriteria();

            totalClaimableCriteria.Funds = fund;
            totalClaimableCriteria.DateValues = values;
            totalClaimableCriteria.UseTaxPayer = chkTaxPayer.Checked;
            totalClaimableCriteria.FilterClaimable = true;
            totalClaimableField.IncomeCriteria = totalClaimableCriteria;
            totalClaimableField.FieldName = "TotalClaimable";
            totalClaimableField.TableName = "Records";

            fields.Add(totalClaimableField);


            // The same again, limited to non-claimable transactions.
            Renlabex.Omega.CustomFields.TransactionAmount totalNonClaimableField = new
                                Renlabex.Omega.CustomFields.TransactionAmount();

            Renlabex.Omega.Controls.SelectedIncomeCriteria totalNonClaimableCriteria =
                            new Renlabex.Omega.Controls.SelectedIncomeCriteria();

            totalNonClaimableCriteria.Funds = fund;
            totalNonClaimableCriteria.DateValues = values;
            totalNonClaimableCriteria.UseTaxPayer = chkTaxPayer.Checked;
            totalNonClaimableCriteria.FilterNonClaimable = true;
            totalNonClaimableField.IncomeCriteria = totalNonClaimableCriteria;
            totalNonClaimableField.FieldName = "TotalNonClaimable";
            totalNonClaimableField.TableName = "Records";

            fields.Add(totalNonClaimableField);

            // Without the non-contributor option, a numeric "More Than" filter on Total is added
            // to the settings.
            if (!chkIncludeNonContrib.Checked)
            {
                Renlabex.Reports.Generation.FilterControls.Numeric totalFilter = new
                         Renlabex.Reports.Generation.FilterControls.Numeric();
                totalFilter.FilterExpression = "More Than";

                settings.AddFilter(totalField.FieldName, totalFilter);
            }

            fields.Add(base1.FieldByName("AnonymousGiver"));
            // RecordSort is the field used for the surname sort below.
            fields.Add(base1.FieldByName("RecordSort"));

            // Set up the sorting
            settings.SortListSettings.SortList.Sorts.Clear();

            // A single sort replaces any existing ones. The surname option uses RecordSort,
            // otherwise EnvelopeNumber is used.
            Renlabex.Reports.Generation.Sorts.SortInformation s = new Renlabex.Reports.Generation.Sorts.SortInformation();
            if (rbSurname.Checked)
            {
                s.FieldName = "RecordSort";
            }
            else
            {
                s.FieldName = "EnvelopeNumber";
            }

            settings.SortListSettings.SortList.AddSort(s);

            return settings;
        }

        private void cmbFundTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The fund grid is shown only for Custom Selection, the only case where CreateReport
            // reads its selected rows.
            if (cmbFundTypes.Text == "Custom Selection")
            {
                pnlFunds.Visible = true;
            }
            else
                pnlFunds.Visible = false;
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Open document templates config
            frmWordTemplates editor = new frmWordTemplates();
            // Modal, so the list is reloaded only after the editor closes.
            editor.ShowDialog();
            // Rebinding picks up templates that were added or renamed, and replaces the current
            // selection.
            LoadTemplates();
        }

       

        #region Windows Forms Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit dispose, then lets the base
            // form release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContributionLetters));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdrun = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
            this.dateRangeSetting1 = new Renlabex.Omega.Controls.DateRangeSetting();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.pnlFunds = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lstFunds = new Renlabex.Controls.RenlabexGrid();
            this.cmbFundTypes = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chkTaxPayer = new System.Windows.Forms.CheckBox();
            this.chkIncludeNonContrib = new System.Windows.Forms.CheckBox();
            this.chkMergeMarried = new System.Windows.Forms.CheckBox();
            this.chkIncludeNonMembers = new System.Windows.Forms.CheckBox();
            this.chkShowInactive = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.rbSurname = new System.Windows.Forms.RadioButton();
            this.rbSortEnvelope = new System.Windows.Forms.RadioButton();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBoxArea5 = new Renlabex.Controls.GroupBoxArea();
            this.taxRate = new Renlabex.Controls.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cmbTemplates = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.cmdPreview = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.focusArea1.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.pnlFunds.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBoxArea5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.tabControl1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.document_info_plain_24;
            this.screenPanel1.ScreenName = "Contribution Letters";
            this.screenPanel1.Size = new System.Drawing.Size(487, 434);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdPreview);
            this.pnlButtonBar.Controls.Add(this.cmdrun);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 434);
            this.pnlButtonBar.Size = new System.Drawing.Size(487, 50);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | 
            System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(387, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdrun
            // 
            this.cmdrun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdrun.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdrun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdrun.Location = new System.Drawing.Point(197, 10);
            this.cmdrun.Name = "cmdrun";
            this.cmdrun.Size = new System.Drawing.Size(88, 28);
            this.cmdrun.TabIndex = 1;
            this.cmdrun.Text = "    &Run";
            this.cmdrun.UseVisualStyleBackColor = true;
            this.cmdrun.Click += new System.EventHandler(this.cmdrun_Click_1);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(12, 92);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(463, 336);
            this.tabControl1.TabIndex = 15;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.focusArea1);
            this.tabPage1.Controls.Add(this.groupBoxArea1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(455, 310);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Data Selection";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // focusArea1
            // 
            this.focusArea1.BackColor = System.Drawing.Color.Transparent;
            this.focusArea1.BarColor = System.Drawing.Color.Teal;
            this.focusArea1.Controls.Add(this.dateRangeSetting1);
            this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.calendar31_shadow_24;
            this.focusArea1.Location = new System.Drawing.Point(9, 6);
            this.focusArea1.Name = "focusArea1";
            this.focusArea1.Size = new System.Drawing.Size(431, 83);
            this.focusArea1.TabIndex = 3;
            this.focusArea1.Title = "Choose the date period";
            this.focusArea1.TitleColor = System.Drawing.Color.White;
            this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // dateRangeSetting1
            // 
            this.dateRangeSetting1.DateValues = ((Renlabex.Omega.Controls.DateRangeValues)(resources.GetObject("dateRangeSetting1.DateValues")));
            this.dateRangeSetting1.EndDate = new System.DateTime(2008, 1, 22, 0, 0, 0, 0);
            this.dateRangeSetting1.Location = new System.Drawing.Point(2, 37);
            this.dateRangeSetting1.Name = "dateRangeSetting1";
            this.dateRangeSetting1.Size = new System.Drawing.Size(408, 32);
            this.dateRangeSetting1.StartDate = new System.DateTime(2008, 1, 22, 0, 0, 0, 0);
            this.dateRangeSetting1.TabIndex = 0;
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.pnlFunds);
            this.groupBoxArea1.Controls.Add(this.cmbFundTypes);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(9, 95);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(434, 209);
            this.groupBoxArea1.TabIndex = 2;
            this.groupBoxArea1.Title = "Select Funds to Include";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // pnlFunds
            // 
            this.pnlFunds.Controls.Add(this.label1);
            this.pnlFunds.Controls.Add(this.lstFunds);
            this.pnlFunds.Location = new System.Drawing.Point(13, 56);
            this.pnlFunds.Name = "pnlFunds";
            this.pnlFunds.Size = new System.Drawing.Size(364, 150);
            this.pnlFunds.TabIndex = 3;
            this.pnlFunds.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Choose which funds to include. Control Click to select multiple.";
            // 
            // lstFunds
            // 
            this.lstFunds.BackColor = System.Drawing.Color.White;
            this.lstFunds.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstFunds.BorderWidth = 1;
            this.lstFunds.DefaultColumnWidth = 100;
            this.lstFunds.DefaultRowHeight = 18;
            this.lstFunds.EmptyMessage = "";
            this.lstFunds.FireEvents = true;
            this.lstFunds.GridBehaviour = null;
            this.lstFunds.HeadingHeight = 18;
            this.lstFunds.Location = new System.Drawing.Point(0, 32);
            this.lstFunds.Name = "lstFunds";
            this.lstFunds.PrintColumnWidths = "";
            this.lstFunds.PrintLandscape = false;
            this.lstFunds.PrintTitle = "Untitled";
            this.lstFunds.SelectedIndex = -1;
            this.lstFunds.SelectedValue = null;
            this.lstFunds.Size = new System.Drawing.Size(361, 115);
            this.lstFunds.SortColumn = null;
            this.lstFunds.SortDirection = false;
            this.lstFunds.TabIndex = 0;
            this.lstFunds.VScrollPosition = 0;
            // 
            // cmbFundTypes
            // 
            this.cmbFundTypes.Items.AddRange(new object[] {
            "All Funds",
            "Envelope Funds",
            "Custom Selection"});
            this.cmbFundTypes.Location = new System.Drawing.Point(13, 29);
            this.cmbFundTypes.Name = "cmbFundTypes";
            this.cmbFundTypes.Size = new System.Drawing.Size(221, 21);
            this.cmbFundTypes.TabIndex = 2;
            this.cmbFundTypes.Text = "All Funds";
            this.cmbFundTypes.SelectedIndexChanged += new System.EventHandler(this.cmbFundTypes_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chkTaxPayer);
            this.tabPage2.Controls.Add(this.chkIncludeNonContrib);
            this.tabPage2.Controls.Add(this.chkMergeMarried);
            this.tabPage2.Controls.Add(this.chkIncludeNonMembers);
            this.tabPage2.Controls.Add(this.chkShowInactive);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(455, 310);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Options";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chkTaxPayer
            // 
            this.chkTaxPayer.Location = new System.Drawing.Point(22, 179);
            this.chkTaxPayer.Name = "chkTaxPayer";
            this.chkTaxPayer.Size = new System.Drawing.Size(144, 24);
            this.chkTaxPayer.TabIndex = 14;
            this.chkTaxPayer.Text = "Use Tax Payer Record";
            // 
            // chkIncludeNonContrib
            // 
            this.chkIncludeNonContrib.Location = new System.Drawing.Point(22, 15);
            this.chkIncludeNonContrib.Name = "chkIncludeNonContrib";
            this.chkIncludeNonContrib.Size = new System.Drawing.Size(312, 30);
            this.chkIncludeNonContrib.TabIndex = 7;
            this.chkIncludeNonContrib.Text = "Include non contributors who have an envelope number.";
            // 
            // chkMergeMarried
            // 
            this.chkMergeMarried.Location = new System.Drawing.Point(22, 133);
            this.chkMergeMarried.Name = "chkMergeMarried";
            this.chkMergeMarried.Size = new System.Drawing.Size(144, 40);
            this.chkMergeMarried.TabIndex = 13;
            this.chkMergeMarried.Text = "Merge Married Records";
            // 
            // chkIncludeNonMembers
            // 
            this.chkIncludeNonMembers.Location = new System.Drawing.Point(22, 92);
            this.chkIncludeNonMembers.Name = "chkIncludeNonMembers";
            this.chkIncludeNonMembers.Size = new System.Drawing.Size(144, 40);
            this.chkIncludeNonMembers.TabIndex = 13;
            this.chkIncludeNonMembers.Text = "Include non members";
            // 
            // chkShowInactive
            // 
            this.chkShowInactive.Checked = true;
            this.chkShowInactive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowInactive.Location = new System.Drawing.Point(22, 51);
            this.chkShowInactive.Name = "chkShowInactive";
            this.chkShowInactive.Size = new System.Drawing.Size(152, 40);
            this.chkShowInactive.TabIndex = 12;
            this.chkShowInactive.Text = "Include inactive records.";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.rbSurname);
            this.tabPage4.Controls.Add(this.rbSortEnvelope);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(455, 310);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Sorting";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // rbSurname
            // 
            this.rbSurname.Checked = true;
            this.rbSurname.Location = new System.Drawing.Point(21, 20);
            this.rbSurname.Name = "rbSurname";
            this.rbSurname.Size = new System.Drawing.Size(104, 24);
            this.rbSurname.TabIndex = 0;
            this.rbSurname.TabStop = true;
            this.rbSurname.Text = "Surname";
            // 
            // rbSortEnvelope
            // 
            this.rbSortEnvelope.Location = new System.Drawing.Point(21, 50);
            this.rbSortEnvelope.Name = "rbSortEnvelope";
            this.rbSortEnvelope.Size = new System.Drawing.Size(104, 24);
            this.rbSortEnvelope.TabIndex = 1;
            this.rbSortEnvelope.Text = "Envelope";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBoxArea5);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(455, 310);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Tax Rate";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea5
            // 
            this.groupBoxArea5.BackColor = System.Drawing.Color.White;
            this.groupBoxArea5.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea5.Controls.Add(this.taxRate);
            this.groupBoxArea5.Controls.Add(this.label4);
            this.groupBoxArea5.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea5.Highlighted = false;
            this.groupBoxArea5.Location = new System.Drawing.Point(13, 14);
            this.groupBoxArea5.Name = "groupBoxArea5";
            this.groupBoxArea5.Size = new System.Drawing.Size(356, 106);
            this.groupBoxArea5.TabIndex = 11;
            this.groupBoxArea5.Title = "Tax Rate";
            this.groupBoxArea5.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea5.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // taxRate
            // 
            this.taxRate.AllowDecimalValues = true;
            this.taxRate.Location = new System.Drawing.Point(17, 74);
            this.taxRate.Name = "taxRate";
            this.taxRate.Size = new System.Drawing.Size(47, 20);
            this.taxRate.TabIndex = 2;
            this.taxRate.Text = "22.00";
            this.taxRate.TreatBlankAsZero = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(14, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(303, 40);
            this.label4.TabIndex = 0;
            this.label4.Text = "Enter the effective tax rate for transactions which have not yet been claimed as l" +
                "evied by the Inland Revenue (e.g. 22)";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.cmbTemplates);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.cmdEdit);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(455, 310);
            this.tabPage3.TabIndex = 5;
            this.tabPage3.Text = "Template";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // cmbTemplates
            // 
            this.cmbTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplates.FormattingEnabled = true;
            this.cmbTemplates.Location = new System.Drawing.Point(19, 74);
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.Size = new System.Drawing.Size(191, 21);
            this.cmbTemplates.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 149);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(301, 30);
            this.label5.TabIndex = 2;
            this.label5.Text = "To add or edit templates please click \'Configure Templates\'. The templates must b" +
                "e in a folder called Contribution Letters.";
            // 
            // cmdEdit
            // 
            this.cmdEdit.Image = global::Renlabex.Omega.Properties.Resources.gear_plain_16;
            this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEdit.Location = new System.Drawing.Point(19, 192);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(138, 28);
            this.cmdEdit.TabIndex = 1;
            this.cmdEdit.Text = "    &Configure Templates";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(314, 36);
            this.label3.TabIndex = 0;
            this.label3.Text = "The contribution letters feature requires you to select a template, please select" +
                " a template from the drop down below.  ";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(41, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(434, 44);
            this.label2.TabIndex = 16;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(16, 45);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 4;
            this.infoImage1.Tooltip = "";
            // 
            // cmdPreview
            // 
            this.cmdPreview.Image = global::Renlabex.Omega.Properties.Resources.view_16_plain;
            this.cmdPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPreview.Location = new System.Drawing.Point(291, 10);
            this.cmdPreview.Name = "cmdPreview";
            this.cmdPreview.Size = new System.Drawing.Size(90, 28);
            this.cmdPreview.TabIndex = 2;
            this.cmdPreview.Text = "    &Preview";
            this.cmdPreview.UseVisualStyleBackColor = true;
            this.cmdPreview.Click += new System.EventHandler(this.cmdPreview_Click);
            // 
            // frmContributionLetters
            // 
            this.AcceptButton = this.cmdrun;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(487, 484);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContributionLetters";
            this.Text = "Contribution Letters";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.focusArea1.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.pnlFunds.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.groupBoxArea5.ResumeLayout(false);
            this.groupBoxArea5.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
