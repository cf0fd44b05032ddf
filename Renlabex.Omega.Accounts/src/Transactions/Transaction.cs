/*
 * Adds a donation row in tblTransaction on top of JournalEntry. The string constructor loads an
 * existing row by trans_id, and the parameterless one starts a new transaction that is filled
 * through its properties. When ledger accounts are ready and no journal summary exists yet,
 * CommitEntry first posts an income journal. That journal credits the fund ledger, debits cash or
 * the CAF account, and uses the batch number as its reference. It then creates the row if there is
 * no trans_id, links it to the journal summary and saves it. Any expected-transaction id is passed
 * on last. A failed save throws TransactionException, which Batch.Insert uses to roll the batch
 * back.
 */
using System;
using Renlabex.Omega.Core;
using static Renlabex.Omega.Core.Managers;
using Renlabex.Omega.Accounts.ExpectedTransactionHandlers;
using Renlabex.Omega.Accounts.Tools;

namespace Renlabex.Omega.Accounts.Transactions
{
    /// <summary>
    ///Encapsulates a transaction record in a database, allowing it to be updated
    /// </summary>
    public class Transaction : JournalEntry
	{
		/// <summary>
		/// Either batch or batchNumber names the batch. batchNumber is filled only when an existing
		/// row is loaded, and it is preferred wherever both could apply.
		/// </summary>
		private Batch batch;
		private DateTime date;
		private string recordId;
		private int crn;
		private Table tblTransaction;
		private string segmentId = "0";
		private DonationType donationType = DonationType.Cash;
		private TransactionType transactionType = TransactionType.CashAndCheque;
		private bool claimable = false;
		private string nameId = "";
		private string giftId = "";
		private string transExpectedId = "";
		private string transId = "";
		private string batchNumber = "";

		public Transaction()
		{
		}

		public Transaction(string transId)
		{
			this.transId = transId;
			tblTransaction = RelationshipManager.Tables["tblTransaction"].Clone();
			long transIdValue;
			// A transId that does not parse leaves the value at 0 for the query.
			long.TryParse(transId, out transIdValue);
			tblTransaction.Query("trans_id = " + transIdValue);

			segmentId = tblTransaction.CurrentRow["segment_id"].ToString();
			
            try
            {
                // A missing or non-numeric donation_type keeps the default, Cash.
                donationType = (DonationType) int.Parse(tblTransaction.CurrentRow["donation_type"].ToString());
            }
            catch (Exception) { }

            // Claimable is true only when the stored value prints exactly as "True".
            claimable = tblTransaction.CurrentRow["trans_claimable"].ToString() == "True";
			date = DateTime.Parse(tblTransaction.CurrentRow["trans_date"].ToString());
			recordId = tblTransaction.CurrentRow["record_id"].ToString();

			nameId = tblTransaction.CurrentRow["name_id"].ToString();
			giftId = tblTransaction.CurrentRow["gift_id"].ToString();
			batchNumber = tblTransaction.CurrentRow["trans_batch"].ToString();

			Fund = tblTransaction.CurrentRow["trans_fund"].ToString();
			Amount = double.Parse(tblTransaction.CurrentRow["trans_amount"].ToString());
			CreditLedgerID = tblTransaction.CurrentRow["trans_ledger"].ToString();
			
            // A stored id of "0" means there is no journal, so JournalSummaryID stays unset and a
            // later commit creates one.
            if (tblTransaction.CurrentRow["journal_summary_id"].ToString() != "0")
			{
				JournalSummaryID = tblTransaction.CurrentRow["journal_summary_id"].ToString();
			}
		}

		#region Properties

		public string SegmentID
		{
			get 
			{
				return segmentId;
			}
			set 
			{
				segmentId = value;
			}
		}

		public DonationType DonationType
		{
			get 
			{
				return donationType;
			}
			set 
			{
				donationType = value;
			}
		}

		public TransactionType TransactionType
		{
			get 
			{
				return transactionType;
			}
			set 
			{
				transactionType = value;
			}
		}

		public Batch Batch
		{
			get 
			{
				return batch;
			}
			set 
			{
				batch = value;
			}
		}

		public bool Claimable
		{
			get 
			{
				return claimable;
			}
			set 
			{
				claimable = value;
			}
		}

		public DateTime Date
		{
			get 
			{
				return date;
			}
			set 
			{
				date = value;
			}
		}

		public string RecordID
		{
			get 
			{
				return recordId;
			}
			set 
			{
				recordId = value;
			}
		}

		public string NameID
		{
			get 
			{
				return nameId;
			}
			set 
			{
				nameId = value;
			}
		}

