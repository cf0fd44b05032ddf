/*
 * Adds a RecordType column to the report table and fills it from each row's record_type code: "1"
 * becomes Individual and "2" becomes Company.
 */
using System;

using System.Data;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega.CustomFields
{
	public class RecordType : CustomField
	{
		public RecordType()
		{
			base.FieldType = typeof(String);
			base.FieldName = "RecordType";
			base.TableName = "Records";
		}

		public override void Populate(DataTable reportData)
		{
			reportData.Columns.Add("RecordType");
			foreach (DataRow row in reportData.Rows)
			{
				// Any other code leaves the new cell empty.
				switch (row["record_type"].ToString())
				{
					case "1":
						row["RecordType"] = "Individual";
						break;
					case "2":
						row["RecordType"] = "Company";
						break;
				}
			}
		}
	}
}
