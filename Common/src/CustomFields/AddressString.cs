using System;
using System.Collections.Generic;

using System.Data;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Dialogs;

namespace Renlabex.Omega.CustomFields
{
	public class AddressString : CustomField
	{
		//
		// Custom report field giving the address in the format:
		//				Address1, Address2, Town, County, Postcode
		//			Missing out any blank fields
		//
		public AddressString()
		{
			base.FieldType = typeof(String);
			base.FieldName = "AddressString";
			base.TableName = "Records";
		}

		public override void Populate(DataTable reportData)
		{
			ProgressInformation progress;
			string progressName;
			ProgressDialog dialog;

			progressName = "Generation";
			dialog = ProgressDialog.GetDialog(progressName);

			progress = dialog[base.FieldName];
			progress.Message = "Preparing Field: " + base.FieldName;           
            progress.Position = 0;			
                                    
			reportData.Columns.Add("AddressString", typeof(string));
			foreach(DataRow row in reportData.Rows)
			{
				// A row with all five parts blank gets an empty string, never null.
				string address = "";
				if (!string.IsNullOrEmpty(row["Address1"].ToString())) address += row["Address1"].ToString() + ", ";
				if (!string.IsNullOrEmpty(row["Address2"].ToString())) address += row["Address2"].ToString() + ", ";
				if (!string.IsNullOrEmpty(row["Town"].ToString())) address += row["Town"].ToString() + ", ";
				if (!string.IsNullOrEmpty(row["County"].ToString())) address += row["County"].ToString() + ", ";
				if (!string.IsNullOrEmpty(row["Postcode"].ToString())) address += row["Postcode"].ToString() + ", ";

				// Every part that is added ends in ", ", so trimming two characters drops only the
				// final separator; "High St, Leeds, " becomes "High St, Leeds".
				if (address.Length > 0)
				{
					//
					// This lops off the last comma.
					//
					address = address.Substring(0, address.Length - 2);
				}
				row["AddressString"] = address;
                                
                // Position counts rows handled, one step per row, so it reaches
                // reportData.Rows.Count at the end.
                progress.Position += 1;
                dialog.UpdateStatus();
			}
			
		}

		/// <summary>
		/// Returns a list of the fields that need to be sourced from the data.
		/// </summary>
		/// <param name="dataSelection">The DataSelection containing the fields and their selected data.</param>
		/// <returns>Returns a List(Of Field) that contains the required fields.</returns>
		public override List<Field> GetRequiredFields(DataSelection dataSelection)
		{
			// These five columns must be in the report data, because Populate reads each of them
			// by name on every row.
			List<Field> requiredFields = new List<Field>();
			requiredFields.Add(dataSelection.FieldByName("Address1"));
			requiredFields.Add(dataSelection.FieldByName("Address2"));
			requiredFields.Add(dataSelection.FieldByName("Town"));
			requiredFields.Add(dataSelection.FieldByName("County"));
			requiredFields.Add(dataSelection.FieldByName("Postcode"));
			return requiredFields;	
		}
	}
}
