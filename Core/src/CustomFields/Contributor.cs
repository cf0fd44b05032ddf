/*
 * Adds a boolean "Contributor" column to report rows and sets it from transaction history. The
 * look-back period in years comes from tblCriteria, or defaults to "3", and "0" means every
 * transaction counts. Each record with a qualifying transaction is collected as an ID string. For
 * record type 4, the rel_data_a IDs linked to it through tblRelData with rel_id 2 are collected
 * instead of its own ID. A second pass then marks each report row by whether its record_id is in
 * that list.
 */
using System;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Reports.Dialogs;
using Renlabex.Reports.Generation;
using System.Collections;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
    class Contributor : CustomField
    {
        /// <summary>
        /// Holds the grouped transaction query result and keeps it after Populate returns.
        /// </summary>
        private DataTable contributors;
        /// <summary>
        /// Used when the criteria lookup returns null.
        /// </summary>
        private string contribPeriod = "3";

        public Contributor()
        {
            FieldType = typeof(bool);
            FieldName = "Contributor";
            TableName = "Records";
        }

        public override void Populate(DataTable reportData)
        {
            ProgressDialog dialog;
            ProgressInformation progress;

            dialog = ProgressDialog.GetDialog("Generation");
            // The progress entry is keyed "c-" plus the field name, so "c-Contributor".
            progress = dialog["c-" + FieldName];
            progress.Message = "Preparing Contributor";
            progress.Position = 0;

            // The column is added only if absent, so a repeated call overwrites the existing
            // values.
            if (!reportData.Columns.Contains(FieldName))
                reportData.Columns.Add(FieldName, FieldType);

            object result = DataManager.ReturnValue("SELECT criteria_value FROM tblCriteria WHERE criteria_name = 'ContribPeriod' ");

            if (result != null)
                contribPeriod = result.ToString();

            string dateBegin = "01/01/";
            string fiscalYearBegin;
            string sqlContrib;
            ArrayList memberIDs;
            DataRow contributor;
            DataTable relationships;
            string memberID;
            bool isContrib;

            DateTime periodYears = DateTime.Now;
            // int.Parse throws if the stored criterion is not an integer, even for "0". With "3"
            // and a current year of N, the date string becomes "01/01/" followed by N-3.
            periodYears = periodYears.AddYears(-int.Parse(contribPeriod));
            fiscalYearBegin = dateBegin + periodYears.Year;

            sqlContrib = "SELECT tblTransaction.record_id AS RecordID, MIN ( tblRecord.record_type ) AS RecordType FROM tblTransaction INNER JOIN tblRecord ON tblRecord.record_id = tblTransaction.record_id";
            // "0" drops the date filter, so every record with any transaction is included.
            if (contribPeriod != "0")
                sqlContrib += " WHERE trans_date > '" + fiscalYearBegin + "' GROUP BY tblTransaction.record_id";
            else
                sqlContrib += " GROUP BY tblTransaction.record_id";

            contributors = DataManager.Query(sqlContrib);

            // The total covers both loops below, so the position ends at this count.
            progress.Count = reportData.Rows.Count + contributors.Rows.Count;

            // IDs are compared as strings and may repeat; Contains later does a linear scan.
            memberIDs = new ArrayList();
            foreach (DataRow row in contributors.Rows)
            {
                contributor = row;

                // Record type comes from MIN(record_type) and is compared as text.
                if (contributor["RecordType"].ToString() == "4")
                {
                    relationships = DataManager.Query("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " + contributor["RecordID"] + " AND rel_id = 2");
                    foreach (DataRow relationship in relationships.Rows)
                        memberIDs.Add(relationship["rel_data_a"].ToString());
                }
                else
                    memberIDs.Add(contributor["RecordID"].ToString());

                progress.Position++;
                dialog.UpdateStatus();
            }

            foreach (DataRow row in reportData.Rows)
            {
                contributor = row;
                // reportData must have a record_id column, or the DataRow indexer throws.
                memberID = contributor["record_id"].ToString();
                isContrib = true;

                // Rows not found are set to false, never left empty.
                if (!memberIDs.Contains(memberID))
                    isContrib = false;

                if (isContrib)
                    contributor[FieldName] = true;
                else
                    contributor[FieldName] = false;

                progress.Position++;
                dialog.UpdateStatus();
            }
        }
    }
}
