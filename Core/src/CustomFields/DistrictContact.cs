/*
 * Adds one text column per report row holding the district contact for a fixed district number.
 * Populate resolves the district's id, loads every record_id to district_contact pair for that
 * district in one query, then walks the report rows and writes the matching contact. Rows whose
 * record_type is "4" are looked up under a related id from tblRelData when one exists. Progress
 * advances once per row on the shared "Generation" dialog.
 */
using System;
using System.Data;
using System.Collections;
using Renlabex.Reports.Dialogs;
using Renlabex.Reports.Data;
using Renlabex.Reports.Generation;
using Renlabex.Omega.Core;
using Renlabex;
 
namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
    class DistrictContact : CustomField
    {
        /// <summary>
        /// Fixed at construction; it is both the field-name suffix (2 gives "DistrictContact2") and
        /// the district_no filter in Populate.
        /// </summary>
        private int districtNumber;

        public DistrictContact(int districtNumber)
        {
            this.districtNumber = districtNumber;
            FieldType = typeof(string);
            FieldName = "DistrictContact" + districtNumber;
            TableName = "Records";
        }

        public override void Populate(DataTable reportData)
        {
            #region Preparation and context check

            ProgressDialog progress = ProgressDialog.GetDialog("Generation");
            ProgressInformation info = progress[FieldName];
            info.Message = "Preparing Field: " + FieldName;
            info.Position = 0;
            info.Count = reportData.Rows.Count;

            // Adding only when absent lets Populate run again on the same table without a
            // duplicate-column error.
            if (!reportData.Columns.Contains(FieldName))
                reportData.Columns.Add(FieldName, FieldType);
            #endregion
            string districtCode = "";
            // Any failure resolving the district id ends Populate early, leaving the added column
            // empty for every row.
            try
            {
                districtCode = DataManager.ReturnValue("SELECT district_id FROM tblDistricts WHERE district_no = " + districtNumber).ToString();
            }
            catch (Exception)
            {
                return;
            }
            DataTable allData = DataManager.Query("SELECT tblRecordDistricts.record_id, district_contact FROM tblDistrictAreas INNER JOIN tblRecordDistricts ON tblDistrictAreas.district_area_id = tblRecordDistricts.district_area_id WHERE district_id = " + districtCode);
            Hashtable districtNumbers = new Hashtable();
            DataRow row; 
            foreach(object r in allData.Rows)
            {
                row = (DataRow)r;
                // A record_id listed more than once keeps the last contact read.
                districtNumbers[row[0].ToString()] = row[1].ToString();
            }

            foreach (object r in reportData.Rows)
            {
                row = (DataRow)r;

    
                try
                {
                    string recordID = row["record_id"].ToString();
                    // For record type "4", the lookup key becomes rel_data_a from the tblRelData
                    // row with rel_id 2; with no such row the record's own id is used.
                    if (row["record_type"].ToString() == "4")
                    {

                        object spouseResult = DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " + recordID
                            +" AND rel_id = 2");
                        if (spouseResult != null)
                            recordID = spouseResult.ToString();

   

                    }
                    if (districtNumbers.ContainsKey(recordID))
                        row[FieldName] = districtNumbers[recordID].ToString();
                }
                catch (Exception)
                {
                }
                
                // Outside the try, so a row that throws still counts toward the progress total.
                info.Position += 1;
                progress.UpdateStatus();
            }
        }
    }
}
