/*
 * Collects only a date: Preview closes the dialog with OK, and the caller reads ReportDate.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Reports
{
    /// <summary>
    /// Asks for the date the trial balance is drawn up to (today unless changed).
    /// </summary>
    public class frmTrialBalance : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private DateTimePicker reportDate = new DateTimePicker();

        public frmTrialBalance()
        {
            screenPanel1.ScreenName = "Trial Balance";
            int y = 40;
            reportDate.Format = DateTimePickerFormat.Short;
            reportDate.Value = DateTime.Today;
            DialogLayout.Row(screenPanel1, "Up to", reportDate, ref y);
            ClientSize = new System.Drawing.Size(400, y + pnlButtonBar.Height + 10);
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            // Preview carries DialogResult.OK and has no handler, so the dialog holds no report
            // logic of its own.
            DialogLayout.Button(pnlButtonBar, "Preview", DialogResult.OK, null);
        }

        public DateTime ReportDate
        {
            // The getter drops any time of day, while the setter passes its value through
            // unchanged.
            get { return reportDate.Value.Date; }
            set { reportDate.Value = value; }
        }
    }
}
