/*
 * Computes a true/false Voter column for every row of a report table. Populate reads the rules
 * from tblCriteria, runs one query per enabled rule to collect qualifying record ids as strings,
 * then checks each report row against those lists. A row starts as a voter, loses that status for
 * any enabled rule it fails or when manual override is on, and regains it if the person's own
 * voter flag is set. One progress entry covers both the contributor scan and the row scan.
 */
using System;
using System.Collections;
using System.Data;
using Renlabex.Reports.Generation;

using Renlabex.Omega.Controls;
using static Renlabex.Omega.Core.Managers;

using Renlabex.Reports.Dialogs;
using ProgressDialog = Renlabex.Reports.Dialogs.ProgressDialog;
using System.Runtime;

namespace Renlabex.Omega.CustomFields
{
    class Voter : CustomField
    {
        /// <summary>
        /// The column is boolean, named Voter, and belongs to the Records table.
        /// </summary>
        public Voter()
        {
            FieldType = typeof(bool);
            FieldName = "Voter";
            TableName = "Records";
        }

        /// <summary>
        /// Query results are kept in fields and reloaded on each Populate call; a table stays null
        /// while its rule is disabled.
        /// </summary>
        private DataTable communicants;
        private DataTable attendedCommunion;
        private DataTable contributors;
        private DataTable generalVestryData;
        private DataTable defaultVoters; //default add set by voter checkbox

        /// <summary>
        /// Relationship lookups for the current contributor, cleared at the start of each loop
        /// pass.
        /// </summary>
        private object marriageID;
        private object spouseID;

