/*
 * Builds a gift aid claim summary for a date range. QueryData selects claimable, unreported
 * transactions whose donor declaration covers the transaction date, and substitutes a joint
 * display name where one is set. It then assigns the result to TransData, whose setter collapses
 * each donor's rows into one GiftAidData row and fills the counts and totals. TransactionData runs
 * a similar query and returns per-transaction rows with the gift aid value filled in instead. Gift
 * aid on an amount is taxRate / (100 - taxRate) times it, so at 22 each 78.00 given yields 22.00.
 */
using System;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.GiftAid
{
	using static Renlabex.Omega.Core.Managers;
	public class GiftAidPeriod
	{
		/// <summary>
		/// The only constructor always overwrites this default with its taxRate argument.
		/// </summary>
		private double taxRate = 22.0f;
		private System.DateTime from;
		private System.DateTime to;

		private int uniqueRecords = 0;
		private int transactions = 0;
		private double transactionTotal = 0;
		private double giftAidTotal = 0;

		private System.Data.DataTable transData;
		private System.Data.DataTable giftAidData;

		public double TaxRate
		{
			get { return taxRate; }
			set { taxRate = value; }
		}
		public System.DateTime From
		{
			get { return from; }
			set { from = value; }
		}
		public System.DateTime To
		{
			get { return to; }
			set { to = value; }
		}
		public int UniqueRecords
		{
			get { return uniqueRecords; }
			set { uniqueRecords = value; }
		}
		public int Transactions
		{
			get { return transactions; }
			set { transactions = value; }
		}
		public double TransactionTotal
		{
			get { return transactionTotal; }
			set { transactionTotal = value; }
		}
		public double GiftAidTotal
		{
			// The getter recomputes from TransactionTotal, unrounded, instead of returning the
			// field that the setter and TransData accumulate from rounded per-transaction values;
			// at rate 22 a total of 100.00 returns about 28.205.
			get { return taxRate / ( 100 - taxRate ) * TransactionTotal; }
			set { giftAidTotal = value; }
		}
		public DataTable TransData
		{
			get { return transData; }
			set 
			{

				transactionTotal = 0;
				giftAidTotal = 0;
				transData = value;
				// Clone copies only the columns, so GiftAidData shares the input schema. The
				// setter expects the columns record_id, trans_fund, fund_name, trans_amount,
				// gift_aid_value, trans_date, record_name and record_address_1.
				giftAidData = transData.Clone();
				transactions = 0;
				string current_id = "";
				string current_fund = "";
				string current_fund_name = "";
				double current_trans_amount = 0;
				double current_trans_gift_amount = 0;
				string current_record_name = "";
				string current_record_address_1 = "";
				System.DateTime current_date = System.DateTime.MinValue;
				System.DateTime latest_sign_up_date = System.DateTime.MinValue;

				DataRow rwGiftAidNew = null;

				// get the transactions we want
				DataView mydv = new DataView( transData );
				// Sorting by name and then id keeps each donor's rows adjacent, which the
				// id-change test below depends on to form one output row per donor.
				mydv.Sort = "record_name ASC, record_id ASC";

				foreach( DataRowView drv in mydv )
				{
					// Rows with an empty record_id are skipped entirely, so they count in neither
					// the transactions nor the totals.
					string record_id = drv["record_id"].ToString();

					// if no id - skip this record
					if ( record_id == "" )
						continue;

					// if this record is not on the same giftaid id
					if ( current_id != "" && record_id != current_id )
					{
						// add the record to the new dataset
						rwGiftAidNew = giftAidData.NewRow();

						// When the id changes, the run accumulated so far is written out as one
						// row before the current row starts a new run.
						rwGiftAidNew["record_id"] = current_id;
						rwGiftAidNew["trans_fund"] = current_fund;
						rwGiftAidNew["fund_name"] = current_fund_name;
						rwGiftAidNew["trans_amount"] = current_trans_amount;
						rwGiftAidNew["gift_aid_value"] = current_trans_gift_amount; 
						// The row's date is the latest date parsed within the run, not the first
						// one.
						rwGiftAidNew["trans_date"] = latest_sign_up_date;
						rwGiftAidNew["record_name"] = current_record_name;
						rwGiftAidNew["record_address_1"] = current_record_address_1;

						giftAidData.Rows.Add( rwGiftAidNew );
						
			
						// This sums per-transaction values that were already rounded, so it can
						// differ from what the GiftAidTotal getter reports.
						giftAidTotal += current_trans_gift_amount;

						// reset the running totals
						current_trans_amount = 0;
						current_trans_gift_amount = 0;
						current_date = System.DateTime.MinValue;
						latest_sign_up_date = System.DateTime.MinValue;
					}

					// count up the totals
					double transaction_amount_double = 0;
					// When parsing fails, the amount stays 0, so the row still counts as a
					// transaction but adds nothing.
					double.TryParse( drv["trans_amount"].ToString(), out transaction_amount_double );
					transactionTotal += transaction_amount_double;
					double transaction_gift_amount_double = taxRate / ( 100 - taxRate ) * transaction_amount_double;
					// Each transaction is rounded to two places before being summed; at 22, three
					// gifts of 1.00 give 0.28 each and 0.84 in total, where 3.00 given at once
					// would give 0.85.
					transaction_gift_amount_double = Math.Round( transaction_gift_amount_double, 2 );

					current_trans_amount += transaction_amount_double;
					current_trans_gift_amount += transaction_gift_amount_double;


					// A trans_date that fails to parse is ignored for the latest date, but the
					// row's amount has already been counted.
					try
					{
						// check sign-up date
						current_date = System.DateTime.Parse( drv["trans_date"].ToString() );
						if ( current_date.CompareTo( latest_sign_up_date ) > 0 )
							latest_sign_up_date = current_date;
					}
					catch ( Exception )
					{}
					
					// Fund, name and address come from whichever row of the run comes last, so a
					// donor giving to several funds is reported under only one of them.
					current_id = record_id;
					current_fund = drv["trans_fund"].ToString();
					current_fund_name = drv["fund_name"].ToString();
					current_record_name = drv["record_name"].ToString();
					current_record_address_1 = drv["record_address_1"].ToString();
		
					// This counts rows with an id, not donors; UniqueRecords holds the donor
					// count.
					transactions++;
				}

				// save last transactions
				if ( current_id != "" )
				{
					// add the record to the new dataset
					rwGiftAidNew = giftAidData.NewRow();

					// The last run never meets an id change, so it is flushed here; when no row
					// had an id, GiftAidData stays empty.
					rwGiftAidNew["record_id"] = current_id;
					rwGiftAidNew["trans_fund"] = current_fund;
					rwGiftAidNew["fund_name"] = current_fund_name;
					rwGiftAidNew["trans_amount"] = current_trans_amount;
					rwGiftAidNew["gift_aid_value"] = current_trans_gift_amount; 
					rwGiftAidNew["trans_date"] = latest_sign_up_date;
					rwGiftAidNew["record_name"] = current_record_name;
					rwGiftAidNew["record_address_1"] = current_record_address_1;
					giftAidTotal += current_trans_gift_amount;
					giftAidData.Rows.Add( rwGiftAidNew );
				}

				// One aggregated row exists per run of a consecutive id, so this is the number of
				// donors claimed.
				uniqueRecords = GiftAidData.Rows.Count;
			}
		}
		public DataTable GiftAidData
		{
			get { return giftAidData; }
			set { giftAidData = value; }
		}
		public GiftAidPeriod( System.DateTime from, System.DateTime to, double taxRate )
		{
			this.from = from;
			this.to = to;
			this.taxRate = taxRate;		
		}

        public void QueryData()
        {
            // Both ends of the range are inclusive. The declaration must start on or before the
            // transaction and either end on or after it or have no end date.
            string giftdata_date_clause =
                 DataManager.ReturnExpressionAsString( "trans_date", from, SqlExpression.GreaterThanOrEqual, SqlType.DateTime )
                + " AND " +
                DataManager.ReturnExpressionAsString( "trans_date", to, SqlExpression.LessThanOrEqual, SqlType.DateTime );

            // query the dataset - only with records that have signup dates
            DataTable mysd = DataManager.Query( @"SELECT trans_id"
                + @",tblTransaction.gift_id AS record_id"
                + @", trans_date, record_address_1, record_name"
                + @", trans_fund, fund_name, gift_id"
                + @", trans_amount, gift_aid_value, gift_aid_value AS gift_aid_value_round"
                + @", gift_aid_joint, gift_aid_display_name"
                + @" FROM (( tblTransaction"
                + @" INNER JOIN tblGiftAid ON tblTransaction.gift_id = tblGiftAid.record_id )"
                + @" INNER JOIN tblRecord ON tblTransaction.gift_id = tblRecord.record_id)"
                + @" INNER JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id"
                + @" WHERE " + giftdata_date_clause
                + @" AND gift_aid_start_date <= trans_date"
                + @" AND ( gift_aid_end_date >= trans_date OR gift_aid_end_date IS NULL )"
                + @" AND trans_claimable = " + DataManager.ReturnValueAsString( true, SqlType.Boolean )
                + @" AND gift_aid_giftaided = " + DataManager.ReturnValueAsString( true, SqlType.Boolean )
                + @" AND trans_gift_aid_reported = " + DataManager.ReturnValueAsString( false, SqlType.Boolean )
                + @" ORDER BY tblTransaction.gift_id ASC, trans_date DESC" );

            foreach ( DataRow rwTransaction in mysd.Rows )
            {
                // A joint declaration with a display name replaces record_name before aggregation,
                // so the output name and the name sort both use it; "True" is how a boolean true
                // value prints through ToString.
                if ( rwTransaction["gift_aid_joint"].ToString() == "True" )
                {
                    if ( rwTransaction["gift_aid_display_name"].ToString() != "" )
                    {
                        rwTransaction["record_name"] = rwTransaction["gift_aid_display_name"];
                    }
                }
            }

            // Assigning through the property runs the aggregation, filling GiftAidData and the
            // totals.
            this.TransData = mysd;
        }

        /// <summary>
        /// Leaves TransData, GiftAidData and the totals untouched, and returns the rows without
        /// substituting joint display names.
        /// </summary>
        public DataTable TransactionData()
		{
			// construct the where for the date range
			string giftdata_date_clause =
				DataManager.ReturnExpressionAsString( "trans_date",  from, SqlExpression.GreaterThanOrEqual, SqlType.DateTime ) 
				+ " AND " +
				DataManager.ReturnExpressionAsString( "trans_date",  to, SqlExpression.LessThanOrEqual, SqlType.DateTime );

			// query the dataset - only with records that have signup dates
			DataTable mysd =  DataManager.Query( @"SELECT trans_id"
				+ @",tblTransaction.gift_id AS record_id"
				+ @", trans_date, record_address_1, record_name"
				+ @", trans_fund, fund_name, gift_id"
				+ @", trans_amount, gift_aid_value, gift_aid_value AS gift_aid_value_round"
					+ @" FROM (( tblTransaction"
				+ @" INNER JOIN tblGiftAid ON tblTransaction.gift_id = tblGiftAid.record_id )"
				+ @" INNER JOIN tblRecord ON tblTransaction.gift_id = tblRecord.record_id)"
				+ @" INNER JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id"
				+ @" WHERE " + giftdata_date_clause 
				+ @" AND gift_aid_start_date <= trans_date"
				+ @" AND ( gift_aid_end_date >= trans_date OR gift_aid_end_date IS NULL )"
                + @" AND trans_claimable = " + DataManager.ReturnValueAsString( true, SqlType.Boolean )
                + @" AND gift_aid_giftaided = " + DataManager.ReturnValueAsString( true, SqlType.Boolean )
                + @" AND trans_gift_aid_reported = " + DataManager.ReturnValueAsString( false, SqlType.Boolean )
				+ @" ORDER BY tblTransaction.gift_id ASC, trans_date DESC" );

			foreach ( DataRow rwTransaction in mysd.Rows )
			{
				double transaction_amount = 0;
				double.TryParse( rwTransaction["trans_amount"].ToString(), out transaction_amount );
				double transaction_gift_aid_amount = taxRate / ( 100 - taxRate ) * transaction_amount;

				// Both columns receive the same value rounded to two places; 50.00 at 22 gives
				// 14.10.
				rwTransaction["gift_aid_value"] = Math.Round( transaction_gift_aid_amount, 2 );
				rwTransaction["gift_aid_value_round"] = Math.Round( transaction_gift_aid_amount, 2 );
			}
			
			return mysd;
		}
	}
}
