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
            list.DoubleClick += cmdTransactions_Click;
            if (Connected) ModuleManager.RegisterRefreshLinkage("funds", new SimpleEventHandler(LoadFunds));
        }

        public void LoadFunds()
        {
            if (!Connected) return;
            DataTable funds = DataManager.Query("SELECT tblFund.*, fund_type_name FROM tblFund LEFT JOIN tblFundType ON tblFund.fund_type = tblFundType.fund_type " +
                "WHERE fund_hide = 0 ORDER BY fund_name");
            funds.Columns.Add("fund_balance", typeof(double));
            foreach (DataRow row in funds.Rows)
            {
                double carried, credits, debits;
                double.TryParse(row["fund_carried_forward"].ToString(), out carried);
                double.TryParse(row["fund_credits"].ToString(), out credits);
                double.TryParse(row["fund_debits"].ToString(), out debits);
                row["fund_balance"] = carried + credits - debits;
            }
            list.DataSource = funds;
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
            if (id != "") Renlabex.Omega.Controls.AccountsContainer.MainInstance.LoadScreen(new ReviewFundTransactions(id));
        }
    }
}
