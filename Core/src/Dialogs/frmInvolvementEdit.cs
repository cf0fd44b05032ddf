using System;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;

	/// <summary>
	/// Adds or edits one organisation (tblInvolvement): its name and the start and end of its
	/// year, whose day and month the periods follow (frmNewPeriod). Nothing is stored until OK.
	/// </summary>
	public class frmInvolvementEdit : Form
	{
		private TextBox involvement_name = new TextBox();
		private DateTimePicker involvement_start = new DateTimePicker(), involvement_end = new DateTimePicker();
		private Renlabex.Omega.Core.Table tblInvolvement = RelationshipManager.Tables["tblInvolvement"];

		public frmInvolvementEdit() : this(null) { }

		/// <summary>involvementID is the organisation to edit, or null for a new one.</summary>
		public frmInvolvementEdit(string involvementID)
		{
			DialogRows.Build(this, "Organisation Details", 380, "Name:", involvement_name, "Year starts:", involvement_start, "Year ends:", involvement_end).Click += cmdOk_Click;
			if (involvementID == null)
			{
				tblInvolvement.NewRecord();
				involvement_start.Value = new DateTime(DateTime.Today.Year, 1, 1);
				involvement_end.Value = new DateTime(DateTime.Today.Year, 12, 31);
				return;
			}
			tblInvolvement.Query("involvement_id = " + int.Parse(involvementID));
			involvement_name.Text = tblInvolvement.CurrentRow["involvement_name"].ToString();
			if (tblInvolvement.CurrentRow["involvement_start"] != DBNull.Value) involvement_start.Value = (DateTime)tblInvolvement.CurrentRow["involvement_start"];
			if (tblInvolvement.CurrentRow["involvement_end"] != DBNull.Value) involvement_end.Value = (DateTime)tblInvolvement.CurrentRow["involvement_end"];
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			if (involvement_name.Text.Trim() == "")
			{
				MessageBox.Show("Please enter a name for the organisation.", "Organisations", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			tblInvolvement.CurrentRow["involvement_name"] = involvement_name.Text.Trim();
			tblInvolvement.CurrentRow["involvement_start"] = involvement_start.Value.Date;
			tblInvolvement.CurrentRow["involvement_end"] = involvement_end.Value.Date;
			tblInvolvement.Save();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
