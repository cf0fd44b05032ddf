/*
 * Builds a manual journal from the entered date, two nominals, optional fund, amount, reference
 * and notes, and posts it when Post is clicked. The constructor stacks the fields down the panel
 * and sizes the window to fit the last row. cmdPost_Click validates the entries and checks the
 * date against the financial period. It then fills and commits a JournalEntry, refreshes the
 * ledgers and funds modules, and closes with OK.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;

namespace Renlabex.Omega.Accounts.Ledgers
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Posts a manual journal: an amount debited to one nominal and credited to another, optionally
    /// against a fund (on the income or expense side).
    /// </summary>
    public class JournalWizard : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private DateTimePicker journalDate = new DateTimePicker();
        private LedgerChoiceComboTree debitLedger = new LedgerChoiceComboTree();
        private LedgerChoiceComboTree creditLedger = new LedgerChoiceComboTree();
        private FundComboList fund = new FundComboList();
        private TextBox amount = new TextBox();
        private TextBox reference = new TextBox();
        private TextBox notes = new TextBox();

        public JournalWizard()
        {
            screenPanel1.ScreenName = "Journal Entry";
            // y is the top of the first row, and each Row call moves it down past the row it adds,
            // so the order of these calls is the order on screen.
            int y = 40;
            journalDate.Format = DateTimePickerFormat.Short;
            DialogLayout.Row(screenPanel1, "Date", journalDate, ref y);
            DialogLayout.Row(screenPanel1, "Debit Nominal", debitLedger, ref y);
            DialogLayout.Row(screenPanel1, "Credit Nominal", creditLedger, ref y);
            DialogLayout.Row(screenPanel1, "Fund", fund, ref y);
            DialogLayout.Row(screenPanel1, "Amount", amount, ref y);
            DialogLayout.Row(screenPanel1, "Reference", reference, ref y);
            DialogLayout.Row(screenPanel1, "Notes", notes, ref y);
            // The height comes from the final y, plus room for the button bar and a 10-pixel
            // margin.
            ClientSize = new System.Drawing.Size(420, y + pnlButtonBar.Height + 10);
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            // Post passes DialogResult.None, and cmdPost_Click sets OK only after the journal is
            // committed, so a rejected entry leaves the dialog open.
            DialogLayout.Button(pnlButtonBar, "Post", DialogResult.None, cmdPost_Click);
        }

        private void cmdPost_Click(object sender, EventArgs e)
        {
            double value;
            // An empty LedgerID means no nominal was chosen, and debiting and crediting the same
            // nominal is refused as well.
            if (debitLedger.LedgerID == "" || creditLedger.LedgerID == "" || debitLedger.LedgerID == creditLedger.LedgerID)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must choose two different nominals to debit and credit.", "Journal Entry");
                return;
            }
            // Text that does not parse, zero and negative numbers all stop here, so the entry's
            // Amount is always positive.
            if (!double.TryParse(amount.Text, out value) || value <= 0)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must enter an amount greater than zero.", "Journal Entry");
                return;
            }
            try
            {
                // A false result returns with nothing posted and the dialog still open.
                if (!Ledger.CheckDateWithinFinancialPeriod(journalDate.Value.Date, true)) return;
                JournalEntry entry = new JournalEntry();
                entry.DebitLedgerID = debitLedger.LedgerID;
                entry.CreditLedgerID = creditLedger.LedgerID;
                entry.Amount = value;
                entry.JournalDate = journalDate.Value.Date;
                // Journals posted here carry the type JNL, while opening balances use O/BAL.
                entry.JournalType = "JNL";
                entry.JournalReference = reference.Text;
                entry.Notes = notes.Text;
                entry.Fund = fund.FundID;
                string debitType = Ledger.GetLedgerType(entry.DebitLedgerID);
                // CashDirection follows the debited nominal's type: types "1" and "2" give Debit
                // and any other type gives Credit, so debiting a type-3 nominal gives Credit.
                entry.CashDirection = (debitType == "1" || debitType == "2") ? CashDirection.Debit : CashDirection.Credit;
                entry.CommitEntry();
            }
            catch (SettingException)
            {
                // A SettingException from any step in the try block is reported as a missing
                // financial year and returns before the refreshes, so the dialog stays open.
                Renlabex.Controls.Prompt.Error("Sorry, the financial year could not be determined. Please contact support.", "No Financial Year");
                return;
            }
            // Both modules are refreshed because the journal changes nominals and may carry a
            // fund.
            ModuleManager.RefreshData("ledgers");
            ModuleManager.RefreshData("funds");
            DialogResult = DialogResult.OK;
        }
    }
}
