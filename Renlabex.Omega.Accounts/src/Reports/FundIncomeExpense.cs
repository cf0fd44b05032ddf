/*
 * Builds and previews an income and expense report over fund journal entries in a chosen date
 * range. The constructor fills a checked list with visible fund names. LaunchReport reads the date
 * range and fund choice, queries the joined journal data into a DataTable, and derives in, out and
 * direction columns. It then calls BuildReport, which lays out one of four report shapes on the
 * document's first page according to the report-type radio button, and shows a print preview. The
 * fields fundData, reportData, doc and page are shared state that LaunchReport recreates on each
 * run and the layout methods read, so those methods only work after LaunchReport has filled them.
 */
using System;
using System.Collections;
using Renlabex.Omega.Controls;
using Renlabex.Controls;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.Triggers;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Reports.Layout.Objects.List;
using System.Data;
using System.Drawing;

namespace Renlabex.Omega.Accounts.Reports
{
	using static Renlabex.Omega.Core.Managers;
    public partial class FundIncomeExpense : OmegaReport
    {
        /// <summary>
        /// Text for the document's filter line: the short-date forms of both ends of the range
        /// joined by " to ".
        /// </summary>
        private string filterText = "";
        /// <summary>
        /// DataSet handed to the page as ReportData; LaunchReport replaces it on each run and adds
        /// the single "FundData" table to it.
        /// </summary>
        private DataSet reportData = new DataSet();
        /// <summary>
        /// Document being laid out; LaunchReport makes a new one on each run, so layout objects
        /// added by an earlier run are not kept.
        /// </summary>
        private OmegaReportDocument doc = new OmegaReportDocument();

        /// <summary>
        /// The fund list is filled only after InitializeComponent, because lstFunds is created
        /// there; CheckOnClick lets one click tick an item.
        /// </summary>
        public FundIncomeExpense()
        {
            InitializeComponent();
            LoadFunds();
            lstFunds.CheckOnClick = true;
        }

        /// <summary>
        /// Adds only the names of funds with fund_hide = 0, in name order. LaunchReport later maps
        /// each ticked name back to an id with a separate query, so the name is what identifies a
        /// selection.
        /// </summary>
        private void LoadFunds()
        {
            DataTable funds = DataManager.Query("SELECT * FROM tblFund WHERE fund_hide = 0 ORDER BY fund_name");

            foreach (DataRow f in funds.Rows)
            {
                lstFunds.Items.Add(f["fund_name"].ToString());
                lstFunds.SelectedValue = f["fund_id"].ToString();
            }
        }

        /// <summary>
        /// Query result that LaunchReport fills and extends; BuildReport, DetailedReport and
        /// SummaryReport set its DefaultView sort to match their grouping.
        /// </summary>
        DataTable fundData;
        DateTime fromDate;
        DateTime toDate;
        /// <summary>
        /// First page of doc, where every layout method adds its objects.
        /// </summary>
        ReportPage page;

