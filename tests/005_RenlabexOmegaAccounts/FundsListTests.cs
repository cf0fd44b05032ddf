using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega.Accounts.BankAccounts;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.IncomeExpense;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Part005
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The Income &amp; Expense screen's list of funds (J40), on a database made from the shipped
	/// manifests with the standard ledgers.
	/// </summary>
	public class FundsListTests : IClassFixture<ModulesFixture>
	{
		[Fact]
		public void BalancesShowInPenceAfterPayments()
		{
			LedgersImportFile chart = LedgersImportFile.ReadFile(ModulesFixture.RepoFile(Path.Combine("Standard Ledgers", "Church.xml")));
			typeof(LedgersImportFile).GetMethod("CreateLedgers", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(chart, null);
			SettingManager.SetDbSetting("FinancialYear", DateTime.Today.Year.ToString());
			SettingManager.SetDbSetting("BasisPeriod", "1");
			SettingManager.SetDbSetting("accountsSetupComplete", "True");
			int ledger = Insert("INSERT INTO tblLedger (ledger_code, ledger_title, ledger_type, ledger_balance) VALUES ('1201', 'AIB', 3, 0)");
			Insert("INSERT INTO tblBank (account_name, bank_name, ledger_id, bank_hide) VALUES ('AIB', 'AIB', " + ledger + ", 0)");
			Insert("INSERT INTO tblFund (fund_name, fund_hide, fund_carried_forward, fund_credits, fund_debits) VALUES ('General Fund', 0, 22.5, 0, 0)");
			string repairs = Managers.DataManager.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_code = '5400'").ToString();
			foreach (string amount in new[] { "12.34", "7.89" })
				Handling(f =>
				{
					if (!(f is RecordPaymentWizard)) return false;
					Field<BanksDropDown>(f, "BankID").SelectedValue = Managers.DataManager.ReturnValue("SELECT bank_id FROM tblBank");
					Field<Renlabex.Controls.NumericTextBox>(f, "JournalAmount").Text = amount;
					Field<LedgerChoiceComboTree>(f, "DebitLedgerID").LedgerID = repairs;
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
				Assert.Equal("2.27", Field<DataGridView>(funds, "list").Rows[0].Cells["fund_balance"].FormattedValue);
			}
		}
	}
}
