/*
 * Formats a field's value from the Data row as a short date, falling back to an empty string.
 */
using System;

namespace Renlabex.Controls.DisplayTable
{
	public class DisplayTableItemFieldValueDate : DisplayTableItemFieldValue
	{
		public DisplayTableItemFieldValueDate (string label, string field) : base (label, field)
		{
		} 
		
		protected override string GetData ()
		{
			string dataDate = "";
			
			if (Data != null && Data.Table.Columns.Contains (field))
				dataDate = Data[field].ToString ();
				
			DateTime dt;
			
			// Parsing and output both use the current culture; text that does not parse yields an
			// empty string.
			if (DateTime.TryParse (dataDate, out dt)) {						
				return dt.ToShortDateString ();
			} else
				return "";
		}
		
	}
}