		public string GiftID
		{
			get 
			{
				return giftId;
			}
			set 
			{
				giftId = value;
			}
		}

		public int CRN
		{
			get 
			{
				return crn;
			}
			set 
			{
				crn = value;
			}
		}

		public string TransExpectedID
		{
			get 
			{
				return transExpectedId;
			}
			set 
			{
				transExpectedId = value;
			}
		}

		public string TransID
		{
			get 
			{
				return transId;
			}
		}

		#endregion

		public override void CommitEntry()
		{
			System.Diagnostics.Debug.Assert(batch != null || !String.IsNullOrEmpty(batchNumber), "CommitEntry: Batch not set");
			System.Diagnostics.Debug.Assert(Fund != "", "CommitEntry: Fund not set");

			// Gift and name fall back to the record id when they are not given.
			if (giftId == "") 
				giftId = recordId;

			if (nameId == "") 
				nameId = recordId;

            bool accountsReady = Ledger.AccountsReady;

			// Skipping this step when a journal summary already exists keeps a reloaded
			// transaction from posting a second journal entry.
			if (accountsReady && string.IsNullOrEmpty(JournalSummaryID)) 
                {
				if (string.IsNullOrEmpty(CreditLedgerID))
					CreditLedgerID = Ledger.GetDefaultFundLedger(Fund);

				System.Diagnostics.Debug.Assert(CreditLedgerID != "", "CommitEntry: The fund does not have an associated ledger");
				
				// CAF cheques debit the CAF money ledger; every other donation type debits the
				// cash account.
				DebitLedgerID = (donationType == DonationType.CafCheque) ? Ledger.CafMoney : Ledger.CashAccount;

				System.Diagnostics.Debug.Assert(DebitLedgerID != "", "CommitEntry: The cash account could not be determined.");

				this.CashDirection = Renlabex.Omega.Accounts.Transactions.CashDirection.Credit;
				JournalType = "INC";

				if (!String.IsNullOrEmpty(batchNumber))
				{
					JournalReference = batchNumber;
				}
				else
				{
					JournalReference = batch.BatchNumber;
				}
				
				JournalDate = date;

				base.CommitEntry();
			}

			// Only a new transaction builds a row. It needs batch to be set, because trans_batch
			// comes from batch.BatchNumber.
			if (string.IsNullOrEmpty(transId)) 
			{
				tblTransaction = RelationshipManager.Tables["tblTransaction"].Clone();
				tblTransaction.NewRecord();

				tblTransaction.CurrentRow["trans_batch"] = batch.BatchNumber;
				tblTransaction.CurrentRow["trans_date"] = date;
				tblTransaction.CurrentRow["trans_recorded_date"] = DateTime.Now;
				tblTransaction.CurrentRow["trans_amount"] = Amount;
				tblTransaction.CurrentRow["trans_fund"] = Fund;
				tblTransaction.CurrentRow["trans_crn"] = crn;
				tblTransaction.CurrentRow["trans_type"] = transactionType;
				tblTransaction.CurrentRow["trans_claimable"] = claimable;

				tblTransaction.CurrentRow["record_id"] = recordId;
				tblTransaction.CurrentRow["name_id"] = nameId;
				tblTransaction.CurrentRow["gift_id"] = giftId;
				tblTransaction.CurrentRow["donation_type"] = donationType;

				if (!string.IsNullOrEmpty(segmentId))
					tblTransaction.CurrentRow["segment_id"] = segmentId;

				if (!string.IsNullOrEmpty(CreditLedgerID))
				{
                    tblTransaction.CurrentRow["trans_ledger"] = CreditLedgerID;
				}
			}

			// This runs for loaded and new rows alike, so a loaded transaction is linked to a
			// journal created above.
			if (accountsReady) 
				tblTransaction.CurrentRow["journal_summary_id"] = JournalSummaryID;

			bool success = tblTransaction.Save();
			if (!success)
			{
                // transaction has failed
                throw new TransactionException("");
            }

            // Read after Save, so that a new row's id is available to the expected-transaction
            // step and to callers.
            transId = tblTransaction.CurrentRow["trans_id"].ToString();

			if (transExpectedId != "")
			{
                // Uses the same preference as the journal reference: the loaded batch number if
                // present, otherwise the batch object's number.
                string batchNo = string.IsNullOrEmpty(batchNumber) ? batch.BatchNumber : batchNumber;

				ExpectedTransactionHandlerBase.ProcessAnExpectedTransaction(batchNo, transExpectedId, transId);
			}
		}
	}
}
