/*
 * Two repair tools rebuild derived data from source tables. Each reports progress through the
 * shared "RepairTool" progress dialog and shows a completion alert only when not run as part of an
 * upgrade. EnvelopeAllocation wipes every record's CRN and reassigns it from tblCRN, also passing
 * it to related records where the two record-type columns differ. BatchTotal zeroes every batch,
 * then writes per-batch sums and counts computed from tblTransaction.
 */
using System;
using System.Data;
using Renlabex.Omega.Core.Interfaces;
using static Renlabex.Omega.Core.Managers;

using Renlabex.Omega.Controls;
using Renlabex.Reports.Dialogs;
using ProgressDialog = Renlabex.Reports.Dialogs.ProgressDialog;

namespace Renlabex.Omega.RepairTools
{
    [RepairToolName("Realign Envelope Allocations")]
    public class EnvelopeAllocation : RepairTool
    {
        public override void Repair(bool upgrade)
        {
            ProgressDialog.ClearDialogs();
            ProgressDialog dialog = ProgressDialog.GetDialog("RepairTool");
            ProgressInformation info;

            // Reset every record first so that records with no matching CRN row, directly or
            // through a relation, end up NULL rather than keeping a stale value.
            DataManager.Execute("UPDATE tblRecord SET record_crn = NULL");

            // The inner joins drop any CRN whose record, record type or relation row is missing,
            // so such records stay NULL after the reset.
            string sql = @"
                        SELECT * FROM ((tblCRN 
                        INNER JOIN tblRecord ON tblCRN.record_id = tblRecord.record_id) 
                        INNER JOIN tblRecordType ON tblRecord.record_type = tblRecordType.record_type_id) 
                        INNER JOIN tblRel ON tblRecordType.rel_id = tblRel.rel_id";

            DataTable crnTable = DataManager.Query(sql);

            info = dialog["EnvelopeAllocation"];
            // Count is the number of joined CRN rows and Position advances by one per row, so the
            // bar reaches Count when the loop ends.
            info.Count = crnTable.Rows.Count;
            info.Message = "Updating Envelope Allocations";
            info.Position = 0;

            foreach (DataRow row in crnTable.Rows)
            {
                string crn = row["crn"].ToString();

                // When the relation's two record-type columns differ, records linked to this one
                // through tblRelData (rel_data_b equal to this record's id) also take its CRN.
                // When they match, only the record itself is updated.
                if (row["record_type_r"].ToString() != row["record_type_a"].ToString())
                {
                    // Get Related Records and assign to Envelope
                    DataTable relTable = DataManager.Query("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " + row["record_id"].ToString());
                    foreach (DataRow relRow in relTable.Rows)
                    {
                        DataManager.Execute("UPDATE tblRecord SET record_crn = " + crn + " WHERE record_id = " + relRow["rel_data_a"].ToString());
                    }
                }

                // Updates run in row order, so if one record is reached from several CRN rows, the
                // last row processed decides its CRN.
                DataManager.Execute("UPDATE tblRecord SET record_crn = " + crn + " WHERE record_id = " + row["record_id"].ToString());

                info.Position += 1;
                dialog.UpdateStatus();
            }

            // Alert User
            if (!upgrade)
                Renlabex.Controls.Prompt.Alert("Envelope allocations repaired successfully.", "Repair Envelope Allocations");
        }
    }

    [RepairToolName("Update Batch Totals")]
    public class BatchTotal : RepairTool
    {
        public override void Repair(bool upgrade)
        {
            ProgressDialog.ClearDialogs();
            ProgressDialog dialog = ProgressDialog.GetDialog("RepairTool");
            ProgressInformation info;

            // Sums and counts come from one grouped query per trans_batch, so a batch with no
            // transactions yields no row here.
            DataTable batchTable = DataManager.Query("SELECT trans_batch, SUM( trans_amount ) AS transTotal, COUNT( trans_id) AS transCount FROM tblTransaction GROUP BY trans_batch");

            info = dialog["BatchTotal"];
            info.Count = batchTable.Rows.Count;
            info.Message = "Updating Batch Total";
            info.Position = 0;

            // Zeroing all batches before the loop leaves any batch absent from the grouped result
            // at a total of 0 and a count of 0.
            DataManager.Execute("UPDATE tblBatch SET batch_total = 0, batch_transaction_count  = 0");

            foreach (DataRow row in batchTable.Rows)
            {

                double transTotal = 0;
                int transCount = 0;

                // TryParse leaves 0 when a value does not parse. For example, a SUM that comes
                // back null turns into an empty string and so gives a total of 0.
                double.TryParse(row["transTotal"].ToString(), out transTotal);
                int.TryParse(row["transCount"].ToString(), out transCount);

                // Single quotes in the batch number are doubled so it stays a valid SQL string
                // literal. For example, transactions of 10.5 and 4.5 in batch A'1 write a total of
                // 15 and a count of 2 where batch_number = 'A''1'.
                DataManager.Execute("UPDATE tblBatch SET batch_total = " + transTotal + ", batch_transaction_count  = " + transCount + " WHERE batch_number = '" + row["trans_batch"].ToString().Replace("'", "''") + "'");

                info.Position += 1;
                dialog.UpdateStatus();
            }

            // Alert User
            if (!upgrade)
                Renlabex.Controls.Prompt.Alert("Batch Totals repaired successfully.", "Repair Batch Totals");
        }
    }
}
