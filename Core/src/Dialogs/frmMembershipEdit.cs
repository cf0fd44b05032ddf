/*
 * Edits one enrolment row. The constructor queries that row first, because the period list needs
 * its involvement_id and the title needs its record_id. It then builds the dialog and preselects
 * the stored values. OK checks the dates, writes them and the period into CurrentRow and saves.
 */
using System;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;

	/// <summary>
	/// Edits one enrolment (tblInvolvements row): its period and its start and end dates; the
	/// membership counterpart of frmLeadershipEdit. Nothing is stored until OK.
	/// </summary>
	public class frmMembershipEdit : Form
	{
		private ComboBox involvement_period;
		private DateTimePicker involvement_start = new DateTimePicker(), involvement_end = new DateTimePicker();
		private Renlabex.Omega.Core.Table tblInvolvements = RelationshipManager.Tables["tblInvolvements"];

		/// <summary>id is the tblInvolvements key of the enrolment.</summary>
		public frmMembershipEdit(string id)
		{
			// This must run before the period list is built, because that list reads the row's
			// involvement_id.
			tblInvolvements.Query("id = " + int.Parse(id));
			System.Data.DataRow row = tblInvolvements.CurrentRow;
			// Only this organisation's periods are offered, with the latest period end first.
			involvement_period = DialogRows.List(DataManager.Query("SELECT involvement_period_id, period_name FROM tblInvolvementPeriod WHERE involvement_id = " + Convert.ToInt32(row["involvement_id"]) + " ORDER BY period_end DESC"), "involvement_period_id", "period_name");
			DialogRows.Build(this, "Membership Details For: " + DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + Convert.ToInt32(row["record_id"])),
				380, "Period:", involvement_period, "Start:", involvement_start, "End:", involvement_end).Click += cmdOk_Click;
			// Stored values are applied after Build, once the list has its data.
			if (row["involvement_period"] != DBNull.Value) involvement_period.SelectedValue = row["involvement_period"];
			if (row["involvement_start"] != DBNull.Value) involvement_start.Value = (DateTime)row["involvement_start"];
			if (row["involvement_end"] != DBNull.Value) involvement_end.Value = (DateTime)row["involvement_end"];
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			// Dates are compared by day only, so a start and end on the same day are accepted.
			if (involvement_end.Value.Date < involvement_start.Value.Date)
			{
				MessageBox.Show("The end date must not be before the start date.", "Organisations", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// With no period selected, for example when the organisation has none, the stored
			// period is left as it was.
			if (involvement_period.SelectedValue != null) tblInvolvements.CurrentRow["involvement_period"] = involvement_period.SelectedValue;
			tblInvolvements.CurrentRow["involvement_start"] = involvement_start.Value.Date;
			tblInvolvements.CurrentRow["involvement_end"] = involvement_end.Value.Date;
			tblInvolvements.Save();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
