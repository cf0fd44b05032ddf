/*
 * Saves a batch of transactions. Insert picks the next batch number and writes one tblBatch row
 * holding the date, the type, the summed amounts, the lodgement and the count. It then commits
 * each transaction against that row. If a commit throws TransactionException, the transactions
 * already committed in this call get their journal entries voided and their rows deleted. The
 * batch row is then deleted, and an empty string is returned instead of the batch number.
 */
using System;
using System.Collections.Generic;

using Renlabex.Omega.Core;
using Renlabex.Controls;

namespace Renlabex.Omega.Accounts.Transactions
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Encapsulates a batch record in a database, allowing it to be updated
	/// </summary>
	public class Batch
	{
		/// <summary>
		/// Transactions committed so far in the current Insert call; RemoveTransactions undoes only
		/// these.
		/// </summary>
		private List<Transaction> transactionsList = new List<Transaction>(50);
		private List<Transaction> transactions = new List<Transaction>(50);
		private TransactionType transactionType = TransactionType.CashAndCheque;
		private string lodgementNumber = "";
		private System.DateTime batchDate = System.DateTime.Now;
		private string batchNumber;


		#region Properties

		public string BatchNumber
		{
			get 
			{
				return batchNumber;
			}
			set 
			{
				batchNumber = value;
			}
		}

		public List<Transaction> Transactions
		{
			get 
			{
				return transactions;
			}
			set 
			{
				transactions = value;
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
		
		public string LodgementNumber
		{
			get 
			{
				return lodgementNumber;
			}
			set 
			{
				lodgementNumber = value;
			}
		}

		public System.DateTime BatchDate
		{
			get 
			{
				return batchDate;
			}
			set 
			{
				batchDate = value;
			}
		}
		#endregion

		public string Insert()
		{
			Table tblBatch = RelationshipManager.Tables["tblBatch"];

			transactionsList.Clear();

			// NextBatch also sets the field, so the number is in place before the row is written
			// and before the transactions read it through Batch.
			batchNumber = NextBatch();

			// Worked example: amounts of 10.50 and 20 give a batch_total of 30.5.
			double batchCashTotal = 0;
			
			foreach (Transaction trans in transactions)
			{
				batchCashTotal += trans.Amount;
			}

			tblBatch.NewRecord();
			tblBatch.CurrentRow["batch_number"] = batchNumber;
			tblBatch.CurrentRow["batch_date"] = batchDate;
			tblBatch.CurrentRow["batch_type"] = transactionType;
			tblBatch.CurrentRow["batch_total"] = batchCashTotal;
			tblBatch.CurrentRow["batch_lodgement"] = lodgementNumber;
			tblBatch.CurrentRow["batch_transaction_count"] = transactions.Count;

			tblBatch.Save();

            // Add all of the transactions
            foreach (Transaction trans in transactions)
            {
                // Each transaction takes this batch and its type before committing, so its row and
                // journal reference carry this batch number.
                trans.Batch = this;
                trans.TransactionType = transactionType;

                try
                {
                    trans.CommitEntry();
                }
                catch (Renlabex.Omega.Accounts.Transactions.TransactionException)
                {
                    RemoveTransactions();
                    DataManager.Execute("DELETE FROM tblBatch WHERE batch_number = " + batchNumber);
                    batchNumber = "";
                    // An empty return tells the caller that the whole batch was rolled back.
                    return batchNumber;
                }

                transactionsList.Add(trans);
            }

			return batchNumber;
		}

        /// <summary>
        /// Each entry is voided by reloading its journal entry and committing it again with a zero
        /// amount and a note. The transaction row is then deleted.
        /// </summary>
        private void RemoveTransactions()
        {
            foreach (Transaction trans in transactionsList)
            {
                JournalEntry entry = new JournalEntry(trans.JournalSummaryID);

                entry.Notes = "VOID - TRANSACTION ERROR";
                entry.Amount = 0;
                
                entry.CommitEntry();

                DataManager.Execute("DELETE FROM tblTransaction WHERE trans_id = " + trans.TransID);
            }
        }

		public string NextBatch()
        {
			// An empty table gives "1". Otherwise the result is one more than the largest number,
			// so a largest number of 41 gives 42.
			string numRowsInTable = DataManager.ReturnValue("SELECT COUNT(*) FROM tblBatch").ToString();

			if (numRowsInTable == "0")
			{
				batchNumber = "1";
            }
            else
            {
				batchNumber = DataManager.ReturnValue("SELECT MAX(batch_number) + 1 FROM tblBatch").ToString();
			}

			return batchNumber;
		}
	}
}
