/*
 * Lays out a screen for enrolling people into a period of an organisation and keeps its lists in
 * step. Choosing an organisation fills both period lists and preselects the second newest as the
 * source. Choosing a source period reloads the people from it, all ticked. People found with the
 * search box are added to the same list. Enrol inserts a tblInvolvements row for each ticked
 * person not already enrolled in the target period with the same role, copying that period's start
 * and end dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Screen "EnrolmentsScreen": enrols people in a period of an organisation. The list starts
	/// with those enrolled in the period chosen under "Renew from" (members, or leaders when
	/// EnrolLeaders is set); others are added by search. Enrol writes one tblInvolvements row for
	/// each ticked person not already enrolled in the target period, with that period's dates.
	/// </summary>
	public class frmRenewEnrollment : Form
	{
		public ScreenPanel pnlScreen = new ScreenPanel();
		private ComboBox cmbOrganisation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private ComboBox cmbFrom = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private ComboBox cmbInto = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private CheckedListBox lstPeople = new CheckedListBox { Height = 260, CheckOnClick = true };
		private RecordSearchBox record = new RecordSearchBox();
		private Button cmdAdd = new Button { Text = "Add" }, cmdEnrol = new Button { Text = "Enrol" };
		/// <summary>
		/// Record ids are kept in the same order as lstPeople items, so a checked index finds its
		/// record.
		/// </summary>
		private List<string> recordIDs = new List<string>();
		private bool enrolLeaders;

		public frmRenewEnrollment()
		{
			pnlScreen.ScreenName = "Enrolments";
			pnlScreen.SecurityCode = "Organisations\\Recording";
			pnlScreen.Dock = DockStyle.Fill;
			Controls.Add(pnlScreen);
			// Rows stack downward: each control goes at x 110 with width 300, and top moves on by
			// its height plus 8.
			int top = 50;
			foreach (object[] row in new object[][] { new object[] { "Organisation:", cmbOrganisation }, new object[] { "Renew from:", cmbFrom }, new object[] { "Enrol into:", cmbInto }, new object[] { "People:", lstPeople }, new object[] { "Add person:", record } })
			{
				pnlScreen.Controls.Add(new Label { Text = (string)row[0], Location = new Point(12, top + 3), AutoSize = true });
				Control c = (Control)row[1];
				c.SetBounds(110, top, 300, c.Height);
				pnlScreen.Controls.Add(c);
				top += c.Height + 8;
			}
			// By now top has passed the last row, the search box, so subtracting its height and
			// the gap puts Add beside it.
			cmdAdd.Location = new Point(420, top - record.Height - 8);
			cmdEnrol.Location = new Point(335, top + 4);
			pnlScreen.Controls.Add(cmdAdd);
			pnlScreen.Controls.Add(cmdEnrol);
			record.RecordSearch = new RecordSearch(ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch"));

			cmbOrganisation.DisplayMember = "involvement_name";
			cmbOrganisation.ValueMember = "involvement_id";
			cmbOrganisation.DataSource = DataManager.Query("SELECT involvement_id, involvement_name FROM tblInvolvement ORDER BY involvement_name");
			cmbOrganisation.SelectedIndexChanged += delegate { LoadPeriods(); };
			cmbFrom.SelectedIndexChanged += delegate { LoadPeople(); };
			cmdAdd.Click += cmdAdd_Click;
			cmdEnrol.Click += cmdEnrol_Click;
			// The handlers are attached after the organisation list is bound, so this call loads
			// the first organisation's periods.
			LoadPeriods();
		}

		/// <summary>The organisation whose enrolments are made.</summary>
		public string InvolvementID
		{
			get { return cmbOrganisation.SelectedValue == null ? null : cmbOrganisation.SelectedValue.ToString(); }
			// The id is converted to the column's type so it matches the bound values; long.Parse
			// throws on null or non-numeric input.
			set { cmbOrganisation.SelectedValue = Convert.ChangeType(long.Parse(value), ((DataTable)cmbOrganisation.DataSource).Columns["involvement_id"].DataType); LoadPeriods(); }
		}

		/// <summary>True to renew and enrol leaders, false for members.</summary>
		public bool EnrolLeaders
		{
			get { return enrolLeaders; }
			// Switching role reloads the people, dropping any added by search.
			set { enrolLeaders = value; LoadPeople(); }
		}

		private void LoadPeriods()
		{
			if (InvolvementID == null) return;
			string sql = "SELECT involvement_period_id, period_name, period_start, period_end FROM tblInvolvementPeriod WHERE involvement_id = " + long.Parse(InvolvementID) + " ORDER BY period_end DESC";
			foreach (ComboBox c in new ComboBox[] { cmbFrom, cmbInto })
			{
				c.DisplayMember = "period_name";
				c.ValueMember = "involvement_period_id";
				// Each combo gets its own query result, so choosing a period in one does not move
				// the other.
				c.DataSource = DataManager.Query(sql);
			}
			// With periods newest first, the source defaults to the one before the newest, while
			// the target keeps the first, the newest.
			if (cmbFrom.Items.Count > 1) cmbFrom.SelectedIndex = 1;
			LoadPeople();
		}

		private void LoadPeople()
		{
			// Clearing also drops people added by search, so the two lists stay aligned.
			lstPeople.Items.Clear();
			recordIDs.Clear();
			if (InvolvementID == null || cmbFrom.SelectedValue == null) return;
			foreach (DataRow row in DataManager.Query("SELECT DISTINCT tblRecord.record_id, record_name FROM tblInvolvements INNER JOIN tblRecord ON tblInvolvements.record_id = tblRecord.record_id WHERE involvement_id = "
				+ long.Parse(InvolvementID) + " AND involvement_period = " + Convert.ToInt64(cmbFrom.SelectedValue) + " AND involvement_leader = " + (enrolLeaders ? 1 : 0) + " ORDER BY record_name").Rows)
				AddPerson(row["record_id"].ToString(), row["record_name"].ToString());
		}

		private void AddPerson(string recordID, string name)
		{
			// A person already listed is not added twice; new entries are ticked.
			if (recordIDs.Contains(recordID)) return;
			recordIDs.Add(recordID);
			lstPeople.Items.Add(name, true);
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(record.RecordID)) return;
			AddPerson(record.RecordID, DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + long.Parse(record.RecordID)).ToString());
			// Clears the search box for the next person.
			record.RecordID = null;
		}

		private void cmdEnrol_Click(object sender, EventArgs e)
		{
			// With a DataTable as data source, the selected item is a DataRowView.
			DataRowView period = cmbInto.SelectedItem as DataRowView;
			if (period == null)
			{
				MessageBox.Show("Please choose the period to enrol into.", "Enrolments", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			long involvementID = long.Parse(InvolvementID), periodID = Convert.ToInt64(period["involvement_period_id"]);
			int enrolled = 0;
			foreach (int i in lstPeople.CheckedIndices)
			{
				long recordID = long.Parse(recordIDs[i]);
				// Only the same role counts as already enrolled, so a member can still be enrolled
				// as a leader of the same period.
				if (DataManager.Query("SELECT id FROM tblInvolvements WHERE record_id = " + recordID + " AND involvement_id = " + involvementID + " AND involvement_period = " + periodID + " AND involvement_leader = " + (enrolLeaders ? 1 : 0)).Rows.Count > 0) continue;
				Renlabex.Omega.Core.Table tblInvolvements = RelationshipManager.Tables["tblInvolvements"];
				tblInvolvements.NewRecord();
				tblInvolvements.CurrentRow["involvement_id"] = involvementID;
				tblInvolvements.CurrentRow["record_id"] = recordID;
				tblInvolvements.CurrentRow["involvement_period"] = periodID;
				tblInvolvements.CurrentRow["involvement_start"] = period["period_start"];
				tblInvolvements.CurrentRow["involvement_end"] = period["period_end"];
				tblInvolvements.CurrentRow["involvement_leader"] = enrolLeaders;
				tblInvolvements.Save();
				enrolled++;
			}
			// The screen stays open after enrolling.
			MessageBox.Show(enrolled + " enrolment(s) made.", "Enrolments", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