        public override void Populate(DataTable reportData)
        {
            ProgressDialog dialog = ProgressDialog.GetDialog("Generation");
            // The progress entry key is "c-" plus the field name, here "c-Voter".
            ProgressInformation progress = dialog["c-" + FieldName];
            progress.Message = "Preparing Voter";
            progress.Position = 0;
            // Count starts at the number of report rows and grows by the contributor count later,
            // so Position ends equal to Count once both loops finish.
            progress.Count = reportData.Rows.Count;

            // The column is added only when absent, so a second call overwrites the existing
            // values.
            if (!reportData.Columns.Contains(FieldName)) reportData.Columns.Add(FieldName, FieldType);

            DataTable tblCriteria = DataManager.Query("SELECT * FROM tblCriteria");

            //Default value if missing
            string requireCommunicant = "1";
            // A value of "0" turns a period rule off; only "1" turns the flag rules on.
            string attendanceCommunicantPeriod = "0";
            string voteContributorPeriod = "0";
            string generalVestry = "0";
            string overrideManual = "0";

            foreach (DataRow row in tblCriteria.Rows)
            {
                // Communicant and the two flags copy even an empty value, and "" is not "1", so an
                // empty entry disables them; the two periods keep "0" when the value is empty.
                if (row["criteria_name"].ToString() == "Communicant") requireCommunicant = row["criteria_value"].ToString();
                if (row["criteria_name"].ToString() == "AttendCommPeriod" && !string.IsNullOrEmpty(row["criteria_value"].ToString())) attendanceCommunicantPeriod = row["criteria_value"].ToString();
                if (row["criteria_name"].ToString() == "VoterContribPeriod")
                {
                    if(!string.IsNullOrEmpty(row["criteria_value"].ToString())) voteContributorPeriod = row["criteria_value"].ToString();
                }
                if (row["criteria_name"].ToString() == "GeneralVestry") generalVestry = row["criteria_value"].ToString();
                if (row["criteria_name"].ToString() == "ManualOverride") overrideManual = row["criteria_value"].ToString();
                
            }


            // January 1 of the year N years back: with a period of 3 and a current year Y, the
            // string is "01/01/" followed by Y-3. int.Parse throws if the stored period is not a
            // whole number.
            string startDateContrib = "01/01/" + (DateTime.Now.AddYears(-int.Parse(voteContributorPeriod)).Year);
            

            #region Create Temporary Ledgers
            if (requireCommunicant == "1") communicants = DataManager.Query("SELECT record_id FROM tblPerson WHERE person_communicant = 1");
            
            // Unlike the contributor cutoff, this one is the current moment minus N years, time of
            // day included.
            if (attendanceCommunicantPeriod != "0") attendedCommunion = DataManager.Query("SELECT record_id FROM tblCommunion WHERE comm_date > '" + (DateTime.Now.AddYears(-int.Parse(attendanceCommunicantPeriod))) + "'");
            
            if (voteContributorPeriod != "0")
            {
                // One row per record with a transaction after the start date in an eligible fund;
                // MIN picks a single record_type per group.
                DataTable tblContributors = DataManager.Query("SELECT tblTransaction.record_id AS RecordID, " +
                    "MIN ( tblRecord.record_type ) AS RecordType " +
                    "FROM tblTransaction " +
                    "INNER JOIN tblRecord ON tblRecord.record_id = tblTransaction.record_id " +
                    "INNER JOIN tblFund ON tblFund.fund_id = tblTransaction.trans_fund " +
                    "WHERE trans_date > '" + startDateContrib + "' AND " +
                    "tblFund.fund_eligible = 1 " +
                    "GROUP BY tblTransaction.record_id");

                this.contributors = tblContributors;
                progress.Count += tblContributors.Rows.Count;
            }

            if (generalVestry == "1") generalVestryData = DataManager.Query("SELECT record_id FROM tblPerson WHERE person_general_vestry = 1");

            // The voter-flag list is always loaded, whatever the criteria say.
            defaultVoters = DataManager.Query("SELECT record_id FROM tblPerson WHERE person_voter = 1");

            // Ids are stored as strings so they match the ToString of record_id in the report
            // rows; Contains scans each list linearly.
            ArrayList aCommunicants = new ArrayList();
            ArrayList aAttendance = new ArrayList();
            ArrayList aContributors = new ArrayList();
            ArrayList aGeneralVestry = new ArrayList();
            ArrayList aDefaultVoters = new ArrayList();


            //Communicants
            if (requireCommunicant == "1")
            {
                foreach (DataRow row in communicants.Rows) aCommunicants.Add(row["record_id"].ToString());

                
            }

            if (attendanceCommunicantPeriod != "0")
            {
                foreach (DataRow row in attendedCommunion.Rows) aAttendance.Add(row["record_id"].ToString());
            }
            

            //General Vestry
            if (generalVestry == "1")
            {
                foreach (DataRow row in generalVestryData.Rows) aGeneralVestry.Add(row["record_id"].ToString());
                
            }
            
            DataTable tblRelData;
            
            if (voteContributorPeriod != "0")
            {
                foreach (DataRow row in contributors.Rows)
                {
                    // Resetting here keeps a spouse found for the previous contributor from being
                    // credited to this one.
                    spouseID = null;
                    marriageID = null;

                    // For a household (type "4"), every record linked to it with rel_id 2 counts
                    // as a contributor.
                    if (row["RecordType"].ToString() == "4") // Record is household...
                    {
                        tblRelData = DataManager.Query("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " + row["RecordID"] + " AND rel_id = 2");
                        foreach (DataRow rel_row in tblRelData.Rows) aContributors.Add(rel_row["rel_data_a"].ToString());
                    }
                    else
                    {
                        // For anyone else, find the group it belongs to with rel_id 2, then any
                        // other member of that group; the spouse is added only when a value comes
                        // back.
                        marriageID = DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_data_a = " + row["RecordID"] + " AND rel_id = 2");
                        if (marriageID != null)
                        {
                            spouseID = DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_data_a != " + row["RecordID"] + " AND rel_data_b = " + marriageID);
                        }

                        if (spouseID != null)
                        {
                            if (!aContributors.Contains(spouseID.ToString())) aContributors.Add(spouseID.ToString());
                        }
                        // The contributor is added without a duplicate check; repeats do not
                        // change Contains results.
                        aContributors.Add(row["RecordID"].ToString());
                    }

                    progress.Position += 1;
                    dialog.UpdateStatus();
                } 
            }

            //Default Voters
            foreach (DataRow row in defaultVoters.Rows)
            {
                aDefaultVoters.Add(row["record_id"].ToString());
            }
            #endregion

            string recordID;
            foreach (DataRow row in reportData.Rows)
            {
                recordID = row["record_id"].ToString();

                // Each enabled rule can only clear the flag, so a record must pass all of them.
                bool isVoter = true;

                #region Voter Checks
                if (requireCommunicant == "1")
                {
                    if (!aCommunicants.Contains(recordID)) isVoter = false;
                }

                if (generalVestry == "1")
                {
                    if (!aGeneralVestry.Contains(recordID)) isVoter = false;
                }

                if (attendanceCommunicantPeriod != "0")
                {
                    if (!aAttendance.Contains(recordID)) isVoter = false;
                }

                if (voteContributorPeriod != "0")
                {
                    if (!aContributors.Contains(recordID)) isVoter = false;
                }

                // Manual override clears every row before the voter-flag step.
                if (overrideManual == "1") isVoter = false;

                // The person's voter flag wins over all the rules: a non-communicant with
                // person_voter = 1 still ends up true.
                if (aDefaultVoters.Contains(recordID)) isVoter = true;
                #endregion

                if (isVoter) row[FieldName] = true; else row[FieldName] = false;

                progress.Position += 1;
                dialog.UpdateStatus();
            }

        }
    }
}
