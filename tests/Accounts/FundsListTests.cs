/*
 * Records two payments of 12.34 and 7.89 through RecordPaymentWizard and checks that the Funds
 * list shows the General Fund's balance to the penny. Starting from 22.5 carried forward, 22.5 −
 * (12.34 + 7.89) = 22.5 − 20.23 = 2.27.
 */
using System;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega.Accounts.BankAccounts;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.IncomeExpense;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The Income &amp; Expense screen's list of funds, on a database made from the shipped
	/// manifests with the standard ledgers.
	/// </summary>
	public class FundsListTests : IClassFixture<ModulesFixture>
	{
		[Fact]
		public void BalancesShowInPenceAfterPayments()
		{
			StandardLedgers(DateTime.Today.Year.ToString());
			int bank = Bank("AIB", 1201);
			Insert("INSERT INTO tblFund (fund_name, fund_hide, fund_carried_forward, fund_credits, fund_debits) VALUES ('General Fund', 0, 22.5, 0, 0)");
			string repairs = Managers.DataManager.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_code = '5400'").ToString();
			foreach (string amount in new[] { "12.34", "7.89" })
				Handling(f =>
				{
					if (!(f is RecordPaymentWizard)) return false;
					Field<BanksDropDown>(f, "BankID").SelectedValue = bank;
					Field<Renlabex.Controls.NumericTextBox>(f, "JournalAmount").Text = amount;
					Field<LedgerChoiceComboTree>(f, "DebitLedgerID").LedgerID = repairs;
					// Save must succeed; the dialog result then closes the modal wizard.
					Assert.True(((RecordPaymentWizard)f).Save());
					f.DialogResult = DialogResult.OK;
					return true;
				}, () => new RecordPaymentWizard().ShowDialog());
			using (Form form = new Form())
			{
				Funds funds = new Funds();
				form.Controls.Add(funds);
				form.Show();
				funds.LoadFunds();
				// Row 0 is the General Fund, the only fund inserted. FormattedValue is compared as
				// text, so "2.27" checks the pence as well as the value.
				Assert.Equal("2.27", Field<DataGridView>(funds, "list").Rows[0].Cells["fund_balance"].FormattedValue);
			}
		}
	}
}
