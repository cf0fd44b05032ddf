/*
 * Records one income transaction from two Hashtables: Param[0] holds the income fields and
 * Param[1] the payment fields. A tblPayment row is saved first so that its payment_id can be
 * linked. The fund and allocation names are then turned into ids, and a tblFund or tblFundAlloc
 * row is created when no match exists. Finally a tblTransaction row is saved and its trans_id is
 * returned as a string. dicIncome is changed in place, so the caller sees the resolved Date, Fund,
 * Alloc, AllocID and Batch values afterwards.
 */
using System;
using System.Collections;
using Renlabex.Omega.Core.Interfaces;
using static Renlabex.Omega.Core.Managers;

namespace Renlabex.Omega
{
	public class InsertTransaction : Renlabex.Omega.Core.Interfaces.IMethod
	{
		/// <summary>
		/// Expects dicIncome to hold Amount, RecordID, Notes and Type. It also needs Claimable
		/// whenever a fund name or FundID is given. A Hashtable indexer returns null for a missing
		/// key, so ToString on that value throws.
		/// </summary>
		public object Invoke(object[] Param)
		{
			
			Hashtable dicIncome = Param[0] as Hashtable;
			Hashtable dicPay = Param[1] as Hashtable;

			Renlabex.Omega.Core.Table tblPayment = RelationshipManager.Tables["tblPayment"];
			tblPayment.NewRecord();

			// payment_method falls back to 0. Each of the other card and cheque columns is set
			// only when its key is present.
			if (dicPay.Contains("payment_method")) tblPayment.CurrentRow["payment_method"] = dicPay["payment_method"].ToString();
			else tblPayment.CurrentRow["payment_method"] = 0;
			if (dicPay.Contains("payment_card_type")) tblPayment.CurrentRow["payment_card_type"] = dicPay["payment_card_type"].ToString();
			if (dicPay.Contains("payment_card_number")) tblPayment.CurrentRow["payment_card_number"] = dicPay["payment_card_number"].ToString();
			if (dicPay.Contains("payment_card_holder")) tblPayment.CurrentRow["payment_card_holder"] = dicPay["payment_card_holder"].ToString();
			if (dicPay.Contains("payment_start_date_month")) tblPayment.CurrentRow["payment_start_date_month"] = dicPay["payment_start_date_month"].ToString();
			if (dicPay.Contains("payment_start_date_year")) tblPayment.CurrentRow["payment_start_date_year"] = dicPay["payment_start_date_year"].ToString();
			if (dicPay.Contains("payment_expiry_date_month")) tblPayment.CurrentRow["payment_expiry_date_month"] = dicPay["payment_expiry_date_month"].ToString();
			if (dicPay.Contains("payment_expiry_date_year")) tblPayment.CurrentRow["payment_expiry_date_year"] = dicPay["payment_expiry_date_year"].ToString();
			if (dicPay.Contains("payment_issue_number")) tblPayment.CurrentRow["payment_issue_number"] = dicPay["payment_issue_number"].ToString();
			if (dicPay.Contains("payment_sig_digits")) tblPayment.CurrentRow["payment_sig_digits"] = dicPay["payment_sig_digits"].ToString();
			if (dicPay.Contains("payment_cheque_ref")) tblPayment.CurrentRow["payment_cheque_ref"] = dicPay["payment_cheque_ref"].ToString();
			tblPayment.CurrentRow["payment_amount"] = dicIncome["Amount"].ToString();

			tblPayment.Save();
			string PaymentID = tblPayment.CurrentRow["payment_id"].ToString();

			// The default is today's date in the current culture's short format, and it is stored
			// back into dicIncome.
			if (!dicIncome.Contains("Date"))
			{
				dicIncome["Date"] = DateTime.Today.ToShortDateString();
				
			}
			
			if (!dicIncome.Contains("Fund")) dicIncome["Fund"] = "";
			// After this block dicIncome["Fund"] holds a fund id: the id of a fund whose name
			// matches, the id of a newly created fund, the FundID value, or 0. For example, Fund
			// "General", already stored with id 12, becomes "12".
			if (dicIncome["Fund"].ToString() != "")
			{
				object objFundID = DataManager.ReturnValue("SELECT fund_id FROM tblFund WHERE fund_name = '" + Omega.Core.General.Service.QuoteString(dicIncome["Fund"].ToString()) + "'");
				if (objFundID != null)
				{
					dicIncome["Fund"] = objFundID.ToString();
				}
				else
				{
					Renlabex.Omega.Core.Table tfund = Core.Managers.RelationshipManager.Tables["tblFund"].Clone();
					tfund.NewRecord();
					tfund.CurrentRow["fund_name"] = dicIncome["Fund"].ToString();
					tfund.Save();
					dicIncome["Fund"] = tfund.CurrentRow["fund_id"].ToString();
				}
				
				
			}
			else
			{
				if(dicIncome.Contains("FundID"))
				{
					dicIncome["Fund"] = dicIncome["FundID"].ToString();

				}
				else
				{
					// With no fund at all, the transaction is also marked not claimable,
					// overriding any Claimable value passed in.
					dicIncome["Fund"] = 0;
					dicIncome["Claimable"] = false;
				}
			}

