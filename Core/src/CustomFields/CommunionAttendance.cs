/*
 * Fills a text field on Records with each record's attendance at the six most recent communion
 * dates. Populate first gathers every distinct comm_date, newest first, into commDatesList. It
 * then queries each report row's own dates into recordAttendList and builds one character per
 * recent date. The shared progress entry is advanced after each row.
 */
using System;
using System.Collections;
using System.Data;
using Renlabex.Reports.Dialogs;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
    class CommunionAttendance : Renlabex.Reports.Generation.CustomField
    {
        private string attendString;
        private ArrayList commDatesList = new ArrayList();
        private ArrayList recordAttendList = new ArrayList();

        public CommunionAttendance()
        {
            FieldType = typeof(string);
            FieldName = "CommunionAttendance";
            TableName = "Records";
        }

        public override void Populate(DataTable reportData)
        {
            ProgressInformation pi;
            ProgressDialog pd = ProgressDialog.GetDialog("Generation");

            pi = pd[FieldName];
            pi.Message = "Preparing Field: " + FieldName;
            pi.Position = 0;

            if (!reportData.Columns.Contains(FieldName))
                reportData.Columns.Add(FieldName, FieldType);

            DataTable commDates = DataManager.Query("SELECT comm_date FROM tblCommunion GROUP BY comm_date ORDER BY comm_date DESC");

            commDatesList.Clear();
            foreach (DataRow dr in commDates.Rows)
            {
                // The date list is cleared and rebuilt on every Populate, so reuse does not leave
                // older entries that shift the indexes.
                commDatesList.Add(dr["comm_date"]);
            }

            foreach (DataRow dr in reportData.Rows)
            {
                attendString = "";
                recordAttendList.Clear();

                long recordNumber;
                long.TryParse(dr["record_id"].ToString(), out recordNumber);

                // This runs one query per report row, and a record_id that does not parse is
                // looked up as 0.
                DataTable attendDates = DataManager.Query("SELECT comm_date, record_id FROM tblCommunion WHERE record_id = " +
                    recordNumber.ToString() + " ORDER BY comm_date DESC");

                foreach (DataRow dr2 in attendDates.Rows)
                    recordAttendList.Add(dr2["comm_date"]);

                for (int i = 0; i < 6; i ++)
                {
                    // Position i stands for the i-th newest date. With dates D1 > D2 > D3 and
                    // attendance at D1 and D3, the field is "@-@---". Slots beyond the known dates
                    // stay "-".
                    if (i < commDatesList.Count && recordAttendList.Contains(commDatesList[i]))
                        attendString += "@";
                    else
                        attendString += "-";
                }

                dr[FieldName] = attendString;

                // Position counts the rows processed so far, starting from the 0 set above.
                pi.Position += 1;
                pd.UpdateStatus();
            }
        }
    }
}
