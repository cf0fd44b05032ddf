/*
 * The Income & Expense screen lists the funds that are not hidden, computes each fund's balance in
 * memory, and offers the fund tasks. LoadFunds fills the grid. It runs after each dialog or wizard
 * closes (New Fund only on OK) and is registered under "funds" so other screens can trigger a
 * refresh. PostRequests is static, so the Bank Accounts screen uses it too. It shows unposted
 * cheque and transfer requests in one list and reloads that list after each post. The Transactions
 * button and a double click on a row both open the fund's transaction review in the main accounts
 * container.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.General;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// The Income &amp; Expense screen: the funds that are not hidden with their balances
    /// (carried forward, plus credits, less debits of the period), and the fund tasks.
    /// </summary>
    public class Funds : ListScreen
    {
        public Funds() : base("Income & Expense")
        {
            DialogLayout.Columns(list, "fund_name", "Fund", "fund_type_name", "Type", "fund_category", "Category",
                "fund_carried_forward", "Brought Forward", "fund_credits", "Credits", "fund_debits", "Debits", "fund_balance", "Balance");
            AddButton("New Fund", delegate { if (new FundWizard().ShowDialog() == DialogResult.OK) LoadFunds(); });
            AddButton("Edit Fund", cmdEdit_Click);
            AddButton("Transactions", cmdTransactions_Click);
            AddButton("Record Income", delegate { new RecordIncome().ShowDialog(); LoadFunds(); });
            AddButton("Transfer", delegate { new TransferWizard().ShowDialog(); LoadFunds(); });
            AddButton("Transfer Request", delegate { new TransferWizard(true).ShowDialog(); LoadFunds(); });
            AddButton("Post Requests", delegate { PostRequests(); LoadFunds(); });
            // A double click shares the Transactions handler, so with no row selected it shows the
            // same alert.
            list.DoubleClick += cmdTransactions_Click;
            if (Connected) ModuleManager.RegisterRefreshLinkage("funds", new SimpleEventHandler(LoadFunds));
        }

        public void LoadFunds()
        {
            if (!Connected) return;
            DataTable funds = DataManager.Query("SELECT tblFund.*, fund_type_name FROM tblFund LEFT JOIN tblFundType ON tblFund.fund_type = tblFundType.fund_type " +
                "WHERE fund_hide = 0 ORDER BY fund_name");
            // The query has no balance column, so one is added here for the grid's Balance column
            // to bind to.
            funds.Columns.Add("fund_balance", typeof(double));
            foreach (DataRow row in funds.Rows)
            {
                double carried, credits, debits;
                // TryParse leaves 0 when a value is DBNull (which converts to "") or cannot be
                // parsed, so a missing figure counts as zero. For example, 100 + 25.5 - 40.25
                // gives 85.25; rounding to two places removes floating-point residue such as
                // 85.250000000001.
                double.TryParse(row["fund_carried_forward"].ToString(), out carried);
                double.TryParse(row["fund_credits"].ToString(), out credits);
                double.TryParse(row["fund_debits"].ToString(), out debits);
                row["fund_balance"] = Math.Round(carried + credits - debits, 2);
            }
            list.DataSource = funds;
        }

        /// <summary>
        /// Lists the cheque and transfer requests not yet posted; Post (or a double click) opens the
        /// chosen request's Post dialog.
        /// </summary>
        public static void PostRequests()
        {
            Form dialog = new Form();
            dialog.Text = "Post Requests";
            dialog.Size = new System.Drawing.Size(640, 320);
            DataGridView requests = DialogLayout.Grid();
            DialogLayout.Columns(requests, "request", "Request", "raised", "Raised", "amount", "Amount", "notes", "Payee / Notes");
            // The load step is kept as a delegate so that post can refresh the same grid after
            // each request.
            SimpleEventHandler load = delegate
            {
                // With UNION ALL, the transfer rows take their column names from the cheque
                // SELECT, so both kinds bind to request, id, raised, amount and notes. ORDER BY
                // raised sorts the combined list.
                requests.DataSource = DataManager.Query("SELECT 'Cheque' AS request, payment_id AS id, payment_date_raised AS raised, payment_amount AS amount, payment_payee AS notes " +
                    "FROM tblBankPayment WHERE cheque_request = 1 AND payment_posted = 0 UNION ALL " +
                    "SELECT 'Transfer', transfer_id, transfer_date_raised, transfer_amount, transfer_notes FROM tblTransfer WHERE transfer_posted = 0 ORDER BY raised");
            };
            EventHandler post = delegate
            {
                string id = DialogLayout.Selected(requests, "id");
                // With no row selected, Post does nothing and shows no alert.
                if (id == "") return;
                // Any request other than the literal 'Cheque' from the query is handled as a
                // transfer.
                if (DialogLayout.Selected(requests, "request") == "Cheque") new PostChequeRequest(id).ShowDialog();
                else new PostTransferRequest(id).ShowDialog();
                load();
            };
            Panel bar = new Panel();
            bar.Dock = DockStyle.Bottom;
            bar.Height = 30;
            DialogLayout.Button(bar, "Close", DialogResult.Cancel, null);
            // DialogResult.None keeps the dialog open after Post, so several requests can be
            // posted in one session.
            DialogLayout.Button(bar, "Post", DialogResult.None, post);
            requests.DoubleClick += post;
            dialog.Controls.Add(requests);
            dialog.Controls.Add(bar);
            // The grid is filled before ShowDialog, which blocks until the dialog closes.
            load();
            dialog.ShowDialog();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            string id = SelectedOrAlert("fund_id", "a fund");
            if (id == "") return;
            new EditFund(id).ShowDialog();
            LoadFunds();
        }

        private void cmdTransactions_Click(object sender, EventArgs e)
        {
            string id = SelectedOrAlert("fund_id", "a fund");
            // The review opens in the main accounts container rather than as a dialog, so no
            // reload follows it.
            if (id != "") Renlabex.Omega.Controls.AccountsContainer.MainInstance.LoadScreen(new ReviewFundTransactions(id));
        }
    }
}
