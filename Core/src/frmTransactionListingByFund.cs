/*
 * Builds and previews a Transaction Listing report grouped by fund. The user sets a date range in
 * dateRangeSetting1 and may refine the criteria through frmAdvancedCriteria, and both paths keep
 * the dates in the shared selectedIncomeCriteria. LaunchReport copies the current dates into that
 * criteria and fetches its TransactionData. If no rows come back, it alerts and stops. Otherwise
 * it lays out one page: a fund group with envelope, batch, amount and claimable columns, a
 * per-fund total and a report total. It then shows the result in a modal print preview.
 */
using System;
using System.Drawing;

using Renlabex.Omega.Controls;
using Renlabex.Omega.IncomeRecording.Reports;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using System.Data;

using Renlabex.Controls;

using Renlabex.Reports;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Reports.Layout.Objects.Triggers;

namespace Renlabex.Omega
{
    public partial class frmTransactionListingByFund : Renlabex.Omega.Controls.OmegaReport
    {
        #region Private Attributes

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Lives for the life of the form, so criteria chosen in the Advanced dialog carry over to
        /// later dialog runs and to LaunchReport; an OK result replaces it with the dialog's
        /// instance.
        /// </summary>
        private SelectedIncomeCriteria selectedIncomeCriteria = new SelectedIncomeCriteria();

        #endregion Private Attributes

        #region Constructors

        public frmTransactionListingByFund()
        {
            InitializeComponent();

            // Basic variables.
            // These must be maintained to ensure that OmegaReport works correctly.
            this.IconImage = Renlabex.Omega.Properties.Resources.pie_chart;

            this.reportName = "Transaction Listing";
            this.categoryName = "Finance";
            this.securityCode = "Finance\\Income Recording\\View";
        }

        #endregion Constructors

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Each read wraps this form in a new OmegaReportItem; no instance is cached.
        /// </summary>
        public override OmegaReportItem ReportItem
        {
            get
            {
                OmegaReportItem oriThis = new OmegaReportItem(this);
                return oriThis;
            }
        }

        /// <summary>
        /// The control's dates are pushed in first so the dialog opens on the same range, and its
        /// date tab is hidden, leaving dates to this form's own control.
        /// </summary>
        private void cmdAdvanced_Click(object sender, System.EventArgs e)
        {
            // Set the date values
            selectedIncomeCriteria.DateValues = this.dateRangeSetting1.DateValues;
            selectedIncomeCriteria.HideDateTab = true;

            frmAdvancedCriteria frmAdvancedCriteria = new frmAdvancedCriteria();
            frmAdvancedCriteria.SelectedIncomeCriteria = this.selectedIncomeCriteria;

            // On OK the dialog's criteria replace the field and its dates are copied back so the
            // control and criteria agree; on any other result nothing is copied back.
            if (frmAdvancedCriteria.ShowDialog() == DialogResult.OK)
            {
                selectedIncomeCriteria = frmAdvancedCriteria.SelectedIncomeCriteria;

                this.dateRangeSetting1.DateValues = selectedIncomeCriteria.DateValues;
            }
        }


