using System;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Amends one recorded transaction in tblTransaction: date, fund, amount, Gift Aid claimable and
	/// notes. The amount is locked for a lodged transaction (AllowChangeAmount false).
	/// </summary>
	public class frmAmendTransaction : RecordDialog
	{
		private TextBox amount;

		public frmAmendTransaction(string transID) : base("Amend Transaction", "tblTransaction", transID)
		{
			AddField("Date", "trans_date", new DateTimePicker());
			AddList("Fund", "trans_fund", "SELECT fund_id, fund_name FROM tblFund ORDER BY fund_name", "fund_id", "fund_name");
			amount = (TextBox)AddField("Amount", "trans_amount");
			AddField("Gift Aid Claimable", "trans_claimable", new CheckBox());
			AddField("Notes", "trans_notes", null, 60);
		}

		public bool AllowChangeAmount
		{
			get { return !amount.ReadOnly; }
			set { amount.ReadOnly = !value; }
		}

		protected override bool CheckValues()
		{
			double value;
			if (double.TryParse(amount.Text, System.Globalization.NumberStyles.Any, null, out value))
			{
				amount.Text = value.ToString();
				return true;
			}
			MessageBox.Show("Please enter a valid amount.", "Amend Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return false;
		}

		/// <summary>
		/// Once saved, the batch total is summed again from its transactions (as Review Batches does
		/// after a delete) and the transaction's journal entry, if any, takes the new amount.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (DialogResult != DialogResult.OK)
				return;
			string batch = DataManager.ReturnValueAsString(table.CurrentRow["trans_batch"], SqlType.Number);
			DataManager.Execute("UPDATE tblBatch SET batch_total = (SELECT SUM(trans_amount) FROM tblTransaction WHERE trans_batch = " + batch + ") WHERE batch_number = " + batch);
			string journalID = table.CurrentRow["journal_summary_id"].ToString();
			if (journalID != "" && journalID != "0")
			{
				Renlabex.Omega.Accounts.Transactions.JournalEntry entry = new Renlabex.Omega.Accounts.Transactions.JournalEntry(journalID);
				entry.Amount = Convert.ToDouble(table.CurrentRow["trans_amount"]);
				entry.CommitEntry();
			}
		}
	}
}
