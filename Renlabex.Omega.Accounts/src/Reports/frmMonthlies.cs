/*
 * Shows a year of monthly totals per nominal code or per fund, split into Income, Expense and (for
 * nominal codes only) Assets/Liabilities tabs. The user can export a tab to CSV or print the
 * journal lines behind selected cells. OK fills the grids through GetData, which queries Ledger
 * for each of the twelve months from the period start. It pivots the results into one row per
 * title, with month, Total and Percentage columns and a final Total row. GetData reads the radio
 * buttons each time it runs, while printing reads the mode back from the grid's first column name
 * and relies on that column layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Reports.Data;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.Objects.Triggers;


namespace Renlabex.Omega.Accounts.Reports
{
    public class frmMonthlies : Form
    {
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.RadioButton rbLedgers;
        private System.Windows.Forms.RadioButton rbFunds;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.TabControl tbGrids;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView incomeGrid;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView expenseGrid;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView balanceGrid;
        private System.Windows.Forms.Button cmdExport;
        private System.Windows.Forms.Button cmdPrint;
        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Chooses which ledger_type values GetData filters on in nominal-code mode: Income 1,
        /// Expense 2, Balance 3 or 4. In fund mode it picks debits or credits instead.
        /// </summary>
        public enum LedgerType {Income, Expense, Balance};

        public frmMonthlies()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Builds a pivot table for one ledger type with a Title column, one double column per
        /// month named by full month name, then Total and Percentage. Rows are sorted by title,
        /// with a Total row last. Each month is fetched separately, so one call makes twelve Ledger
        /// queries.
        /// </summary>
        private DataTable GetData(LedgerType type)
        {
            Dictionary<string, DateTime> dates = new Dictionary<string, DateTime>();

            DateTime Start = Ledger.PeriodStartDate;

            DataTable NewData = new DataTable();
            NewData.Columns.Add("Title", typeof(string));

            // The ledger_type filter is used only in nominal-code mode; fund data is fetched
            // unfiltered and split by debits versus credits below.
            string filter = "";

            if (type == LedgerType.Income) { filter = "ledger_type = 1";}
            if (type == LedgerType.Expense) { filter = "ledger_type = 2";}
            if (type == LedgerType.Balance) { filter = "ledger_type = 3 OR ledger_type = 4";}

           for(int i=1; i<=12; i++)
           {
               // d is the last day of month i of the period, e.g. a start of 1 April 2024 with i =
               // 1 gives 30 April 2024, so the column is "April" and the query range below runs
               // from 1 April to 1 May.
               DateTime d = Start.AddMonths(i).AddDays(-1);
               string s = d.ToString("MMMM");
               // Month names are keys here and column names in NewData; twelve consecutive months
               // have distinct names, so Add never meets a duplicate.
               dates.Add(d.ToString("MMMM"), d);

               NewData.Columns.Add(d.ToString("MMMM"), typeof(double));

               DataTable dt = new DataTable();
               string q = "";
               string n = "";

               if (rbFunds.Checked)
               {
                   // Both arguments are derived back from d: the first day of this month and the
                   // first day of the next.
                   dt = Ledger.FundDataAtPointInTime(d.AddDays(1).AddMonths(-1), d.AddDays(1));
                   dt.Columns.Add("fund_total", typeof(double));

                   foreach (DataRow row in dt.Rows)
                   {
                       double db = 0;
                       double cr = 0;

                       double val = 0;
                       double.TryParse(row["fund_credits"].ToString(), out cr);
                       double.TryParse(row["fund_debits"].ToString(), out db);

                       // Income takes the debits figure and Expense the credits figure; for
                       // Balance val stays 0, and cmdOK requests Balance only in nominal-code
                       // mode.
                       if (type == LedgerType.Income) val = db;
                       if (type == LedgerType.Expense) val = cr;

                       row["fund_total"] = val;
                   }

                   q = "fund_total";
                   n = "fund_name";

               }
               else
               {
                   dt = Ledger.LedgerDataAtPointInTime(d.AddDays(1).AddMonths(-1), d.AddDays(1),filter);
                   q = "ledger_balance";
                   n = "CodeName";
               }

               // Folds this month's rows into NewData: a title seen in an earlier month reuses its
               // row, otherwise a new row is appended, and only the current month's column is set.
               foreach (DataRow row in dt.Rows)
               {
                   string title = row[n].ToString();
                   double value = 0;

                   double.TryParse(row[q].ToString(), out value);

                   DataView view = new DataView(NewData);
                   // ReturnValueAsString turns the title into a quoted literal so the filter
                   // compares it as a string.
                   view.RowFilter = "Title = " + Managers.DataManager.ReturnValueAsString(title, SqlType.ANSIString);

                   DataRow insert = null;

                   if (view.Count == 0)
                   {
                       // A new row has DBNull in every month not yet set; later TryParse of its
                       // empty string fails and counts as 0.
                       insert = NewData.NewRow();
                       NewData.Rows.Add(insert);
                   }
                   else
                   {
                       insert = view[0].Row;
                   }


                   insert["Title"] = title;

                   // If the same title appears twice in one month's data, the later value
                   // overwrites the earlier one rather than adding to it.
                   insert[s] = value;

               }

           }

           // Added after the month loop so it sits after all twelve month columns; cmdPrint counts
           // on Total and Percentage being the last two columns.
           NewData.Columns.Add("Total",typeof(double));

           List<DataRow> missing = new List<DataRow>();

           Dictionary<string, double> totals = new Dictionary<string, double>();

           // totals holds one running sum per month plus "Total", which feed the footer row.
           foreach (string s in dates.Keys)
           {
               totals[s] = 0;
           }

           totals["Total"] = 0;

           double grandtotal = 0;

           foreach (DataRow row in NewData.Rows)
           {
               double rowtotal = 0;

               foreach (string s in dates.Keys)
               {
                   double val = 0;
                   double.TryParse(row[s].ToString(), out val);

                   totals[s] = totals[s] + val;

                   rowtotal += val;
               }

               // A row whose months sum to exactly zero (all empty, or values cancelling out)
               // keeps a null Total and adds nothing to the grand total, but stays in the table.
               if (rowtotal == 0)
               {
                   missing.Add(row);
                   continue;
               }

               row["Total"] = Math.Round(rowtotal,2);
               totals["Total"] = totals["Total"] + rowtotal;
               grandtotal += rowtotal;

            
           }

           NewData.Columns.Add("Percentage",typeof(double));

           foreach (DataRow row in NewData.Rows)
           {
               double total = 0;
               double.TryParse(row["Total"].ToString(), out total);

               // Share of the grand total, e.g. 250 of 1000 gives 25. Rows with a null Total parse
               // as 0 and get 0. If grandtotal is 0, the division yields NaN for every row.
               double perc = Math.Round((total / grandtotal) * 100,2);

               row["Percentage"] = perc;

           }

           // Clone copies only the schema; importing through the sorted DefaultView puts rows into
           // NewData2 in title order, and the Total row is then appended after them.
           DataTable NewData2 = NewData.Clone();

           NewData.DefaultView.Sort = "Title ASC";

           foreach (DataRowView row in NewData.DefaultView)
           {
               NewData2.ImportRow(row.Row);
           }

           DataRow total2 = NewData2.NewRow();
           // The footer row is titled "Total", and cmdPrint skips cells in a row with this title.
           // Its percentage is fixed at 100.
           total2["Title"] = "Total";



                foreach (string s in dates.Keys)
                   {
                       total2[s] = Math.Round(totals[s], 2);
                   }

                   total2["Total"] = Math.Round(totals["Total"],2);
                   total2["Percentage"] = 100;

                   NewData2.Rows.Add(total2);
       

        // The header tells cmdPrint which mode produced the table, since it checks whether column
        // 0 is named "Fund".
        NewData2.Columns["Title"].ColumnName = rbFunds.Checked ? "Fund" : "Nominal";

           return NewData2;
        }

        /// <summary>
        /// Rebuilds the grids from current data with the tabs disabled and a wait cursor shown. The
        /// queries run on the UI thread, so the form does not respond until all of them finish.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            tbGrids.Enabled = false;
            Cursor = Cursors.WaitCursor;

            DataTable income = GetData(LedgerType.Income);
            DataTable expense = GetData(LedgerType.Expense);

            // The balance grid is refilled only in nominal-code mode; in fund mode its tab is
            // removed by rbLedgers_CheckedChanged.
            if (rbLedgers.Checked) {
                DataTable balance = GetData(LedgerType.Balance);
                balanceGrid.DataSource = balance;
            }
                incomeGrid.DataSource = income;
            expenseGrid.DataSource = expense;
            Cursor = Cursors.Default;
            tbGrids.Enabled = true;
        }

        /// <summary>
        /// Keeps the Assets/Liabilities tab present only while nominal codes are selected, and the
        /// Contains checks stop it being added or removed twice. Only rbLedgers is wired, which
        /// suffices because both radio buttons share a container and toggle together.
        /// </summary>
        private void rbLedgers_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLedgers.Checked)
            {
                if (!tbGrids.TabPages.Contains(tabPage3))
                {
                    tbGrids.TabPages.Add(tabPage3);
                }
            }
            else
            {
                if (tbGrids.TabPages.Contains(tabPage3))
                {
                    tbGrids.TabPages.Remove(tabPage3);
                }
            }
        }

        /// <summary>
        /// Exports the table behind the visible tab, Total row included, as CSV through CsvExport,
        /// then opens the file.
        /// </summary>
        private void cmdExport_Click(object sender, EventArgs e)
        {
            CsvExport export = new CsvExport();

            DataSet data = new DataSet();
 
            // Each tab page holds its grid as its only child, so Controls[0] is the grid; its
            // DataSource is null until OK has filled it, and the method returns in that case.
            DataTable dt = ((tbGrids.SelectedTab.Controls[0] as DataGridView).DataSource as DataTable);

            if (dt == null) return;

            // A copy is added so the grid's bound table itself is not attached to this DataSet.
            data.Tables.Add(dt.Copy());

            export.Export(data);

            try
            {
                // Opens the exported file with the program the system associates with it; any
                // failure shows an alert instead of throwing.
                System.Diagnostics.Process.Start(export.FilePath);
            }
            catch
            {
                Renlabex.Controls.Prompt.Alert("Sorry, the exported file could not be opened.","Export Error");
            }
        }

        /// <summary>
        /// Prints the journal lines behind the selected cells. Each cell maps to one title and one
        /// month, and the matching journals are queried and merged into one table. That table is
        /// laid out as a grouped transaction list and shown in print preview.
        /// </summary>
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            DataGridView grid = tbGrids.SelectedTab.Controls[0] as DataGridView;
            DataTable gridData = grid.DataSource as DataTable;

            // The mode comes from the first column name set by GetData rather than from the radio
            // buttons, so it matches the data on screen even if the selection changed after OK.
            bool funds = gridData != null && gridData.Columns[0].ColumnName == "Fund";

            DataTable masterTable = new DataTable();

            DateTime YearStart = Ledger.PeriodStartDate;

            foreach (DataGridViewCell cell in grid.SelectedCells)
            {
                int colIndex = cell.ColumnIndex;

                // Skips column 0 (the title) and the last two (Total and Percentage); only month
                // columns map to a date range.
                if (colIndex < 1 || colIndex >= gridData.Columns.Count - 2)
                {
                    continue;
                }


                // Turns a month column name back into a date, e.g. "April" with a period starting
                // in 2024 parses "01 April 2024". It only works while GetData names month columns
                // with the "MMMM" format, and both sides use the current culture. The year comes
                // from the period start, moved on one year for months before the period start.
                DateTime monthStart = DateTime.Parse("01 " + gridData.Columns[colIndex].ColumnName + " " + YearStart.Year);
                if (monthStart < YearStart.Date) monthStart = monthStart.AddYears(1);
                // An exclusive end, matching the < comparison in the queries.
                DateTime monthEnd = monthStart.AddMonths(1);

                DataTable dataTable = new DataTable();

                // Skips the grid's new-row placeholder, whose index is past the last data row. The
                // grid shows the table's DefaultView, so the index still matches after the user
                // sorts by a column header.
                if (cell.RowIndex >= gridData.DefaultView.Count) continue;

                string ledger = gridData.DefaultView[cell.RowIndex][0].ToString();

                // The footer row has no single fund or ledger behind it.
                if (ledger == "Total") continue;

                if (funds)
                {

                    // Finds the fund's id from its displayed name.
                    string fund = Managers.DataManager.ReturnValue("SELECT fund_id FROM tblFund WHERE fund_name = " + Managers.DataManager.ReturnValueAsString(ledger, SqlType.ANSIString)).ToString();

                    string filter2 = " AND journal_amount > 0 ";

                    // On the Expense tab (index 1) positive journal amounts are taken; on the
                    // other tabs negative ones are.
                    if (tbGrids.SelectedIndex != 1)
                    {
                        filter2 = " AND journal_amount < 0 ";
                    }


                    dataTable = Managers.DataManager.Query("SELECT *, ledger_code + ' ' + ledger_title AS ledger_title FROM tblJournal " +
                                                                "INNER JOIN tblJournalSummary ON tblJournal.journal_summary_id = tblJournalSummary.journal_summary_id " +
                                                                "INNER JOIN tblFund ON tblJournal.fund_id = tblFund.fund_id " +
                                                                "LEFT JOIN tblLedger ON tblJournal.ledger_id = tblLedger.ledger_id " +
                                                                "LEFT JOIN tblTransaction ON tblTransaction.journal_summary_id = tblJournalSummary.journal_summary_id " +
                                                                "LEFT JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id " +
         "WHERE tblJournal.fund_id = " + fund +
        " AND journal_date >= " + Managers.DataManager.ReturnValueAsString(monthStart, SqlType.DateTime) +
        " AND journal_date < " + Managers.DataManager.ReturnValueAsString(monthEnd, SqlType.DateTime) + filter2);
                }
                else
                {

                    // Nominal titles are the code and title joined by a space, so the id is found
                    // by rebuilding that string in SQL.
                    string ledger_id = Managers.DataManager.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_code + ' ' + ledger_title = " + Managers.DataManager.ReturnValueAsString(ledger, SqlType.ANSIString)).ToString();

                    dataTable = Managers.DataManager.Query("SELECT tblJournal.*,tblJournalSummary.*,ledger_code + ' ' + ledger_title AS ledger_title, trans_batch, fund_name, record_name FROM tblJournal " +
                                                                "INNER JOIN tblJournalSummary ON tblJournal.journal_summary_id = tblJournalSummary.journal_summary_id " +
                                                                "INNER JOIN tblLedger ON tblJournal.ledger_id = tblLedger.ledger_id " +
                                                                "LEFT JOIN tblFund ON tblJournalSummary.fund_id = tblFund.fund_id " +
                                                                "LEFT JOIN tblTransaction ON tblTransaction.journal_summary_id = tblJournalSummary.journal_summary_id " +
                                                                "LEFT JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id " +
        "WHERE tblJournal.ledger_id = " + ledger_id +
        " AND journal_date >= " + Managers.DataManager.ReturnValueAsString(monthStart, SqlType.DateTime) +
        " AND journal_date < " + Managers.DataManager.ReturnValueAsString(monthEnd, SqlType.DateTime));
                }

                // The first result with rows supplies the schema, and an empty earlier result is
                // simply replaced. Later results are copied in with ImportRow, which matches
                // columns by name.
                if (masterTable.Rows.Count == 0)
                {
                    masterTable = dataTable;
                }
                else
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        masterTable.ImportRow(row);
                    }
                }
            }

            // The sign is kept in a text column because the amount format below prints negatives
            // as positive. An amount above 0 is Debit; zero and below are Credit.
            masterTable.Columns.Add("type", typeof(string));

            masterTable.TableName = "reportData";

            foreach (DataRow row in masterTable.Rows)
            {
                if (double.Parse(row["journal_amount"].ToString()) > 0) row["type"] = "Debit";
                else row["type"] = "Credit";
            }

            // When no month cells were selected or no journals matched, no report is shown.
            if (masterTable.Rows.Count == 0) return;

            if (funds)
            {

                masterTable.DefaultView.Sort = "fund_name ASC";

            }

            else
            {
                masterTable.DefaultView.Sort = "ledger_title ASC";

            }

            DataSet ds = new DataSet();
            // The name "reportData" set above is what the group, fields, list and columns below
            // bind to.
            ds.Tables.Add(masterTable);

            OmegaReportDocument doc = new OmegaReportDocument();

            doc.Title = "Transactions";
            doc.FilterText = "";

            ReportPage page = doc.ReportPages[0];

            page.PageHeader.Height = 180;
            page.PageFooter.Height = 60;

            // Amounts print with two decimals, a comma thousands separator and a pound sign; zero
            // prints blank and negatives print as positive.
            FormatNumber nformat = new FormatNumber();
            nformat.DecimalPlaces = 2;
            nformat.ThousandsSeperator = ",";
            nformat.DisplayWhenZero = false;
            nformat.ConvertNegativeToPositive = true;
            nformat.Symbol = "£";

            SectionObject SODetail = new SectionObject(page, SectionType.Detail);

            SODetail.Y = 0;
            SODetail.Width = 800;
            page.Detail.Objects.Add(SODetail);

            // One group per ledger_id, each headed by a label and a value.
            GroupObject group = new GroupObject(page);
            group.X = 10;
            group.Y = 10;
            group.GroupTable = "reportData";
            group.GroupField = "ledger_id";
            

            SODetail.Objects.Add(group);            

            LabelObject strAccount1Lab = new LabelObject();
            strAccount1Lab.X = 60;
            strAccount1Lab.Y = 25;
            // In fund mode the group header shows the nominal account; otherwise it shows the fund
            // name.
            if (funds) strAccount1Lab.Text = "Nominal Account:";
            else strAccount1Lab.Text = "Fund:";

            strAccount1Lab.FontSize = 10f;
            strAccount1Lab.FontStyle = System.Drawing.FontStyle.Bold;

            strAccount1Lab.Width = 120;
            group.Objects.Add(strAccount1Lab);

            FieldObject strAccount1Val = new FieldObject();
            strAccount1Val.X = 185;
            strAccount1Val.Y = 25;
            strAccount1Val.TableName = "reportData";

            if (funds) strAccount1Val.FieldName = "ledger_title";
            else strAccount1Val.FieldName = "fund_name";

            strAccount1Val.FontSize = 10f;
            strAccount1Val.FontStyle = System.Drawing.FontStyle.Bold;

            strAccount1Val.Width = 300;
            group.Objects.Add(strAccount1Val);

            ListObject list = new ListObject();
            list.TableName = "reportData";
            list.X = 60; // Set the X position of the list - note this is the X co-ordinate of the table. Column 1 might be further left since there might be a padding option. Which there is.
            list.Y = 60; // Same for the Y.
            list.UnderlineColumnHeadings = true; // Just what it says, underlines the column headings
            list.ShowColumnsEveryTime = true; // If a list has to move to a different page due to a pagebreak, should the columns be shown?
            list.TopPadding = 20f; // Set the padding between the end of the text in the heading and the top of the list

            group.Objects.Add(list);

            Column col;

            col = new Column(list); // Add a column, passing the list object
            col.FieldName = "journal_date";
            col.TableName = "reportData";
            col.Text = "Date"; // Set the header text for the column
            col.ColumnWidth = 80; // Set the width of the column
            list.AddColumn(col); // Add the Column object to the list

            col = new Column(list); // Add a column, passing the list object
            col.FieldName = "ledger_title";
            col.TableName = "reportData";
            col.Text = "Nominal"; // Set the header text for the column
            col.ColumnWidth = 150; // Set the width of the column
            list.AddColumn(col); // Add the Column object to the list

            col = new Column(list); // Add a column, passing the list object
            col.FieldName = "fund_name";
            col.TableName = "reportData";
            col.Text = "Fund"; // Set the header text for the column
            col.ColumnWidth = 100; // Set the width of the column
            list.AddColumn(col); // Add the Column object to the list

            col = new Column(list); // Add a column, passing the list object
            col.FieldName = "trans_batch";
            col.TableName = "reportData";
            col.Text = "Batch"; // Set the header text for the column
            col.ColumnWidth = 45; // Set the width of the column
            list.AddColumn(col); // Add the Column object to the list

            col = new Column(list); // Add a column, passing the list object
            col.FieldName = "journal_amount";
            col.TableName = "reportData";
            col.Text = "Amount"; // Set the header text for the column
            col.ColumnWidth = 75; // Set the width of the column
            list.AddColumn(col); // Add the Column object to the list

            (col.LinkedObject as FieldObject).Formatter = nformat;
            (col.LinkedObject as FieldObject).HorizontalAlignment = StringAlignment.Far;

            SumTrigger triggerSUM1 = new SumTrigger();
            (col.LinkedObject as FieldObject).PrintPump = triggerSUM1;

            col = new Column(list); // Add a column, passing the list object
            col.FieldName = "type";
            col.TableName = "reportData";
            col.Text = "Type"; // Set the header text for the column
            col.ColumnWidth = 55; // Set the width of the column
            list.AddColumn(col); // Add the Column object to the list

            col = new Column(list); // Add a column, passing the list object
            col.FieldName = "record_name";
            col.TableName = "reportData";
            col.Text = "Contact"; // Set the header text for the column
            col.ColumnWidth = 100; // Set the width of the column
            list.AddColumn(col); // Add the Column object to the list

            col = new Column(list); // Add a column, passing the list object
            col.FieldName = "summary_notes";
            col.TableName = "reportData";
            col.Text = "Notes"; // Set the header text for the column
            col.ColumnWidth = 150; // Set the width of the column
            list.AddColumn(col); // Add the Column object to the list

            // This dataset will provide the data for the list object
            page.ReportData = ds;

            // Shows the finished report in a modal preview.
            Renlabex.Reports.Layout.PrintPreviewDialog dialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
            dialog.Document = doc;
            dialog.ShowDialog();

                  

        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs four queries over a fixed one-day range: fund journals with cash direction 0 and
        /// with cash direction 1, and journal summaries that pair a type 1 or type 2 ledger on one
        /// side with a ledger of type above 2 on the other.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string sql = "SELECT * FROM tblFundJournal WHERE fund_journal_date >= '2008-01-06' AND fund_journal_date < '2008-01-07' AND fund_cash_direction = 0";
            DataTable dt1 = Managers.DataManager.Query(sql);

            sql = "SELECT * FROM tblJournalSummary\r\n                            INNER JOIN tblLedger ON credit_ledger = tblLedger.ledger_id\r\n                            INNER JOIN tblLedger AS tblLedger2 ON debit_ledger = tblLedger2.ledger_id\r\n                            WHERE summary_date >= '2008-01-06' AND summary_date < '2008-01-07'\r\n                            AND ( ( tblLedger.ledger_type = 1 AND tblLedger2.ledger_type > 2 ) OR\r\n                                  ( tblLedger.ledger_type > 2 AND tblLedger2.ledger_type = 1 ) )\r\n                            ";

            DataTable dt2 = Managers.DataManager.Query(sql);

            sql = "SELECT * FROM tblFundJournal WHERE fund_journal_date >= '2008-01-06' AND fund_journal_date < '2008-01-07' AND fund_cash_direction = 1";
            DataTable dt3 = Managers.DataManager.Query(sql);

            sql = "SELECT * FROM tblJournalSummary\r\n                            INNER JOIN tblLedger ON credit_ledger = tblLedger.ledger_id\r\n                            INNER JOIN tblLedger AS tblLedger2 ON debit_ledger = tblLedger2.ledger_id\r\n                            WHERE summary_date >= '2008-01-06' AND summary_date < '2008-01-07'\r\n                            AND ( ( tblLedger.ledger_type = 2 AND tblLedger2.ledger_type > 2 ) OR\r\n                                  ( tblLedger.ledger_type > 2 AND tblLedger2.ledger_type = 2 ) )\r\n                            ";

            DataTable dt4 = Managers.DataManager.Query(sql);
        }

        /// <summary>
        /// Disposes the designer's components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          if (disposing && (components != null))
          {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form. rbLedgers starts checked and tbGrids starts disabled until OK fills
        /// the grids. The tab order is Income, Expense, Assets/Liabilities, which cmdPrint's index
        /// 1 check relies on. cmdCancel's DialogResult of Cancel closes a form shown with
        /// ShowDialog without any code in its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Renlabex.Omega.Accounts.Reports.frmMonthlies));
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.rbLedgers = new System.Windows.Forms.RadioButton();
            this.rbFunds = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tbGrids = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.incomeGrid = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.expenseGrid = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.balanceGrid = new System.Windows.Forms.DataGridView();
            this.cmdExport = new System.Windows.Forms.Button();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBoxArea1.SuspendLayout();
            this.tbGrids.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.incomeGrid)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expenseGrid)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.balanceGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.button1);
            this.groupBoxArea1.Controls.Add(this.rbLedgers);
            this.groupBoxArea1.Controls.Add(this.rbFunds);
            this.groupBoxArea1.Controls.Add(this.cmdOK);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(12, 12);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(892, 63);
            this.groupBoxArea1.TabIndex = 3;
            this.groupBoxArea1.Title = "Report Options";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // rbLedgers
            // 
            this.rbLedgers.AutoSize = true;
            this.rbLedgers.Checked = true;
            this.rbLedgers.Location = new System.Drawing.Point(19, 32);
            this.rbLedgers.Name = "rbLedgers";
            this.rbLedgers.Size = new System.Drawing.Size(126, 17);
            this.rbLedgers.TabIndex = 0;
            this.rbLedgers.TabStop = true;
            this.rbLedgers.Text = "Show Nominal Codes";
            this.rbLedgers.UseVisualStyleBackColor = true;
            this.rbLedgers.CheckedChanged += new System.EventHandler(this.rbLedgers_CheckedChanged);
            // 
            // rbFunds
            // 
            this.rbFunds.AutoSize = true;
            this.rbFunds.Location = new System.Drawing.Point(151, 32);
            this.rbFunds.Name = "rbFunds";
            this.rbFunds.Size = new System.Drawing.Size(84, 17);
            this.rbFunds.TabIndex = 0;
            this.rbFunds.Text = "Show Funds";
            this.rbFunds.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(786, 26);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(90, 28);
            this.cmdOK.TabIndex = 6;
            this.cmdOK.Text = "   &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(817, 464);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(87, 28);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "   &Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // tbGrids
            // 
            this.tbGrids.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGrids.Controls.Add(this.tabPage1);
            this.tbGrids.Controls.Add(this.tabPage2);
            this.tbGrids.Controls.Add(this.tabPage3);
            this.tbGrids.Enabled = false;
            this.tbGrids.Location = new System.Drawing.Point(12, 91);
            this.tbGrids.Name = "tbGrids";
            this.tbGrids.SelectedIndex = 0;
            this.tbGrids.Size = new System.Drawing.Size(892, 367);
            this.tbGrids.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.incomeGrid);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(884, 341);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Income";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // incomeGrid
            // 
            this.incomeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.incomeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.incomeGrid.Location = new System.Drawing.Point(3, 3);
            this.incomeGrid.Name = "incomeGrid";
            this.incomeGrid.Size = new System.Drawing.Size(878, 335);
            this.incomeGrid.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.expenseGrid);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(884, 341);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Expense";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // expenseGrid
            // 
            this.expenseGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.expenseGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expenseGrid.Location = new System.Drawing.Point(3, 3);
            this.expenseGrid.Name = "expenseGrid";
            this.expenseGrid.Size = new System.Drawing.Size(878, 335);
            this.expenseGrid.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.balanceGrid);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(884, 341);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Assets/Liabilities";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // balanceGrid
            // 
            this.balanceGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.balanceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.balanceGrid.Location = new System.Drawing.Point(0, 0);
            this.balanceGrid.Name = "balanceGrid";
            this.balanceGrid.Size = new System.Drawing.Size(884, 341);
            this.balanceGrid.TabIndex = 0;
            // 
            // cmdExport
            // 
            this.cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdExport.Image = global::Renlabex.Omega.Accounts.Properties.Resources.data_disk_plain_16;
            this.cmdExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdExport.Location = new System.Drawing.Point(14, 464);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(97, 28);
            this.cmdExport.TabIndex = 8;
            this.cmdExport.Text = "&Export";
            this.cmdExport.UseVisualStyleBackColor = true;
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdPrint.Image = global::Renlabex.Omega.Accounts.Properties.Resources.printer3_ok_16_plain;
            this.cmdPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPrint.Location = new System.Drawing.Point(117, 464);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(91, 28);
            this.cmdPrint.TabIndex = 9;
            this.cmdPrint.Text = "&Print";
            this.cmdPrint.UseVisualStyleBackColor = true;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // ideaImage1
            // 
            this.ideaImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            ((Renlabex.Controls.IconImages.IconImage)(this.ideaImage1)).Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(217, 464);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 10;
            ((Renlabex.Controls.IconImages.IconImage)(this.ideaImage1)).Tooltip = "";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(239, 465);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(572, 28);
            this.label1.TabIndex = 11;
            this.label1.Text = "To print first click on one or more cells. To select multiple cells, simply click" +
                " and drag or use Shift-Click or Control-Click.";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(583, 32);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmMonthlies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(916, 504);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ideaImage1);
            this.Controls.Add(this.cmdPrint);
            this.Controls.Add(this.cmdExport);
            this.Controls.Add(this.tbGrids);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.groupBoxArea1);
            this.Name = "frmMonthlies";
            this.Text = "Monthly Totals";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.tbGrids.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.incomeGrid)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expenseGrid)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.balanceGrid)).EndInit();
            this.ResumeLayout(false);

  }
    }
}
