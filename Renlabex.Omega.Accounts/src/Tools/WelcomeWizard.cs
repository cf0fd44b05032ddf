/*
 * Lets the user set the month and year the financial year starts and, if wanted, import a standard
 * set of nominal accounts. The constructor defaults to January of the current year. When
 * connected, it replaces that with the saved period if its settings are valid, and ticks the
 * import box only while accountsWizardComplete is not yet recorded as "True". Finish writes the
 * two period settings, runs the import dialog if asked, marks the wizard complete and raises the
 * accounting-period-changed event so listeners pick up the new period.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Tools
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// First setup of the accounts: the month and year the financial year starts (settings
    /// BasisPeriod and FinancialYear), and optionally a standard set of nominal accounts. Finishing
    /// records accountsWizardComplete.
    /// </summary>
    public class WelcomeWizard : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private ComboBox startMonth = new ComboBox();
        private NumericUpDown startYear = new NumericUpDown();
        private CheckBox importLedgers = new CheckBox();

        public WelcomeWizard()
        {
            screenPanel1.ScreenName = "Welcome to Omega Accounts";
            int y = 40;
            startMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            startMonth.Items.AddRange(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames);
            // MonthNames holds 13 entries, the last for 13-month calendars, so it is dropped to
            // leave twelve months at indexes 0 to 11.
            startMonth.Items.RemoveAt(12);
            DialogLayout.Row(screenPanel1, "Financial year starts", startMonth, ref y);
            startYear.Minimum = 1950;
            // A start in 9998 ends in 9999. PeriodEndDate adds a year to the start, and that is
            // not possible from a start in 9999.
            startYear.Maximum = 9998;
            DialogLayout.Row(screenPanel1, "of the year", startYear, ref y);
            importLedgers.Text = "Import a standard set of nominal accounts";
            importLedgers.Checked = true;
            DialogLayout.Row(screenPanel1, "", importLedgers, ref y);
            // The height follows y, which the rows above have advanced, so the button bar sits
            // below the last row.
            ClientSize = new System.Drawing.Size(420, y + pnlButtonBar.Height + 10);
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            DialogLayout.Button(pnlButtonBar, "Finish", DialogResult.None, cmdFinish_Click);

            DateTime start = new DateTime(DateTime.Today.Year, 1, 1);
            if (Connected)
            {
                // When FinancialYear or BasisPeriod is not valid, the January default is kept.
                try { start = Ledger.PeriodStartDate; }
                catch (SettingException) { }
                importLedgers.Checked = SettingManager.ReturnDbSetting("accountsWizardComplete", "False") == "False";
            }
            // April (month 4) selects index 3; the save below adds the 1 back.
            startMonth.SelectedIndex = start.Month - 1;
            startYear.Value = start.Year;
        }

        private void cmdFinish_Click(object sender, EventArgs e)
        {
            SettingManager.SetDbSetting("BasisPeriod", (startMonth.SelectedIndex + 1).ToString());
            SettingManager.SetDbSetting("FinancialYear", ((int)startYear.Value).ToString());
            if (importLedgers.Checked)
                new ImportLedgersWizard().ShowDialog();
            SettingManager.SetDbSetting("accountsWizardComplete", "True");
            Ledger.TriggerAccountingPeriodChanged();
            DialogResult = DialogResult.OK;
        }
    }
}
