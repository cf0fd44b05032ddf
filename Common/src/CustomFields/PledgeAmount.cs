/*
 * Adds a PledgeAmount column to report data and fills it for each row from two lookups built
 * first. One lookup groups the relationship rows with rel_id 2 so that each rel_data_b value lists
 * its rel_data_a values; the other holds the non-zero record_pledge of each record in tblRecord. A
 * row whose record_id has linked records gets the sum of their pledges, and any other row gets its
 * own pledge or 0. Progress goes through the "Generation" progress dialog, one step per report
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;


using Renlabex.Reports.Generation;
using Renlabex.Reports.Dialogs;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
    public class PledgeAmount: CustomField
    {
        public PledgeAmount()
        {
            this.FieldType = typeof(double);
            this.FieldName = "PledgeAmount";
            this.TableName = "Records";

        }


        public override void Populate(System.Data.DataTable reportData)
        {
            ProgressInformation info;



            ProgressDialog dialog = ProgressDialog.GetDialog("Generation");
            info = dialog[FieldName];
            info.Message = "Preparing Field: " + FieldName;
            info.Position = 0;
            // Count is the number of report rows, which matches the single Position step taken for
            // each row in the loop below.
            info.Count = reportData.Rows.Count;

          

            reportData.Columns.Add("PledgeAmount", typeof(string));

            DataTable relationshipDT = DataManager.Query("SELECT * FROM tblRelData WHERE rel_id = 2");
            Dictionary<string, List<string>> peopleInRecordsDict = new Dictionary<string, List<string>>();

            foreach (DataRow row in relationshipDT.Rows)
            {
                if (!peopleInRecordsDict.ContainsKey(row["rel_data_b"].ToString())) peopleInRecordsDict.Add(row["rel_data_b"].ToString(), new List<string>());
                peopleInRecordsDict[row["rel_data_b"].ToString()].Add(row["rel_data_a"].ToString());
            }


            DataTable recordTable = DataManager.Query("SELECT record_id, record_pledge FROM tblRecord");
            Dictionary<string, double> recordsPledgeDictionary = new Dictionary<string,double>();

            foreach(DataRow row in recordTable.Rows)
            {
                double value = 0;
                // Empty and "0" pledges are skipped, so the lookup below misses them and they
                // count as 0; text that fails to parse is still added, with value 0.
                if (!String.IsNullOrEmpty(row["record_pledge"].ToString()) && row["record_pledge"].ToString() != "0")
                {
                    double.TryParse(row["record_pledge"].ToString(), out value);
                    recordsPledgeDictionary.Add(row["record_id"].ToString(), value);
                }
            }

            foreach(DataRow row in reportData.Rows)
            {
                double amount = 0;
                // Example: relations (a=7, b=5) and (a=9, b=5), with a pledge of 100 for record 7
                // and 50 for record 9, give record 5 an amount of 150; record 5's own pledge is
                // not added.
                if (peopleInRecordsDict.ContainsKey(row["record_id"].ToString()))
                {
                    List<string> records = peopleInRecordsDict[row["record_id"].ToString()];

                    for (int i = 0; i < records.Count; i++)
                    {
                        double val = 0;
                        if (recordsPledgeDictionary.ContainsKey(records[i])) val = recordsPledgeDictionary[records[i]];
                        amount += val;
                    }
                }
                else
                {
                    double val = 0;
                    if (recordsPledgeDictionary.ContainsKey(row["record_id"].ToString())) val = recordsPledgeDictionary[row["record_id"].ToString()];
                    amount = val;
                }

                row["PledgeAmount"] = amount;

                info.Position+=1;
                dialog.UpdateStatus();
            }
        }
    }
}
