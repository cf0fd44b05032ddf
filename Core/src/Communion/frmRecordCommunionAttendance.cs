/*
 * Records communion attendance on one date for the active communicants. The constructor loads
 * those people once into a checked list, and recordIDs holds each person's id at the same index as
 * their list item. The date defaults to the most recent Sunday, or today if it is a Sunday.
 * Whoever already has a tblCommunion row on that day is ticked, and changing the date re-reads the
 * ticks. Save deletes each listed person's rows for the day and inserts a fresh row for each
 * ticked person.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Screen "RecordCommunionAttendance": ticks who attended the communion of a date from the
	/// active communicants; Save keeps one tblCommunion row for each ticked person on that date
	/// and removes those of the unticked.
	/// </summary>
	public class frmRecordCommunionAttendance : Form
	{
		public ScreenPanel pnlScreen = new ScreenPanel();
		private DateTimePicker comm_date = new DateTimePicker();
		private CheckedListBox lstCommunicants = new CheckedListBox { CheckOnClick = true };
		private Button cmdSave = new Button { Text = "Save" };
		/// <summary>
		/// Parallel to lstCommunicants.Items: index i in both refers to the same person, so the two
		/// are filled together.
		/// </summary>
		private List<long> recordIDs = new List<long>();

		public frmRecordCommunionAttendance()
		{
			pnlScreen.ScreenName = "Record Communion Attendance";
			pnlScreen.SecurityCode = "Communion";
			pnlScreen.Dock = DockStyle.Fill;
			Controls.Add(pnlScreen);
			pnlScreen.Controls.Add(new Label { Text = "Communion date:", Location = new Point(12, 53), AutoSize = true });
			comm_date.SetBounds(120, 50, 200, comm_date.Height);
			lstCommunicants.SetBounds(12, 80, 400, 300);
			cmdSave.Location = new Point(337, 388);
			pnlScreen.Controls.AddRange(new Control[] { comm_date, lstCommunicants, cmdSave });
			DateTime sunday = DateTime.Today;
			while (sunday.DayOfWeek != DayOfWeek.Sunday) sunday = sunday.AddDays(-1);
			comm_date.Value = sunday;
			foreach (DataRow row in DataManager.Query("SELECT tblRecord.record_id, record_name FROM tblPerson INNER JOIN tblRecord ON tblPerson.record_id = tblRecord.record_id WHERE person_communicant = "
				+ DataManager.ReturnValueAsString(true, SqlType.Boolean) + " AND record_inactive = 0 ORDER BY record_name").Rows)
			{
				recordIDs.Add(Convert.ToInt64(row["record_id"]));
				lstCommunicants.Items.Add(row["record_name"].ToString());
			}
			comm_date.ValueChanged += delegate { LoadAttendance(); };
			cmdSave.Click += cmdSave_Click;
			LoadAttendance();
		}

		/// <summary>
		/// Matches the whole calendar day from midnight up to the next midnight, so rows stored
		/// with a time of day still count.
		/// </summary>
		private string DateCondition
		{
			get { return "comm_date >= " + DataManager.ReturnValueAsString(comm_date.Value.Date, SqlType.Date) + " AND comm_date < " + DataManager.ReturnValueAsString(comm_date.Value.Date.AddDays(1), SqlType.Date); }
		}

		private void LoadAttendance()
		{
			List<long> attended = new List<long>();
			foreach (DataRow row in DataManager.Query("SELECT record_id FROM tblCommunion WHERE " + DateCondition).Rows)
				attended.Add(Convert.ToInt64(row[0]));
			for (int i = 0; i < recordIDs.Count; i++)
				lstCommunicants.SetItemChecked(i, attended.Contains(recordIDs[i]));
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < recordIDs.Count; i++)
			{
				// Deleting for everyone first, ticked or not, stops duplicates when Save is
				// pressed twice and removes the rows of anyone unticked.
				DataManager.Execute("DELETE FROM tblCommunion WHERE record_id = " + recordIDs[i] + " AND " + DateCondition);
				if (!lstCommunicants.GetItemChecked(i)) continue;
				Table tblCommunion = RelationshipManager.Tables["tblCommunion"];
				tblCommunion.NewRecord();
				tblCommunion.CurrentRow["record_id"] = recordIDs[i];
				tblCommunion.CurrentRow["comm_date"] = comm_date.Value.Date;
				tblCommunion.Save();
			}
			MessageBox.Show(lstCommunicants.CheckedItems.Count + " attendance(s) recorded for " + comm_date.Value.ToShortDateString() + ".", "Communion Attendance", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
