/*
 * Adds a Yes/No report column telling whether each record appears in tblCategories or tblGrouping.
 * Populate reads the record_id of every row in both tables into one list without duplicates, then
 * compares each report row's RecordNumber, as a string, against that list. GetRequiredFields asks
 * for RecordNumber, so that column is in the report data before Populate reads it.
 */
using System;
using System.Collections.Generic;
using Renlabex.Reports.Generation;
using System.Data;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
    [Renlabex.Reports.Generation.Gui.CustomFieldDescription("Any Category", "Categories")]
    public class AnyCategory : CustomField
    {
        #region Constructors (1)

        public AnyCategory()
        {
            this.FieldType = typeof(bool);
            this.FieldName = "Any Category";
            this.TableName = "Records";
            this.FieldCategory = "Categories";
        }

        #endregion Constructors

        #region Methods (2)

        // Public Methods (2) 

        public override void Populate(DataTable reportData)
        {
            // The column holds the strings "Yes" and "No", so it is added as a string column.
            reportData.Columns.Add(FieldName, typeof(string));

            DataTable data = DataManager.Query("SELECT record_id FROM tblCategories");

            List<string> recordNumbers = new List<string>();

            foreach (DataRow row in data.Rows)
            {
                if (!recordNumbers.Contains(row[0].ToString()))
                {
                    recordNumbers.Add(row[0].ToString());
                }
            }

            data = DataManager.Query("SELECT record_id FROM tblGrouping");

            foreach (DataRow row in data.Rows)
            {
                if (!recordNumbers.Contains(row[0].ToString()))
                {
                    recordNumbers.Add(row[0].ToString());
                }
            }

            foreach (DataRow row in reportData.Rows)
            {
                // A record id of 42 in either table matches a RecordNumber of 42 because both are
                // compared through ToString; a record in neither table gets No.
                if (recordNumbers.Contains(row["RecordNumber"].ToString()))
                {
                    row[FieldName] = "Yes";
                }
                else
                {
                    row[FieldName] = "No";
                }
            }
        }

        public override List<Field> GetRequiredFields(DataSelection dataSelection)
        {
            List<Field> requiredFields = new List<Field>();
            requiredFields.Add(dataSelection.FieldByName("RecordNumber"));
            return requiredFields;
        } 

        #endregion Methods
    }
}
