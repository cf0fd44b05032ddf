using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Omega.Accounts.Reports
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// A statement drawn from one side of a chart of accounts (tblChartItems of an item_type),
    /// printed through BalanceGrid: each category heads its items and ends with its total; each
    /// ledger shows its figure for the current financial year and for the year before.
    /// </summary>
    public class ChartStatement : OmegaBaseForm
    {
        private ChartsDropDown chart = new ChartsDropDown();
        private string title;
        private string itemType;
        private bool movement;

        /// <summary>
        /// movement: figures are what passed through each ledger during the year, credits positive
        /// (income and expenditure); otherwise they are balances at the year end, debits positive.
        /// </summary>
        protected ChartStatement(string title, string itemType, bool movement)
        {
            this.title = title;
            this.itemType = itemType;
            this.movement = movement;
            screenPanel1.ScreenName = title;
            int y = 40;
            chart.DropDownStyle = ComboBoxStyle.DropDownList;
            DialogLayout.Row(screenPanel1, "Chart of Accounts", chart, ref y);
            ClientSize = new System.Drawing.Size(400, y + pnlButtonBar.Height + 10);
            DialogLayout.Button(pnlButtonBar, "Close", DialogResult.Cancel, null);
            DialogLayout.Button(pnlButtonBar, "Preview", DialogResult.None, cmdPreview_Click);
        }

        /// <summary>
        /// The rows BalanceGrid prints: ledger_title, ledger_level, display_type ("1" category,
        /// "0" ledger, "2" category total), underline, ledger_total_total and ledger_total_prior.
        /// </summary>
        public DataTable BuildData(string chartId, DateTime periodStart)
        {
            DataTable items = DataManager.Query("SELECT tblChartItems.*, ledger_title FROM tblChartItems LEFT JOIN tblLedger ON tblChartItems.ledger_id = tblLedger.ledger_id " +
                "WHERE chart_id = " + long.Parse(chartId) + " AND item_type = " + long.Parse(itemType) + " ORDER BY item_id");
            DataTable current = Figures(periodStart);
            DataTable prior = Figures(periodStart.AddYears(-1));
            DataTable data = new DataTable("Statement");
            data.Columns.Add("ledger_title", typeof(string));
            data.Columns.Add("notes", typeof(string));
            data.Columns.Add("ledger_level", typeof(int));
            data.Columns.Add("display_type", typeof(string));
            data.Columns.Add("underline", typeof(bool));
            data.Columns.Add("ledger_total_total", typeof(double));
            data.Columns.Add("ledger_total_prior", typeof(double));
            AddItems(items, "0", 0, data, current, prior);
            return data;
        }

        private DataTable Figures(DateTime start)
        {
            return movement ? Ledger.LedgerDataAtPointInTime(start, start.AddYears(1), "") : Ledger.LedgerDataAtPointInTime(start.AddYears(1).AddDays(-1));
        }

        private double Figure(DataTable figures, string ledgerId)
        {
            DataRow[] found = figures.Select("ledger_id = " + ledgerId);
            double value = found.Length == 0 ? 0 : (double)found[0]["ledger_balance"];
            return movement ? -value : value;
        }

        /// <summary>
        /// Adds the items under parent and returns their totals (current, prior).
        /// </summary>
        private double[] AddItems(DataTable items, string parent, int level, DataTable data, DataTable current, DataTable prior)
        {
            double[] totals = new double[2];
            foreach (DataRow item in items.Select("item_parent = " + parent))
            {
                double[] values;
                if (item["item_is_cat"].ToString() == "True" || item["item_is_cat"].ToString() == "1")
                {
                    data.Rows.Add(item["cat_name"], "", level, "1", false, DBNull.Value, DBNull.Value);
                    values = AddItems(items, item["item_id"].ToString(), level + 1, data, current, prior);
                    data.Rows.Add("Total " + item["cat_name"], "", level, "2", true, values[0], values[1]);
                }
                else
                {
                    string ledgerId = item["ledger_id"].ToString();
                    values = new double[] { Figure(current, ledgerId), Figure(prior, ledgerId) };
                    data.Rows.Add(item["ledger_title"], "", level, "0", false, values[0], values[1]);
                }
                totals[0] += values[0];
                totals[1] += values[1];
            }
            return totals;
        }

        private void cmdPreview_Click(object sender, EventArgs e)
        {
            if (chart.SelectedIndex < 0)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must first choose a chart of accounts.", title);
                return;
            }
            DateTime start;
            try
            {
                start = Ledger.PeriodStartDate;
            }
            catch (SettingException)
            {
                Renlabex.Controls.Prompt.Error("Sorry, the financial year could not be determined. Please contact support.", "No Financial Year");
                return;
            }
            OmegaReportDocument report = new OmegaReportDocument();
            report.Title = title;
            report.SubHeading = SettingManager.ReturnDbSetting("RegTo", "");
            report.FilterText = "Year from " + start.ToLongDateString();
            ReportPage page = report.ReportPages[0];
            page.Detail.Y = 160;
            BalanceGrid grid = new BalanceGrid(BuildData(chart.ChartID, start), 0);
            grid.X = 60;
            grid.Y = 0;
            grid.Width = page.PageSize.Width - 120;
            page.Detail.Objects.Add(grid);
            Renlabex.Reports.Layout.PrintPreviewDialog preview = new Renlabex.Reports.Layout.PrintPreviewDialog();
            preview.Document = report;
            preview.ShowDialog();
        }
    }

    /// <summary>
    /// Statement of Financial Activities: the income and expenditure side of a chart.
    /// </summary>
    public class frmSofa : ChartStatement
    {
        public frmSofa() : base("Statement of Financial Activities", "1", true)
        {
        }
    }

    /// <summary>
    /// Balance Sheet: the balance side of a chart.
    /// </summary>
    public class frmBalanceSheet : ChartStatement
    {
        public frmBalanceSheet() : base("Balance Sheet", "2", false)
        {
        }
    }
}
