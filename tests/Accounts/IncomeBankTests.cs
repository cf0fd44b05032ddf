using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.IncomeExpense;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Income recorded through Record Income and a batch lodged through Make Cash Lodgement list
	/// under their bank in Bank Reconciliation, on a database made from the shipped
	/// manifests with the standard ledgers.
	/// </summary>
	public class IncomeBankTests : IClassFixture<ModulesFixture>
	{
		[Fact]
		public void RecordedAndLodgedIncomeListsUnderItsBank()
		{
			StandardLedgers(DateTime.Today.Year.ToString());
			int bank = Bank("AIB", 1201);
			int fund = Insert("INSERT INTO tblFund (fund_name, fund_hide) VALUES ('General Fund', 0)");
			int ann = Person("Ann", "Lee");

			// A direct transfer of 7.25 from Ann, recorded to the bank.
			using (RecordIncome income = new RecordIncome())
			{
				income.Show();
				Field<BanksDropDown>(income, "LodgementBank").SelectedValue = bank;
				Field<NumericTextBox>(income, "LodgementAmount").Text = "7.25";
				Field<LedgerChoiceComboTree>(income, "DirectLedger").SelectedValue = Managers.DataManager.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_code = '4200'").ToString();
				Field<RecordSearchBox>(income, "recordId").RecordID = ann.ToString();
				Answering(DialogResult.OK, () => income.Save());
			}

			// A batch of 20.00 given in cash, lodged to the bank.
			Insert("INSERT INTO tblBatch (batch_number, batch_date, batch_type, batch_total) VALUES (501, " + Managers.DataManager.ReturnValueAsString(DateTime.Today, SqlType.Date) + ", 0, 20)");
			Insert("INSERT INTO tblTransaction (record_id, trans_fund, trans_batch, trans_amount, trans_type, trans_date) VALUES (" + ann + ", " + fund + ", 501, 20, 1, " + Managers.DataManager.ReturnValueAsString(DateTime.Today, SqlType.Date) + ")");
			CashLodgementReverseTests.Lodge(bank, "L1");

			using (frmBankReconcile reconcile = new frmBankReconcile())
			{
				reconcile.Show();
				Field<ComboBox>(reconcile, "bank_id").SelectedValue = bank;
				Field<DateTimePicker>(reconcile, "dtpTo").Value = new DateTime(DateTime.Today.Year, 12, 31);
				Field<TextBox>(reconcile, "txtEndingBalance").Text = "27.25";
				Click(reconcile, "cmdBegin_Click");
				Assert.Equal(new[] { 7.25, 20 }, Field<RenlabexGrid>(reconcile, "lstIncome").DataSource.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["trans_amount"])).OrderBy(a => a));
			}
		}
	}
}
