using Renlabex.Omega.Accounts.Tools;

namespace Renlabex.Omega.Accounts.Transactions
{
    /// <summary>
    /// Income taken in as cash: credits the chosen nominal (and fund) and debits the cash account.
    /// </summary>
    public class CashReceived : JournalEntry
    {
        public override void CommitEntry()
        {
            DebitLedgerID = Ledger.CashAccount;
            CashDirection = CashDirection.Credit;
            JournalType = "INC";
            base.CommitEntry();
        }
    }
}
