/*
 * Tests how journal entries feed ledger balances, fund totals and transaction rows through
 * posting, amending, holding unposted and correcting, and how a lodgement with a lettered number
 * saves. Each test makes its own ledgers and fund with Ledger.CreateLedger and Insert. It posts
 * through Post or a JournalEntry committed directly, then reads results back with Db.ReturnValue
 * or LedgerDataAtPointInTime. The database comes from the shared ModulesFixture, so distinct
 * ledger names and codes keep tests from seeing each other's rows.
 */
using System;
using System.Data;
using Omega.Tests.Modules;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Sums, journals and lodgements on a database made from the shipped manifests, with the
	/// accounts set up and the financial year from 1 April 2026. Each test keeps to its own ledgers, fund and month.
	/// </summary>
	public class AccountsSumsTests : IClassFixture<ModulesFixture>
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so these settings are written again before
		/// each one runs.
		/// </summary>
		public AccountsSumsTests()
		{
			SettingManager.SetDbSetting("FinancialYear", "2026");
			SettingManager.SetDbSetting("BasisPeriod", "4");
			SettingManager.SetDbSetting("accountsSetupComplete", "True");
		}

		/// <summary>
		/// Sets every field of a new entry, with JournalType fixed to "INC", and commits it. The
		/// entry is returned so callers can read its JournalSummaryID after CommitEntry.
		/// </summary>
		static JournalEntry Post(string credit, string debit, double amount, string fund, CashDirection direction, DateTime date)
		{
			JournalEntry entry = new JournalEntry();
			entry.CreditLedgerID = credit;
			entry.DebitLedgerID = debit;
			entry.Amount = amount;
			entry.Fund = fund;
			entry.CashDirection = direction;
			entry.JournalDate = date;
			entry.JournalType = "INC";
			entry.CommitEntry();
			return entry;
		}

		[Fact]
		public void TrialBalanceKeepsThePenceOfASumAfterAWholeOne()
		{
			string income = Ledger.CreateLedger("Hall Lettings (sums)", 1, "4301", "0");
			string repairs = Ledger.CreateLedger("Repairs (sums)", 2, "5401", "0");
			string bank = Ledger.CreateLedger("AIB (sums)", (int)LedgerType.Bank, "1251", "0");
			// The bank is debited 170 here and credited 60.50 next, so its June balance is 170 -
			// 60.50 = 109.50, while repairs shows 60.50.
			Post(income, bank, 170, "", CashDirection.Credit, new DateTime(2026, 6, 3));
			Post(bank, repairs, 60.50, "", CashDirection.Debit, new DateTime(2026, 6, 4));

			// The figures the Trial Balance prints for June.
			DataTable trial = Ledger.LedgerDataAtPointInTime(new DateTime(2026, 6, 1), new DateTime(2026, 7, 1), "");
			// Select takes a DataTable filter expression, and [0] fails if the ledger has no row
			// for June.
			Assert.Equal(60.50, (double)trial.Select("ledger_id = " + repairs)[0]["ledger_balance"]);
			Assert.Equal(109.50, (double)trial.Select("ledger_id = " + bank)[0]["ledger_balance"]);
		}

		[Fact]
		public void AnAmendedIncomeKeepsItsFundLineAsACredit()
		{
			string income = Ledger.CreateLedger("Collections (amend)", 1, "4011", "0");
			string bank = Ledger.CreateLedger("AIB (amend)", (int)LedgerType.Bank, "1252", "0");
			string fund = Insert("INSERT INTO tblFund (fund_name) VALUES ('Amended Fund')").ToString();
			JournalEntry posted = Post(income, bank, 40, fund, CashDirection.Credit, new DateTime(2026, 7, 2));

			// As Review Batches' Amend does: the journal read back, given its new amount, committed.
			JournalEntry amended = new JournalEntry(posted.JournalSummaryID);
			// The amount drops from 40 to 35 on the same journal summary, so the fund should hold
			// a single credit of 35 rather than a debit.
			amended.Amount = 35;
			amended.CommitEntry();
			// Fund totals are recalculated from the fund's journal lines before they are read
			// back.
			Ledger.UpdateFundCreditsAndDebits(fund);
			Assert.Equal(CashDirection.Credit, new JournalEntry(posted.JournalSummaryID).CashDirection);
			// Credits and debits are joined into one string so a failure shows both values at
			// once.
			Assert.Equal("35/0", Db.ReturnValue("SELECT fund_credits FROM tblFund WHERE fund_id = " + fund) + "/" + Db.ReturnValue("SELECT fund_debits FROM tblFund WHERE fund_id = " + fund));
		}

		/// <summary>
		/// Returns the single value of a query as text, for joining several checks into one
		/// assertion.
		/// </summary>
		static string Row(string sql) { return Db.ReturnValue(sql).ToString(); }

		[Fact]
		public void AnEntryNotToBePostedMovesNoBalanceWhenMadeOrSaved()
		{
			string income = Ledger.CreateLedger("Hall Hire (held)", 1, "4302", "0");
			string bank = Ledger.CreateLedger("AIB (held)", (int)LedgerType.Bank, "1254", "0");
			string fund = Insert("INSERT INTO tblFund (fund_name, fund_credits, fund_debits) VALUES ('Held Fund', 0, 0)").ToString();
			JournalEntry entry = new JournalEntry();
			// DontPost is set before the first commit, so the entry should be made without
			// posting.
			entry.DontPost = true;
			entry.CreditLedgerID = income;
			entry.DebitLedgerID = bank;
			entry.Amount = 25;
			entry.Fund = fund;
			entry.CashDirection = CashDirection.Credit;
			entry.JournalDate = new DateTime(2026, 9, 1);
			entry.CommitEntry();
			string id = entry.JournalSummaryID;
			// Checks four values joined as one string: posted journal rows, posted fund lines, the
			// bank balance and the fund's credits, all expected to be zero.
			Assert.Equal("0/0/0/0", Row("SELECT COUNT(*) FROM tblJournal WHERE journal_posted = 1 AND journal_summary_id = " + id) + "/" + Row("SELECT COUNT(*) FROM tblFundJournal WHERE fund_journal_posted = 1 AND journal_summary_id = " + id)
				+ "/" + Convert.ToDouble(Db.ReturnValue("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + bank)) + "/" + Convert.ToDouble(Db.ReturnValue("SELECT fund_credits FROM tblFund WHERE fund_id = " + fund)));

			// Saved again, still not to be posted: its fund line stays out of the fund's totals.
			JournalEntry saved = new JournalEntry(id);
			// DontPost is set again on the entry read back, and the amount changes from 25 to 30,
			// so the save still posts nothing.
			saved.DontPost = true;
			saved.Amount = 30;
			saved.CommitEntry();
			Assert.Equal("0/0", Row("SELECT COUNT(*) FROM tblFundJournal WHERE fund_journal_posted = 1 AND journal_summary_id = " + id) + "/" + Convert.ToDouble(Db.ReturnValue("SELECT fund_credits FROM tblFund WHERE fund_id = " + fund)));
		}

		[Fact]
		public void AnIncomeCorrectedOntoTwoBankLedgersLeavesItsFundAndSavesItsTransaction()
		{
			string income = Ledger.CreateLedger("Donations (moved)", 1, "4303", "0");
			string bank = Ledger.CreateLedger("AIB (moved)", (int)LedgerType.Bank, "1255", "0");
			string deposit = Ledger.CreateLedger("Deposit (moved)", (int)LedgerType.Bank, "1256", "0");
			string fund = Insert("INSERT INTO tblFund (fund_name) VALUES ('Moved Fund')").ToString();
			JournalEntry posted = Post(income, bank, 80, fund, CashDirection.Credit, new DateTime(2026, 10, 6));
			// Links a transaction row to the journal with the same 80, so the correction below can
			// be seen changing its amount.
			Insert("INSERT INTO tblTransaction (trans_batch, trans_fund, trans_amount, journal_summary_id) VALUES (901, " + fund + ", 80, " + posted.JournalSummaryID + ")");
			Ledger.UpdateFundCreditsAndDebits(fund);

			// As Make a Correction does, with the income ledger changed to another bank ledger.
			JournalEntry corrected = new JournalEntry(posted.JournalSummaryID);
			// Moving the credit side from the income ledger to another bank ledger leaves both
			// sides on bank ledgers. The fund's credits are expected to fall to 0 and the
			// transaction to take the new 75.
			corrected.CreditLedgerID = deposit;
			corrected.Amount = 75;
			corrected.CommitEntry();
			Assert.Equal(0, Convert.ToDouble(Db.ReturnValue("SELECT fund_credits FROM tblFund WHERE fund_id = " + fund)));
			Assert.Equal(75, Convert.ToDouble(Db.ReturnValue("SELECT trans_amount FROM tblTransaction WHERE journal_summary_id = " + posted.JournalSummaryID)));
		}

		[Fact]
		public void ALodgementNumberedWithLettersSaves()
		{
			// The CashAccount ledger is inserted only when missing, so the test can run again on
			// the shared database without adding a duplicate.
			if (Db.ReturnValue("SELECT COUNT(*) FROM tblLedger WHERE ledger_ref = 'CashAccount'").ToString() == "0")
				Db.Execute("INSERT INTO tblLedger (ledger_parent, ledger_ref, ledger_code, ledger_title, ledger_type, ledger_is_cat) VALUES (0, 'CashAccount', '1110', 'Cash in Hand', 3, 0)");
			string ledger = Ledger.CreateLedger("AIB (lodgement)", (int)LedgerType.Bank, "1253", "0");
			// Insert returns the new bank row's id, which ties the bank to the ledger just
			// created.
			int bank = Insert("INSERT INTO tblBank (bank_name, account_name, ledger_id, bank_hide) VALUES ('AIB', 'Lodgements', " + ledger + ", 0)");

			// As Record Income's cheque or cash lodgement makes it.
			LodgementMade lodgement = new LodgementMade();
			lodgement.BankID = bank.ToString();
			lodgement.Amount = 65.50;
			lodgement.LodgementNumber = "L001";
			lodgement.JournalDate = new DateTime(2026, 8, 5);
			lodgement.CommitEntry();
			// The lettered number must come back as text, and the bank ledger's balance must move
			// by the lodged 65.50.
			Assert.Equal("L001", Db.ReturnValue("SELECT lodgement_number FROM tblLodgement WHERE bank_id = " + bank));
			Assert.Equal(65.50, Convert.ToDouble(Db.ReturnValue("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + ledger)));
		}
	}
}
