using System;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Controls;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.IncomeExpense;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Record Income's "record more income" link on a database made from the shipped manifests with
	/// the standard ledgers and a financial year holding today.
	/// </summary>
	public class RecordIncomeTests : IClassFixture<ModulesFixture>
	{
		[Fact]
		public void IncomeRefusedByTheRecordMoreLinkStaysOnScreen()
		{
			StandardLedgers(DateTime.Today.Year.ToString());
			int bank = Bank("AIB", 1201);
			Insert("INSERT INTO tblFund (fund_name, fund_hide) VALUES ('General Fund', 0)");
			using (RecordIncome income = new RecordIncome())
			{
				income.Show();
				Field<BanksDropDown>(income, "LodgementBank").SelectedValue = bank;
				Field<NumericTextBox>(income, "LodgementAmount").Text = "7.25";
				Field<LedgerChoiceComboTree>(income, "DirectLedger").SelectedValue = Db.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_code = '4200'").ToString();
				// Dated in the year before the financial year, which the save refuses.
				Field<SmartDateTimePicker>(income, "receipt_date").Value = new DateTime(DateTime.Today.Year - 1, 6, 15);
				Answering(DialogResult.OK, () => Call(income, "linkLabel1_LinkClicked", null, new LinkLabelLinkClickedEventArgs(null)));
				Assert.Equal("7.25", Field<NumericTextBox>(income, "LodgementAmount").Text);
			}
			Assert.Equal("0", Db.ReturnValue("SELECT COUNT(*) FROM tblJournalSummary").ToString());
		}
	}
}
