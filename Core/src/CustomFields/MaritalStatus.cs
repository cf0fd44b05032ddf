/*
 * Describes the marital status column on Records, whose marital_status value is looked up by
 * status_id in tblMaritalstatuses and shown as status_description.
 */
using System;
using Renlabex.Reports.Generation;
using Renlabex.Omega.Core;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
namespace Renlabex.Omega.CustomFields
{
	class MaritalStatus : DatabaseLookup
	{
		public MaritalStatus()
		{
			FieldType = typeof(System.String);
			FieldName = "MaritalStatus";
			TableName = "Records";		
			DatabaseTableName = "tblMaritalstatuses";
			PrimaryKey = "status_id";
			ValueField = "status_description";
			ForeignKey = "marital_status";
		}
	}
}