			// A missing, empty or "None" Alloc means no allocation: AllocID becomes 0 and Alloc is
			// cleared. Otherwise the name is looked up within the resolved fund, so the same
			// allocation name under two funds gives two separate ids.
			if (dicIncome["Alloc"] != null && dicIncome["Alloc"].ToString() != "" && dicIncome["Alloc"].ToString() != "None")
			{
				object objAllocID = DataManager.ReturnValue("SELECT fund_alloc_id FROM tblFundAlloc WHERE fund_id = " + IdLiteral(dicIncome["Fund"]) + " AND fund_alloc_name = " + DataManager.ReturnValueAsString(dicIncome["Alloc"].ToString(), Omega.Core.SqlType.Char));
                if (objAllocID != null)
				{
					dicIncome["AllocID"] = objAllocID.ToString();
				}
				else
				{
					Renlabex.Omega.Core.Table tAlloc = Core.Managers.RelationshipManager.Tables["tblFundAlloc"].Clone();
					tAlloc.NewRecord();
					tAlloc.CurrentRow["fund_id"] = dicIncome["Fund"].ToString();
					tAlloc.CurrentRow["fund_alloc_name"] = dicIncome["Alloc"].ToString();
					tAlloc.Save();
					dicIncome["AllocID"] = tAlloc.CurrentRow["fund_alloc_id"].ToString();
				}
			}
			else
			{
				dicIncome["Alloc"] =  "";
				dicIncome["AllocID"] = 0;
			}

			Renlabex.Omega.Core.Table t = RelationshipManager.Tables["tblTransaction"];
			t.NewRecord();

			t.CurrentRow["payment_id"] = PaymentID;
				t.CurrentRow["record_id"] = dicIncome["RecordID"].ToString();
			// gift_id takes the same RecordID value as record_id. Below, trans_alloc and
			// trans_alloc_id both take AllocID.
			t.CurrentRow["gift_id"] = dicIncome["RecordID"].ToString();
			t.CurrentRow["trans_alloc"] = dicIncome["AllocID"].ToString();
			t.CurrentRow["trans_fund"] = dicIncome["Fund"].ToString();
			t.CurrentRow["trans_amount"] = dicIncome["Amount"].ToString();
			t.CurrentRow["trans_claimable"] = dicIncome["Claimable"].ToString();
			t.CurrentRow["trans_date"] = dicIncome["Date"].ToString();
			t.CurrentRow["trans_recorded_date"] = DateTime.Now;
			t.CurrentRow["trans_notes"] = dicIncome["Notes"].ToString();
			t.CurrentRow["trans_alloc_id"] = dicIncome["AllocID"].ToString();

			t.CurrentRow["trans_type"] = Income.GetTransactionTypeID(dicIncome["Type"].ToString());

			// An explicit Bank is used when given. Otherwise the fund's bank_id is looked up, and
			// any exception from the lookup or its ToString is swallowed, leaving bank_id unset.
			if (dicIncome.ContainsKey("Bank"))
				t.CurrentRow["bank_id"] = dicIncome["Bank"].ToString();
			else
			{
				try
				{
					string strBankID = DataManager.ReturnValue("SELECT bank_id FROM tblFund WHERE fund_id = " + IdLiteral(dicIncome["Fund"])).ToString();

					t.CurrentRow["bank_id"] = strBankID;
				}
				catch (Exception) { }
			}
			string holderCRN = "";
			// The record's CRN is copied onto the transaction in the same way; a failed lookup
			// leaves trans_crn unset.
			try
			{
                holderCRN = DataManager.ReturnValue("SELECT record_crn FROM tblRecord WHERE record_id = " + IdLiteral(dicIncome["RecordID"])).ToString();
			    t.CurrentRow["trans_crn"] = holderCRN;
			}
			catch (Exception) { }

			// A new batch is created only when none is given. It is written back into dicIncome,
			// so a later call that passes the same table reuses it.
			if (!dicIncome.Contains("Batch"))
			{
				dicIncome["Batch"] = Income.ReturnNewBatch();
			}
			t.CurrentRow["trans_batch"] = dicIncome["Batch"].ToString();
			t.Save();


			
			return (t.CurrentRow["trans_id"].ToString());
		}

		/// <summary>
		/// Parses the id as a long in the invariant culture and prints it back, so only an integer
		/// reaches the SQL text. NumberStyles.Integer allows surrounding spaces and a sign, so " 42
		/// " becomes "42", while "abc" throws FormatException.
		/// </summary>
		private static string IdLiteral(object value)
		{
			long id = long.Parse(value.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
			return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
