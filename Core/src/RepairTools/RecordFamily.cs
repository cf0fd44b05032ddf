/*
 * Recomputes the record_family column for every row of tblRecord and reports progress through a
 * ProgressDialog. The rule depends on record_type. Type 3 points to itself, type 1 takes its
 * family from its rel_id 3 link in tblRelData, and type 4 goes through its linked person to that
 * person's family. Other types keep their stored value. A row is written back only when its value
 * changed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.RepairTools
{
    [RepairToolName("Repair Family Index")]
    public class RecordFamily : RepairTool
    {
        public override void Repair(bool upgrade)
        {
            Renlabex.Reports.Dialogs.ProgressDialog.ClearDialogs();
            Renlabex.Reports.Dialogs.ProgressDialog dialog = Renlabex.Reports.Dialogs.ProgressDialog.GetDialog("RepairTool");
            Renlabex.Reports.Dialogs.ProgressInformation info;

            DataTable t = Managers.DataManager.Query("SELECT * FROM tblRecord");
            info = dialog["FamilyIndex"];
            info.Count = t.Rows.Count;
            info.Message = "Repair Family Index";
            info.Position = 0;

            string recordtype, recordFam;
            foreach (DataRow dr in t.Rows)
            {
                recordtype = dr["record_type"].ToString();
                // Keeps the original value as a string so that the change check below can compare
                // against it after the row has been edited in memory.
                recordFam = dr["record_family"].ToString();

                if (recordtype == "3")
                {
                    dr["record_family"] = dr["record_id"];
                }

                if (recordtype == "1")
                {
                    object o = Managers.DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_id = 3 and rel_data_a = " + dr["record_id"].ToString());
                    if (o != null) dr["record_family"] = o.ToString();
                }

                if (recordtype == "4")
                {
                    // This lookup has no rel_id filter, so any relation whose rel_data_b is this
                    // record can supply the person.
                    object oPerson = Managers.DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " + dr["record_id"].ToString());

                    if (oPerson != null)
                    {
                        object oFamily = Managers.DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_id = 3 and rel_data_a = " + oPerson.ToString());
                        if (oFamily != null) dr["record_family"] = oFamily.ToString();
                    }
                }

                // Edits to dr change only the in-memory table; this UPDATE is what persists them.
                // Example: a type 3 row with record_id 42 and stored family 42 is skipped, while a
                // stored family of 7 is rewritten to 42.
                if (dr["record_family"].ToString() != recordFam)
                {
                    // perform update to the record...
                    Managers.DataManager.Execute("UPDATE tblRecord SET record_family = " + dr["record_family"].ToString() + " WHERE record_id = " + dr["record_id"].ToString());
                }


                info.Position += 1;
                dialog.UpdateStatus();
            }
            if (!upgrade)
            {
                Renlabex.Controls.Prompt.Alert("Repair family Indexes successfully repaired.", "Repair Family Index");
            }
        }
    }
}
