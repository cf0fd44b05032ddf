using System;
using System.Collections.Generic;
using System.Data;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Dialogs;

namespace Renlabex.Omega.CustomFields
{
    /// <summary>
    /// Adds a string Initials column to the Records table: the first letter of the person's
    /// forename and of each middle name ("John Paul" with "Mark" gives "JPM").
    /// </summary>
    class Initials : CustomField
    {
        public Initials()
        {
            base.FieldType = typeof(string);
            base.FieldName = "Initials";
            base.TableName = "Records";
        }

        public override void Populate(DataTable reportData)
        {
            if (!reportData.Columns.Contains(base.FieldName))
                reportData.Columns.Add(base.FieldName, base.FieldType);

            ProgressDialog dialog = ProgressDialog.GetDialog("Generation");
            ProgressInformation information = dialog[base.FieldName];
            information.Message = "Preparing Field: " + base.FieldName;
            information.Position = 0;

            foreach (DataRow row in reportData.Rows)
            {
                string initials = "";
                string names = row["Forename"].ToString() + " " + row["MiddleNames"].ToString();
                foreach (string name in names.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    initials += char.ToUpper(name[0]);
                row[base.FieldName] = initials;

                information.Position++;
                dialog.UpdateStatus();
            }
        }

        /// <summary>
        /// Populate reads the forename and middle names of every row.
        /// </summary>
        public override List<Field> GetRequiredFields(DataSelection dataSelection)
        {
            List<Field> requiredFields = new List<Field>();
            requiredFields.Add(dataSelection.FieldByName("Forename"));
            requiredFields.Add(dataSelection.FieldByName("MiddleNames"));
            return requiredFields;
        }
    }
}
