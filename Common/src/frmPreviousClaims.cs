/*
 * Shows past gift aid claims in a grid and offers a reprint and an allocation report for the
 * selected claim. The constructor builds the controls, and only when Managers.Connected is true
 * does it subscribe to module signals and define the grid columns. Claims load when a
 * "screenLaunchedRef" signal names this screen's panel. Loading fills in any missing claim value
 * from the claim's transactions, writes it back to the database and binds the table to the grid.
 */
#region

using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.GiftAid;
using Renlabex.Omega.Properties;
using Renlabex.Reports.Layout;

#endregion

namespace Renlabex.Omega
{
    public partial class frmPreviousClaims : Form
    {

        #region Constructors
        public frmPreviousClaims()
        {
            this.InitializeComponent();

            // don't run the data part when in the designer
            if (!Managers.Connected)
                return;

            Managers.ModuleManager.Signalled += ModuleManager_Signalled;
            this.Setup();
        }


        private object ModuleManager_Signalled(string SignalCode, object SignalData)
        {
            // Reloads only when the launched screen is this form's panel; every other signal is
            // ignored and answered with null.
            if (SignalCode == "screenLaunchedRef" && SignalData.ToString() == "Common.frmPreviousClaims.pnlScreen")
                this.LoadClaims();

            return null;
        }


        #endregion


        private void Setup()
        {
            this.lstClaims.Columns.NewColumn("gift_aid_report_no", "Claim No");
            this.lstClaims.Columns.NewColumn("gift_aid_report_from", "From", Renlabex.Controls.RenlabexGridCellBehaviourType.Date);
            this.lstClaims.Columns.NewColumn("gift_aid_report_to", "To", Renlabex.Controls.RenlabexGridCellBehaviourType.Date);
            this.lstClaims.Columns.NewColumn("gift_aid_report_value", "Transaction Total", Renlabex.Controls.RenlabexGridCellBehaviourType.Post);
            this.lstClaims.Columns.NewColumn("gift_aid_report_claim_value", "Claim Value", Renlabex.Controls.RenlabexGridCellBehaviourType.Post);
            this.lstClaims.ColumnWidths = "75,95,95,100,100%";

            // The row value is gift_aid_report_id, which is what SelectedValue returns to the
            // print handler.
            this.lstClaims.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable(this.lstClaims);
            (this.lstClaims.DataControl as Renlabex.Controls.RenlabexGridDataControlDataTable).RowValueColumnName = "gift_aid_report_id";
        }


        private void LoadClaims()
        {
            var data = Managers.DataManager.Query("SELECT * FROM tblGiftAidReport ORDER BY gift_aid_report_no DESC");
            data.Columns.Add("gift_aid_value", typeof(double));

            foreach(DataRow row in data.Rows)
            {
                // A claim value counts as missing only when its text is empty or exactly "0.0000";
                // a zero written any other way is not recomputed.
                if (row["gift_aid_report_claim_value"].ToString() == "" || row["gift_aid_report_claim_value"].ToString() == "0.0000")
                {
                    double value = 0;
                    double taxRate = 0;

                    double.TryParse(row["gift_aid_report_rate"].ToString(), out taxRate);

                    string reportNo = "'" + row["gift_aid_report_no"].ToString().Replace("'", "''") + "'";

                    string query = "SELECT SUM(trans_amount) from tbltransaction where gift_aid_report_no = " + reportNo;
                    var returned = Managers.DataManager.ReturnValue(query);
                    // If the sum comes back null, value stays 0 and the stored claim value becomes
                    // 0.
                    if (returned != null)
                        double.TryParse(returned.ToString(), out value);

                    // Grosses up the net transaction sum at the claim's rate. Example: rate 20 and
                    // sum 100 give 20 / 80 * 100 = 25.
                    value = (taxRate / (100 - taxRate)) * value;

                    // The invariant culture keeps a '.' decimal point in the SQL whatever the
                    // user's locale is.
                    Managers.DataManager.Execute("UPDATE tblGiftAidReport SET gift_aid_report_claim_value = " + value.ToString(CultureInfo.InvariantCulture) + " WHERE gift_aid_report_no = " + reportNo);

                    // Updating the in-memory row lets the grid show the new value without querying
                    // again.
                    row["gift_aid_report_claim_value"] = value;
                }
            }

            this.lstClaims.DataSource = data;
        }


        private void cmdPrint_Click(object sender, EventArgs e)
        {
            if (this.lstClaims.SelectedIndex == -1)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must select a claim from the list first.", "Print Claim");
                return;
            }

            // SelectedValue is the claim's id, not its number.
            Renlabex.Omega.GiftAid.GiftAidReport report = new GiftAidReport(lstClaims.SelectedValue.ToString());

            Renlabex.Reports.Layout.PrintPreviewDialog printDialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
            printDialog.Document = report;
            printDialog.ShowDialog();
        }


        private void cmdAllocationReport_Click(object sender, EventArgs e)
        {
            if (this.lstClaims.SelectedIndex == -1)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must select a claim from the list first.", "Print Claim");
                return;
            }

            // AllocationReport looks claims up by number, so the number is read from the selected
            // row rather than from SelectedValue.
            AllocationReport report = new AllocationReport(this.lstClaims.SelectedRow["gift_aid_report_no"].Value.ToString());

            Renlabex.Reports.Layout.PrintPreviewDialog printDialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
            printDialog.Document = report;
            printDialog.ShowDialog();
        }


    }
}
