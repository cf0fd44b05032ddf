/*
 * Adds an integer FamilyCount column to the report's Records table. It fills the column row by row
 * with a database count of records of type 1 that are not inactive and whose record_family equals
 * the row's record_id. A progress entry named after the field advances once per row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Dialogs;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;

namespace Renlabex.Omega.CustomFields
{
    class FamilyCount: CustomField 
    {
        public FamilyCount()
        {
            base.FieldType = typeof(int);
            base.FieldName = "FamilyCount";
            base.TableName = "Records";
        }
        public override void Populate(DataTable reportData)
        {
            // The column is added only when absent, so a second Populate call reuses the existing
            // column.
            if(!reportData.Columns.Contains(base.FieldName))
                reportData.Columns.Add(base.FieldName, base.FieldType);

            ProgressInformation information;
            ProgressDialog dialog = ProgressDialog.GetDialog("Generation");
            information = dialog[this.FieldName];
            information.Message = "Preparing Field: " + base.FieldName;
            information.Position = 0;
            
            foreach (DataRow row in reportData.Rows)
            {
                string val = "0";
                string recordID = row["record_id"].ToString();
                long familyID;
                // If record_id does not parse, familyID stays 0 and the count is taken for family
                // 0.
                long.TryParse(recordID, out familyID);
                val = Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT COUNT(*) FROM tblRecord WHERE record_family = " + familyID + " AND record_type = 1 AND record_inactive = 0").ToString();

                if(!String.IsNullOrEmpty(val))
                    row[base.FieldName] = Int32.Parse(val);

                information.Position++;
                dialog.UpdateStatus();
            }
            
        }
    }
}
