/*
 * Collects an exception schedule for one staff member and saves it as a new tblPastoral record.
 * The constructor fills the hidden staff box, wires up the record search, starts a new record on
 * the tblPastoral table and loads the schedule types. OK requires a chosen record before
 * SaveChanges copies the form's controls into that table and saves it. Cancel closes without
 * saving.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmAddSchedule.
	/// </summary>
	public class frmAddSchedule : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.ComboBox cmbSchedule;
		private RecordSearchBox record_id;
		private Label label1;
		private Label label2;
		private TextBox pastoral_staff_id;
		private ComboBox pastoral_schedule_type_id;
		private ScreenPanel screenPanel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Table tblPastoral;

		private string PastoralStaff = "";
		public frmAddSchedule(string pastoralStaff)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// pastoralStaff must not be null, since ToString is called on it next; the hidden text
			// box keeps the value among the form's controls that SaveChanges hands to
			// GatherControlData.
			PastoralStaff = pastoralStaff;

			pastoral_staff_id.Text = PastoralStaff.ToString();

			XmlNode node = ModuleInventory.Node.ReturnNode("RecordSearch","GeneralSearch");
			RecordSearch r = new RecordSearch(node);
			record_id.RecordSearch = r;
			
			tblPastoral = RelationshipManager.Tables["tblPastoral"];
			tblPastoral.NewRecord();

			loadScheduleData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pastoral_schedule_type_id = new System.Windows.Forms.ComboBox();
			this.pastoral_staff_id = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.record_id = new Renlabex.Omega.Controls.RecordSearchBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmbSchedule = new System.Windows.Forms.ComboBox();
			this.screenPanel1 = new Renlabex.Omega.Controls.ScreenPanel();
			this.screenPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pastoral_schedule_type_id
			// 
			this.pastoral_schedule_type_id.Location = new System.Drawing.Point(81, 77);
			this.pastoral_schedule_type_id.Name = "pastoral_schedule_type_id";
			this.pastoral_schedule_type_id.Size = new System.Drawing.Size(168, 21);
			this.pastoral_schedule_type_id.TabIndex = 15;
			// 
			// pastoral_staff_id
			// 
			this.pastoral_staff_id.Location = new System.Drawing.Point(14, 117);
			this.pastoral_staff_id.Name = "pastoral_staff_id";
			this.pastoral_staff_id.Size = new System.Drawing.Size(56, 20);
			this.pastoral_staff_id.TabIndex = 14;
			this.pastoral_staff_id.Visible = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(11, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 23);
			this.label2.TabIndex = 13;
			this.label2.Text = "Schedule";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(11, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 23);
			this.label1.TabIndex = 12;
			this.label1.Text = "Record";
			// 
			// record_id
			// 
			this.record_id.Location = new System.Drawing.Point(81, 45);
			this.record_id.Name = "record_id";
			this.record_id.RecordDisplay = null;
			this.record_id.RecordID = null;
			this.record_id.RecordName = null;
			this.record_id.RecordSearch = null;
			this.record_id.Size = new System.Drawing.Size(168, 20);
			this.record_id.TabIndex = 10;
			// 
			// cmdCancel
			// 
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(178, 120);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "    Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(97, 120);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "    OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmbSchedule
			// 
			this.cmbSchedule.Location = new System.Drawing.Point(12, 12);
			this.cmbSchedule.Name = "cmbSchedule";
			this.cmbSchedule.Size = new System.Drawing.Size(121, 21);
			this.cmbSchedule.TabIndex = 0;
			// 
			// screenPanel1
			// 
			this.screenPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.screenPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.screenPanel1.Controls.Add(this.pastoral_staff_id);
			this.screenPanel1.Controls.Add(this.pastoral_schedule_type_id);
			this.screenPanel1.Controls.Add(this.record_id);
			this.screenPanel1.Controls.Add(this.cmdOK);
			this.screenPanel1.Controls.Add(this.label2);
			this.screenPanel1.Controls.Add(this.cmdCancel);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.screenPanel1.Icon = null;
			this.screenPanel1.Location = new System.Drawing.Point(0, 0);
			this.screenPanel1.Name = "screenPanel1";
			this.screenPanel1.ScreenName = "Add a Schedule Exception";
			this.screenPanel1.Size = new System.Drawing.Size(272, 156);
			this.screenPanel1.TabIndex = 1;
			// 
			// frmAddSchedule
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 156);
			this.Controls.Add(this.screenPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmAddSchedule";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmAddSchedule";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		
		private void loadScheduleData()
		{
			// Types come back ordered by year, then months, weeks and days; the combo shows each
			// type's name and uses its id as the value.
			System.Data.DataTable scheduleTypes = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT * FROM tblPastoralScheduleTypes ORDER BY pastoral_schedule_type_year, pastoral_schedule_type_months, pastoral_schedule_type_weeks, pastoral_schedule_type_days ");
			
			pastoral_schedule_type_id.DataSource = scheduleTypes;
			pastoral_schedule_type_id.DisplayMember = "pastoral_schedule_type_name";
			pastoral_schedule_type_id.ValueMember = "pastoral_schedule_type_id";
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// A null or empty RecordID means no person was picked, so the warning returns early
			// and leaves the dialog open.
			if (record_id.RecordID == null || record_id.RecordID == "")
			{
				MessageBox.Show("You must choose a person to setup an exception schedule!","Add Exception",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// If SaveChanges throws, DialogResult stays unset and the form stays open, because the
			// two lines after it are never reached.
			SaveChanges();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void SaveChanges()
		{
			tblPastoral.GatherControlData(this);
			tblPastoral.Save();
		}
	}
}
