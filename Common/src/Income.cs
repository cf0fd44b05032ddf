using System;
using Renlabex.Omega.Accounts.Transactions;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Income helpers shared by the income screens and methods: transaction type look-up and new
	/// batches.
	/// </summary>
	public static class Income
	{
		/// <summary>
		/// Returns the tblTransactionType id for a type name; a name with no row is read as a
		/// TransactionType (name or number), e.g. "Donation" gives 1.
		/// </summary>
		public static int GetTransactionTypeID(string type)
		{
			foreach (System.Data.DataRow row in DataManager.Query("SELECT trans_type_id, trans_type_name FROM tblTransactionType").Rows)
				if (string.Equals(row["trans_type_name"].ToString(), type, StringComparison.OrdinalIgnoreCase))
					return Convert.ToInt32(row["trans_type_id"]);
			return (int)(TransactionType)Enum.Parse(typeof(TransactionType), type, true);
		}

		/// <summary>
		/// Saves an empty tblBatch row of the given batch type (cash and cheque by default) and
		/// returns its batch number, which transactions store in trans_batch.
		/// </summary>
		public static int ReturnNewBatch(int batchType = (int)TransactionType.CashAndCheque)
		{
			Batch batch = new Batch();
			batch.TransactionType = (TransactionType)batchType;
			return int.Parse(batch.Insert());
		}
	}
}
