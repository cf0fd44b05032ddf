/*
 * Rebuilds the record_sort value of tblRecord rows, one row at a time, and reports progress in a
 * dialog. For each row, the record_type decides how a name and a linked id are found through
 * tblRelData, tblPerson and tblRecord. The result is a key such as name-id-index, written back
 * with its own UPDATE. SurnameString gives the name part for types 1 and 4 once a rel_id 3 link to
 * another record has been found. Rows of other types are only counted for progress. A closing
 * alert appears unless the repair runs as part of an upgrade.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;

using Renlabex.Omega;
using Renlabex.Omega.Core;


namespace Renlabex.Omega.RepairTools
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Recalculates the record_sort field in tblRecord.
    /// </summary>
    [Controls.RepairToolName("Repair Record Sort Index")]
    public class RecordSort : Controls.RepairTool
    {
        public override void Repair(bool upgrade)
        {
            Renlabex.Reports.Dialogs.ProgressInformation pi;
            DataTable records;

            // Any earlier dialogs are cleared first, then the RepairTool dialog is fetched; its
            // RecordSort entry advances one step per tblRecord row.
            Renlabex.Reports.Dialogs.ProgressDialog.ClearDialogs();
            Renlabex.Reports.Dialogs.ProgressDialog p = Renlabex.Reports.Dialogs.ProgressDialog.GetDialog("RepairTool");

            records = DataManager.Query("SELECT * FROM tblRecord");

            pi = p["RecordSort"];
            pi.Count = records.Rows.Count;
            pi.Message = "Updating RecordSort";
            pi.Position = 0;

            foreach (DataRow dr in records.Rows)
            {
                // These are declared inside the loop, so no value carries over from the previous
                // row. id starts at "0", and that is what ends up in the key when no linked id is
                // found.
                string name = "";
                string relData = "";
                string id = "0";
                string recordSort = "";
                string personID = "";

                object o = null;

                // If this row has no rel_id 3 link, it is left unchanged.
                if (dr["record_type"].ToString() == "1")
                {
                    string sql = "SELECT rel_data_b FROM tblRelData WHERE rel_id = 3 AND rel_data_a = " +
                        dr["record_id"].ToString();
                    o = DataManager.ReturnValue(sql);
                    if (o != null)
                    {
                        id = o.ToString();

                        name = SurnameString(dr["record_id"].ToString(), id);

                        DataTable children = DataManager.Query("SELECT * FROM tblRelData WHERE " +
                            "rel_data_b = " + id + " ORDER BY rel_data_id");

                        // count tallies linked rows that belong to other records, and position
                        // keeps that tally at the moment this record's row is met, which is its
                        // place among the others in rel_data_id order.
                        int itemsAtZero = 0;
                        int count = 0;
                        int position = 0;

                        foreach (DataRow drr in children.Rows)
                        {
                            if (drr["rel_data_a"].ToString() != dr["record_id"].ToString())
                                count++;

                            else
                            {
                                // The "0" prefix pads the index, e.g. rel_index 2 gives "02".
                                relData = "0" + drr["rel_index"].ToString();
                                position = count;
                            }

                            if (drr["rel_index"].ToString() == "0")
                                itemsAtZero++;
                        }

                        // When several linked rows hold rel_index 0, the index cannot tell them
                        // apart, so the padded position replaces it. E.g. with three rows all at 0
                        // and this record second, relData is "01". If this record is not among
                        // them, position stays 0 and relData is "00".
                        if (itemsAtZero > 1)
                        {
                            relData = "0" + position.ToString();
                        }

                        // E.g. name Smith, id 40 and relData "01" give "Smith-40-01".
                        recordSort = name + "-" + id + "-" + relData;
                        
                        DataManager.Execute("UPDATE tblRecord SET record_sort = " +
                            DataManager.ReturnValueAsString(recordSort, SqlType.String) +
                            " WHERE record_id = " + dr["record_id"].ToString());
                    }
                }


                if (dr["record_type"].ToString() == "3")
                {
                    id = dr["record_id"].ToString();

                    name = dr["record_name"].ToString();
                    // E.g. "The Smith Family" loses "The " and then the last 7 characters "
                    // Family", leaving "Smith". The length check keeps Remove from starting below
                    // zero.
                    if (name.Contains("Family"))
                    {
                        // remove pre and post values first

                        if (name.StartsWith("The"))
                        {
                            name = name.Remove(0, 4); // The + space
                        }

                        if (name.Length > 6)
                        {
                            name = name.Remove(name.Length - 7, 7);
                        }
                    }
                    else
                    {
                        // Takes whichever linked row the query returns first. If that person has
                        // no tblPerson row, the record name is kept.
                        o = DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " + id);
                        if (o != null) personID = o.ToString();

                        if (!string.IsNullOrEmpty(personID))
                        {
                            o = DataManager.ReturnValue("SELECT person_surname FROM tblPerson WHERE " +
                                "record_id = " + personID);
                            if (o != null) name = o.ToString();
                        }
                    }

                    recordSort = name + "-" + id;

                    DataManager.Execute("UPDATE tblRecord SET record_sort = " +
                        DataManager.ReturnValueAsString(recordSort, SqlType.String) +
                        " WHERE record_id = " + dr["record_id"].ToString());
                }

                // This type also gets its name through a linked person, but its key ends with "_"
                // and has no index part.
                if (dr["record_type"].ToString() == "4")
                {
                    // get parent record id
                    
                    o = DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " +
                        dr["record_id"].ToString());

                    if (o != null) personID = o.ToString();

                    if (!string.IsNullOrEmpty(personID))
                    {
                        // get family id
                        
                        o = DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_id = 3 AND rel_data_a = " +
                            personID);

                        if (o != null)
                        {
                            id = o.ToString();
                            name = SurnameString(personID, id);
                        }
                        else
                            name = Convert.ToString(DataManager.ReturnValue("SELECT person_surname FROM tblPerson WHERE " +
                                "record_id = " + personID));
                    }

                    else
                        name = dr["record_name"].ToString();

                    // With no family link, id stays "0", e.g. "Jones-0_".
                    recordSort = name + "-" + id + "_";
                    
                    DataManager.Execute("UPDATE tblRecord SET record_sort = " +
                        DataManager.ReturnValueAsString(recordSort, SqlType.String) +
                        " WHERE record_id = " + dr["record_id"].ToString());
                }

                // The progress step advances for every row, including those whose type is not
                // handled.
                pi.Position++;
                p.UpdateStatus();
            }

            // During an upgrade the alert is suppressed.
            if (!upgrade)
            {
                Renlabex.Controls.Prompt.Alert("Record Sort Indexes successfully repaired.",
                    "Repair Record Sort Indexes");
            }
        }


        /// <summary>
        /// Reads the record_name of familyID. If that name contains "Family", it drops a leading
        /// "The " and the 7-character tail, e.g. "The Brown Family" gives "Brown". Otherwise it
        /// returns the person_surname of recordID. The asserts check both ids only in debug builds.
        /// </summary>
        private string SurnameString(string recordID, string familyID)
        {
            Debug.Assert(!string.IsNullOrEmpty(recordID), "Record ID is null or empty");
            Debug.Assert(!string.IsNullOrEmpty(familyID), "Family ID is null or empty");

            string name = "";

            name = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " +
                familyID).ToString();

            if (name.Contains("Family"))
            {
                // remove pre and post values first

                if (name.StartsWith("The"))
                {
                    name = name.Remove(0, 4); // The + space
                }

                if (name.Length > 7)
                {
                    name = name.Remove(name.Length - 7, 7);
                }
            }

            else
                name = DataManager.ReturnValue("SELECT person_surname FROM tblPerson WHERE record_id = " +
                    recordID).ToString();

            return name;
        }
    }
}
