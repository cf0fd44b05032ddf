/*
 * Calls Ledger and JournalEntry directly on the AccountsFixture database, which all tests in the
 * class share. Category inserts a category row the way a standard ledger file does. CreateLedger
 * makes accounts under it, and JournalEntry.CommitEntry posts double entries that move ledger
 * balances and fund credits. The period test reads the financial-year settings the fixture wrote
 * and restores the one it changes, so later tests see the same year.
 */
using System;
using System.Data;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;
using Xunit;

namespace Omega.Tests.Accounts
{
	/// <summary>
	/// The accounts engine on its own tables: ledgers made by Ledger.CreateLedger, journals posted
	/// through JournalEntry, and the financial period check.
	/// </summary>
	public class LedgerTests : IClassFixture<AccountsFixture>
	{
		static IDataManager Db { get { return Managers.DataManager; } }

		/// <summary>
		/// Parses ReturnValue's text using the current culture. A null result throws when ToString
		/// is called on it.
		/// </summary>
		static double Value(string sql)
		{
			return double.Parse(Db.ReturnValue(sql).ToString());
		}

		/// <summary>
		/// A category as a standard ledger file makes it: predefined by its ref, with a code range.
		/// </summary>
		static string Category(string reference, string title, int min, int max)
		{
			// The category's own code is its min, so CreateLedger's next code starts above it. The
			// row is a top-level category (parent 0, ledger_is_cat 1) of type 3.
			Db.Execute("INSERT INTO tblLedger ( ledger_parent, ledger_ref, ledger_code, ledger_title, ledger_type, ledger_is_cat, ledger_min, ledger_max ) VALUES ( 0, '" +
				reference + "', '" + min + "', '" + title + "', 3, 1, " + min + ", " + max + " )");
			// InsertID is read straight after the insert, giving the new category's ledger_id.
			return Db.InsertID.ToString();
		}

