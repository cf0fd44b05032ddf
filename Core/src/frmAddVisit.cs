/*
 * Provides a borderless dialog that schedules a pastoral visit or edits an existing one. All three
 * constructors first bind the staff combo. The edit constructor then loads an existing
 * tblPastoralSchedule row and its tblRecord into the form and shows the read-only record_name box.
 * The other two start a new schedule record and show a record search box instead: one presets the
 * person, the other the staff member. OK checks that a person and a staff member are chosen, then
 * copies the controls into the shared schedule table and saves it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega {
	using static Renlabex.Omega.Core.Managers;
    public class frmAddVisit : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.DateTimePicker pastoral_date;
        private Renlabex.Omega.Core.Table tblRecord;

        private Renlabex.Omega.Core.Table tblPastoralSchedule;
        private System.Windows.Forms.TextBox record_name;
        private Renlabex.Omega.Controls.ScreenPanel screenPanel1;
        private System.Windows.Forms.Label label2;
        private Renlabex.Omega.Controls.RecordSearchBox record_id;

        private System.Windows.Forms.TextBox pastoral_exception;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox pastoral_staff_id;

        /// <summary>
        /// Set by the edit constructor and used only to query the schedule row.
        /// </summary>
        string ScheduleID = "";
        string PastoralStaffID = "";
        string RecordID = "";

        public frmAddVisit(string ScheduleId, string RecordId)
        {
            InitializeComponent();
            SetupStaff();
            screenPanel1.ScreenName = "Edit a Scheduled Visit";

            record_name.Visible = true;
            RecordID = RecordId;
            ScheduleID = ScheduleId;

            tblRecord = (Table)RelationshipManager.Tables["tblRecord"];
            tblPastoralSchedule = (Table)RelationshipManager.Tables["tblPastoralSchedule"];
            // The schedule row is pushed into the form before the record row, and both fill the
            // same form's controls.
            tblPastoralSchedule.Query("pastoral_schedule_id = " + ScheduleID);
            tblPastoralSchedule.PopulateControlData(this);

            tblRecord.Query("record_id = " + RecordID);
            tblRecord.PopulateControlData(this);
        }

        /// <summary>
        /// Lists only staff whose hide flag is 0, ordered by name, with a "Please Select" row
        /// added. DisplayMember and ValueMember are set before DataSource so the binding uses them.
        /// </summary>
        void SetupStaff()
        {
            System.Data.DataTable dt = DataManager.Query("SELECT pastoral_staff_id, pastoral_staff_name FROM tblPastoralStaff WHERE pastoral_staff_hide = 0 ORDER BY pastoral_staff_name");
            pastoral_staff_id.DisplayMember = "pastoral_staff_name";
            pastoral_staff_id.ValueMember = "pastoral_staff_id";
            pastoral_staff_id.DataSource = Service.ReturnBlankRowDataTable(dt, "Please Select");
        }

        /// <summary>
        /// New visit for a known person: the search box is preset to RecordId once its search is
        /// configured.
        /// </summary>
        public frmAddVisit(string RecordId, bool noStaff)
        {
            InitializeComponent();
            SetupStaff();
            screenPanel1.ScreenName = "Schedule a Visit";

            record_id.Visible = true;
            XmlNode anode;
            anode = ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch");
            RecordSearch searchFind = new RecordSearch(anode);
            record_id.RecordSearch = searchFind;

            tblPastoralSchedule = (Table)RelationshipManager.Tables["tblPastoralSchedule"];
            tblPastoralSchedule.NewRecord();
            // The hidden exception box is set to "true" for new visits, so that value is present
            // when the controls are gathered on save.
            pastoral_exception.Text = "true";

            record_id.RecordID = RecordId;
        }

        /// <summary>
        /// New visit for a known staff member, with the person chosen through the search box.
        /// </summary>
        public frmAddVisit(string PastoralStaffId)
        {
            InitializeComponent();
            SetupStaff();
            // Must follow SetupStaff, because the combo has to be bound before an item can be
            // selected.
            Renlabex.Omega.Controls.Service.SelectItemInCombo(pastoral_staff_id, PastoralStaffId);
            screenPanel1.ScreenName = "Schedule a Visit";

            record_id.Visible = true;
            PastoralStaffID = PastoralStaffId;

            XmlNode anode;
            anode = ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch");
            RecordSearch searchFind = new RecordSearch(anode);
            record_id.RecordSearch = searchFind;

            tblPastoralSchedule = (Table)RelationshipManager.Tables["tblPastoralSchedule"];
            tblPastoralSchedule.NewRecord();
            pastoral_exception.Text = "true";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code
// Note: The following procedure is required by Windows Form Designer
// It can be modified using Windows Form Designer.  
// Do not modify it using the code editor.
        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.pastoral_staff_id = new System.Windows.Forms.ComboBox();
            this.pastoral_exception = new System.Windows.Forms.TextBox();
            this.record_id = new Renlabex.Omega.Controls.RecordSearchBox();
            this.record_name = new System.Windows.Forms.TextBox();
            this.pastoral_date = new System.Windows.Forms.DateTimePicker();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.screenPanel1 = new Renlabex.Omega.Controls.ScreenPanel();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 20;
            this.label1.Text = "Staff Member:";
            // 
            // pastoral_staff_id
            // 
            this.pastoral_staff_id.Location = new System.Drawing.Point(87, 109);
            this.pastoral_staff_id.Name = "pastoral_staff_id";
            this.pastoral_staff_id.Size = new System.Drawing.Size(176, 21);
            this.pastoral_staff_id.TabIndex = 19;
            // 
            // pastoral_exception
            // 
            this.pastoral_exception.Location = new System.Drawing.Point(10, 151);
            this.pastoral_exception.Name = "pastoral_exception";
            this.pastoral_exception.Size = new System.Drawing.Size(72, 20);
            this.pastoral_exception.TabIndex = 18;
            this.pastoral_exception.Visible = false;
            // 
            // record_id
            // 
            this.record_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_id.Location = new System.Drawing.Point(87, 45);
            this.record_id.Name = "record_id";
            this.record_id.RecordDisplay = null;
            this.record_id.RecordID = null;
            this.record_id.RecordName = null;
            this.record_id.RecordSearch = null;
            this.record_id.Size = new System.Drawing.Size(176, 20);
            this.record_id.TabIndex = 14;
            this.record_id.Visible = false;
            // 
            // record_name
            // 
            this.record_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_name.Enabled = false;
            this.record_name.Location = new System.Drawing.Point(87, 45);
            this.record_name.Name = "record_name";
            this.record_name.Size = new System.Drawing.Size(128, 20);
            this.record_name.TabIndex = 13;
            this.record_name.Visible = false;
            // 
            // pastoral_date
            // 
            this.pastoral_date.Location = new System.Drawing.Point(87, 77);
            this.pastoral_date.Name = "pastoral_date";
            this.pastoral_date.Size = new System.Drawing.Size(128, 20);
            this.pastoral_date.TabIndex = 12;
            // 
            // cmdCancel
            // 
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(188, 151);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "    Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(7, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 23);
            this.label5.TabIndex = 6;
            this.label5.Text = "Date:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Record:";
            // 
            // cmdOK
            // 
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(107, 151);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "    OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 0;
            // 
            // screenPanel1
            // 
            this.screenPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.screenPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.pastoral_staff_id);
            this.screenPanel1.Controls.Add(this.cmdOK);
            this.screenPanel1.Controls.Add(this.pastoral_exception);
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.Controls.Add(this.label5);
            this.screenPanel1.Controls.Add(this.record_id);
            this.screenPanel1.Controls.Add(this.cmdCancel);
            this.screenPanel1.Controls.Add(this.record_name);
            this.screenPanel1.Controls.Add(this.pastoral_date);
            this.screenPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenPanel1.Icon = null;
            this.screenPanel1.Location = new System.Drawing.Point(0, 0);
            this.screenPanel1.Name = "screenPanel1";
            this.screenPanel1.ScreenName = "Untitled Screen";
            this.screenPanel1.Size = new System.Drawing.Size(279, 189);
            this.screenPanel1.TabIndex = 1;
            // 
            // frmAddVisit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(279, 189);
            this.Controls.Add(this.screenPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmAddVisit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmAddSchedule";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
#endregion

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            if (record_id.RecordID == null || record_id.RecordID == "") {
                System.Windows.Forms.MessageBox.Show("You must choose a person to visit!", "Schedule a Visit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // A selected value of "0" is treated as no staff chosen.
            if (pastoral_staff_id.SelectedValue == null || pastoral_staff_id.SelectedValue.ToString() == "0") {
                System.Windows.Forms.MessageBox.Show("You must choose a staff member!", "Schedule a Visit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Saving happens before DialogResult is set, and the dialog closes with OK only after
            // that.
            SaveChanges();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without saving or setting DialogResult.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void SaveChanges()
        {
            // Controls are gathered into the current schedule record before Save, so the table
            // writes what is on screen.
            tblPastoralSchedule.GatherControlData(this);
            tblPastoralSchedule.Save();

        }
    }
}
