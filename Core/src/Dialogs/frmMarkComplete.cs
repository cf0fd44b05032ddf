/*
 * Lists the staff member's open visits and keeps their ids in scheduleIDs, index for index with
 * the list items. On OK, each ticked index finds its id there and one UPDATE per visit sets it
 * completed and not upcoming.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;

	/// <summary>
	/// Lists one staff member's scheduled visits not yet completed (tblPastoralSchedule); OK marks
	/// the ticked ones completed and no longer upcoming.
	/// </summary>
	public class frmMarkComplete : Form
	{
		private CheckedListBox lstVisits = new CheckedListBox { Height = 260, CheckOnClick = true };
		/// <summary>
		/// Entry i is the schedule id of lstVisits.Items[i]. Both are filled together only in the
		/// constructor, so they must stay in step.
		/// </summary>
		private List<int> scheduleIDs = new List<int>();

		public frmMarkComplete(string staffID)
		{
			int staff = int.Parse(staffID);
			// The null label makes the checked list span the dialog's full width.
			DialogRows.Build(this, "Mark Visits Complete: " + DataManager.ReturnValue("SELECT pastoral_staff_name FROM tblPastoralStaff WHERE pastoral_staff_id = " + staff), 420, null, lstVisits).Click += cmdOk_Click;
			DataTable visits = DataManager.Query("SELECT pastoral_schedule_id, pastoral_date, record_name FROM tblPastoralSchedule INNER JOIN tblRecord ON tblPastoralSchedule.record_id = tblRecord.record_id WHERE pastoral_staff_id = " + staff
				+ " AND pastoral_completed = " + DataManager.ReturnValueAsString(false, SqlType.Boolean) + " ORDER BY pastoral_date, record_name");
			foreach (DataRow row in visits.Rows)
			{
				scheduleIDs.Add(Convert.ToInt32(row["pastoral_schedule_id"]));
				// A visit with no date shows an empty date before its name.
				lstVisits.Items.Add((row["pastoral_date"] == DBNull.Value ? "" : ((DateTime)row["pastoral_date"]).ToShortDateString()) + "  " + row["record_name"]);
			}
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			// With nothing ticked, no update runs and the dialog still closes with OK.
			foreach (int i in lstVisits.CheckedIndices)
				DataManager.Execute("UPDATE tblPastoralSchedule SET pastoral_completed = " + DataManager.ReturnValueAsString(true, SqlType.Boolean)
					+ ", pastoral_upcoming = " + DataManager.ReturnValueAsString(false, SqlType.Boolean) + " WHERE pastoral_schedule_id = " + scheduleIDs[i]);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
