using System;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;


namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Used internally by Omega, this module method allocates a free CRN to a 
	/// record
	/// </summary>
	public class AllocateCrn : IMethod
	{
		/// <summary>
		/// Implements the contract defined by IMethod interface
		/// </summary>
		/// <param name="Param">
		///		the parameters passed into the method
		///		- string CRN
		///		- string record id
		/// </param>
		/// <returns>null</returns>
		public object Invoke(object [] Param)
		{
			// Parsing as long and back makes both values plain integers before they are put into
			// the SQL text; anything non-numeric throws FormatException here.
			string sCRN = long.Parse( Param[0].ToString() ).ToString() ;
			string sRecordId = long.Parse( Param[1].ToString() ).ToString() ;

			int count = 0 ;
			count = int.Parse( DataManager.ReturnValue("SELECT COUNT(*) FROM tblCRN WHERE crn = " + sCRN).ToString() ) ;
			
			// A CRN missing from tblCRN is rejected before any table is changed.
			if (count == 0)
			{
				throw new Exception("CRN does not exist!");
			}

			// The three writes run separately with no transaction, so a failure part way leaves
			// the earlier writes in place.
			DataManager.Execute( "UPDATE tblCRN SET record_id = " + sRecordId + ",crn_in_use = " + DataManager.ReturnValueAsString( true, SqlType.Boolean ) 
				+ " WHERE crn = " + sCRN );

			DataManager.Execute( "INSERT INTO tblICRN (record_id,crn,icrn_date) VALUES (" 
				+ sRecordId + "," + sCRN + "," + DataManager.ReturnValueAsString(DateTime.Now, SqlType.DateTime) + ")") ;

			DataManager.Execute("UPDATE tblRecord SET record_crn = " + sCRN + " WHERE record_id = " + sRecordId);
			

			return null ;
		}

		
	}
}
