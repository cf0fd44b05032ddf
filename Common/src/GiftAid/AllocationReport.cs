/*
 * Builds a printable report that splits a gift aid claim total across funds in proportion to each
 * fund's transaction amounts. One constructor works from a GiftAidPeriod and sums transactions per
 * fund in memory; the other loads a stored claim by number and lets the database group and sum.
 * Both produce a table with trans_fund, fund_name and trans_amount columns and pass it to
 * PrepareTotals, which adds each fund's rounded share. The table is then named "GiftAid" and set
 * as the data of the page that SetupList laid out. SetupList must run before page.ReportData is
 * assigned, because it is what sets the page field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Omega.Properties;
using Renlabex.Reports.Layout.Objects.Triggers;
using Renlabex.Reports.Layout.Objects;
using System.Drawing;
using System.Data;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.GiftAid
{
    public class AllocationReport : OmegaReportDocument
    {
        private double rate = 22;

        public AllocationReport(GiftAidPeriod period)
        {
            rate = 22;
            rate = period.TaxRate;

            Title = "Claim Allocation Report";
            SubHeading = "Claim Period: " + period.From.ToShortDateString() + " to " + period.To.ToShortDateString();

            this.SetupList();


            DataSet set = new DataSet();
            DataTable data = period.TransactionData();

            DataTable reportData = new DataTable();
            reportData.Columns.Add("trans_fund");
            reportData.Columns.Add("fund_name");
            reportData.Columns.Add("trans_amount", typeof(double));

            Dictionary<string, string> fundNames = new Dictionary<string, string>();
            Dictionary<string, double> fundTotals = new Dictionary<string, double>();

            foreach(DataRow row in data.Rows)
            {
                // A fund seen more than once keeps the name from its last row, and its amounts
                // accumulate into one total.
                string fund = row["trans_fund"].ToString();
                string name = row["fund_name"].ToString();

                fundNames[fund] = name;

                var total = 0.0;

                if (fundTotals.ContainsKey(fund))
                {
                    total = fundTotals[fund];
                }

                // The cell must hold a boxed decimal; unboxing any other type or DBNull straight
                // to double throws.
                var value = (double)(decimal)row["trans_amount"];

                total += value;

                fundTotals[fund] = total;
            }
            
            // Emits one row per distinct fund, so the table has the same shape as the one the
            // claim-number constructor gets from SQL.
            foreach (var fund in fundNames.Keys)
            {
                DataRow row = reportData.NewRow();

                row["trans_fund"] = fund;
                row["fund_name"] = fundNames[fund];
                row["trans_amount"] = fundTotals[fund];

                reportData.Rows.Add(row);
            }

            period.QueryData();
            this.PrepareTotals(reportData, period.GiftAidTotal);

            reportData.TableName = "GiftAid";

            set.Tables.Add(reportData);

            // The view is sorted by name because the dictionary does not give a defined order.
            reportData.DefaultView.Sort = "fund_name ASC";

            page.ReportData = set;
        }


        /// <summary>
        /// Holds the claim-number constructor's table; the period constructor uses a local of the
        /// same name instead.
        /// </summary>
        DataTable reportData;

        public AllocationReport(string reportNo)
        {
            // Doubles any single quote and wraps the number in quotes so it is embedded as a SQL
            // string literal; a null number becomes an empty literal.
            string quotedReportNo = "'" + (reportNo ?? "").Replace("'", "''") + "'";

            DataTable claim = Managers.DataManager.Query("SELECT * FROM tblGiftAidReport WHERE gift_aid_report_no = " + quotedReportNo);

            if (claim.Rows.Count < 1)
            {
                throw new InvalidOperationException("The gift aid claim does not exist.");
            }

            rate = 22;
            // TryParse writes 0 when the text does not parse, so an unreadable stored rate leaves
            // rate at 0, not 22.
            double.TryParse(claim.Rows[0]["gift_aid_report_rate"].ToString(), out rate);

            double claimTotal = 0;
            // An unreadable or empty claim value gives a total of 0, so every fund share becomes
            // 0.
            double.TryParse(claim.Rows[0]["gift_aid_report_claim_value"].ToString(), out claimTotal);

            Title = "Claim Allocation Report";
            SubHeading = "Claim Number " + reportNo;

            // The database sums each fund's amounts as money and orders by fund name, giving the
            // same columns the period constructor builds by hand.
            reportData = Managers.DataManager.Query("SELECT trans_fund, fund_name, SUM(CAST(tblTransaction.trans_amount AS money)) AS trans_amount FROM tblTransaction INNER JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id WHERE gift_aid_report_no = " + quotedReportNo + " GROUP BY trans_fund, fund_name ORDER BY fund_name");
            
            PrepareTotals(reportData, claimTotal);

            reportData.TableName = "GiftAid";

            this.SetupList();
            // make the report

            DataSet set = new DataSet();
            set.Tables.Add(reportData);
            
            page.ReportData = set;
        }


        /// <summary>
        /// Adds a column to the given table, so it can run only once per table; adding the same
        /// column name again throws.
        /// </summary>
        private void PrepareTotals(DataTable reportData, double giftAidTotal)
        {
            // work out these gift aid amounts
            reportData.Columns.Add("gift_aid_value_round", typeof(double));

            double transTotal = 0;
            DataRow maxRow = null;
            double maxVal = 0;
            foreach(DataRow row in reportData.Rows)
            {
                double transAmnt = 0;
                // An amount that does not parse counts as zero, both here and in the share loop.
                double.TryParse(row["trans_amount"].ToString(), out transAmnt);

                // Strictly greater means ties keep the earliest row, and rows with amounts of zero
                // or less are never picked.
                if (transAmnt > maxVal)
                {
                    maxRow = row;
                    maxVal = transAmnt;
                }

                transTotal += transAmnt;
            }

            double gaTotal = 0;
            foreach (DataRow row in reportData.Rows)
            {
                double transAmnt = 0;
                double.TryParse(row["trans_amount"].ToString(), out transAmnt);

                var transPct = transAmnt / transTotal;
                // Math.Round with no mode uses banker's rounding, so a share ending in exactly
                // half a penny rounds to the even penny.
                var estGiftAidVal = Math.Round(giftAidTotal * transPct, 2);
                row["gift_aid_value_round"] = estGiftAidVal;

                gaTotal += estGiftAidVal;
            }

            // The rounded shares can miss the claim total by a few pence. Example: a 10.00 claim
            // over three funds of 1.00 each gives 3.33 per fund, totalling 9.99, so the adjustment
            // is 0.01.
            var adjustment = Math.Round(giftAidTotal - gaTotal, 2);

            // With no positive amount there is no row to absorb the difference, so the shares are
            // left unadjusted.
            if (maxRow == null)
                return;

            var currGaVal = 0.0;
            double.TryParse(maxRow["gift_aid_value_round"].ToString(), out currGaVal);
            // The largest fund takes the rounding difference so the shares add up exactly to the
            // claim total; in the example above, the first fund becomes 3.34.
            currGaVal += adjustment;
            maxRow["gift_aid_value_round"] = currGaVal;
        }
        

        ReportPage page;

        
        /// <summary>
        /// Lays out one group per fund with its name and subtotal, then a separator line, a
        /// "Total:" label and a grand total on the report's first page.
        /// </summary>
        private void SetupList()
        {
            // setup our formatter
            FormatNumber formatter = new FormatNumber();
            (formatter as FormatNumber).DecimalPlaces = 2;
            (formatter as FormatNumber).Symbol = "£";
            (formatter as FormatNumber).ThousandsSeperator = ",";


            // Expects the document to have at least one page already.
            page = this.ReportPages[0];   
            
            // a group spanning the whole page
            GroupObject detailGroup = new GroupObject(page);
            detailGroup.X = 60;
            detailGroup.Y = 60;
            // Each distinct trans_fund value starts a new group; the heading shows that group's
            // fund_name.
            detailGroup.GroupField = "trans_fund";
            detailGroup.GroupTable = "GiftAid";
            page.Detail.Objects.Add(detailGroup);

            // the group field [headings]
            FieldObject groupField = new FieldObject();
            groupField.FontSize = 11;
            groupField.FontStyle = FontStyle.Bold;
            groupField.X = 200;
            groupField.Width = 300;
            groupField.Y = 10;
            groupField.FieldName = "fund_name";
            groupField.TableName = "GiftAid";
            detailGroup.Objects.Add(groupField);

            // the group subtotals (these display at the top of the group)
            FieldTrigger fieldTrigger = new FieldTrigger();
            SumTrigger sumTrigger = new SumTrigger();
            SumTrigger printSumTrigger = new SumTrigger();

            fieldTrigger.FieldName = "gift_aid_value_round";    // the column in the dataset to sum
            fieldTrigger.TableName = "GiftAid";
            // Resetting on change makes sumTrigger show each fund's own subtotal, not a running
            // total across funds.
            fieldTrigger.ResetOnChange = true;
            fieldTrigger.Trigger = sumTrigger;
            detailGroup.SummaryTriggers.Add(fieldTrigger);

            sumTrigger.X = 500;
            sumTrigger.Y = 5;
            sumTrigger.Width = 150;
            sumTrigger.HorizontalAlignment = StringAlignment.Far;
            sumTrigger.FontSize = 10;
            sumTrigger.Formatter = formatter;
            // The grand total object is attached to the subtotal and laid out below the groups,
            // sharing the same formatter.
            sumTrigger.PrintPump = printSumTrigger;
            sumTrigger.FontStyle = FontStyle.Regular;
            detailGroup.Objects.Add(sumTrigger);

            // seperator line
            LineObject line = new LineObject();
            line.X = 200;
            line.Width = 600;
            line.Y = 61;
            line.TopPadding = 5;
            line.Height = 0;
            page.Detail.Objects.Add(line);
            
            // the total label
            LabelObject totalLabel = new LabelObject();
            totalLabel.Text = "Total:";
            totalLabel.FontSize = 12;
            totalLabel.X = 200;
            totalLabel.Width = 300;
            totalLabel.HorizontalAlignment = StringAlignment.Far;
            totalLabel.Y = 70;
            totalLabel.TopPadding = 30;
            page.Detail.Objects.Add(totalLabel);

            // the total value label
            printSumTrigger.X = 500;
            printSumTrigger.Y = 70;
            printSumTrigger.Width = 150;
            printSumTrigger.FontSize = 12;
            printSumTrigger.Formatter = formatter;
            printSumTrigger.HorizontalAlignment = StringAlignment.Far;
            printSumTrigger.TopPadding = 30;
            page.Detail.Objects.Add(printSumTrigger);
        }
    }
}
