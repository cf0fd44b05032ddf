/*
 * Drives the lodgement screens end to end against the fixture's database: money is lodged to a
 * bank, either from a seeded batch through Make Cash Lodgement or from a cash entry in Record
 * Income, and then Review Lodgements reverses it. Lodge and Reverse are static, so the second
 * class reuses Reverse. Reverse selects row 0 of the lodgements list, so it needs exactly one
 * lodgement in the database. Controls are reached by their field names through Field, and handlers
 * are invoked directly through Click, with any prompts answered through Answering.
 */
using System;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.IncomeExpense;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.IncomeRecording;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// A lodgement reversed in Review Lodgements leaves nothing of itself in the bank;
	/// each class has its own database made from the shipped manifests, holding one lodgement.
	/// </summary>
	public class CashLodgementReverseTests : IClassFixture<ModulesFixture>
	{
		[Fact]
		public void AReversedCashLodgementTakesItsBatchOutOfTheBank()
		{
			// The lodgements are dated today, so the standard ledgers' financial year is opened
			// for the current year.
			StandardLedgers(DateTime.Today.Year.ToString());
			int bank = Bank("AIB", 1201);
			// Builds today as a SQL date literal through the data manager, so the concatenated
			// inserts carry a date in the form the database reads.
			string today = Managers.DataManager.ReturnValueAsString(DateTime.Today, SqlType.Date);
			// Batch 601 has a total of 12.5, which matches its single transaction below; it is the
			// batch that Lodge picks as the first available row.
			Insert("INSERT INTO tblBatch (batch_number, batch_date, batch_type, batch_total) VALUES (601, " + today + ", 0, 12.5)");
			Insert("INSERT INTO tblTransaction (trans_batch, trans_amount, trans_type, trans_date) VALUES (601, 12.5, 1, " + today + ")");
			Lodge(bank, "L002");
			Reverse();
			// After the reversal, no transaction row may still point at the bank. The count comes
			// back as an object, so it is compared as the text "0".
			Assert.Equal("0", Db.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE bank_id = " + bank).ToString());
		}

		/// <summary>Lodges the first available batch to the bank through Make Cash Lodgement.</summary>
		public static void Lodge(int bank, string number)
		{
			using (MakeCashLodgement lodgement = new MakeCashLodgement())
			{
				// Showing the form runs its load, which fills the bank list and the available
				// batches before the fields below are set.
				lodgement.Show();
				Field<TextBox>(lodgement, "lodgement_number").Text = number;
				Field<BanksDropDown>(lodgement, "bank_id").SelectedValue = bank;
				// Selecting row 0 picks the first available batch, and cmdInclude then moves it
				// into the lodgement before Save.
				Field<RenlabexGrid>(lodgement, "lstAvailable").SelectedIndex = 0;
				Click(lodgement, "cmdInclude_Click");
				lodgement.Save();
			}
		}

		/// <summary>Reverses the one lodgement in Review Lodgements, answering its prompts.</summary>
		public static void Reverse()
		{
			using (ReviewLodgements review = new ReviewLodgements())
			{
				review.Show();
				Field<RenlabexGrid>(review, "lstLodgements").SelectedIndex = 0;
				Answering(DialogResult.Yes, () => Click(review, "cmdReverseLodgement_Click"));
			}
		}
	}

	public class RecordIncomeLodgementReverseTests : IClassFixture<ModulesFixture>
	{
		[Fact]
		public void AReversedRecordIncomeLodgementLeavesNoMarkJournalOrBankAmount()
		{
			StandardLedgers(DateTime.Today.Year.ToString());
			int bank = Bank("AIB", 1201);
			int fund = Insert("INSERT INTO tblFund (fund_name, fund_hide) VALUES ('General Fund', 0)");
			using (RecordIncome income = new RecordIncome())
			{
				income.Show();
				Field<RadioButton>(income, "rbCash").Checked = true;
				Field<BanksDropDown>(income, "LodgementBank").SelectedValue = bank;
				Field<NumericTextBox>(income, "LodgementAmount").Text = "7.25";
				Field<TextBox>(income, "lodgementNumber").Text = "RI-02";
				Click(income, "cmdAdd_Click");
				// The add click puts a SingleIncomeLodgement row into pnlSingleAmounts; this takes
				// the first control in the panel as that row.
				SingleIncomeLodgement row = (SingleIncomeLodgement)Field<Panel>(income, "pnlSingleAmounts").Controls[0];
				Field<FundComboList>(row, "Fund").FundID = fund.ToString();
				row.NominalID = Db.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_code = '4200'").ToString();
				Field<RecordSearchBox>(row, "recordId").RecordID = Person("Ann", "Lee").ToString();
				Answering(DialogResult.OK, () => income.Save());
			}
			CashLodgementReverseTests.Reverse();
			// Joins three values so one assertion shows them all. The batch's batch_lodgement must
			// render as empty text, no LDG journal summary may remain, and the balance of bank
			// ledger 1201 must be back to 0.
			Assert.Equal("/0/0", Db.ReturnValue("SELECT batch_lodgement FROM tblBatch") + "/" + Db.ReturnValue("SELECT COUNT(*) FROM tblJournalSummary WHERE summary_type = 'LDG'")
				+ "/" + Convert.ToDouble(Db.ReturnValue("SELECT ledger_balance FROM tblLedger WHERE ledger_code = '1201'")));
		}
	}
}
