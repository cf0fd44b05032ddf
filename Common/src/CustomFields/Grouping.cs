/*
 * A report field that marks each row "Yes" or "No" according to whether its record belongs to a
 * chosen grouping, or to any grouping of a chosen category when no grouping is set. Setting
 * GroupingID looks up its category id, grouping value and category name from the database, while
 * setting CategoryID fetches only the category name. Populate then fills the column by matching
 * record ids against each row's RecordNumber.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
    public class Grouping : CustomField
    {
        #region Variables
        string categoryId = "";
        string groupingId = "";
        string groupingName = "";
        string categoryName = "";
        #endregion

        #region Constructor
        public Grouping()
        {
            FieldType = typeof(bool);
            FieldName = "Grouping";
            TableName = "Records";
            FieldCategory = "Categories";
        }
        #endregion


        #region Properties
        public string CategoryName
        {
            get { return categoryName; }
        }

        public string GroupingName
        {
            // Joins the two names, so category "Colour" and grouping "Red" give "Colour - Red";
            // with neither set it returns " - ".
            get { return categoryName + " - " + groupingName; }
        }

        public string CategoryID
        {
            get { return categoryId; }
            set
            {
                categoryId = value;
                categoryName = DataManager.ReturnValue("SELECT category_name FROM tblCategory WHERE category_id = " + IdLiteral(categoryId)).ToString();
            }
        }

        public string GroupingID
        {
            get { return groupingId; }
            set
            {
                groupingId = value;
                categoryId = DataManager.ReturnValue("SELECT category_id FROM tblGroupings WHERE grouping_id = " + IdLiteral(groupingId)).ToString();
                groupingName = DataManager.ReturnValue("SELECT grouping_value FROM tblGroupings WHERE grouping_id = " + IdLiteral(groupingId)).ToString();
                categoryName = DataManager.ReturnValue("SELECT category_name FROM tblCategory WHERE category_id = " + IdLiteral(categoryId)).ToString();
            }
        }
        #endregion

        private static string IdLiteral(string id)
        {
            // Reprints the parsed integer in invariant form, so only an optional sign and digits
            // reach the SQL text; empty or non-numeric text throws FormatException.
            return long.Parse(id, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        
        public override void Populate(DataTable reportData)
        {           
            // Adding a column name the table already has throws, so each table is populated once.
            reportData.Columns.Add(FieldName, typeof(string));
            
            DataTable groupingsData = null;


            // A grouping id wins over the category; with both empty, IdLiteral throws.
            if (!string.IsNullOrEmpty(groupingId))
            {
                groupingsData = DataManager.Query("SELECT record_id FROM tblGrouping WHERE grouping_id = " + IdLiteral(groupingId));
            }
            else
            {
                groupingsData = DataManager.Query("SELECT record_id FROM tblGrouping INNER JOIN tblGroupings ON tblGrouping.grouping_id = tblGroupings.grouping_id WHERE category_id = " + IdLiteral(categoryId));
            }

            List<string> ids = new List<string>();

           
            foreach (DataRow dr in groupingsData.Rows)
            {
                ids.Add(dr[0].ToString());
            }

            // Matching compares text, so "007" does not match "7".
            foreach (DataRow dr in reportData.Rows)
                if (ids.Contains(dr["RecordNumber"].ToString()))
                    dr[FieldName] = "Yes";
                else
                    dr[FieldName] = "No";

        }

        public override List<Field> GetRequiredFields(DataSelection dataSelection)
        {
            List<Field> list = new List<Field>();
            list.Add(dataSelection.FieldByName("RecordNumber"));
            return list;
        }

    }
}
