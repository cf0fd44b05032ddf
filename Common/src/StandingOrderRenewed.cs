using System;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;


namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// This method module calculated the next date payment is expected and inserts
	/// an expected transaction record so the income can be tracked.
	/// </summary>
	public class StandingOrderRenewed : IMethod
	{
		
		/// <summary>
		/// Implements the method module contract described by the IMethod
		/// interface
		/// </summary>
		public object Invoke( object [] Param )
		{
			// check correct parameter count	
			if ( Param.Length != 2 )
				throw new ModuleException( "StandingOrderRenewed Method Parameter count wrong!" ) ;

			string sStandingId ;
			System.DateTime dtDue ;
			try
			{
				sStandingId = long.Parse( Param[0].ToString() ).ToString() ;
				// dtDue is the due date just paid; the next date is worked out from it.
				dtDue = Convert.ToDateTime( Param[1] );
			}
			catch (Exception)
			{
				throw new ModuleException( "StandingOrderRenewed Method: Invalid paramenters." ) ;		
			}

			// get information about the standing order that was 
			// just created or updated
			string sql = "SELECT * FROM tblStandingOrder LEFT JOIN tblStandingFrequency ON tblStandingOrder.standing_frequency = tblStandingFrequency.standing_freq_id WHERE standing_id = " + sStandingId;
			DataTable values = DataManager.Query(sql);
			if (values.Rows.Count == 0)
			{
				throw new System.Data.DataException("Standing Order not found:\r\n SQL = \r\n\r\n" + sql );
			}
			DataRow row = values.Rows[0];

			// How often in what intervals does the order recur?
			int days = 0;
			int months = 0;
			int years = 0;
			int weeks = 0;
			try
			{
				// Each interval column is optional: null or non-numeric values, including
				// unmatched LEFT JOIN columns, leave that interval at 0.
				days = Convert.ToInt32(row["days"].ToString());
				} 
			catch (Exception)
			{
			}
			try
			{
				months = Convert.ToInt32(row["months"].ToString());
			}
			catch (Exception)
			{
			}
			try
			{
				years = Convert.ToInt32(row["years"].ToString());
			}
			catch (Exception)
			{
			}
			try
			{
				weeks = Convert.ToInt32(row["weeks"].ToString());
			}
			catch (Exception)
			{
			}
			// Now work out the date the next payment is due.
			System.DateTime currentDueDate = dtDue;
			System.DateTime nextDueDate = currentDueDate;
			// Intervals are added in this order: days, months, years, weeks. For 31 Jan with
			// months = 1 and days = 1 the result is 1 Mar, not 29 Feb; with every interval 0 the
			// next date equals the current one.
			if (days > 0)
				nextDueDate =nextDueDate.AddDays(days);
			if (months > 0)
				nextDueDate =nextDueDate.AddMonths(months);
			if (years > 0)
				nextDueDate =nextDueDate.AddYears(years);
			if (weeks > 0)
				nextDueDate =nextDueDate.AddDays(weeks*7);

			// create the expected transaction to track this regular payment
			Table newExpected = RelationshipManager.Tables["tblTransactionExpected"].Clone() ;

			newExpected.NewRecord();
			newExpected.CurrentRow["record_id"] = row["record_id"].ToString() ;
			newExpected.CurrentRow["trans_amount"] = row["standing_amount"].ToString() ;
			// The new expectation is for the next due date, unlike creation, which uses the
			// current one.
			newExpected.CurrentRow["trans_expected_date"] = nextDueDate ;
			newExpected.CurrentRow["trans_received"] = false ;
			newExpected.CurrentRow["trans_type"] = 1 ;
			newExpected.CurrentRow["trans_ref"] = sStandingId ;
			newExpected.CurrentRow["trans_summary"] = "Standing Order" ;
			newExpected.CurrentRow["trans_fund"] = row["fund_id"].ToString() ;
			newExpected.Save() ;

			// Now update the standing order so it shows the next due date.
			DataManager.Execute("UPDATE tblStandingOrder SET " + 
				DataManager.ReturnExpressionAsString("standing_due", nextDueDate, SqlExpression.Equals, SqlType.DateTime) + 
				" WHERE standing_id = " + sStandingId );

			return null ;
		}
	}
}
