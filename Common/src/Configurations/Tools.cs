/*
 * Provides an admin-only configuration tool whose buttons run bulk data maintenance against the
 * database through DataManager and the Ledger helpers. One handler clears the journal tables after
 * a ledger import wizard succeeds. Another rebuilds income journal entries for transaction IDs
 * typed into txtTrans, another recomputes fund and ledger balances, and another copies activity
 * references into invoice codes. A byte-level find-and-replace pair rewrites stored filter blobs
 * in communication segments. The handlers share no state; each reads its input from the form
 * controls or the database.
 */
using System;
using System.ComponentModel;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Controls.IconList;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	public partial class Tools : ConfigurationTool
	{
		public Tools()
		{
			InitializeComponent();
		}

		public override SmallIconListItem SmallIconListItem
		{
			get
			{
				// A new item is built on every get, with Reference pointing back to this tool so a
				// click in the icon list can reach it.
				SmallIconListItem item = new SmallIconListItem();
				item.Image = Properties.Resources.gear_warning_24_plain;
				item.Description = Description;
				item.Title = Title;
				item.Reference = this;
				return item;
			}
		}

		[Browsable(false)]
		public override bool Permitted
		{
			get
			{
				// The tool is offered only while a connection exists and the current user's code
				// is exactly "admin"; a disconnected session always gets false.
				if (Managers.Connected)
				{
					return SecurityManager.CurrentUser.Code == "admin";
				}
				return false;
			}
		}

		private void cmdImportNominals_Click(object sender, EventArgs e)
		{
			ImportLedgersWizard wizard = new ImportLedgersWizard();
			// Cancelling the wizard returns before any deletion, so existing journals are touched
			// only after an import was confirmed.
			if (wizard.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			// All rows of the three journal tables are removed, and then Ledger.SanityCheck runs
			// on the emptied data.
			DataManager.Execute("DELETE FROM tblJournal");
			DataManager.Execute("DELETE FROM tblFundJournal");
			DataManager.Execute("DELETE FROM tblJournalSummary");

			Ledger.SanityCheck();
		}

		private void cmdRejournal_Click(object sender, EventArgs e)
		{
			// Each comma-separated piece is trimmed and parsed as a long and then re-formatted, so
			// " 12, 7" becomes "12,7"; empty or non-numeric text throws FormatException before any
			// query runs.
			string transIds = string.Join(",", Array.ConvertAll(txtTrans.Text.Split(','), id => long.Parse(id.Trim()).ToString()));
			DataTable trans = DataManager.Query("SELECT * FROM tblTransaction WHERE trans_id IN ( " + transIds + " )");

			foreach (DataRow row in trans.Rows)
			{
				try
				{
					JournalEntry entry = new JournalEntry();
					// The column value is unboxed as decimal and then converted to double, so the
					// column must hold a decimal.
					entry.Amount = (double)(decimal)row["trans_amount"];
					entry.Fund = row["trans_fund"].ToString();

					entry.CreditLedgerID = Ledger.GetDefaultFundLedger(row["trans_fund"].ToString());
					       

					// Type "2" debits the ledger of the transaction's bank row; every other type
					// debits the cash account, while the credit side is always the fund's default
					// ledger.
					switch (row["trans_type"].ToString())
					{
						case "2":
							entry.DebitLedgerID = DataManager.ReturnValue("SELECT tblBank.ledger_id FROM tblBank WHERE bank_id = " + row["bank_id"].ToString()).ToString();
							break;

						default:
							entry.DebitLedgerID = Ledger.CashAccount;
							break;
					}

					entry.JournalDate = DateTime.Parse(row["trans_date"].ToString());
					entry.JournalType = "INC";
					entry.JournalReference = row["trans_batch"].ToString();
					entry.CashDirection = CashDirection.Received;
					entry.CommitEntry();
				}
				catch (ArgumentException)
				{
				}
				catch (Renlabex.Omega.SettingException)
				{
				}
			}
		}

		private void cmdUpdateFundBalances_Click(object sender, EventArgs e)
		{
			// Fund credits and debits are updated for every fund first, and then each ledger's
			// balance is recalculated.
			DataTable funds = DataManager.Query("SELECT fund_id FROM tblFund");

			foreach (DataRow row in funds.Rows)
				Ledger.UpdateFundCreditsAndDebits(row[0].ToString());

			DataTable ledgers = DataManager.Query("SELECT ledger_id FROM tblLedger");

			foreach (DataRow row in ledgers.Rows)
				Ledger.UpdateLedgerBalance(row[0].ToString());
		}

		byte[] ReplaceInByteArray(byte[] OriginalArray, byte[] Find, byte[] Replace)
		{
			// Each pass replaces only the first match and then searches the new array again from
			// its start, until no match remains.
			while (FindInByteArray(OriginalArray, Find) > -1)
			{

				// The size changes by Replace.Length minus Find.Length; with a 10-byte array, a
				// 3-byte match at index 2 and a 5-byte replacement, the result holds 12 bytes.
				byte[] NewArray = new byte[OriginalArray.Length + Replace.Length - Find.Length];

				int FindLocation = FindInByteArray(OriginalArray, Find);
				int i_NewArray = 0;
				int i_OriginalArray = 0;

				for(int i = 0; i < FindLocation; i++)
				{
					NewArray[i] = OriginalArray[i];
					i_NewArray++;
					i_OriginalArray++;
				}

				for (int i = 0; i < Replace.Length; i++)
				{
					NewArray[i_NewArray] = Replace[i];
					i_NewArray++;
				}

				// This skips the matched bytes in the source; in the example above, copying
				// resumes at source index 5 into target index 7.
				i_OriginalArray = i_OriginalArray + Find.Length;

				while (i_NewArray < NewArray.Length)
				{
					NewArray[i_NewArray] = OriginalArray[i_OriginalArray];
					i_NewArray++;
					i_OriginalArray++;
				}
				OriginalArray = NewArray;
			}

			return OriginalArray;
		}
		
		int FindInByteArray(byte[] Haystack, byte[] Needle)
		{
			int ReturnValue = -1;
			int StartingMatch = -1; // should start at -1, is the first character we need to work with
			int NeedleIndex = 0;
			
			// A naive scan that returns the start index of the first full match of Needle, or -1;
			// an empty Haystack returns -1 at once.
			for(int HaystackIndex = 0; HaystackIndex < Haystack.Length; HaystackIndex++)
			{				
				if (Haystack[HaystackIndex] == Needle[NeedleIndex])
				{
					if (NeedleIndex == 0)
						StartingMatch = HaystackIndex;
					if (NeedleIndex == (Needle.Length - 1))
					{
						return StartingMatch;

					}
					NeedleIndex++;
				}
				else
				{
					// On a mismatch after a partial match, the scan restarts one byte past the
					// match start, because the loop increment follows; for Haystack {1,1,2} and
					// Needle {1,2}, this yields 1.
					if (StartingMatch > -1)
						HaystackIndex = StartingMatch;
					StartingMatch = -1;
					NeedleIndex = 0;
				}
			}
			return ReturnValue;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			string findString = ((char)56).ToString() + "Renlabex.Omega.IncomeRecording.Reports.SelectedIncomeCriteria";
			string replaceString = ((char)41).ToString() + "Renlabex.Omega.Controls.SelectedIncomeCriteria";

			byte[] f = System.Text.Encoding.ASCII.GetBytes(findString);
			byte[] r = System.Text.Encoding.ASCII.GetBytes(replaceString);

			// Only segments whose segment_id is 4 are loaded; each one's segment_filters blob is
			// rewritten and the table is saved once after the loop.
			Table comms = RelationshipManager.Tables["tblCommunicationSegments"];
			comms.Query("segment_id=4");

			foreach (DataRow row in comms.Data.Rows)
			{
				byte[] b = (byte[])row["segment_filters"];
				byte[] c = ReplaceInByteArray(b, f, r);
				System.IO.FileStream fs = System.IO.File.Create("c:\\report.ort");
				fs.Write(b, 0, b.Length);
				fs.Close();

				row["segment_filters"] = c;
			}
			comms.Save();
		}

		private void cmdCodes_Click(object sender, EventArgs e)
		{
			DataTable activities = DataManager.Query("SELECT activity_item_id, activity_ref FROM tblActivityItems");

			foreach (DataRow row in activities.Rows)
			{
				string item_id = row[0].ToString();
				string activity_ref = row[1].ToString();

				// Every tblActivity row that shares the item id gets that item's activity_ref as
				// its activity_inv_code.
				DataManager.Execute("UPDATE tblActivity SET activity_inv_code = " + DataManager.ReturnValueAsString(activity_ref, SqlType.Text) + " WHERE activity_item_id = " + item_id);
			}
		}
	}
}