        /// <summary>
        /// If "Selected Funds" is chosen with nothing ticked, it alerts and returns before
        /// querying, so no preview is shown and the previous table is already discarded.
        /// </summary>
        protected override void LaunchReport()
        {
            // Get the parameters we need out from the forms

            fundData = new DataTable();
            reportData = new DataSet();
            doc = new OmegaReportDocument();
            page = new ReportPage();
            fromDate = dateRangeSetting1.DateValues.fromDate;
            toDate = dateRangeSetting1.DateValues.toDate;

            ArrayList funds = new ArrayList();
            string fundId = "0";

            // Build the SQL that will select the data we need			
            string sql = "";
            // Filter text is built before the fund check, so it never names the chosen funds.
            filterText = fromDate.ToShortDateString() + " to " + toDate.ToShortDateString();

            // Build the SQL that will select the data we need
            sql = @"
                   SELECT *, tblTransaction.record_id AS trans_record_id FROM tblFundJournal 
                   INNER JOIN tblFund ON tblFund.fund_id = tblFundJournal.fund_id 
                   INNER JOIN tblJournalSummary ON tblJournalSummary.journal_summary_id = tblFundJournal.journal_summary_id 
                   LEFT JOIN tblLedger ON tblJournalSummary.credit_ledger = tblLedger.ledger_id 
                   LEFT JOIN tblTransaction ON tblTransaction.journal_summary_id = tblFundJournal.journal_summary_id 
                   LEFT JOIN tblRecord ON tblRecord.record_id = tblTransaction.record_id 
                   WHERE ( fund_journal_date >= ' " + fromDate + "' AND fund_journal_date <= ' " + toDate + "' ) AND tblFund.fund_hide = 0";

            // Filter it down to the funds that are selected

            if (rbSelectedFunds.Checked)
            {
                // No funds selected
                if (lstFunds.CheckedItems.Count == 0)
                {
                    // Returning here leaves doc and page empty, and nothing is previewed.
                    Prompt.Alert("You have not selected any funds!", "Omega Reports");
                    return;
                }
                else
                {
                    // With ticked funds resolving to ids 3 and 7, the filter becomes " AND (
                    // tblFundJournal.fund_id = 3 OR tblFundJournal.fund_id = 7 OR
                    // tblFundJournal.fund_id = 0 )".
                    sql += " AND ( tblFundJournal.fund_id = ";

                    for (int i = 0; i <= lstFunds.CheckedItems.Count - 1; i++)
                    {
                        // Doubling single quotes keeps a fund name containing an apostrophe inside
                        // the SQL string literal. The fund_hide = 0 condition matches the rule
                        // LoadFunds used to list the names.
                        fundId = DataManager.ReturnValue("SELECT fund_id FROM tblFund WHERE fund_name = '" + lstFunds.CheckedItems[i].ToString().Replace("'", "''") + "' AND fund_hide = 0").ToString();
                        funds.Add(fundId);
                    }

                    foreach (string fund in funds)
                    {
                        sql += fund + " OR tblFundJournal.fund_id = ";
                    }
                    sql += "0 )"; // To complete our SQL statement which would otherwise end with OR tblFundJournal.fund_id =
                }

            }

            // With "All Funds" chosen, only the date range and fund_hide limit the rows.
            fundData = DataManager.Query(sql);

            // Calculate the in and out amounts;
            fundData.Columns.Add("amount_in", typeof(double));
            // These three columns are computed in the loop below rather than read from the
            // database, so they are added after the query.
            fundData.Columns.Add("amount_out", typeof(double));
            fundData.Columns.Add("direction", typeof(string));

            // A row with fund_cash_direction 1 and fund_journal_amount -50 ends with amount_out
            // 50, amount_in 0, direction "Out" and fund_journal_amount 50. Any other direction
            // gives amount_in 50, amount_out 0 and "In".
            foreach (DataRow f in fundData.Rows)
            {
                // Compared as text, so any value other than "1", including null, is treated as
                // incoming.
                if (f["fund_cash_direction"].ToString() == "1")
                {
                    // The unboxing cast needs fund_journal_amount to be a non-null decimal; a
                    // DBNull value throws InvalidCastException.
                    f["amount_out"] = -(decimal)f["fund_journal_amount"];
                    f["amount_in"] = 0;
                    f["direction"] = "Out";
                }
                else
                {
                    f["amount_in"] = -(decimal)f["fund_journal_amount"];
                    f["amount_out"] = 0;
                    f["direction"] = "In";
                }

                // The stored amount gets the same sign flip, so it equals whichever of amount_in
                // or amount_out was set, and the "Total" sums and the transaction list read this
                // flipped value.
                f["fund_journal_amount"] = -(decimal)f["fund_journal_amount"];

                // Set the fund category to something else
                if (f["fund_category"].ToString() == "")
                {
                    // DBNull.ToString() returns an empty string, so null categories also become
                    // "No Category" and group together.
                    f["fund_category"] = "No Category";
                }

                // If there is no summary_notes, use the record name instead (if linked to a transaction)
                if (string.IsNullOrEmpty(f["summary_notes"].ToString()) && !string.IsNullOrEmpty(f["trans_record_id"].ToString()))
                {
                    // trans_record_id is empty when no transaction row was joined, so rows without
                    // a transaction keep empty notes.
                    f["summary_notes"] = f["record_name"].ToString();
                }
            }

            // This name must match the "FundData" table name used by every trigger, group, field
            // and list in the layout methods.
            fundData.TableName = "FundData";
            reportData.Tables.Add(fundData);


            doc.Title = "Fund Income and Expense Analysis";
            doc.FilterText = filterText;

            // The page created at the start is replaced by the new document's first page, which is
            // where the layout goes.
            page = doc.ReportPages[0];
            // Header height and detail start are both 180, so the detail section begins right
            // below the header.
            page.PageHeader.Height = 180;
            page.PageFooter.Height = 60;
            page.Detail.Y = 180;

            // BuildReport must run after fundData is filled, because each layout branch sets
            // fundData.DefaultView.Sort.
            BuildReport();

            // ShowDialog is modal, so LaunchReport returns only after the preview is closed.
            PrintPreviewDialog pp = new PrintPreviewDialog();
            pp.Document = doc;
            pp.ShowDialog();
        }