        protected override void LaunchReport()
        {
            // Copied again because the user can change the dates after closing the Advanced
            // dialog; the control's dates are the ones the report uses.
            selectedIncomeCriteria.DateValues = this.dateRangeSetting1.DateValues;

            IncomeReportCriteria irCriteria = new IncomeReportCriteria();
            irCriteria.SelectedIncomeCriteria = selectedIncomeCriteria;
            // An empty result alerts and returns before any layout is built, so no preview is
            // shown.
            DataTable dtTransactions = selectedIncomeCriteria.TransactionData;

            // This is a check that makes sure that there is actualy some data to print out.
            if (dtTransactions.Rows.Count == 0)
            {
                Prompt.Alert("Sorry the report has returned no data for the criteria you have selected.", "No Data");
                return;
            }

            // Every group, field, list and column below finds its data by the table name
            // Transactions, so this name must match them.
            dtTransactions.TableName = "Transactions";

            OmegaReportDocument document = new OmegaReportDocument();
            document.Title = "Transaction Listing";
            // Dates are shown in the current culture's short date format, e.g. the range From and
            // To of the criteria.
            document.FilterText = "Date Filter: " +
                selectedIncomeCriteria.DateValues.fromDate.ToShortDateString() + " to " +
                selectedIncomeCriteria.DateValues.toDate.ToShortDateString();

            // One money format is shared by the amount column, the fund total and the report
            // total: two decimals, comma thousands, a pound symbol, zero values not displayed and
            // negatives shown as positive.
            FormatNumber formatMoney = new FormatNumber();
            formatMoney.DecimalPlaces = 2;
            formatMoney.ThousandsSeperator = ",";
            formatMoney.DisplayWhenZero = false;
            formatMoney.ConvertNegativeToPositive = true;
            formatMoney.Symbol = "£";

            ReportPage page = document.ReportPages[0];
            page.PageHeader.Height = 80;
            page.PageFooter.Height = 60;

            // Detail starts at Y 150, below the 80-high page header.
            page.Detail.Y = 150;

            // The first section holds the fund group at the top of the detail band; a second
            // section further down holds the report total.
            SectionObject sectionGroupHeader = new SectionObject(page, SectionType.SectionHeader);
            sectionGroupHeader.Y = 0;
            sectionGroupHeader.Width = 800;
            page.Detail.Objects.Add(sectionGroupHeader);

            // Rows are grouped on trans_fund, while the heading prints fund_name from the same
            // row.
            GroupObject groFund = new GroupObject(page);
            groFund.X = 10;
            groFund.Y = 10;
            groFund.GroupTable = "Transactions";
            groFund.GroupField = "trans_fund";
            groFund.KeepTogether = true;

            sectionGroupHeader.Objects.Add(groFund);

            LabelObject lblFund = new LabelObject();
            lblFund.X = 60;
            lblFund.Y = 25;
            lblFund.Text = "Fund:";
            lblFund.FontSize = 10;
            lblFund.FontStyle = System.Drawing.FontStyle.Bold;
            lblFund.Width = 50;
            groFund.Objects.Add(lblFund);

            FieldObject fldFund = new FieldObject();
            fldFund.X = 110;
            fldFund.Y = 25;
            fldFund.TableName = "Transactions";
            fldFund.FieldName = "fund_name";
            fldFund.FontSize = 10;
            fldFund.FontStyle = System.Drawing.FontStyle.Bold;
            fldFund.Width = 260;
            groFund.Objects.Add(fldFund);

            // Column headings are underlined and repeated for each group; TopPadding is set twice
            // and the later value, 20, is the one left in effect.
            ListObject list = new ListObject();
            list.TableName = "Transactions";
            list.X = 230;
            list.Y = 50;
            list.TopPadding = 15;
            list.UnderlineColumnHeadings = true;
            list.ShowColumnsEveryTime = true;
            list.TopPadding = 20;
            groFund.Objects.Add(list);

            Column columnEnvelope = new Column(list);
            columnEnvelope.FieldName = "trans_crn";
            columnEnvelope.TableName = "Transactions";
            columnEnvelope.Text = "Envelope";
            columnEnvelope.ColumnWidth = 100;
            list.AddColumn(columnEnvelope);

            Column columnBatch = new Column(list);
            columnBatch.FieldName = "trans_batch";
            columnBatch.TableName = "Transactions";
            columnBatch.Text = "Batch";
            columnBatch.ColumnWidth = 100;
            list.AddColumn(columnBatch);

            // The amount is right-aligned both in its heading and in the linked field object that
            // prints each row's value.
            Column columnAmount = new Column(list);
            columnAmount.FieldName = "trans_amount";
            columnAmount.TableName = "Transactions";
            columnAmount.HorizontalAlignment = StringAlignment.Far;
            columnAmount.Text = "Amount";
            columnAmount.ColumnWidth = 85;
            list.AddColumn(columnAmount);

            (columnAmount.LinkedObject as FieldObject).Formatter = formatMoney;
            (columnAmount.LinkedObject as FieldObject).HorizontalAlignment = StringAlignment.Far;

            // Each amount the row field prints is passed to this trigger, which accumulates the
            // running total for the current fund.
            SumTrigger stTransAmount = new SumTrigger();
            (columnAmount.LinkedObject as FieldObject).PrintPump = stTransAmount;


            Column columnClaimable = new Column(list);
            columnClaimable.FieldName = "trans_claimable";
            columnClaimable.TableName = "Transactions";
            columnClaimable.Text = "Claimable";
            columnClaimable.ColumnWidth = 100;
            list.AddColumn(columnClaimable);
            columnClaimable.HorizontalAlignment = StringAlignment.Far;
            (columnClaimable.LinkedObject as FieldObject).HorizontalAlignment = StringAlignment.Far;

            // A zero-height line at Y 60 rules off the list before the fund total row.
            LineObject linTotalLine = new LineObject();
            linTotalLine.X = 220;
            linTotalLine.Y = 60;
            linTotalLine.Width = 400;
            linTotalLine.Height = 0;
            groFund.Objects.Add(linTotalLine);

            LabelObject lblTotalLabel = new LabelObject();
            lblTotalLabel.X = 230;
            lblTotalLabel.Y = 60;
            lblTotalLabel.Text = "Total for";
            lblTotalLabel.FontStyle = FontStyle.Bold;
            lblTotalLabel.Width = 50;
            groFund.Objects.Add(lblTotalLabel);

            FieldObject fldTotalFundName = new FieldObject();
            fldTotalFundName.X = 280;
            fldTotalFundName.Y = 60;
            fldTotalFundName.TableName = "Transactions";
            fldTotalFundName.FieldName = "fund_name";
            fldTotalFundName.FontStyle = System.Drawing.FontStyle.Bold;
            fldTotalFundName.Width = 140;
            groFund.Objects.Add(fldTotalFundName);

            // Not a copy: this is the same SumTrigger that receives each row's amount, now also
            // placed in the group as the visible fund total. X 430 is the list's X 230 plus the
            // envelope and batch widths of 100 each, and width 85 matches the amount column, so
            // the total sits under the amounts.
            SumTrigger stTotalTransAmount = stTransAmount;
            stTotalTransAmount.Width = 85;
            stTotalTransAmount.HorizontalAlignment = StringAlignment.Far;
            stTotalTransAmount.Formatter = formatMoney;
            stTotalTransAmount.FontStyle = FontStyle.Bold;
            stTotalTransAmount.X = 430;
            stTotalTransAmount.Y = 60;
            stTotalTransAmount.ResetOnPrint = true;
            groFund.Objects.Add(stTotalTransAmount);
            // Chains a second trigger behind the fund total. Each printed fund total feeds it, and
            // with ResetOnPrint on the fund total, the per-fund sum starts again while this one
            // keeps growing into the report total.
            SumTrigger fldTotalTransAmountGroupPrintpump = new SumTrigger();
            stTotalTransAmount.PrintPump = fldTotalTransAmountGroupPrintpump;

            // Section
            sectionGroupHeader = new SectionObject(page, SectionType.SectionHeader);
            // A new section at Y 150 places the report total below the first section holding the
            // fund groups.
            sectionGroupHeader.Y = 150;
            sectionGroupHeader.Width = 800;
            page.Detail.Objects.Add(sectionGroupHeader);

            LabelObject lblReportTotalLabel = new LabelObject();
            lblReportTotalLabel.X = 320;
            lblReportTotalLabel.Y = 80;
            lblReportTotalLabel.Text = "Report Total:";
            lblReportTotalLabel.FontSize = 10;
            lblReportTotalLabel.FontStyle = System.Drawing.FontStyle.Bold;
            lblReportTotalLabel.Width = 100;
            sectionGroupHeader.Objects.Add(lblReportTotalLabel);

            // Again the same instance, the trigger chained behind the fund total; the same X 430
            // and width 85 line the report total up with the fund totals and amounts.
            SumTrigger stTotalReportAmount = fldTotalTransAmountGroupPrintpump;
            stTotalReportAmount.Width = 85;

            stTotalReportAmount.HorizontalAlignment = StringAlignment.Far;
            stTotalReportAmount.Formatter = formatMoney;
            stTotalReportAmount.FontSize = 10;
            stTotalReportAmount.FontStyle = FontStyle.Bold;
            stTotalReportAmount.X = 430;
            stTotalReportAmount.Y = 80;
            sectionGroupHeader.Objects.Add(stTotalReportAmount);

            // The page reads its data through ReportData, which takes a DataSet, so the table is
            // wrapped in one.
            DataSet dsSet = new DataSet();
            dsSet.Tables.Add(dtTransactions);

            page.ReportData = dsSet;

            // Orders rows by fund_priority, highest first, then fund_name, then envelope number
            // within a fund.
            dtTransactions.DefaultView.Sort = " fund_priority desc, fund_name, trans_crn ASC";

            // The preview is modal, so LaunchReport returns only after the user closes it.
            Renlabex.Reports.Layout.PrintPreviewDialog viewer = new Renlabex.Reports.Layout.PrintPreviewDialog();
            viewer.Document = document;
            viewer.ShowDialog();
        }
    }
}
