/*
 * Builds a fund-by-date pivot report of transaction amounts. GetReportData groups the criteria's
 * transactions by fund, or by ledger code and title when JoinToLedgers is set, and by short date
 * string, summing amounts. It returns a DataSet holding a per-fund detail table and a one-row
 * grand total table. SetupReportPage lays out one list per table with currency formatting and
 * attaches the DataSet to the page. The constructor applies that setup to the document's first
 * page.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Reports.Layout.Configuration;
using Renlabex.Omega.Controls;


namespace Renlabex.Omega.IncomeRecording.Reports
{
    /// <summary>
    /// The constructor indexes ReportPages[0], so the base document must already hold at least one
    /// page when it runs.
    /// </summary>
    internal class FundDateAnalysis : Renlabex.Omega.Controls.OmegaReportDocument
    {
        public FundDateAnalysis(Renlabex.Omega.Controls.SelectedIncomeCriteria selectedIncomeCriteria)
        {
            
            ReportPage page1 = ReportPages[0];
            SetupReportPage(selectedIncomeCriteria, page1);
            
            this.Title = "Fund Date Analysis";
        }

        /// <summary>
        /// General code so this report can be used in other places
        /// </summary>
        /// <param name="selectedIncomeCriteria"></param>
        /// <param name="page"></param>
        public static void SetupReportPage(Renlabex.Omega.Controls.SelectedIncomeCriteria selectedIncomeCriteria, ReportPage page)
        {
            // GetReportData adds the detail table first and the totals table second, so index 0 is
            // the details and index 1 the totals.
            DataSet dsRet = GetReportData(selectedIncomeCriteria);
            DataTable dtDetails = dsRet.Tables[0];
            DataTable dt = dsRet.Tables[1];

            // set up page defaults
            page.PageFooter.Height = 60;
            page.Detail.Height = 600;
            page.PageFooter.Y = 760;
            page.AspectRatio = AspectRatio.A4_HalfParsed_Landscape;

            // number display
            FormatNumber formatNumber = new FormatNumber();
            // This one formatter is shared by both lists: two decimal places, comma thousands
            // separator and a pound symbol. Zero values are not displayed, and negatives keep
            // their sign.
            formatNumber.DecimalPlaces = 2;
            formatNumber.ThousandsSeperator = ",";
            formatNumber.DisplayWhenZero = false;
            formatNumber.ConvertNegativeToPositive = false;
            formatNumber.Symbol = "£";
            

            // details table
            ListObject listData = new ListObject();
            // One list column is built per data column, so the number of date columns follows the
            // data. Each column is 80 wide except Fund, which is 200; with JoinToLedgers only the
            // heading text changes to Nominal, and the field stays Fund.
            foreach (DataColumn dc in dtDetails.Columns)
            {
                Column c = new Column(listData);
                c.TableName = "Transactions";
                c.FieldName = dc.ColumnName;
                c.ColumnWidth = 80;
                c.Text = dc.ColumnName;
                if (c.FieldName == "Fund")
                {
                    c.ColumnWidth = 200;
                    if (selectedIncomeCriteria.JoinToLedgers)
                    {
                        c.Text = "Nominal";
                    }
                }
                // The formatter is set after AddColumn through LinkedObject. Every column except
                // Fund, including Total, gets the currency format.
                listData.AddColumn(c);

                // add formatting to columns 
                if (c.FieldName != "Fund")
                {
                    (c.LinkedObject as TextObjectBase).Formatter = formatNumber;
                }

                
            }
            listData.ShowColumnHeadings = true;
            listData.UnderlineColumnHeadings = true;
            listData.Width = 700;
            listData.X = 55;
            listData.Y = 70;
            // This matches the name GetReportData gives the detail table.
            listData.TableName = "Transactions";
            page.Detail.Objects.Add(listData);

            // totals table - no headings
            listData = new ListObject();
            // The totals table has the same columns as the detail table, and this list uses the
            // same widths and X, so its cells line up under the detail columns. Headings are
            // switched off because the list above already shows them.
            foreach (DataColumn dc in dt.Columns)
            {
                Column c = new Column(listData);
                c.TableName = "Totals";
                c.FieldName = dc.ColumnName;
                c.ColumnWidth = 80;
                c.Text = dc.ColumnName;
                if (c.FieldName == "Fund")
                {
                    c.ColumnWidth = 200;
                    if (selectedIncomeCriteria.JoinToLedgers)
                    {
                        c.Text = "Nominal";
                    }
                }
                listData.AddColumn(c);

                // add formatting to columns 
                if (c.FieldName != "Fund")
                {
                    (c.LinkedObject as TextObjectBase).Formatter = formatNumber;
                }
            }
            listData.ShowColumnHeadings = false;
            listData.UnderlineColumnHeadings = false;
            listData.Width = 700;
            listData.X = 55;
            listData.Y = 100;
            listData.TableName = "Totals";
            page.Detail.Objects.Add(listData);

            // The whole DataSet goes to the page, and each list names its table through TableName.
            page.ReportData = dsRet;
            // The detail rows are sorted by fund name for display. Date columns follow calendar
            // order.
            dtDetails.DefaultView.Sort = "Fund";



        }
        
        /// <summary>
        /// Pivots the transactions: first it sums amounts per fund and date, then it writes one row
        /// per fund and one grand total row into two tables with the same schema.
        /// </summary>
        private static DataSet GetReportData(Renlabex.Omega.Controls.SelectedIncomeCriteria selectedIncomeCriteria)
        {
            DataTable dt = new DataTable();
            DataTable dtTotals = new DataTable();
            DataTable dtInput = selectedIncomeCriteria.TransactionData;
            dtInput.DefaultView.Sort = "trans_date ASC";

            // Maps each fund label to its per-date sums, with dates keyed by short date string.
            Dictionary<string, Dictionary<string, double>> total = new Dictionary<string, Dictionary<string, double>>();
            SortedDictionary<string, double> totals = new SortedDictionary<string, double>();
            // Collects every date seen across all funds, sorted by parsing each key back into a
            // DateTime so columns come out in calendar order rather than text order. The values
            // start at 0 and later receive per-date totals across all funds.
            SortedDictionary<string, double> totals2 = new SortedDictionary<string, double>(new ShortDateComparer());
            foreach (DataRow row in dtInput.Rows)
            {
                // Transactions are grouped by short date string, so several on one day fall into
                // one column. The column order comes from sorting those strings by the dates they
                // represent.
                string date = DateTime.Parse(row["trans_date"].ToString()).ToShortDateString();
                // With JoinToLedgers the label is the ledger code, a space and the trimmed title;
                // otherwise it is the trimmed fund name.
                string fund = "";
                if (selectedIncomeCriteria.JoinToLedgers)
                    fund = row["ledger_code"].ToString() + " " + row["ledger_title"].ToString().Trim();
                else
                    fund = row["fund_name"].ToString().Trim();

                // replace blank Funds to avoid report errors and data anomalies
                if (fund == "")
                {
                    if (selectedIncomeCriteria.JoinToLedgers) fund = "No Nominal";
                    else fund = "No Fund";
                }

                if (!totals.ContainsKey(fund)) totals.Add(fund, 0);

                if (!totals2.ContainsKey(date))
                {
                    totals2.Add(date, 0);
                }


                // get number
                double number = 0.0;
                // An amount that fails to parse, including an empty value, counts as 0, so its
                // fund and date still get a column and row.
                try { number = double.Parse(row["trans_amount"].ToString()); }
                catch (Exception) { number = 0.0; }

                // The first row for a fund creates its date map, and later rows add to it. For
                // example, amounts 10 and 5.5 for one fund on one day give a cell of 15.5.
                Dictionary<string, double> subTotal;
                if (total.ContainsKey(fund)) subTotal = total[fund];
                else subTotal = new Dictionary<string, double>();
                double subTotalValue = 0;
                if (subTotal.ContainsKey(date)) subTotalValue = subTotal[date];
                subTotalValue += number;
                subTotal[date] = subTotalValue;
                total[fund] = subTotal;
            
            }

            // build report data table
            dt = new DataTable();
            dt.TableName = "Transactions";
            dtTotals = new DataTable();
            dtTotals.TableName = "Totals";
            dt.Columns.Add("Fund");
            dtTotals.Columns.Add("Fund");
            foreach (string s in totals2.Keys)
            {
                dt.Columns.Add(s);
                dtTotals.Columns.Add(s);
            }
            dt.Columns.Add("Total");
            dtTotals.Columns.Add("Total");

            // Rows follow dictionary enumeration order; SetupReportPage sorts the display by Fund.
            // Each fund's sums also feed the per-date totals. For example, fund A with 10 and 5 on
            // two days and fund B with 3 on the first day give totals of 15 and 3, and date totals
            // of 13 and 5.
            foreach (KeyValuePair<string, Dictionary<string, double>> d in total)
            {
                DataRow newRow = dt.NewRow();
                newRow["Fund"] = d.Key;
                Dictionary<string, double> d2 = d.Value;
                double total2 = 0;
                foreach (KeyValuePair<string, double> s in d2)
                {
                    newRow[s.Key] = s.Value;
                    total2 += s.Value;
                    double c = totals2[s.Key];
                    totals2[s.Key] = c + s.Value;
                }
                newRow["Total"] = total2;
                dt.Rows.Add(newRow);
            }

            // The single totals row is labelled Total, carries each date's total, and sums them
            // into Total; in the example above that is 13 + 5 = 18.
            DataRow grandTotalsRow = dtTotals.NewRow();
            grandTotalsRow["Fund"] = "Total";
            double grandTotal = 0;
            foreach (KeyValuePair<string, double> s2 in totals2)
            {
                grandTotalsRow[s2.Key] = s2.Value;
                grandTotal += totals2[s2.Key];
            }
            grandTotalsRow["Total"] = grandTotal;
            dtTotals.Rows.Add(grandTotalsRow);

            // Table order matters because SetupReportPage reads the tables by index.
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            ds.Tables.Add(dtTotals);
            return ds;
        }

        /// <summary>
        /// Keys come from ToShortDateString and are parsed back with DateTime.Parse, both using the
        /// current culture.
        /// </summary>
        private class ShortDateComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                return DateTime.Parse(x).CompareTo(DateTime.Parse(y));
            }
        }
    }
}