		[Fact]
		public void CreateLedgerAddsTheNextFreeCodeUnderItsCategory()
		{
			// A bank accounts category covering codes 1200 to 1299.
			string banks = Category("BankAccounts", "Cash at Bank", 1200, 1299);
			CategoryInfo cat = Ledger.GetCategoryInfo(PredefinedLedger.BankAccounts);
			Assert.Equal(banks, cat.LedgerID);
			Assert.Equal(1200, cat.Min);
			Assert.Equal(1299, cat.Max);

			// 1200 is the category's own code, so the first account gets 1201, the next 1202.
			string first = Ledger.CreateLedger("Current Account", (int)LedgerType.Bank, Ledger.NextAccountCode(cat.Min, cat.Max).ToString(), cat.LedgerID);
			// After one account (1201), the next free code is 1202.
			Assert.Equal(1202, Ledger.NextAccountCode(cat.Min, cat.Max));
			DataRow row = Db.Query("SELECT * FROM tblLedger WHERE ledger_id = " + first).Rows[0];
			Assert.Equal("1201", row["ledger_code"].ToString());
			Assert.Equal("Current Account", row["ledger_title"].ToString());
			Assert.Equal(banks, row["ledger_parent"].ToString());
			Assert.Equal("3", Ledger.GetLedgerType(first));
			Assert.Equal(0d, Value("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + first));
			Assert.Equal(banks, Ledger.GetParentCategory(first));

			// A predefined ledger that the chart lacks.
			Assert.Throws<ArgumentOutOfRangeException>(() => Ledger.GetCategoryInfo(PredefinedLedger.CafMoney));
		}

		[Fact]
		public void JournalMovesLedgerAndFundBalances()
		{
			// Parent "0" makes both ledgers top level, outside any category.
			string income = Ledger.CreateLedger("Collections", 1, "4001", "0");
			string bank = Ledger.CreateLedger("Deposit Account", (int)LedgerType.Bank, "1250", "0");
			Db.Execute("INSERT INTO tblFund ( fund_name, fund_type ) VALUES ( 'Building Fund', 2 )");
			string fund = Db.InsertID.ToString();

			JournalEntry entry = new JournalEntry();
			entry.CreditLedgerID = income;
			entry.DebitLedgerID = bank;
			entry.Amount = 150;
			entry.Fund = fund;
			entry.CashDirection = CashDirection.Credit;
			entry.JournalDate = new DateTime(2026, 5, 10);
			entry.JournalType = "INC";
			// Posting 150 credited to income and debited to the bank, charged to the fund as a
			// credit.
			entry.CommitEntry();

			// The credit side is stored as negative and the debit side as positive: income is −150
			// and the bank +150.
			Assert.Equal(-150d, Value("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + income));
			Assert.Equal(150d, Value("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + bank));
			Assert.Equal(150d, Value("SELECT fund_credits FROM tblFund WHERE fund_id = " + fund));
			// The summary's journals sum to zero (+150 − 150), so the entry balances.
			Assert.Equal(0d, Value("SELECT SUM(journal_amount) FROM tblJournal WHERE journal_summary_id = " + entry.JournalSummaryID));

			// Recounting from the journals gives the same figures.
			Ledger.UpdateLedgerBalance(income);
			// Recounting from the journals must give the same figures as the posting.
			Ledger.UpdateFundCreditsAndDebits(fund);
			Assert.Equal(-150d, Value("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + income));
			Assert.Equal(150d, Value("SELECT fund_credits FROM tblFund WHERE fund_id = " + fund));
			Assert.Equal(0d, Value("SELECT fund_debits FROM tblFund WHERE fund_id = " + fund));

			// A journal dated after the period is held, unposted, until the year end.
			JournalEntry later = new JournalEntry();
			later.CreditLedgerID = income;
			later.DebitLedgerID = bank;
			later.Amount = 40;
			later.Fund = fund;
			later.CashDirection = CashDirection.Credit;
			// Dated after the period's end, so it is held unposted.
			later.JournalDate = new DateTime(2027, 4, 2);
			later.JournalType = "INC";
			later.CommitEntry();
			Ledger.UpdateLedgerBalance(bank);
			// The bank stays at 150 because the unposted 40 is left out of the recount.
			Assert.Equal(150d, Value("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + bank));
			// Checks the journal with journal_direction 1 of the later summary.
			Assert.Equal("False", Db.ReturnValue("SELECT journal_posted FROM tblJournal WHERE journal_summary_id = " + later.JournalSummaryID + " AND journal_direction = 1").ToString());

			// The trial balance on a day counts every journal dated up to it.
			DataTable trial = Ledger.LedgerDataAtPointInTime(new DateTime(2027, 4, 2));
			// The trial balance counts posted and unposted journals up to the day: 150 + 40 = 190.
			Assert.Equal(190d, (double)trial.Select("ledger_id = " + bank)[0]["ledger_balance"]);
			// A date range plus a filter on ledger_type 1, so only income ledgers are returned;
			// the income ledger shows −150.
			DataTable may = Ledger.LedgerDataAtPointInTime(new DateTime(2026, 5, 1), new DateTime(2026, 6, 1), "ledger_type = 1");
			Assert.Equal(-150d, (double)may.Select("ledger_id = " + income)[0]["ledger_balance"]);
		}

		[Fact]
		public void PeriodCheckRefusesDatesOutsideTheFinancialYear()
		{
			// The period follows from FinancialYear and BasisPeriod as the fixture set them.
			Assert.Equal(new DateTime(2026, 4, 1), Ledger.PeriodStartDate);
			Assert.Equal(new DateTime(2027, 3, 31), Ledger.PeriodEndDate);
			Assert.False(Ledger.CheckDateWithinFinancialPeriod(new DateTime(2026, 3, 31), false));
			Assert.True(Ledger.CheckDateWithinFinancialPeriod(new DateTime(2026, 4, 1), false));
			// A time late on the period's last day still counts as inside.
			Assert.True(Ledger.CheckDateWithinFinancialPeriod(new DateTime(2027, 3, 31, 18, 0, 0), false));
			Assert.False(Ledger.CheckDateWithinFinancialPeriod(new DateTime(2027, 4, 1), false));
			// The overload without the flag returns −1 before the period and 1 after it.
			Assert.Equal(-1, Ledger.CheckDateWithinFinancialPeriod(new DateTime(2025, 12, 1)));
			Assert.Equal(1, Ledger.CheckDateWithinFinancialPeriod(new DateTime(2027, 4, 1)));

			// With no FinancialYear the check throws SettingException. The finally block puts the
			// year back for the other tests in the class.
			SettingManager.SetDbSetting("FinancialYear", "");
			try
			{
				Assert.Throws<SettingException>(() => Ledger.CheckDateWithinFinancialPeriod(new DateTime(2026, 5, 1)));
			}
			finally
			{
				SettingManager.SetDbSetting("FinancialYear", "2026");
			}
		}
	}
}
