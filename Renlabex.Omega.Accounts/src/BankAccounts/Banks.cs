/*
 * The Bank Accounts screen lists the bank accounts that are not hidden, each with the balance of
 * its ledger, and offers the bank tasks. LoadBanks is the only code that fills the grid. The
 * constructor wires buttons that open a wizard or dialog and then call LoadBanks, and it registers
 * LoadBanks under "banks" so other screens can trigger a refresh. Edit and payment act on the
 * selected row's bank_id.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.General;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.BankAccounts
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// The Bank Accounts screen: the accounts that are not hidden with the balance of their ledgers,
    /// and the bank tasks.
    /// </summary>
    public class Banks : ListScreen
    {
        public Banks() : base("Bank Accounts")
        {
            DialogLayout.Columns(list, "account_name", "Account", "bank_name", "Bank", "account_number", "Account Number", "ledger_balance", "Balance");
            // New Account reloads only when the wizard returns OK; the other tasks reload however
            // their dialog was closed.
            AddButton("New Account", delegate { if (new NewBankWizard().ShowDialog() == DialogResult.OK) LoadBanks(); });
            AddButton("Edit Account", cmdEdit_Click);
            AddButton("Record Payment", cmdPayment_Click);
            // Unlike Record Payment, this passes no selected bank_id, so no row needs to be chosen
            // first.
            AddButton("Cheque Request", delegate { new RecordPaymentWizard(true, "0").ShowDialog(); LoadBanks(); });
            AddButton("Post Requests", delegate { IncomeExpense.Funds.PostRequests(); LoadBanks(); });
            AddButton("Record Income", delegate { new IncomeExpense.RecordIncome().ShowDialog(); LoadBanks(); });
            AddButton("Reconcile", delegate { new frmReconcileBankAccount().ShowDialog(); LoadBanks(); });
            // Registration needs a connection, matching the guard at the top of LoadBanks.
            if (Connected) ModuleManager.RegisterRefreshLinkage("banks", new SimpleEventHandler(LoadBanks));
        }

        public void LoadBanks()
        {
            if (!Connected) return;
            // The LEFT JOIN keeps an account whose ledger row is missing; its Balance cell is then
            // empty.
            list.DataSource = DataManager.Query("SELECT tblBank.*, ledger_balance FROM tblBank LEFT JOIN tblLedger ON tblBank.ledger_id = tblLedger.ledger_id " +
                "WHERE bank_hide = 0 ORDER BY account_name");
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            string id = SelectedOrAlert("bank_id", "a bank account");
            // SelectedOrAlert has already told the user to choose a row, so there is nothing more
            // to do.
            if (id == "") return;
            new EditBank(id).ShowDialog();
            LoadBanks();
        }

        private void cmdPayment_Click(object sender, EventArgs e)
        {
            string id = SelectedOrAlert("bank_id", "a bank account");
            if (id == "") return;
            new RecordPaymentWizard(id).ShowDialog();
            LoadBanks();
        }
    }
}
