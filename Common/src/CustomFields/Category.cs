/*
 * Supplies a report column that marks each report row "Yes" or "No" by whether its record belongs
 * to one chosen category. Setting CategoryID also loads the category's name at once, and Populate
 * then reads that category's record ids and matches them against RecordNumber.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
	public class Category : CustomField
	{
		string categoryId = "";
		string categoryName = "";

		public Category()
		{
			FieldType = typeof(bool);
			FieldName = "Category";
			TableName = "Records";
			FieldCategory = "Categories";
		}

		public string CategoryName
		{
			get { return categoryName; }
		}

		public string CategoryID
		{
			get { return categoryId; }
			set
			{
				categoryId = value;
				// The ID must parse as a long, or FormatException is thrown; every set queries the
				// database for the name.
				categoryName = DataManager.ReturnValue("SELECT category_name FROM tblCategory WHERE category_id = " + long.Parse(categoryId)).ToString();
			}
		}
	
		public override void Populate(System.Data.DataTable reportData)
		{
			reportData.Columns.Add(FieldName, typeof(string));

			// CategoryID must be set before Populate runs, because its default empty value fails
			// long.Parse.
			DataTable categories = DataManager.Query("SELECT record_id FROM tblCategories WHERE category_id = " + long.Parse(categoryId));
			List<string> records = new List<string>();

			foreach (DataRow row in categories.Rows)
			{
				records.Add(row[0].ToString());
			}

			foreach (DataRow row in reportData.Rows)
			{
				if (records.Contains(row["RecordNumber"].ToString()))
					row[FieldName] = "Yes";
				else
					row[FieldName] = "No";
			}
		}
	
		public override List<Field> GetRequiredFields(DataSelection dataSelection)
		{
			List<Field> fields = new List<Field>();

			// RecordNumber is requested because Populate matches rows on it.
			fields.Add(dataSelection.FieldByName("RecordNumber"));

			return fields;
		}
	}
}
