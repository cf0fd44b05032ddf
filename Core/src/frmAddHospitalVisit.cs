/*
 * Records a hospital visit for one record in a modal dialog. The constructor stores the record
 * number, hospital and ward, then fills the staff list from tblPastoralStaff with a "Please
 * Select" row added. Choosing a staff member looks up their initials into staff_initials. OK needs
 * a real staff choice, then inserts a tblPastoralNotes row flagged as a hospital visit, sets the
 * record's last-visit date in tblRecord and closes the dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmAddHospitalVisit : Renlabex.Omega.Controls.OmegaBaseForm
	{
		private Button cmdOk;
		private Button cmdCancel;
		private ComboBox pastoral_staff_id;
		private Label label2;
		private Label label3;
		private DateTimePicker pastoral_visited_date;
		private Label label4;
		private TextBox pastoral_note;
		private string recordID;
		private string hospital;
		private string ward;
		private string staff_initials;
		private System.ComponentModel.Container components = null;

		public frmAddHospitalVisit(string RecordNumber, string Hospital, string Ward)
		{
			InitializeComponent();
			recordID = RecordNumber;
			hospital = Hospital;
			ward = Ward;
			// loadStaff must follow InitializeComponent, because it binds to the combo box created
			// there.
			loadStaff();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label4 = new System.Windows.Forms.Label();
			this.pastoral_note = new System.Windows.Forms.TextBox();
			this.pastoral_staff_id = new System.Windows.Forms.ComboBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.pastoral_visited_date = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.label4);
			this.screenPanel1.Controls.Add(this.pastoral_staff_id);
			this.screenPanel1.Controls.Add(this.pastoral_note);
			this.screenPanel1.Controls.Add(this.pastoral_visited_date);
			this.screenPanel1.Controls.Add(this.label3);
			this.screenPanel1.Controls.Add(this.label2);
			this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.hospital_shadow_24;
			this.screenPanel1.ScreenName = "Record a Hospital Visit";
			this.screenPanel1.Size = new System.Drawing.Size(437, 212);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Controls.Add(this.cmdOk);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 212);
			this.pnlButtonBar.Size = new System.Drawing.Size(437, 50);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 113);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 23);
			this.label4.TabIndex = 6;
			this.label4.Text = "Notes";
			// 
			// pastoral_note
			// 
			this.pastoral_note.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pastoral_note.Location = new System.Drawing.Point(64, 113);
			this.pastoral_note.Multiline = true;
			this.pastoral_note.Name = "pastoral_note";
			this.pastoral_note.Size = new System.Drawing.Size(352, 80);
			this.pastoral_note.TabIndex = 5;
			// 
			// pastoral_staff_id
			// 
			this.pastoral_staff_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pastoral_staff_id.Location = new System.Drawing.Point(64, 49);
			this.pastoral_staff_id.Name = "pastoral_staff_id";
			this.pastoral_staff_id.Size = new System.Drawing.Size(160, 21);
			this.pastoral_staff_id.TabIndex = 3;
			this.pastoral_staff_id.SelectedValueChanged += new System.EventHandler(this.pastoral_staff_id_SelectedValueChanged);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(337, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 28);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "    &Cancel";
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdOk.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOk.Location = new System.Drawing.Point(243, 10);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(88, 28);
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "    &OK";
			this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
			
			// 
			// pastoral_visited_date
			// 
			this.pastoral_visited_date.Location = new System.Drawing.Point(64, 81);
			this.pastoral_visited_date.Name = "pastoral_visited_date";
			this.pastoral_visited_date.Size = new System.Drawing.Size(160, 20);
			this.pastoral_visited_date.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 85);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Date";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 23);
			this.label3.TabIndex = 1;
			this.label3.Text = "Staff";
			// 
			// frmAddHospitalVisit
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(437, 262);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddHospitalVisit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Record a Hospital Visit";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		// Populate the Staff ComboBox
		private void loadStaff()
		{
			// Only staff whose pastoral_staff_hide is 0 are listed, in name order.
			DataTable dtCategory = DataManager.Query("SELECT * FROM tblPastoralStaff WHERE pastoral_staff_hide = 0 ORDER BY pastoral_staff_name");
			pastoral_staff_id.DisplayMember = "pastoral_staff_name";
			pastoral_staff_id.ValueMember = "pastoral_staff_id";
			// DisplayMember and ValueMember are set before DataSource, so the list shows names and
			// yields ids as soon as it binds.
			pastoral_staff_id.DataSource = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable(dtCategory, "Please Select");
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			// A value of "0" counts as no staff chosen, and the dialog stays open for another try.
			if(pastoral_staff_id.SelectedValue.ToString() == "0")
			{
				MessageBox.Show("You must select a staff member!", "Add Hospital Visit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				// Initials come from the last selection handler, or are stored as empty text if it
				// never set them.
				DataManager.Execute("INSERT INTO tblPastoralNotes ( record_id, pastoral_staff_id, pastoral_note, pastoral_visited_date, hospital_visit, hospital_name, hospital_ward, pastoral_staff_initials) VALUES( " + recordID + " ," + pastoral_staff_id.SelectedValue.ToString() + ", " + DataManager.ReturnValueAsString(pastoral_note.Text, SqlType.Text) + ", '" + pastoral_visited_date.Value.ToShortDateString() + "', " + DataManager.ReturnValueAsString(true, SqlType.Boolean) + ", " + DataManager.ReturnValueAsString(hospital ?? "", SqlType.Text) + ", " + DataManager.ReturnValueAsString(ward ?? "", SqlType.Text) + ", " + DataManager.ReturnValueAsString(staff_initials ?? "", SqlType.Text) + ") ");
				// Update the visited date
				DataManager.Execute("UPDATE tblRecord SET record_dolv = '" + pastoral_visited_date.Value.ToShortDateString() + "' WHERE record_id = " + recordID);
				// The dialog closes only after both statements have run.
				this.Close();
			}
		}

		private void pastoral_staff_id_SelectedValueChanged(object sender, EventArgs e)
		{
			// Initials are fetched only for a real selection, so choosing "0" keeps the earlier
			// value in staff_initials.
			if(!(pastoral_staff_id.SelectedValue == null) && pastoral_staff_id.SelectedValue.ToString() != "0")
			staff_initials = DataManager.ReturnValue("SELECT pastoral_staff_initials FROM tblPastoralStaff WHERE pastoral_staff_id = " + pastoral_staff_id.SelectedValue).ToString();
		}


	}
}
