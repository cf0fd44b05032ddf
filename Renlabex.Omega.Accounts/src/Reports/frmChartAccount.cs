/*
 * Takes a title for a new chart of accounts, inserts it into tblChartAccounts on Save, and exposes
 * the new row's id through ChartID after closing with OK.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Reports
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Names a new chart of accounts (tblChartAccounts); closes with OK and the new ChartID.
    /// </summary>
    public class frmChartAccount : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private TextBox chart_title;
        /// <summary>
        /// Stays empty until a save succeeds, so a cancelled dialog gives an empty ChartID.
        /// </summary>
        private string chartId = "";

        public frmChartAccount()
        {
            screenPanel1.ScreenName = "New Chart of Accounts";
            int y = 40;
            // The control that Row places is kept so the title can be read on save.
            chart_title = DialogLayout.Row(screenPanel1, "Title", DialogLayout.Text("chart_title"), ref y);
            ClientSize = new System.Drawing.Size(400, y + pnlButtonBar.Height + 10);
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            DialogLayout.Button(pnlButtonBar, "Save", DialogResult.None, cmdSave_Click);
        }

        public string ChartID
        {
            get { return chartId; }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // A blank or spaces-only title is refused, and the stored title is trimmed the same
            // way.
            if (chart_title.Text.Trim() == "")
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must give the chart of accounts a title.", "Chart of Accounts");
                return;
            }
            DataManager.Execute("INSERT INTO tblChartAccounts ( chart_title ) VALUES ( " + DataManager.ReturnValueAsString(chart_title.Text.Trim(), SqlType.String) + " )");
            // InsertID is read right after the INSERT, before any other statement runs here.
            chartId = DataManager.InsertID.ToString();
            DialogResult = DialogResult.OK;
        }
    }
}
