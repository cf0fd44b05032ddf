using System;
using System.Windows.Forms;
using Renlabex.Reports.Generation.Filters;

namespace Renlabex.Reports.Generation
{
	/// <summary>
	/// A field a data selection offers to reports: its name, the table it is read into, a
	/// category for the pickers, its type and a priority for ordering.
	/// </summary>
	[Serializable]
	public class Field
	{
		private string fieldName = "";
		private string tableName = "";
		private string fieldCategory = "";
		private Type fieldType = typeof(string);
		private int priority = 0;
		private bool commonField = false;

		public Field() { }

		public string FieldName { get { return fieldName; } set { fieldName = value; } }

		public string TableName { get { return tableName; } set { tableName = value; } }

		public string FieldCategory { get { return fieldCategory; } set { fieldCategory = value; } }

		public Type FieldType { get { return fieldType; } set { fieldType = value; } }

		public int Priority { get { return priority; } set { priority = value; } }

		public bool CommonField { get { return commonField; } set { commonField = value; } }

		/// <summary>
		/// Table name + '.' + field name ("Records.Forename"), as FieldByName matches it when the
		/// name holds a '.'.
		/// </summary>
		public string UniqueName
		{
			get { return tableName + "." + fieldName; }
		}

		/// <summary>
		/// A new input control for filtering this field, chosen by its type; null where the type
		/// can't be filtered.
		/// </summary>
		public virtual FilterControl FilterControl
		{
			get
			{
				if (fieldType == typeof(string) || fieldType == typeof(bool) || fieldType == typeof(char))
					return new FilterControls.Text();
				if (fieldType == typeof(DateTime))
					return new FilterControls.Date();
				if (fieldType == typeof(int) || fieldType == typeof(long) || fieldType == typeof(short) || fieldType == typeof(byte)
					|| fieldType == typeof(decimal) || fieldType == typeof(double) || fieldType == typeof(float))
					return new FilterControls.Numeric();
				return null;
			}
		}

		public override string ToString()
		{
			return fieldName;
		}
	}
}
