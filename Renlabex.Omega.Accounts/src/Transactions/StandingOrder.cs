/*
 * Posts one expected standing-order payment as a journal entry. A caller sets Batch and
 * ExpectedStandingOrder, then calls CommitEntry. CommitEntry loads the expected transaction with
 * its standing order, fills the inherited ledger, fund, amount, date and type fields, and hands
 * off to the base JournalEntry commit.
 */
using System;
using System.Diagnostics;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Accounts.Tools;
using System.Data;

namespace Renlabex.Omega.Accounts.Transactions
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Simple transaction to record a standing order into a bank
    /// </summary>
    public class StandingOrder : JournalEntry
    {
        /// <summary>
        /// Defaults to StandingOrder; CommitEntry never reads it.
        /// </summary>
        private TransactionType transactionType = TransactionType.StandingOrder;
        private string batch;
        /// <summary>
        /// Holds a tblTransactionExpected key as text. CommitEntry parses it with long.Parse, so it
        /// must hold a whole number.
        /// </summary>
        private string expectedStandingOrder;

        public StandingOrder()
        {

        }

        public TransactionType TransactionType
        {
            get { return transactionType; }
            set { transactionType = value; }
        }

        public string Batch
        {
            get { return batch; }
            set { batch = value; }
        }

        public string ExpectedStandingOrder
        {
            get { return expectedStandingOrder; }
            set { expectedStandingOrder = value; }
        }

        /// <summary>
        /// Does nothing until the accountsSetupComplete setting is stored as true; a missing
        /// setting falls back to false.
        /// </summary>
        public override void CommitEntry()
        {
            bool isSetup = bool.Parse(
                SettingManager.ReturnDbSetting("accountsSetupComplete", bool.FalseString));

            if (!isSetup)
                return;

            Debug.Assert(batch != null, "CommitEntry: Batch not set");
      
            DataTable dtStandingOrder = DataManager.Query(
                "SELECT * FROM tblTransactionExpected " +
                "LEFT JOIN tblStandingOrder ON tblTransactionExpected.trans_ref = tblStandingOrder.standing_id "+
                "WHERE trans_expected_id = " + long.Parse(expectedStandingOrder) );

            // Takes the first row returned by the query.
            DataRow dr = dtStandingOrder.Rows[0];

            // The credit side is the standing order's own ledger when it is set to something other
            // than empty or 0. Otherwise it is the fund's default ledger.
            if (dr["ledger_id"].ToString() != "" && dr["ledger_id"].ToString() != "0") //use the ledger if specified
                CreditLedgerID = dr["ledger_id"].ToString();
            else
                CreditLedgerID = Ledger.GetDefaultFundLedger(dr["fund_id"].ToString());

            Debug.Assert(CreditLedgerID != "", "CommitEntry: The fund does not have an associated ledger");
      
            // The debit side is the ledger of the bank that the standing order is attached to.
            DebitLedgerID = DataManager.ReturnValue(
                "SELECT tblBank.ledger_id FROM tblStandingOrder " +
                "LEFT JOIN tblBank ON tblStandingOrder.bank_id = tblBank.bank_id " +
                "WHERE standing_id = " + dr["trans_ref"].ToString()).ToString();

            Debug.Assert(DebitLedgerID != "", "CommitEntry: The bank account ledger id could not be determined.");

            Fund = dr["fund_id"].ToString();
            Amount = double.Parse(dr["trans_amount"].ToString());
            Notes = "Standing Order";
            // The batch becomes the journal reference, tying this entry to the run that created
            // it.
            JournalReference = Batch;
            JournalType = "INC";
            JournalDate = DateTime.Parse(dr["trans_expected_date"].ToString());
            // Recorded as income with the cash direction set to credit, dated on the expected date
            // rather than the posting time.
            CashDirection = CashDirection.Credit;
            
            base.CommitEntry();
        }

    }
}
