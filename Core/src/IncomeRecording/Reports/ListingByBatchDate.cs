/*
 * Builds an income report from transactions already loaded in the selected criteria, without
 * querying anything itself. The detail section holds a group on fund_name. Inside it is a group on
 * trans_batch, and inside that is a list of envelope, batch and amount. The amount field is
 * chained through three sum triggers, which print a batch total, a fund total and a date total.
 * The table is renamed, sorted and wrapped in a new DataSet that becomes the page's report data.
 */
using System.Data;
using System.Drawing;

using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.Objects.Triggers;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Omega.Core;

using Renlabex.Omega.Controls;

namespace Renlabex.Omega.IncomeRecording.Reports
{
    /// <summary>
    /// All setup happens in the constructor: DateValues supply the title and TransactionData
    /// supplies the rows.
    /// </summary>
    internal class ListingByBatchDate : OmegaReportDocument
    {
        public ListingByBatchDate( SelectedIncomeCriteria selectedIncomeCriteria )
        {
            IncomeReportCriteria criteria = new IncomeReportCriteria();
            criteria.SelectedIncomeCriteria = selectedIncomeCriteria; //we assume this to be there
            // Both ends are reduced to short date strings, so a range that starts and ends on the
            // same day, at any times, compares equal and the title shows one date. Otherwise the
            // two dates are joined by a single space.
            string fromDate = selectedIncomeCriteria.DateValues.fromDate.ToShortDateString();
            string toDate = selectedIncomeCriteria.DateValues.toDate.ToShortDateString();
            string theDate = "";
            if ( fromDate == toDate )
            {
                theDate = fromDate;
            }
            else
            {
                theDate = fromDate + " " + toDate;
            }

            this.Title = "Income Received " + theDate;
 
            DataTable table = selectedIncomeCriteria.TransactionData; //we need not do any data queries here
            // The name must be Transactions because every group, field, list and column below
            // looks up its data by that table name.
            table.TableName = "Transactions";

            // The amount column and all three totals share this one formatter instance, so a
            // change here shows in all four: two decimals, comma separator, pound symbol, and zero
            // still printed.
            FormatNumber formatNumber = new FormatNumber();
            formatNumber.DecimalPlaces = 2;
            formatNumber.ThousandsSeperator = ",";
            formatNumber.DisplayWhenZero = true;
            formatNumber.ConvertNegativeToPositive = true;
            formatNumber.Symbol = "£";

            // Relies on the base document having already created a first page.
            ReportPage page = this.ReportPages[0];

            // Make some adjustments to the page sections
            page.PageHeader.Height = 180;
            page.PageFooter.Height = 60;

            // Top of the grouping tree: this group sits in the detail section, groups on
            // fund_name, and holds the fund heading, the batch group and the fund total.
            GroupObject transGroup = new GroupObject( page );
            transGroup.X = 10;
            transGroup.Y = 0;

            transGroup.GroupTable = "Transactions";
            transGroup.GroupField = "fund_name";
            page.Detail.Objects.Add( transGroup );

            // add a label to the group in the first section
            LabelObject tgLabel = new LabelObject();
            tgLabel.Text = "Fund:";
            tgLabel.X = 60;
            tgLabel.Y = 10;
            tgLabel.Width = 40;
            tgLabel.FontSize = 11;
            transGroup.Objects.Add( tgLabel );

            // the field group is for transactions in Each Section.
            // we add it to the Transactions field object
            FieldObject tgField = new FieldObject();
            tgField.TableName = "Transactions";
            tgField.FieldName = "fund_name";
            tgField.X = 105;
            tgField.Y = 10;
            tgField.Width = 200;
            tgField.FontSize = 11;
            tgField.FontStyle = FontStyle.Bold;
            transGroup.Objects.Add( tgField );

            // add a batch group as well
            GroupObject residentsGroup = new GroupObject( page );
            residentsGroup.X = 10;
            residentsGroup.Y = 10;
            residentsGroup.GroupTable = "Transactions";
            residentsGroup.GroupField = "trans_batch";
            transGroup.Objects.Add( residentsGroup );

            // Add a list object to the batch group.
            // This will list all the transactions in the batch section
            ListObject residentsList = new ListObject();
            residentsList.X = 200;
            residentsList.Y = 10;
            // The list is sized from the page: for a page 842 high it gets 842 - 120 - 60 = 662,
            // where the 60 matches the footer height set above.
            residentsList.Width = page.PageSize.Width - 120;
            residentsList.Height = page.PageSize.Height - 120 - 60;
            residentsList.TableName = "Transactions";
            residentsGroup.Objects.Add( residentsList );

            // add columns and all the information we want to our list
            Column column = new Column( residentsList );
            column.Text = "Envelope";
            column.FieldName = "trans_crn";
            column.TableName = "Transactions";
            column.ColumnWidth = 120;
            column.FontStyle = FontStyle.Bold;
            column.FontFamily = "Arial";
            column.FontSize = 9;
            residentsList.AddColumn( column );

            column = new Column( residentsList );
            column.Text = "Batch";
            column.FieldName = "trans_batch";
            column.TableName = "Transactions";
            column.ColumnWidth = 160;
            column.FontStyle = FontStyle.Bold;
            column.FontFamily = "Arial";
            column.FontSize = 9;
            residentsList.AddColumn( column );

            column = new Column( residentsList );
            column.Text = "Amount";
            column.FieldName = "trans_amount";
            column.TableName = "Transactions";
            column.ColumnWidth = 100;
            column.FontStyle = FontStyle.Bold;
            column.FontFamily = "Arial";
            column.FontSize = 9;
            residentsList.AddColumn( column );

            (column.LinkedObject as FieldObject).Formatter = formatNumber;
            // align the text right, because it's a number field
            (column.LinkedObject as FieldObject).HorizontalAlignment = System.Drawing.StringAlignment.Far;

            // Format sub and grand total
            SumTrigger subTotal = new SumTrigger();
            // The casts below act on the Amount column only because column was last reassigned to
            // it. Adding a column after it would move the formatter, alignment and sum hookup onto
            // that field. The as casts assume LinkedObject is a FieldObject.
            SumTrigger fundTotal = new SumTrigger();
            SumTrigger grandTotal = new SumTrigger();

            // Chain of totals: the amount field pumps into subTotal, subTotal into fundTotal, and
            // fundTotal into grandTotal. subTotal and fundTotal are set to reset on print but
            // grandTotal is not, so only it keeps summing across funds for the Date Total.
            subTotal.ResetOnPrint = true;
            subTotal.PrintPump = fundTotal;
            fundTotal.ResetOnPrint = true;
            fundTotal.PrintPump = grandTotal;

            (column.LinkedObject as FieldObject).PrintPump = subTotal;

            // align the text right, because it's a number field
            column.HorizontalAlignment = System.Drawing.StringAlignment.Far;

            // Batch footer inside the batch group: a rule at Y 50, then the Batch label, the batch
            // number, Total: and subTotal, which ends at X 580 (480 + 100).
            LineObject lineGroup = new LineObject();
            lineGroup.X = 355;
            lineGroup.Y = 50;
            lineGroup.Width = 240;
            residentsGroup.Objects.Add( lineGroup );

            // add the sub total
            tgLabel = new LabelObject();
            tgLabel.Text = "Batch ";
            tgLabel.X = 355;
            tgLabel.Y = 50;
            tgLabel.Width = 30;
            residentsGroup.Objects.Add( tgLabel );

            tgField = new FieldObject();
            tgField.TableName = "Transactions";
            tgField.FieldName = "trans_batch";
            tgField.X = 395;
            tgField.Y = 45;
            tgField.Width = 40;
            tgField.HorizontalAlignment = StringAlignment.Center;
            residentsGroup.Objects.Add( tgField );

            tgLabel = new LabelObject();
            tgLabel.Text = " Total:";
            tgLabel.X = 435;
            tgLabel.Y = 50;
            tgLabel.Width = 35;
            residentsGroup.Objects.Add( tgLabel );

            // fundTotal and grandTotal reuse X 480 and width 100, so all three totals line up in
            // one right-aligned column.
            subTotal.X = 480;
            subTotal.Y = 50;
            subTotal.Width = 100;
            subTotal.Formatter = formatNumber;
            subTotal.HorizontalAlignment = System.Drawing.StringAlignment.Far;
            residentsGroup.Objects.Add( subTotal );

            // add a line under the fund group
            lineGroup = new LineObject();
            lineGroup.X = 65;
            lineGroup.Y = 55;
            lineGroup.Width = 530;
            transGroup.Objects.Add( lineGroup );

            // add the fund total
            tgLabel = new LabelObject();
            tgLabel.Text = "Fund Total:";
            tgLabel.X = 405;
            tgLabel.Y = 55;
            tgLabel.Width = 65;
            tgLabel.FontStyle = FontStyle.Bold;
            transGroup.Objects.Add( tgLabel );

            //calculate the total
            fundTotal.X = 480;
            fundTotal.Y = 55;
            fundTotal.Width = 100;
            fundTotal.Formatter = formatNumber;
            fundTotal.HorizontalAlignment = System.Drawing.StringAlignment.Far;
            transGroup.Objects.Add( fundTotal );

            // line between sub total and grand total
            lineGroup = new LineObject();
            lineGroup.X = 355;
            lineGroup.Y = 130;
            lineGroup.Width = 240;
            page.Detail.Objects.Add( lineGroup );

            // add the grand total
            tgLabel = new LabelObject();
            tgLabel.Text = "Date Total:";
            tgLabel.FontStyle = FontStyle.Bold;
            tgLabel.X = 410;
            tgLabel.Y = 130;
            tgLabel.Width = 65;
            page.Detail.Objects.Add( tgLabel );

            // print the grand total
            grandTotal.X = 480;
            grandTotal.Y = 130;
            grandTotal.Width = 100;
            grandTotal.Formatter = formatNumber;
            grandTotal.HorizontalAlignment = System.Drawing.StringAlignment.Far;
            page.Detail.Objects.Add( grandTotal );

            // Sorts the default view on trans_crn, the Envelope column, ascending.
            table.DefaultView.Sort = " trans_crn ASC";
            DataSet datasource = new DataSet();
            // DataSet.Tables.Add throws an ArgumentException if the table already belongs to
            // another DataSet, so TransactionData must arrive unattached.
            datasource.Tables.Add( table );
            page.ReportData = datasource;
        }
    }
}
