/*
 * Loads one schedule, or starts a new record, then lists the visible pastoral staff as checkboxes.
 * Staff already on the schedule are ticked. Below them it stacks one selector per pastoral type in
 * a scrolling panel, each preset to its stored frequency. On OK the description is saved first,
 * then the staff and frequency rows for that schedule id are deleted and written again from the
 * current choices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Pastoral.Controls;

namespace Renlabex.Omega.Pastoral
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Adds or edits a visitation schedule: its description (tblSchedule), the staff who visit on
	/// it (tblScheduleStaff) and how often each pastoral type is visited (tblScheduleFrequency;
	/// "Don't Visit" stores no row). Nothing is stored until OK.
	/// </summary>
	public class frmSchedule : Form
	{
		private TextBox schedule_description = new TextBox();
		private CheckedListBox lstStaff = new CheckedListBox { Height = 120, CheckOnClick = true };
		private Panel pnlTypes = new Panel { Height = 160, AutoScroll = true };
		/// <summary>
		/// Holds the id of each lstStaff item at the same index, filled in the same loop as the
		/// items, so a checked index in cmdOk_Click maps straight to its staff id.
		/// </summary>
		private List<int> staffIDs = new List<int>();
		private List<PastoralTypeSelection> types = new List<PastoralTypeSelection>();
		private Renlabex.Omega.Core.Table tblSchedule = RelationshipManager.Tables["tblSchedule"];

		public frmSchedule() : this(null) { }

		/// <summary>scheduleID is the schedule to edit, or null for a new one.</summary>
		public frmSchedule(string scheduleID)
		{
			DialogRows.Build(this, "Visitation Schedule", 440, "Description:", schedule_description, "Staff:", lstStaff, "Visit frequency:", pnlTypes).Click += cmdOk_Click;
			// For a new schedule id stays 0, so the staff and frequency lookups below ask for
			// schedule_id 0.
			long id = scheduleID == null ? 0 : long.Parse(scheduleID);
			if (scheduleID == null) tblSchedule.NewRecord();
			else
			{
				tblSchedule.Query("schedule_id = " + id);
				schedule_description.Text = tblSchedule.CurrentRow["schedule_description"].ToString();
			}

			List<string> onSchedule = new List<string>();
			foreach (DataRow row in DataManager.Query("SELECT pastoral_staff_id FROM tblScheduleStaff WHERE schedule_id = " + id).Rows)
				onSchedule.Add(row[0].ToString());
			foreach (DataRow row in DataManager.Query("SELECT pastoral_staff_id, pastoral_staff_name FROM tblPastoralStaff WHERE pastoral_staff_hide = 0 ORDER BY pastoral_staff_name").Rows)
			{
				staffIDs.Add(Convert.ToInt32(row["pastoral_staff_id"]));
				// Ids are compared as text because onSchedule holds ToString values.
				lstStaff.Items.Add(row["pastoral_staff_name"].ToString(), onSchedule.Contains(row["pastoral_staff_id"].ToString()));
			}

			DataTable frequencies = DataManager.Query("SELECT schedule_frequency_id, pastoral_type_id FROM tblScheduleFrequency WHERE schedule_id = " + id);
			int top = 0;
			foreach (DataRow row in DataManager.Query("SELECT pastoral_type_id FROM tblPastoralType ORDER BY pastoral_type_name").Rows)
			{
				PastoralTypeSelection type = new PastoralTypeSelection();
				type.Top = top;
				// Each selector sits 4 pixels below the one before; a height of 30 gives tops 0,
				// 34 and 68.
				top += type.Height + 4;
				pnlTypes.Controls.Add(type);
				type.PastoralTypeID = row["pastoral_type_id"].ToString();
				// If a type has more than one stored row, only the first presets the selector.
				DataRow[] set = frequencies.Select("pastoral_type_id = " + Convert.ToInt32(row["pastoral_type_id"]));
				if (set.Length > 0) type.ScheduleFrequencyID = set[0]["schedule_frequency_id"].ToString();
				types.Add(type);
			}
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			if (schedule_description.Text.Trim() == "")
			{
				MessageBox.Show("Please enter a description for the schedule.", "Visitation Schedule", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			tblSchedule.CurrentRow["schedule_description"] = schedule_description.Text.Trim();
			tblSchedule.Save();
			// The id is read only after Save, so the rows written below use the id the saved row
			// holds.
			long id = Convert.ToInt64(tblSchedule.CurrentRow["schedule_id"]);

			// Every link is removed and only the checked staff are inserted again, so unticking
			// someone drops them from the schedule.
			DataManager.Execute("DELETE FROM tblScheduleStaff WHERE schedule_id = " + id);
			foreach (int i in lstStaff.CheckedIndices)
				DataManager.Execute("INSERT INTO tblScheduleStaff (schedule_id, pastoral_staff_id) VALUES (" + id + ", " + staffIDs[i] + ")");
			DataManager.Execute("DELETE FROM tblScheduleFrequency WHERE schedule_id = " + id);
			foreach (PastoralTypeSelection type in types)
				if (type.FrequencyID != "0")
					DataManager.Execute("INSERT INTO tblScheduleFrequency (schedule_id, pastoral_type_id, frequency_id) VALUES (" + id + ", " + long.Parse(type.PastoralTypeID) + ", " + long.Parse(type.FrequencyID) + ")");
			// OK is reported only after a full save; an empty description returns above and leaves
			// the form open.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
