/*
 * Lists journal summaries in a grid, with the titles of their debit and credit nominals and their
 * fund, and opens MakeCorrectionDialog for the selected one. The constructor builds a button bar
 * docked at the bottom, then loads the list. The Make a Correction button and a double-click on
 * the grid both run cmdMakeCorrection_Click, which reloads the list only when the correction
 * closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Tools;

namespace Renlabex.Omega.Accounts.Ledgers
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Lists the journals (tblJournalSummary) of the current financial period, newest first, with
    /// the nominals and fund they touch; a journal can be corrected from here.
    /// </summary>
    public class ReviewTransactionHistory : OmegaAccountsLibrary.Controls.AccountsBase
    {
        private DataGridView lstJournals = DialogLayout.Grid();

        public ReviewTransactionHistory()
        {
            Panel bar = new Panel();
            bar.Dock = DockStyle.Bottom;
            bar.Height = 30;
            DialogLayout.Button(bar, "Back", DialogResult.None, delegate { Renlabex.Omega.Controls.AccountsContainer.MainInstance.Back(); });
            DialogLayout.Button(bar, "Make a Correction", DialogResult.None, cmdMakeCorrection_Click);
            DialogLayout.Columns(lstJournals, "summary_date", "Date", "summary_type", "Type", "summary_reference", "Ref", "debit_title", "Debit",
                "credit_title", "Credit", "fund_name", "Fund", "summary_amount", "Amount", "summary_notes", "Notes");
            // Double-clicking a row does the same as the Make a Correction button.
            lstJournals.DoubleClick += cmdMakeCorrection_Click;
            Controls.Add(lstJournals);
            Controls.Add(bar);
            LoadJournals();
        }

        public string TopicID
        {
            get { return "Nominal_Accounts"; }
        }

        public void LoadJournals()
        {
            // Without a connection, the grid keeps whatever it showed before.
            if (!Connected) return;
            // The filter keeps journals dated on or after the period start, written as a SQL date
            // literal by ReturnValueAsString; it stays empty when PeriodStartDate throws.
            string where = "";
            try
            {
                where = " WHERE summary_date >= " + DataManager.ReturnValueAsString(Ledger.PeriodStartDate, SqlType.Date);
            }
            catch (SettingException)
            {
                // No financial year set: every journal is listed.
            }
            // Two aliases of tblLedger, d and c, give the debit and credit titles separately. The
            // LEFT JOINs keep a journal whose nominal or fund has no match and leave that cell
            // empty. Journals of the same date are ordered by descending id.
            lstJournals.DataSource = DataManager.Query("SELECT tblJournalSummary.*, d.ledger_title AS debit_title, c.ledger_title AS credit_title, fund_name " +
                "FROM ((tblJournalSummary LEFT JOIN tblLedger d ON tblJournalSummary.debit_ledger = d.ledger_id) " +
                "LEFT JOIN tblLedger c ON tblJournalSummary.credit_ledger = c.ledger_id) " +
                "LEFT JOIN tblFund ON tblJournalSummary.fund_id = tblFund.fund_id" + where + " ORDER BY summary_date DESC, journal_summary_id DESC");
        }

        private void cmdMakeCorrection_Click(object sender, EventArgs e)
        {
            // An empty id from Selected stops here with a message before any dialog opens.
            string id = DialogLayout.Selected(lstJournals, "journal_summary_id");
            if (id == "")
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must first select the transaction you want to correct in the list.", "Correct Transaction");
                return;
            }
            try
            {
                // An ArgumentOutOfRangeException from building or showing the dialog is reported
                // as a transaction in a previous year.
                if (new MakeCorrectionDialog(id).ShowDialog() == DialogResult.OK) LoadJournals();
            }
            catch (ArgumentOutOfRangeException)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, this transaction is in a previous year and cannot be modified.", "Transaction Closed");
            }
        }
    }
}
