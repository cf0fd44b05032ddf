/*
 * Shows a field as a number: a null row, a missing column, or text that double.TryParse rejects
 * all show as "0".
 */
using System;

namespace Renlabex.Controls.DisplayTable
{
	public class DisplayTableItemFieldValueDecimal: DisplayTableItemFieldValue
	{
		public DisplayTableItemFieldValueDecimal(string label, string field): base(label, field)
		{
			this.label = label;
			this.field = field;
		}
		protected override string GetData()
		{
			double d = 0;
			string val = "";
			if(this.data!=null)
				if(this.data.Table.Columns.Contains(field))
					val=this.data[this.field].ToString();

			double.TryParse(val, out d);
			return d.ToString();
		}

	}
}
