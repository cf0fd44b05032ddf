using System;
using System.Globalization;
using System.Threading;
using Omega.Tests.Modules;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The Year End wizard's closing of the year, on its own database made from the shipped
	/// manifests with the standard ledgers, as it closes every ledger of the year.
	/// </summary>
	public class YearEndTests : IClassFixture<ModulesFixture>
	{
		[Fact]
		public void IncomeOfNoFundClosesIntoTheUnrestrictedReserve()
		{
			// The year end writes its dates in the short pattern of the culture, as the program runs under en-GB.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			try
			{
				StandardLedgers("2026");
				JournalEntry entry = new JournalEntry();
				entry.CreditLedgerID = Ledger.CreateLedger("Hall Lettings (year end)", 1, "4310", "0");
				entry.DebitLedgerID = Ledger.CreateLedger("AIB (year end)", (int)LedgerType.Bank, "1260", "0");
				entry.Amount = 100;
				entry.JournalDate = new DateTime(2026, 6, 1);
				entry.CommitEntry();

				using (YearEnd wizard = new YearEnd())
					Call(wizard, "UpdateJournal");
				string unrestricted = Ledger.GetCategoryInfo(PredefinedLedger.UnrestrictedFundReserveAccount).LedgerID;
				string restricted = Ledger.GetCategoryInfo(PredefinedLedger.RestrictedFundReserveAccount).LedgerID;
				Assert.Equal("-100/0", Convert.ToDouble(Db.ReturnValue("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + unrestricted)) + "/" + Convert.ToDouble(Db.ReturnValue("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + restricted)));
			}
			finally { Thread.CurrentThread.CurrentCulture = culture; }
		}
	}
}
