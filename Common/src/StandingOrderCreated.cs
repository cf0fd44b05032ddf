using System;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;


namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// This method module inserts an expected transaction record for the
	/// standing order's due date so the income can be tracked.
	/// </summary>
	public class StandingOrderCreated : IMethod
	{
		
		/// <summary>
		/// Implements the method module contract described by the IMethod
		/// interface
		/// </summary>
		public object Invoke( object [] Param )
		{
			// check correct parameter count	
			if ( Param.Length != 1 )
				throw new ModuleException( "StandingOrderCreated Method Parameter count wrong!" ) ;

			string sStandingId ;
			try
			{
				// Any parse failure, including a null parameter, is reported as a ModuleException.
				sStandingId = long.Parse( Param[0].ToString() ).ToString() ;
			}
			catch (Exception)
			{
				throw new ModuleException( "StandingOrderCreated Method: Invalid paramenters." ) ;		
			}

			// get information about the standing order that was 
			// just created or updated

			DataTable values = DataManager.Query( "SELECT * FROM tblStandingOrder WHERE standing_id = " + sStandingId ) ;
			
			// Throws if the standing order id matches no row, since the result is not checked for
			// being empty.
			DataRow row = values.Rows[0] ;


			// create the expected transaction to track this regular payment
			Table newExpected = RelationshipManager.Tables["tblTransactionExpected"].Clone() ;

			newExpected.NewRecord();
			newExpected.CurrentRow["record_id"] = row["record_id"].ToString() ;
			newExpected.CurrentRow["trans_amount"] = row["standing_amount"].ToString() ;
			// The expected payment uses the order's current due date as is; the renewal method
			// works out later dates.
			newExpected.CurrentRow["trans_expected_date"] = System.DateTime.Parse( row["standing_due"].ToString() ) ;
			newExpected.CurrentRow["trans_received"] = false ;
			// Type 1 is the same value StandingOrderRenewed writes for standing order
			// expectations.
			newExpected.CurrentRow["trans_type"] = 1 ;
			// trans_ref holds the standing order id, tying the expected payment back to its order.
			newExpected.CurrentRow["trans_ref"] = sStandingId ;
			newExpected.CurrentRow["trans_summary"] = "Standing Order" ;
			newExpected.CurrentRow["trans_fund"] = row["fund_id"].ToString() ;
			newExpected.Save() ;


			return null ;
		}
	}
}
