/*
 * Repair tool that marks relationships inactive when a participant has died. For each rel_id 2 row
 * it collects every rel_data_a that shares that row's rel_data_b and reads each person's deceased
 * flag. If any flag is true, it sets rel_active = 0 on all rows with that rel_data_b. A progress
 * dialog updates for each row, and a confirmation alert appears only when the tool is not run as
 * an upgrade.
 */
using System;

using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Reports.Dialogs;
using ProgressDialog = Renlabex.Reports.Dialogs.ProgressDialog;
using System.Data;

namespace Renlabex.Omega.RepairTools
{
	[RepairToolName("Repair Marriage Active Setting")]
	public class MarriageActive : RepairTool  {
		public override void Repair(bool upgrade) {
			ProgressDialog.ClearDialogs();
			ProgressDialog dialog = ProgressDialog.GetDialog("RepairTool");
			ProgressInformation info;
			// Shared across the outer loop and reset after each relationship, so one deceased
			// person does not deactivate the next relationship.
			bool active = false;
			DataTable table = Managers.DataManager.Query("SELECT * FROM tblRelData WHERE rel_id = 2");
			info = dialog["MarriageActive"];
			info.Count = table.Rows.Count;
			info.Message = "Updating Marriage Active Setting";
			info.Position = 0;
			foreach(DataRow row in table.Rows) {
				String marriage_id = row["rel_data_b"].ToString();
				// This query has no rel_id filter, so it reads rel_data_a from every relationship
				// type that shares this rel_data_b.
				DataTable tab = Managers.DataManager.Query("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " + marriage_id);
				foreach(DataRow rows in tab.Rows) {
					bool deceased = false;
					object reader = "";
					reader = Managers.DataManager.ReturnValue("SELECT person_deceased FROM tblPerson WHERE record_id = " + rows["rel_data_a"].ToString());
					// Null means no tblPerson row, which counts as not deceased; bool.Parse
					// accepts only true or false in any case and throws otherwise, ending the
					// repair.
					if(reader != null) {
						deceased = bool.Parse(reader.ToString());
					}
					if(deceased) {
						active = true;
					}
				}
				if(active) {
						// The same rel_data_b can appear in several rel_id 2 rows, so this update
						// may run more than once for it, writing the same value each time.
						Managers.DataManager.Execute("UPDATE tblRelData SET rel_active = 0 WHERE rel_data_b = " + marriage_id);
				}
				active = false;
				info.Position++;
				dialog.UpdateStatus();
			}
			if(!upgrade) {
				Renlabex.Controls.Prompt.Alert("Marriage active settings repaired successfully.","Marriage Active Settings");
			}
		}
	}
}