        /// <summary>
        /// The three sum triggers are built once and then positioned and attached by whichever
        /// branch matches the checked report type. The four radio buttons share groupBox1, so one
        /// branch runs. The data binding at the end applies to every branch.
        /// </summary>
        private void BuildReport()
        {
            // Formatter f is used for the in and out sums. Formatter f2 sets
            // ConvertNegativeToPositive to false for signed values (the fund_journal_amount total
            // and the brought-forward balance), so a negative figure keeps its sign. Both print
            // nothing for zero.
            FormatNumber f = new FormatNumber();
            f.DecimalPlaces = 2;
            f.ThousandsSeperator = ",";
            f.DisplayWhenZero = false;
            f.Symbol = "£";

            FormatNumber f2 = new FormatNumber();
            f2.DecimalPlaces = 2;
            f2.ThousandsSeperator = ",";
            f2.DisplayWhenZero = false;
            f2.ConvertNegativeToPositive = false;
            f2.Symbol = "£";

            // Each SumTrigger is driven by a FieldTrigger naming the column it sums. ResetOnChange
            // is set on each, so the sum restarts when the owning group's value changes.
            SumTrigger sumTrigger1 = new SumTrigger();
            sumTrigger1.Formatter = f;
            sumTrigger1.HorizontalAlignment = StringAlignment.Far;

            FieldTrigger fieldTrigger1 = new FieldTrigger();
            fieldTrigger1.FieldName = "amount_in";
            fieldTrigger1.TableName = "FundData";
            fieldTrigger1.ResetOnChange = true;
            fieldTrigger1.Trigger = sumTrigger1;

            SumTrigger sumTrigger2 = new SumTrigger();
            sumTrigger2.Formatter = f;
            sumTrigger2.HorizontalAlignment = StringAlignment.Far;

            FieldTrigger fieldTrigger2 = new FieldTrigger();
            fieldTrigger2.FieldName = "amount_out";
            fieldTrigger2.TableName = "FundData";
            fieldTrigger2.ResetOnChange = true;
            fieldTrigger2.Trigger = sumTrigger2;

            SumTrigger sumTrigger3 = new SumTrigger();
            sumTrigger3.Formatter = f2;
            sumTrigger3.HorizontalAlignment = StringAlignment.Far;

            FieldTrigger fieldTrigger3 = new FieldTrigger();
            fieldTrigger3.FieldName = "fund_journal_amount";
            fieldTrigger3.TableName = "FundData";
            fieldTrigger3.ResetOnChange = true;
            fieldTrigger3.Trigger = sumTrigger3;


            TextObjectBase label;

            // Summary by fund category: one line per category with in, out and total sums, under
            // column headings at x 410, 510 and 610 that line up with the sums placed below.
            if (rbfc.Checked == true)
            {
                doc.SubHeading = rbfc.Text;
                label = page.Detail.AddLabel("In", 9.25f, 410, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                label = page.Detail.AddLabel("Out", 9.25f, 510, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                label = page.Detail.AddLabel("Total", 9.25f, 610, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                // Rule under the column headings, starting at x 200, where the category text
                // starts.
                page.Detail.AddLine(200, 20, 500, 0);
                GroupObject gFund = new GroupObject(page);

                // Set the group 
                gFund.GroupField = "fund_category";
                gFund.GroupTable = "FundData";

                // Set the y position to be used in the calculations
                gFund.Y = 30;

                // Add the fields that we're interested in into the group so we can
                // see it!
                gFund.AddField("fund_category", "FundData", 9.25f, 200, 5, 200);
                page.Detail.Objects.Add(gFund);

                // Specify what summaries are needed for this group
                gFund.SummaryTriggers.Add(fieldTrigger1);
                gFund.SummaryTriggers.Add(fieldTrigger2);
                gFund.SummaryTriggers.Add(fieldTrigger3);

                // Set the position of the summaries
                sumTrigger1.X = 410;
                sumTrigger1.Y = 5;
                sumTrigger1.Width = 90;

                sumTrigger2.X = 510;
                sumTrigger2.Y = 5;
                sumTrigger2.Width = 90;

                sumTrigger3.X = 610;
                sumTrigger3.Y = 5;
                sumTrigger3.Width = 90;

                // Add the summaries to the group
                gFund.Objects.Add(sumTrigger1);
                gFund.Objects.Add(sumTrigger2);
                gFund.Objects.Add(sumTrigger3);

                // Sorting by the group field places rows of one category next to each other, in
                // category order.
                fundData.DefaultView.Sort = " fund_category ASC";
            }

            // Summary by fund name, nested inside category groups, with a brought-forward column
            // added before In, Out and Total.
            if (rbfn.Checked == true)
            {
                doc.SubHeading = rbfn.Text;

                label = page.Detail.AddLabel("B/fwd", 9.25f, 310, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                label = page.Detail.AddLabel("In", 9.25f, 410, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                label = page.Detail.AddLabel("Out", 9.25f, 510, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                label = page.Detail.AddLabel("Total", 9.25f, 610, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                page.Detail.AddLine(100, 20, 600, 0);
                GroupObject gCat = new GroupObject(page);

                // Set the group 
                gCat.GroupField = "fund_category";
                gCat.GroupTable = "FundData";

                // ParseValues makes the label replace {FundData.fund_category} with the current
                // row's category.
                TextObjectBase heading = gCat.AddLabel("Category: {FundData.fund_category}", 9.25f, 100, 20, 300);
                heading.ParseValues = true;
                heading.FontStyle = FontStyle.Bold;

                page.Detail.Objects.Add(gCat);

                GroupObject gFund = new GroupObject(page);

                // Set the group 
                gFund.GroupField = "fund_name";
                gFund.GroupTable = "FundData";

                // Set the y position to be used in the calculations
                gFund.Y = 50;

                // Add the fields that we're interested in into the group so we can
                // see it!
                gFund.AddField("fund_name", "FundData", 9.25f, 120, 0, 180);

                // sumPump is the PrintPump of the brought-forward balance and of both in and out
                // sums, and it is printed under the "Total" heading at x 610. fieldTrigger3 is not
                // attached in this branch.
                SumTrigger sumPump = new SumTrigger();
                FundBroughtForwardBalanceObject forwardBalance = new FundBroughtForwardBalanceObject();
                forwardBalance.FieldName = "fund_id";
                forwardBalance.TableName = "FundData";
                forwardBalance.X = 310;
                forwardBalance.Y = 0;
                forwardBalance.Width = 90;
                forwardBalance.Formatter = f2;

                // The balance is taken as of the day before the range starts: with a from-date of
                // 1 March at any time, Date gives midnight on 1 March and AddDays(-1) gives 28
                // February.
                forwardBalance.Date = dateRangeSetting1.DateValues.fromDate.Date.AddDays(-1);


                forwardBalance.PrintPump = sumPump;
                forwardBalance.HorizontalAlignment = StringAlignment.Far;
                gFund.Objects.Add(forwardBalance);

                gCat.Objects.Add(gFund);

                #region add readability line
                // The readability line spans x 120 to 700, from the fund name across to the end of
                // the Total column.
                gFund.ReadabilityLine = true;
                gFund.ReadabilityLineX = 120;
                gFund.ReadabilityLineWidth = 580;
                #endregion

                // Specify what summaries are needed for this group
                gFund.SummaryTriggers.Add(fieldTrigger1);
                gFund.SummaryTriggers.Add(fieldTrigger2);


                // Set the position of the summaries
                sumTrigger1.X = 410;
                sumTrigger1.Y = 0;
                sumTrigger1.Width = 90;
                // Setting PrintPump on both sums feeds the values they print into sumPump.
                sumTrigger1.PrintPump = sumPump;

                sumTrigger2.X = 510;
                sumTrigger2.Y = 0;
                sumTrigger2.Width = 90;
                sumTrigger2.PrintPump = sumPump;

                sumPump.X = 610;
                sumPump.Y = 0;
                sumPump.Width = 90;
                // ResetOnPrint clears sumPump after it prints, so one fund's total does not carry
                // into the next fund's line.
                sumPump.ResetOnPrint = true;
                sumPump.HorizontalAlignment = StringAlignment.Far;
                sumPump.Formatter = f2;
                // Add the summaries to the group
                gFund.Objects.Add(sumTrigger1);
                gFund.Objects.Add(sumTrigger2);
                gFund.Objects.Add(sumPump);

                // Order needs to be: fund category, fund name. The reason the
                // sort fields do not specify the table is because we're using the
                // sql to filter the summary and wouldn't work
                fundData.DefaultView.Sort = " fund_category ASC, fund_name ASC";


            }

            // Nominals by fund name: a bold heading per fund, then one line per ledger title with
            // in, out and total sums.
            if (rbnfn.Checked == true)
            {
                doc.SubHeading = rbnfn.Text;

                label = page.Detail.AddLabel("In", 9.25f, 410, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                label = page.Detail.AddLabel("Out", 9.25f, 510, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                label = page.Detail.AddLabel("Total", 9.25f, 610, 0, 90);
                label.HorizontalAlignment = StringAlignment.Far;
                page.Detail.AddLine(100, 20, 600, 0);

                GroupObject gFund = new GroupObject(page);

                // Set the group 
                gFund.GroupField = "fund_name";
                gFund.GroupTable = "FundData";

                TextObjectBase heading = gFund.AddLabel("Fund: {FundData.fund_name}", 9.25f, 100, 20, 400);
                heading.ParseValues = true;
                heading.FontStyle = FontStyle.Bold;

                page.Detail.Objects.Add(gFund);



                GroupObject gLedger = new GroupObject(page);

                // Set the group 
                gLedger.GroupField = "ledger_title";
                gLedger.GroupTable = "FundData";

                // Set the y position to be used in the calculations
                gLedger.Y = 50;
                // Height 1 with sums at Y 0 keeps each ledger line compact inside its fund group.
                gLedger.Height = 1;

                // Add the fields that we're interested in into the group so we can
                // see it!
                gLedger.AddField("ledger_title", "FundData", 9.25f, 200, 5, 200);

                #region add readability line
                gLedger.ReadabilityLine = true;
                gLedger.ReadabilityLineX = 200;
                gLedger.ReadabilityLineWidth = 500;
                #endregion

                gFund.Objects.Add(gLedger);

                // Specify what summaries are needed for this group
                gLedger.SummaryTriggers.Add(fieldTrigger1);
                gLedger.SummaryTriggers.Add(fieldTrigger2);
                gLedger.SummaryTriggers.Add(fieldTrigger3);

                // Set the position of the summaries
                sumTrigger1.X = 410;
                sumTrigger1.Y = 0;
                sumTrigger1.Width = 90;

                sumTrigger2.X = 510;
                sumTrigger2.Y = 0;
                sumTrigger2.Width = 90;

                sumTrigger3.X = 610;
                sumTrigger3.Y = 0;
                sumTrigger3.Width = 90;

                // Add the summaries to the group
                gLedger.Objects.Add(sumTrigger1);
                gLedger.Objects.Add(sumTrigger2);
                gLedger.Objects.Add(sumTrigger3);

                // The sort order matches the nesting: fund first, then ledger title within each
                // fund.
                fundData.DefaultView.Sort = " fund_name ASC, ledger_title ASC";
            }

            // The transaction list builds its own layout in DetailedReport and does not use the
            // sum triggers created above.
            if (rbtl.Checked == true)
            {
                doc.SubHeading = rbtl.Text;
                DetailedReport();
            }

            // Binds the DataSet for every report type; DetailedReport has already set the same
            // value.
            page.ReportData = reportData;
        }

        /// <summary>
        /// Lists every transaction row under a heading per fund. Its formatter sets
        /// ConvertNegativeToPositive to true, so amounts print unsigned and the Direction column
        /// shows In or Out.
        /// </summary>
        private void DetailedReport()
        {
            FormatNumber f = new FormatNumber();
            f.DecimalPlaces = 2;
            f.ThousandsSeperator = ",";
            f.DisplayWhenZero = false;
            f.ConvertNegativeToPositive = true;
            f.Symbol = "£";

            // The groups sit inside a detail SectionObject that is nested in the page's detail
            // area, 800 wide.
            SectionObject detail = new SectionObject(page, SectionType.Detail);
            detail.Y = 0;
            detail.Width = 800;
            page.Detail.Objects.Add(detail);

            GroupObject gFund = new GroupObject(page);
            gFund.X = 10;
            gFund.Y = 10;
            gFund.GroupTable = "FundData";
            // Groups by fund_id while sorting by fund_name. This keeps two funds that share a name
            // in separate groups only if their rows are not interleaved by the sort.
            gFund.GroupField = "fund_id";
            detail.Objects.Add(gFund);

            LabelObject l1 = new LabelObject();
            l1.X = 60;
            l1.Y = 25;
            l1.Text = "Fund:";
            l1.FontSize = 10;
            l1.FontStyle = FontStyle.Bold;
            l1.Width = 50;
            gFund.Objects.Add(l1);

            FieldObject f1 = new FieldObject();
            f1.X = 185;
            f1.Y = 25;
            f1.TableName = "FundData";
            f1.FieldName = "fund_name";
            f1.FontSize = 10;
            f1.FontStyle = FontStyle.Bold;
            f1.Width = 300;
            gFund.Objects.Add(f1);



            ListObject list1 = new ListObject();
            list1.TableName = "FundData";
            list1.X = 185;
            list1.Y = 60;
            list1.UnderlineColumnHeadings = true;
            list1.ShowColumnsEveryTime = true;
            list1.TopPadding = 20;
            gFund.Objects.Add(list1);

            // Column widths 120 + 100 + 85 + 70 + 300 = 675, so the list starting at x 185 reaches
            // x 860.
            Column col1 = new Column(list1);
            col1.FieldName = "fund_journal_date";
            col1.TableName = "FundData";
            col1.Text = "Transaction Date";
            col1.ColumnWidth = 120;
            list1.AddColumn(col1);

            col1 = new Column(list1);
            col1.FieldName = "fund_journal_recorded_date";
            col1.TableName = "FundData";
            col1.Text = "Recorded";
            col1.ColumnWidth = 100;
            list1.AddColumn(col1);

            col1 = new Column(list1);
            col1.FieldName = "fund_journal_amount";
            col1.TableName = "FundData";
            col1.Text = "Amount";
            col1.ColumnWidth = 85;
            list1.AddColumn(col1);

            ((FieldObject)col1.LinkedObject).Formatter = f;
            SumTrigger summaryAmount = new SumTrigger();
            ((FieldObject)col1.LinkedObject).PrintPump = summaryAmount;

            col1 = new Column(list1);
            col1.FieldName = "direction";
            col1.TableName = "FundData";
            col1.Text = "Direction";
            col1.ColumnWidth = 70;
            list1.AddColumn(col1);

            col1 = new Column(list1);
            col1.FieldName = "summary_notes";
            col1.TableName = "FundData";
            col1.Text = "Notes";
            col1.ColumnWidth = 300;
            list1.AddColumn(col1);

            page.ReportData = reportData;

            // Rows are ordered by fund name, so each fund's rows come together under its heading.
            fundData.DefaultView.Sort = " fund_name ASC";
        }

        /// <summary>
        /// Builds a per-fund layout with In and Out sums on each line and grand totals below. It
        /// draws its own headings and rule directly on page.Detail.
        /// </summary>
        private void SummaryReport()
        {
            FormatNumber f = new FormatNumber();
            f.DecimalPlaces = 2;
            f.ThousandsSeperator = ",";
            f.DisplayWhenZero = false;
            f.ConvertNegativeToPositive = true;
            f.Symbol = "£";


            LabelObject l1 = new LabelObject();
            l1.X = 195;
            l1.Y = 25;
            l1.Text = "Fund";
            l1.FontSize = 10;
            l1.FontStyle = FontStyle.Bold;
            l1.Width = 200;
            page.Detail.Objects.Add(l1);

            l1 = new LabelObject();
            l1.X = 500;
            l1.Y = 25;
            l1.Text = "In";
            l1.FontStyle = FontStyle.Bold;
            l1.FontSize = 10;
            l1.Width = 110;
            l1.HorizontalAlignment = StringAlignment.Far;
            page.Detail.Objects.Add(l1);

            l1 = new LabelObject();
            l1.X = 630;
            l1.Y = 25;
            l1.Text = "Out";
            l1.FontStyle = FontStyle.Bold;
            l1.FontSize = 10;
            l1.Width = 110;
            l1.HorizontalAlignment = StringAlignment.Far;
            page.Detail.Objects.Add(l1);


            LineObject line1 = new LineObject();
            line1.X = 195;
            line1.Y = 50;
            line1.Width = 740;
            line1.Height = 0;
            page.Detail.Objects.Add(line1);

            GroupObject gFund = new GroupObject(page);
            gFund.X = 10;
            gFund.Y = 50;
            gFund.GroupTable = "FundData";
            gFund.GroupField = "fund_name";
            page.Detail.Objects.Add(gFund);




            FieldObject f1 = new FieldObject();
            f1.X = 195;
            f1.Y = 5;
            f1.TableName = "FundData";
            f1.FieldName = "fund_name";
            f1.FontSize = 10;
            f1.FontStyle = FontStyle.Bold;
            f1.Width = 290;
            gFund.Objects.Add(f1);



            // These triggers are local, so this layout shares no sum state with BuildReport.
            FieldTrigger fieldTrigger1 = new FieldTrigger();
            FieldTrigger fieldTrigger2 = new FieldTrigger();

            SumTrigger sumTrigger1 = new SumTrigger();
            SumTrigger sumTrigger2 = new SumTrigger();

            SumTrigger sumTrigger3 = new SumTrigger();
            SumTrigger sumTrigger5 = new SumTrigger();

            // Set up the triggers for the field in the detail section
            fieldTrigger1.FieldName = "amount_in";
            fieldTrigger1.TableName = "FundData";
            fieldTrigger1.ResetOnChange = true;
            fieldTrigger1.Trigger = sumTrigger1;
            gFund.SummaryTriggers.Add(fieldTrigger1);

            fieldTrigger2.FieldName = "amount_out";
            fieldTrigger2.TableName = "FundData";
            fieldTrigger2.ResetOnChange = true;
            fieldTrigger2.Trigger = sumTrigger2;
            gFund.SummaryTriggers.Add(fieldTrigger2);

            sumTrigger1.X = 500;
            sumTrigger1.Y = 5;
            sumTrigger1.Width = 110;
            sumTrigger1.HorizontalAlignment = StringAlignment.Far;
            sumTrigger1.FontSize = 10;
            sumTrigger1.Formatter = f;
            // Each per-fund sum pumps what it prints into a grand-total trigger: sumTrigger1 feeds
            // sumTrigger3 (In) and sumTrigger2 feeds sumTrigger5 (Out).
            sumTrigger1.PrintPump = sumTrigger3;
            sumTrigger1.FontStyle = FontStyle.Regular;
            gFund.Objects.Add(sumTrigger1);

            sumTrigger2.X = 630;
            sumTrigger2.Y = 5;
            sumTrigger2.Width = 110;
            sumTrigger2.HorizontalAlignment = StringAlignment.Far;
            sumTrigger2.FontSize = 10;
            sumTrigger2.Formatter = f;
            sumTrigger2.PrintPump = sumTrigger5;
            sumTrigger2.FontStyle = FontStyle.Regular;
            gFund.Objects.Add(sumTrigger2);


            // Rule and "Total" label at y 80 sit above the grand totals, which use the same x
            // positions (500 and 630) as the per-fund columns.
            line1 = new LineObject();
            line1.X = 450;
            line1.Y = 80;
            line1.Width = 300;
            line1.Height = 0;
            page.Detail.Objects.Add(line1);

            LabelObject total = new LabelObject();
            total.X = 450;
            total.Y = 80;
            total.Text = "Total";
            total.FontSize = 10;
            total.FontStyle = FontStyle.Bold;
            total.Width = 40;
            page.Detail.Objects.Add(total);




            // sumTrigger3 has no ResetOnPrint set, so it shows the In amounts pumped in from every
            // fund line.
            sumTrigger3.Width = 110;
            sumTrigger3.HorizontalAlignment = StringAlignment.Far;
            sumTrigger3.Formatter = f;
            sumTrigger3.FontSize = 10;
            sumTrigger3.X = 500;
            sumTrigger3.Y = 80;
            page.Detail.Objects.Add(sumTrigger3);

            sumTrigger5.Width = 110;
            sumTrigger5.HorizontalAlignment = StringAlignment.Far;
            sumTrigger5.Formatter = f;
            sumTrigger5.FontSize = 10;
            sumTrigger5.X = 630;
            sumTrigger5.Y = 80;
            page.Detail.Objects.Add(sumTrigger5);

            page.ReportData = reportData;
            fundData.DefaultView.Sort = " fund_name ASC";
        }

        /// <summary>
        /// CheckedChanged also fires on the button losing its check, so each handler acts only when
        /// its own button becomes checked. Together the two handlers keep the fund list visible
        /// only while "Selected Funds" is chosen.
        /// </summary>
        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAll.Checked)
            {
                lblFundLabel.Visible = false;
                lstFunds.Visible = false;
            }
        }

        /// <summary>
        /// Shows the ticked list again; ticks made earlier are kept because the list is never
        /// cleared.
        /// </summary>
        private void rbSelectedFunds_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSelectedFunds.Checked)
            {
                lblFundLabel.Visible = true;
                lstFunds.Visible = true;
            }
        }
    }
}
