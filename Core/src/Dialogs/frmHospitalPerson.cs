/*
 * Adds or edits a hospital entry in one dialog. The constructor either starts a new tblHospital
 * record or queries the single row by its id and copies it into the controls. OK checks that a
 * person is chosen, writes the controls back into the table's CurrentRow and saves. The Table
 * object holds that row between the constructor and OK, so closing with Cancel writes nothing.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;

	/// <summary>
	/// Adds a person to the hospital list, or edits one tblHospital row (hospital, ward, date in,
	/// discharge). Nothing is stored until OK.
	/// </summary>
	public class frmHospitalPerson : Form
	{
		private RecordSearchBox record = new RecordSearchBox();
		private TextBox hospital_name = new TextBox(), hospital_ward = new TextBox();
		private DateTimePicker hospital_date_in = new DateTimePicker(), hospital_date_discharged = new DateTimePicker();
		private CheckBox hospital_discharged = new CheckBox { Text = "Discharged" };
		/// <summary>
		/// This shared table object holds the current row that cmdOk_Click fills and saves.
		/// </summary>
		private Renlabex.Omega.Core.Table tblHospital = RelationshipManager.Tables["tblHospital"];

		public frmHospitalPerson() : this(null) { }

		/// <summary>hospitalID is the tblHospital key of the row to edit, or null for a new one.</summary>
		public frmHospitalPerson(string hospitalID)
		{
			// Controls appear top to bottom in argument order, and the null label lets the
			// Discharged box start at the left margin. Only Build's returned OK button gets the
			// handler, and the form stays open until that handler sets DialogResult.
			DialogRows.Build(this, "Person In Hospital", 420, "Person:", record, "Hospital:", hospital_name, "Ward:", hospital_ward,
				"Date in:", hospital_date_in, null, hospital_discharged, "Date discharged:", hospital_date_discharged).Click += cmdOk_Click;
			record.RecordSearch = new RecordSearch(ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch"));
			// The discharge date can be edited only while Discharged is ticked.
			hospital_discharged.CheckedChanged += delegate { hospital_date_discharged.Enabled = hospital_discharged.Checked; };
			if (hospitalID == null)
			{
				tblHospital.NewRecord();
				// Setting Enabled here is needed because an unticked box never raises
				// CheckedChanged at start-up.
				hospital_date_discharged.Enabled = false;
				return;
			}
			// int.Parse throws on an id that is not a number, before any query runs.
			tblHospital.Query("hospital_id = " + int.Parse(hospitalID));
			LoadRow(tblHospital.CurrentRow);
		}

		private void LoadRow(System.Data.DataRow row)
		{
			record.RecordID = row["record_id"].ToString();
			// When editing, the person is locked, so only the hospital details can change.
			record.Enabled = false;
			hospital_name.Text = row["hospital_name"].ToString();
			hospital_ward.Text = row["hospital_ward"].ToString();
			// A null date leaves the picker on its default value.
			if (row["hospital_date_in"] != DBNull.Value) hospital_date_in.Value = (DateTime)row["hospital_date_in"];
			hospital_discharged.Checked = row["hospital_discharged"] != DBNull.Value && Convert.ToBoolean(row["hospital_discharged"]);
			if (row["hospital_date_discharged"] != DBNull.Value) hospital_date_discharged.Value = (DateTime)row["hospital_date_discharged"];
			hospital_date_discharged.Enabled = hospital_discharged.Checked;
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(record.RecordID))
			{
				MessageBox.Show("Please search for and select the person in hospital.", "Hospital List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			System.Data.DataRow row = tblHospital.CurrentRow;
			row["record_id"] = int.Parse(record.RecordID);
			row["hospital_name"] = hospital_name.Text;
			row["hospital_ward"] = hospital_ward.Text;
			row["hospital_date_in"] = hospital_date_in.Value.Date;
			row["hospital_discharged"] = hospital_discharged.Checked;
			// When Discharged is unticked the stored discharge date is null, whatever the picker
			// shows.
			row["hospital_date_discharged"] = hospital_discharged.Checked ? (object)hospital_date_discharged.Value.Date : DBNull.Value;
			tblHospital.Save();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
