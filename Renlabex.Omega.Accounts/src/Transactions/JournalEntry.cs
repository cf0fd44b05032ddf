/*
 * Records a double-entry journal as one tblJournalSummary row, a credit and a debit tblJournal
 * row, and optionally a tblFundJournal row, and keeps ledger and fund totals in step. The
 * constructor that takes an id loads an existing summary into the fields, and the properties let
 * callers change them before CommitEntry. CommitEntry checks the accounts setup setting, clears
 * the fund when both ledgers have type 3, 4 or 5, then inserts when journalSummaryId is empty or
 * rewrites the stored rows otherwise. Because CreateNewEntry stores the new summary id in
 * journalSummaryId, a second CommitEntry on the same object updates instead of inserting again.
 */
using System;
using System.Data;
using System.Diagnostics;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Transactions
{
	using static Renlabex.Omega.Core.Managers;
    public class JournalEntry
    {
        /// <summary>
        /// Decides which of the two journal rows carries the fund id and whether the fund amount is
        /// stored negative (Credit) or positive (Debit).
        /// </summary>
        private CashDirection cashDirection;
        /// <summary>
        /// When true, new and updated rows are saved as not posted, whatever the financial period
        /// check returns.
        /// </summary>
        private bool dontPost = false;
        private string billId = "";
        private string fundId = "";
        private string creditLedgerId = "";
        private string debitLedgerId = "";
        private bool regularReconcile = false;

        private string notes = "";
        private double amount = 0;
        /// <summary>
        /// MinValue marks an unset date; CommitEntry asserts it has been changed.
        /// </summary>
        private DateTime journalDate = DateTime.MinValue;
        private string journalType = "";
        private string journalReference = "";

        /// <summary>
        /// Empty means the entry has not been stored yet, which makes CommitEntry insert instead of
        /// update.
        /// </summary>
        private string journalSummaryId = "";

        public JournalEntry()
        {
        }

        /// <summary>
        /// Fills every field from the stored summary row, so an unchanged object can be committed
        /// back as it was; throws ArgumentException when no row has this id.
        /// </summary>
        public JournalEntry( string journalSummaryId )
        {
            Debug.Assert( !string.IsNullOrEmpty( journalSummaryId ), "!string.IsNullOrEmpty( journalSummaryId )" );

            this.journalSummaryId = journalSummaryId;

            DataTable summaryDetailsDt = DataManager.Query( "SELECT * FROM tblJournalSummary WHERE journal_summary_id = " + journalSummaryId );

            if ( summaryDetailsDt.Rows.Count == 0 )
            {
                throw new ArgumentException( "The journal could not be found." );
            }
                

            creditLedgerId = summaryDetailsDt.Rows[ 0 ][ "credit_ledger" ].ToString();
            debitLedgerId = summaryDetailsDt.Rows[ 0 ][ "debit_ledger" ].ToString();
            // The amount and date are read back by parsing the text form of the column values.
            amount = double.Parse( summaryDetailsDt.Rows[ 0 ][ "summary_amount" ].ToString() );
            journalDate = DateTime.Parse( summaryDetailsDt.Rows[ 0 ][ "summary_date" ].ToString() );
            fundId = summaryDetailsDt.Rows[ 0 ][ "fund_id" ].ToString();
            // The stored text "False" maps to Credit; any other text, including an empty value,
            // maps to Debit.
            cashDirection = summaryDetailsDt.Rows[ 0 ][ "fund_direction" ].ToString() == "False" ? CashDirection.Credit : CashDirection.Debit;
            journalReference = summaryDetailsDt.Rows[ 0 ][ "summary_reference" ].ToString();
            journalType = summaryDetailsDt.Rows[ 0 ][ "summary_type" ].ToString();
            notes = summaryDetailsDt.Rows[ 0 ][ "summary_notes" ].ToString();
            billId = summaryDetailsDt.Rows[ 0 ][ "bill_id" ].ToString();
        }


        /// <summary>
        /// Set before CommitEntry to keep the entry out of the posted totals.
        /// </summary>
        public bool DontPost
        {
            get => dontPost;
            set => dontPost = value;
        }

        /// <summary>
        /// Written to the summary only when non-empty, so clearing it does not erase a bill id
        /// already stored.
        /// </summary>
        public string BillID
        {
            get => billId;
            set => billId = value;
        }


        public CashDirection CashDirection
        {
            get => cashDirection;
            set => cashDirection = value;
        }

        /// <summary>
        /// May be cleared by CommitEntry when both ledgers have type 3, 4 or 5.
        /// </summary>
        public string Fund
        {
            get => fundId;
            set => fundId = value;
        }


        public string CreditLedgerID
        {
            get => creditLedgerId;
            set => creditLedgerId = value;
        }

        public string DebitLedgerID
        {
            get => debitLedgerId;
            set => debitLedgerId = value;
        }


        /// <summary>
        /// Only CreateNewEntry writes this, onto both new journal rows.
        /// </summary>
        public bool RegularReconcile
        {
            get => regularReconcile;
            set => regularReconcile = value;
        }

        public string Notes
        {
            get => notes;
            set => notes = value;
        }


        public double Amount
        {
            get => amount;
            set => amount = value;
        }

        public DateTime JournalDate
        {
            get => journalDate;
            set => journalDate = value;
        }

        public string JournalType
        {
            get => journalType;
            set => journalType = value;
        }

        public string JournalReference
        {
            get => journalReference;
            set => journalReference = value;
        }

        /// <summary>
        /// Setting this to an existing id makes CommitEntry update that entry; leaving it empty
        /// makes it insert a new one.
        /// </summary>
        public string JournalSummaryID
        {
            get => journalSummaryId;
            set => journalSummaryId = value;
        }


        /// <summary>
        /// Callers must set both ledger ids and the date first; the assertions only run in debug
        /// builds.
        /// </summary>
        public virtual void CommitEntry()
        {
            // bool.Parse throws FormatException if the stored setting is not "True" or "False".
            bool setupComplete = bool.Parse( SettingManager.ReturnDbSetting( "accountsSetupComplete", "False" ) );

            // Until setup is complete only "O/BAL" journals are stored; any other type returns
            // with nothing written.
            if ( !( journalType == "O/BAL" || setupComplete ) )
                return;

            Debug.Assert( creditLedgerId != "", "CommitEntry: Credit Ledger not set" );
            Debug.Assert( debitLedgerId != "", "CommitEntry: Debit Ledger not set" );
            Debug.Assert( DataManager.ReturnValue( "SELECT COUNT(*) FROM tblLedger WHERE ledger_id = " + creditLedgerId ).ToString() != "0", "CommitEntry: Credit Ledger does not exist" );
            Debug.Assert( DataManager.ReturnValue( "SELECT COUNT(*) FROM tblLedger WHERE ledger_id = " + debitLedgerId ).ToString() != "0", "CommitEntry: Debit Ledger does not exist" );
            Debug.Assert( journalDate != DateTime.MinValue, "CommitEntry: Journal date has not been set." );


            string creditLedgerType = Ledger.GetLedgerType( creditLedgerId );
            string debitLedgerType = Ledger.GetLedgerType( debitLedgerId );

            // Both ledgers must fall in types 3 to 5 for the fund to be dropped; one such ledger
            // alone keeps it.
            if ( ( creditLedgerType == "3" || creditLedgerType == "4" || creditLedgerType == "5" ) &&
                 ( debitLedgerType == "3" || debitLedgerType == "4" || debitLedgerType == "5" ) )
                fundId = "";

            if ( string.IsNullOrEmpty( journalSummaryId ) )
                CreateNewEntry();
            else
                SaveExistingEntry();
        }

        /// <summary>
        /// Expects the summary row and both journal rows (direction '0' and '1') written by
        /// CreateNewEntry to exist, since each lookup reads or edits the first matching row.
        /// </summary>
        private void SaveExistingEntry()
        {
            Debug.Assert( !string.IsNullOrEmpty( journalSummaryId ), "!string.IsNullOrEmpty( journalSummaryId )" );

            // The old ledgers and fund are captured before overwriting so their totals can be
            // recomputed if the entry moves away from them.
            DataTable currentDetailsDT = DataManager.Query( "SELECT credit_ledger, debit_ledger, fund_id FROM tblJournalSummary WHERE journal_summary_id = " + journalSummaryId );

            string oldCreditLedgerID = currentDetailsDT.Rows[ 0 ][ "credit_ledger" ].ToString();
            string oldDebitLedgerID = currentDetailsDT.Rows[ 0 ][ "debit_ledger" ].ToString();
            string oldFundId = currentDetailsDT.Rows[ 0 ][ "fund_id" ].ToString();


            int periodCheck;
            try
            {
                periodCheck = Ledger.CheckDateWithinFinancialPeriod( journalDate );
            }
            catch ( SettingException ex )
            {
                throw ex;
            }

            // A result above zero means the date is held: for example a return of 1 gives posted
            // 0, a return of 0 gives posted 1.
            int postedValue = periodCheck > 0 ? 0 : 1;

            if ( dontPost )
            {
                postedValue = 0;
            }

            // Journal summary.
            Table summarytbl = RelationshipManager.Tables[ "tblJournalSummary" ];
            // Each later assignment edits CurrentRow, the row this query matched.
            summarytbl.Query( "journal_summary_id = " + journalSummaryId );
            summarytbl.CurrentRow[ "summary_date" ] = journalDate;
            summarytbl.CurrentRow[ "summary_recorded_date" ] = DateTime.Now;
            summarytbl.CurrentRow[ "summary_amount" ] = amount;
            summarytbl.CurrentRow[ "summary_type" ] = journalType;
            summarytbl.CurrentRow[ "summary_notes" ] = notes;
            summarytbl.CurrentRow[ "summary_reference" ] = journalReference;
            summarytbl.CurrentRow[ "credit_ledger" ] = creditLedgerId;
            summarytbl.CurrentRow[ "debit_ledger" ] = debitLedgerId;

            if ( !string.IsNullOrEmpty( billId ) )
            {
                summarytbl.CurrentRow[ "bill_id" ] = billId;
            }

            if ( !string.IsNullOrEmpty( fundId ) )
            {
                // Direction and fund are written only when a fund is set, so with no fund the
                // stored fund_direction and fund_id are left as they were.
                summarytbl.CurrentRow[ "fund_direction" ] = cashDirection;
                summarytbl.CurrentRow[ "fund_id" ] = fundId;
            }

            summarytbl.Save();


            Table transactionTable = RelationshipManager.Tables[ "tblJournal" ];
            // Edit credit direction.

            transactionTable.Query( "journal_summary_id = " + journalSummaryId + " AND journal_direction = '0'" );
            // The credit row keeps the sign convention of CreateNewEntry: an amount of 100 is
            // stored as -100 here and +100 on the debit row.
            transactionTable.CurrentRow[ "ledger_id" ] = creditLedgerId;
            if ( fundId != "" )
            {
                if ( cashDirection == CashDirection.Credit )
                    transactionTable.CurrentRow[ "fund_id" ] = int.Parse( fundId );
            }

            transactionTable.CurrentRow[ "journal_amount" ] = -amount;
            transactionTable.CurrentRow[ "journal_date" ] = journalDate;
            transactionTable.CurrentRow[ "journal_posted" ] = postedValue;
            transactionTable.CurrentRow[ "journal_summary_id" ] = journalSummaryId;

            transactionTable.Save();
            string creditJournalId = transactionTable.CurrentRow[ "journal_id" ].ToString();

            // Edit debit direction.

            transactionTable.Query( "journal_summary_id = " + journalSummaryId + " AND journal_direction = '1'" );

            transactionTable.CurrentRow[ "ledger_id" ] = debitLedgerId;
            if ( fundId != "" )
            {
                if ( cashDirection == CashDirection.Debit )
                    transactionTable.CurrentRow[ "fund_id" ] = int.Parse( fundId );
            }

            transactionTable.CurrentRow[ "journal_amount" ] = amount;
            transactionTable.CurrentRow[ "journal_date" ] = journalDate;
            transactionTable.CurrentRow[ "journal_posted" ] = postedValue;
            transactionTable.CurrentRow[ "journal_summary_id" ] = journalSummaryId;

            transactionTable.Save();
            string debit_journal_id = transactionTable.CurrentRow[ "journal_id" ].ToString();


            // Balances are recomputed for the current ledgers, not adjusted by a difference, so
            // edits to amount or posted state are reflected.
            Ledger.UpdateLedgerBalance( creditLedgerId );
            Ledger.UpdateLedgerBalance( debitLedgerId );

            // A ledger this entry no longer uses is recomputed as well so the amount moved off it
            // is removed.
            if ( oldCreditLedgerID != creditLedgerId )
                Ledger.UpdateLedgerBalance( oldCreditLedgerID );

            if ( oldDebitLedgerID != debitLedgerId )
                Ledger.UpdateLedgerBalance( oldDebitLedgerID );

            // Fund.
            if ( fundId != "" && fundId != "0" )
            {
                double fundAmount = amount;

                if ( cashDirection == CashDirection.Credit )
                {
                    // A Credit of 100 is stored in the fund journal as -100, a Debit as +100.
                    fundAmount = -amount;
                }


                Table fundJournalTable = RelationshipManager.Tables[ "tblFundJournal" ];

                fundJournalTable.Query( "journal_summary_id = " + journalSummaryId );

                fundJournalTable.CurrentRow[ "fund_id" ] = fundId;
                fundJournalTable.CurrentRow[ "fund_journal_amount" ] = fundAmount;
                fundJournalTable.CurrentRow[ "fund_journal_date" ] = journalDate;
                fundJournalTable.CurrentRow[ "fund_journal_posted" ] = postedValue;
                fundJournalTable.CurrentRow[ "fund_cash_direction" ] = cashDirection;

                fundJournalTable.Save();

                Ledger.UpdateFundCreditsAndDebits( fundId );

                // When the fund changed, the previous fund is totalled again too.
                if ( oldFundId != fundId )
                    Ledger.UpdateFundCreditsAndDebits( oldFundId );
            }
            else if ( oldFundId != "" && oldFundId != "0" )
            {
                // No fund now: the fund journal counts nothing, and the old fund is totalled again.
                DataManager.Execute( "UPDATE tblFundJournal SET fund_journal_amount = 0 WHERE journal_summary_id = " + DataManager.ReturnValueAsString( journalSummaryId, SqlType.Number ) );
                // The old fund's totals are rebuilt after its fund journal amount is set to zero.
                Ledger.UpdateFundCreditsAndDebits( oldFundId );
            }

            // A summary linked to a tblTransaction row has that row's fund, amount and date synced
            // and its batch total recomputed; when the lookup yields null this is skipped.
            object batchObj = DataManager.ReturnValue( "SELECT trans_batch FROM tblTransaction WHERE journal_summary_id = " + journalSummaryId );

            if ( batchObj != null )
            {
                // An empty fund is stored as 0 in trans_fund.
                DataManager.Execute( "UPDATE tblTransaction SET trans_fund = " + ( fundId == "" ? "0" : fundId ) + ", trans_amount = " + amount + ", trans_date = " + DataManager.ReturnValueAsString( JournalDate, SqlType.Date ) + " WHERE journal_summary_id = " + journalSummaryId );


                Ledger.UpdateBatchTotal( batchObj.ToString() );
            }
        }


        /// <summary>
        /// Inserts the summary first because its generated id links the journal and fund journal
        /// rows, then adjusts ledger and fund totals by the amount instead of recomputing them.
        /// </summary>
        private void CreateNewEntry()
        {
            bool journalHold = false;
            int posted;

            try
            {
                posted = Ledger.CheckDateWithinFinancialPeriod( journalDate );
            }
            catch ( SettingException ex )
            {
                throw ex;
            }

            // The entry is held (not posted) when the date check returns above zero or DontPost is
            // set; held entries leave balances and fund totals untouched.
            if ( posted > 0 || dontPost )
            {
                journalHold = true;
            }

            // Journal summary.
            Table summarytbl = RelationshipManager.Tables[ "tblJournalSummary" ];
            summarytbl.NewRecord();
            summarytbl.CurrentRow[ "summary_date" ] = journalDate;
            summarytbl.CurrentRow[ "summary_recorded_date" ] = DateTime.Now;
            summarytbl.CurrentRow[ "summary_amount" ] = amount;
            summarytbl.CurrentRow[ "summary_type" ] = journalType;
            summarytbl.CurrentRow[ "summary_notes" ] = notes;
            summarytbl.CurrentRow[ "summary_reference" ] = journalReference;
            summarytbl.CurrentRow[ "credit_ledger" ] = creditLedgerId;
            summarytbl.CurrentRow[ "debit_ledger" ] = debitLedgerId;


            if ( !string.IsNullOrEmpty( billId ) )
            {
                summarytbl.CurrentRow[ "bill_id" ] = billId;
            }

            if ( !string.IsNullOrEmpty( fundId ) )
            {
                summarytbl.CurrentRow[ "fund_direction" ] = cashDirection;
                summarytbl.CurrentRow[ "fund_id" ] = fundId;
            }

            summarytbl.Save();
            // Reading the id back after Save makes it available to the rows below and turns later
            // CommitEntry calls into updates.
            journalSummaryId = summarytbl.CurrentRow[ "journal_summary_id" ].ToString();


            Table transactionTable = RelationshipManager.Tables[ "tblJournal" ];

            // Credit direction.
            transactionTable.NewRecord();
            // Direction 0 marks the credit row; SaveExistingEntry finds it again by this value.
            transactionTable.CurrentRow[ "ledger_id" ] = creditLedgerId;

            if ( fundId != "" )
            {
                if ( cashDirection == CashDirection.Credit )
                    transactionTable.CurrentRow[ "fund_id" ] = int.Parse( fundId );
            }

            transactionTable.CurrentRow[ "journal_amount" ] = -amount;
            transactionTable.CurrentRow[ "journal_date" ] = journalDate;
            transactionTable.CurrentRow[ "journal_posted" ] = !journalHold;
            transactionTable.CurrentRow[ "journal_recorded_date" ] = DateTime.Now;
            transactionTable.CurrentRow[ "regular_reconciled" ] = regularReconcile;
            transactionTable.CurrentRow[ "journal_summary_id" ] = journalSummaryId;
            transactionTable.CurrentRow[ "journal_direction" ] = 0;
            transactionTable.CurrentRow[ "journal_type" ] = journalType;

            transactionTable.Save();
            // The credit row id is kept so the debit row can point at it and the credit row can be
            // pointed back below.
            string counterpart_id = transactionTable.CurrentRow[ "journal_id" ].ToString();


            // Debit direction.
            transactionTable.NewRecord();
            transactionTable.CurrentRow[ "ledger_id" ] = debitLedgerId;

            if ( fundId != "" )
            {
                if ( cashDirection == CashDirection.Debit )
                    transactionTable.CurrentRow[ "fund_id" ] = int.Parse( fundId );
            }

            transactionTable.CurrentRow[ "journal_amount" ] = amount;
            transactionTable.CurrentRow[ "journal_date" ] = journalDate;
            transactionTable.CurrentRow[ "journal_posted" ] = !journalHold;
            transactionTable.CurrentRow[ "journal_recorded_date" ] = DateTime.Now;
            // Only the debit row can reference its counterpart at insert time, since the credit
            // row was saved before the debit row had an id.
            transactionTable.CurrentRow[ "journal_counterpart" ] = counterpart_id;
            transactionTable.CurrentRow[ "regular_reconciled" ] = regularReconcile;
            transactionTable.CurrentRow[ "journal_summary_id" ] = journalSummaryId;
            transactionTable.CurrentRow[ "journal_direction" ] = 1;
            transactionTable.CurrentRow[ "journal_type" ] = journalType;

            transactionTable.Save();
            string debitJournalID = transactionTable.CurrentRow[ "journal_id" ].ToString();

            // Completes the link so each of the two rows names the other in journal_counterpart.
            DataManager.Execute( "UPDATE tblJournal SET journal_counterpart = " + debitJournalID + " WHERE journal_id = " + counterpart_id );

            if ( !journalHold )
            {
                // For an amount of 100 the credit ledger balance falls by 100 and the debit ledger
                // balance rises by 100.
                DataManager.Execute( "UPDATE tblLedger SET ledger_balance = ledger_balance - " + amount + " WHERE ledger_id = " + creditLedgerId );
                DataManager.Execute( "UPDATE tblLedger SET ledger_balance = ledger_balance + " + amount + " WHERE ledger_id = " + debitLedgerId );
            }


            if ( fundId != "" )
            {
                if ( !journalHold )
                {
                    // The fund total column takes the positive amount; the sign of the direction
                    // is kept only in the fund journal row below.
                    string fundDirection = cashDirection == CashDirection.Credit ? "fund_credits" : "fund_debits";
                    DataManager.Execute( "UPDATE tblFund SET " + fundDirection + " = " + fundDirection + " + " + amount + " WHERE fund_id = " + fundId );

                }

                double fundAmount = amount;

                if ( cashDirection == CashDirection.Credit )
                {
                    fundAmount = -amount;
                }


                Table fundJournalTable = RelationshipManager.Tables[ "tblFundJournal" ];

                fundJournalTable.NewRecord();
                fundJournalTable.CurrentRow[ "fund_id" ] = fundId;
                // fundAmount is negative for Credit, so the fund journal matches the sign used by
                // SaveExistingEntry.
                fundJournalTable.CurrentRow[ "fund_journal_amount" ] = fundAmount;
                fundJournalTable.CurrentRow[ "fund_journal_date" ] = journalDate;
                // The fund journal row is written even when held, with posted false, so the entry
                // can be posted later.
                fundJournalTable.CurrentRow[ "fund_journal_posted" ] = !journalHold;
                fundJournalTable.CurrentRow[ "fund_journal_recorded_date" ] = DateTime.Now;
                fundJournalTable.CurrentRow[ "fund_cash_direction" ] = cashDirection;
                fundJournalTable.CurrentRow[ "journal_summary_id" ] = journalSummaryId;

                fundJournalTable.Save();
            }
        }
    }
}
