/*
 * Shows one record with its linked members as a ticked list, lets the user enter a visit date,
 * staff member, per-person notes and an Out flag, and writes the visit to the database on Save. A
 * caller fills lstPeople through loadRecordNoStaff or loadVisitRecord. Each grid row carries the
 * record id as its Value, the tick in its visit cell, its note in Data2 and "Out" in Data3, and
 * the selection, note and checkbox handlers move these values between the row and the editors. For
 * every ticked row, Save inserts a note, advances record_dolv and, when a schedule was loaded,
 * closes that entry and marks or creates the next upcoming one through GetNextVisit. The Change
 * Frequency group inserts tblPastoral rows, and GetNextVisit reads the newest one as the frequency
 * for that record and staff member.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using Renlabex.Controls;


namespace Renlabex.Omega
{
	/// <summary>
	/// Summary description for Visit.
	/// </summary>
	public class Visit : System.Windows.Forms.UserControl
	{
        private Panel panel1;
        private GroupBox grpNotes;
        private CheckBox chkOut;
        private TextBox pastoral_note;
        private RenlabexGrid lstPeople;
        private Label label1;
        private DateTimePicker pastoral_date;
        private ComboBox pastoral_schedule_type_id;
        private Button cmdChange;
        /// <summary>
        /// Id of the loaded record in IdLiteral form; loadFamilyMembers ticks the member whose id
        /// text equals it.
        /// </summary>
        private String recordId;
        private ComboBox pastoral_staff_id;
        private Label label3;
        /// <summary>
        /// Staff member of the loaded schedule, null after loadRecordNoStaff; used by Save's
        /// schedule queries and by GetNextVisit, which overwrites it with its IdLiteral form.
        /// </summary>
        private String staffId;
        private TextBox pastoral_staff_initials;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlInitials;
        private Renlabex.Controls.GroupBoxArea grpVisit;
        private Renlabex.Controls.GroupBoxArea grpFrequency;
        /// <summary>
        /// Weekday names filled by GetAvailableDays and read by CheckDay; null until GetNextVisit
        /// first calls GetAvailableDays.
        /// </summary>
        private ArrayList AvailableDays;

		/// <summary>
		/// "" means no schedule is loaded, and Save then skips its schedule updates.
		/// </summary>
		private String scheduleId = "";
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// setup runs database queries; any exception it throws is swallowed, so the control is
		/// still constructed, with only the steps setup finished before the failure in effect.
		/// </summary>
		public Visit()
		{

            InitializeComponent();
            

            try
            {
                setup();
            }
            catch (Exception ex)
            {
            }
		}

        /// <summary>
        /// Loads a record with no schedule or staff. scheduleId becomes "" and staffId null, so
        /// Save skips its schedule queries. A non-numeric id throws in IdLiteral before any field
        /// changes.
        /// </summary>
        public void loadRecordNoStaff(string recordID)
        {
            recordId = IdLiteral(recordID);
            scheduleId = "";
            staffId = null;
            loadFamily(recordId);
        }

        /// <summary>
        /// All three ids pass through IdLiteral, so a non-numeric one throws; if the second or
        /// third throws, the earlier fields have already been replaced. After the grid is filled,
        /// the staff combo is set to staffId.
        /// </summary>
        public void loadVisitRecord(string recordID, String pastoralScheduleID, String staffID)
        {
            recordId = IdLiteral(recordID);
            scheduleId = IdLiteral(pastoralScheduleID);
            staffId = IdLiteral(staffID);
            loadFamilyAndMembers(recordId, scheduleId);
            Renlabex.Omega.Controls.Service.SelectItemInCombo(pastoral_staff_id, staffId);
        }

        /// <summary>
        /// Normalises an id to the plain decimal text of a 64-bit integer, so it can be placed in
        /// SQL text and compared with ToString() of numeric columns. NumberStyles.Integer allows
        /// surrounding whitespace and a leading sign: " 007 " becomes "7", and "-5" stays "-5".
        /// Non-numeric text throws FormatException, out-of-range text throws OverflowException, and
        /// null throws ArgumentNullException.
        /// </summary>
        private static String IdLiteral(String id)
        {
            return Int64.Parse(id, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture)
                .ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Clone copies only the columns. The placeholder row, with 0 in the first column and
        /// "Please Select" in the second, is added first, and every original row is imported after
        /// it. cmdChange_Click treats the value 0 as no choice.
        /// </summary>
        private DataTable AddBlankRow(DataTable data)
        {
            DataTable temp = data.Clone();
            DataRow row = temp.NewRow();
            row[0] = 0;
            row[1] = "Please Select";
            temp.Rows.Add(row);

            foreach (DataRow r in data.Rows)
            {
                temp.ImportRow(r);
            }


            return temp;
        }

        /// <summary>
        /// Runs once from the constructor. The visit column is a checkbox and the only editable
        /// column; its EditFinished re-runs the row-selected logic.
        /// </summary>
        private void setup()
        {
            RenlabexGridColumn column = lstPeople.Columns.NewColumn("visit", "Visit", RenlabexGridCellBehaviourType.CheckBox);
            RenlabexGridCellBehaviourCheckBox check = column.ColumnBehaviour as RenlabexGridCellBehaviourCheckBox;
            check.EditFinished += new EventHandler(checkBox_EditFinished);
            lstPeople.Columns.NewColumn("record_name", "Name");
            lstPeople.ColumnWidths = "80,100%";

            RenlabexGridBehaviourStandard behaviour = lstPeople.Behaviour as RenlabexGridBehaviourStandard;
            behaviour.AllowColumnEdit("visit");

            DataTable serviceTypes = Core.Managers.DataManager.Query("SELECT pastoral_schedule_type_id, pastoral_schedule_type_name FROM tblPastoralScheduleTypes");
            pastoral_schedule_type_id.DisplayMember = "pastoral_schedule_type_name";
            pastoral_schedule_type_id.ValueMember = "pastoral_schedule_type_id";
            // With the placeholder row first, no real frequency is preselected.
            pastoral_schedule_type_id.DataSource = AddBlankRow(serviceTypes);

            DataTable staff = Core.Managers.DataManager.Query("SELECT pastoral_staff_id, pastoral_staff_name FROM tblPastoralStaff WHERE pastoral_staff_hide = " + Core.Managers.DataManager.ReturnValueAsString(false, Core.SqlType.Bit) + " ORDER BY pastoral_staff_name");
            pastoral_staff_id.DisplayMember = "pastoral_staff_name";
            pastoral_staff_id.ValueMember = "pastoral_staff_id";
            pastoral_staff_id.DataSource = staff;
            // "Other" with id "0" is appended after binding. Choosing it clears the initials box
            // and shows it, so initials can be typed by hand.
            DataRow tmp = staff.NewRow();
            tmp["pastoral_staff_name"] = "Other";
            tmp["pastoral_staff_id"] = "0";
            staff.Rows.Add(tmp);

 


            // Until a record is loaded, the visit and frequency groups stay disabled and the notes
            // stay hidden.
            chkOut.Checked = false;
			grpNotes.Visible = false;
            grpVisit.Enabled = false;
            grpFrequency.Enabled = false;

        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Visit));
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpFrequency = new Renlabex.Controls.GroupBoxArea();
            this.cmdChange = new System.Windows.Forms.Button();
            this.pastoral_schedule_type_id = new System.Windows.Forms.ComboBox();
            this.grpVisit = new Renlabex.Controls.GroupBoxArea();
            this.pnlInitials = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pastoral_staff_initials = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pastoral_staff_id = new System.Windows.Forms.ComboBox();
            this.pastoral_date = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.chkOut = new System.Windows.Forms.CheckBox();
            this.grpNotes = new System.Windows.Forms.GroupBox();
            this.pastoral_note = new System.Windows.Forms.TextBox();
            this.lstPeople = new Renlabex.Controls.RenlabexGrid();
            this.panel1.SuspendLayout();
            this.grpFrequency.SuspendLayout();
            this.grpVisit.SuspendLayout();
            this.pnlInitials.SuspendLayout();
            this.grpNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpFrequency);
            this.panel1.Controls.Add(this.grpVisit);
            this.panel1.Controls.Add(this.grpNotes);
            this.panel1.Controls.Add(this.lstPeople);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 432);
            this.panel1.TabIndex = 0;
            // 
            // grpFrequency
            // 
            this.grpFrequency.BackColor = System.Drawing.Color.White;
            this.grpFrequency.BarColor = System.Drawing.Color.DarkRed;
            this.grpFrequency.Controls.Add(this.cmdChange);
            this.grpFrequency.Controls.Add(this.pastoral_schedule_type_id);
            this.grpFrequency.DisabledBarColor = System.Drawing.Color.Transparent;
            this.grpFrequency.Highlighted = false;
            this.grpFrequency.Location = new System.Drawing.Point(0, 248);
            this.grpFrequency.Name = "grpFrequency";
            this.grpFrequency.Size = new System.Drawing.Size(264, 74);
            this.grpFrequency.TabIndex = 5;
            this.grpFrequency.Title = "Change Frequency";
            this.grpFrequency.TitleColor = System.Drawing.Color.White;
            this.grpFrequency.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdChange
            // 
            this.cmdChange.BackColor = System.Drawing.Color.Khaki;
            this.cmdChange.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdChange.Image = global::Renlabex.Omega.Properties.Resources.replace2;
            this.cmdChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdChange.Location = new System.Drawing.Point(175, 34);
            this.cmdChange.Name = "cmdChange";
            this.cmdChange.Size = new System.Drawing.Size(78, 23);
            this.cmdChange.TabIndex = 4;
            this.cmdChange.Text = "    Change";
            this.cmdChange.UseVisualStyleBackColor = false;
            this.cmdChange.Click += new System.EventHandler(this.cmdChange_Click);
            // 
            // pastoral_schedule_type_id
            // 
            this.pastoral_schedule_type_id.Location = new System.Drawing.Point(13, 36);
            this.pastoral_schedule_type_id.Name = "pastoral_schedule_type_id";
            this.pastoral_schedule_type_id.Size = new System.Drawing.Size(148, 21);
            this.pastoral_schedule_type_id.TabIndex = 3;
            // 
            // grpVisit
            // 
            this.grpVisit.BackColor = System.Drawing.Color.White;
            this.grpVisit.BarColor = System.Drawing.Color.DarkRed;
            this.grpVisit.Controls.Add(this.pnlInitials);
            this.grpVisit.Controls.Add(this.pastoral_date);
            this.grpVisit.Controls.Add(this.label3);
            this.grpVisit.Controls.Add(this.chkOut);
            this.grpVisit.Controls.Add(this.pastoral_staff_id);
            this.grpVisit.Controls.Add(this.label1);
            this.grpVisit.DisabledBarColor = System.Drawing.Color.Transparent;
            this.grpVisit.Highlighted = false;
            this.grpVisit.Location = new System.Drawing.Point(0, 131);
            this.grpVisit.Name = "grpVisit";
            this.grpVisit.Size = new System.Drawing.Size(264, 111);
            this.grpVisit.TabIndex = 4;
            this.grpVisit.Title = "Visit Details";
            this.grpVisit.TitleColor = System.Drawing.Color.White;
            this.grpVisit.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // pnlInitials
            // 
            this.pnlInitials.Controls.Add(this.label4);
            this.pnlInitials.Controls.Add(this.pastoral_staff_initials);
            this.pnlInitials.Location = new System.Drawing.Point(197, 32);
            this.pnlInitials.Name = "pnlInitials";
            this.pnlInitials.Size = new System.Drawing.Size(56, 48);
            this.pnlInitials.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "Initials";
            // 
            // pastoral_staff_initials
            // 
            this.pastoral_staff_initials.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pastoral_staff_initials.Location = new System.Drawing.Point(8, 24);
            this.pastoral_staff_initials.Name = "pastoral_staff_initials";
            this.pastoral_staff_initials.Size = new System.Drawing.Size(40, 20);
            this.pastoral_staff_initials.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "Staff:";
            // 
            // pastoral_staff_id
            // 
            this.pastoral_staff_id.Location = new System.Drawing.Point(69, 56);
            this.pastoral_staff_id.Name = "pastoral_staff_id";
            this.pastoral_staff_id.Size = new System.Drawing.Size(121, 21);
            this.pastoral_staff_id.TabIndex = 2;
            this.pastoral_staff_id.SelectedValueChanged += new System.EventHandler(this.pastoral_staff_id_SelectedValueChanged);
            // 
            // pastoral_date
            // 
            this.pastoral_date.Location = new System.Drawing.Point(69, 24);
            this.pastoral_date.Name = "pastoral_date";
            this.pastoral_date.Size = new System.Drawing.Size(120, 20);
            this.pastoral_date.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Visit Date:";
            // 
            // chkOut
            // 
            this.chkOut.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkOut.Location = new System.Drawing.Point(8, 79);
            this.chkOut.Name = "chkOut";
            this.chkOut.Size = new System.Drawing.Size(64, 24);
            this.chkOut.TabIndex = 0;
            this.chkOut.Text = "Out";
            this.chkOut.CheckStateChanged += new System.EventHandler(this.chkOut_CheckStateChanged);
            // 
            // grpNotes
            // 
            this.grpNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpNotes.Controls.Add(this.pastoral_note);
            this.grpNotes.Location = new System.Drawing.Point(0, 328);
            this.grpNotes.Name = "grpNotes";
            this.grpNotes.Size = new System.Drawing.Size(264, 88);
            this.grpNotes.TabIndex = 1;
            this.grpNotes.TabStop = false;
            this.grpNotes.Text = "Notes";
            // 
            // pastoral_note
            // 
            this.pastoral_note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pastoral_note.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pastoral_note.Location = new System.Drawing.Point(8, 24);
            this.pastoral_note.Multiline = true;
            this.pastoral_note.Name = "pastoral_note";
            this.pastoral_note.Size = new System.Drawing.Size(248, 48);
            this.pastoral_note.TabIndex = 1;
            this.pastoral_note.Leave += new System.EventHandler(this.pastoral_note_Leave);
            // 
            // lstPeople
            // 
            this.lstPeople.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstPeople.AutoScroll = true;
            this.lstPeople.BackColor = System.Drawing.Color.White;
            this.lstPeople.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstPeople.BorderWidth = 1;
            this.lstPeople.DefaultColumnWidth = 100;
            this.lstPeople.DefaultRowHeight = 18;
            this.lstPeople.FireEvents = true;
            this.lstPeople.GridBehaviour = null;
            this.lstPeople.HeadingHeight = 18;
            this.lstPeople.Location = new System.Drawing.Point(0, 0);
            this.lstPeople.Name = "lstPeople";
            this.lstPeople.PrintColumnWidths = "";
            this.lstPeople.PrintLandscape = false;
            this.lstPeople.PrintTitle = "Untitled";
            this.lstPeople.SelectedIndex = -1;
            this.lstPeople.SelectedValue = null;
            this.lstPeople.Size = new System.Drawing.Size(264, 125);
            this.lstPeople.SortColumn = null;
            this.lstPeople.SortDirection = false;
            this.lstPeople.TabIndex = 0;
            this.lstPeople.VScrollPosition = 0;
            this.lstPeople.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstPeople_RowSelected);
            // 
            // Visit
            // 
            this.Controls.Add(this.panel1);
            this.Name = "Visit";
            this.Size = new System.Drawing.Size(264, 416);
            this.panel1.ResumeLayout(false);
            this.grpFrequency.ResumeLayout(false);
            this.grpVisit.ResumeLayout(false);
            this.pnlInitials.ResumeLayout(false);
            this.pnlInitials.PerformLayout();
            this.grpNotes.ResumeLayout(false);
            this.grpNotes.PerformLayout();
            this.ResumeLayout(false);

        }

		#region Default
        /// <summary>
        /// Fills the grid for loadRecordNoStaff. If RecordID matches record_type 3, it is listed
        /// first and ticked, and its members follow. Otherwise its rel_id 3 link is followed: with
        /// no link the person is listed alone; with a link, the linked record is listed unticked
        /// and its members follow. Only the first link row is used.
        /// </summary>
        private void loadFamily(string RecordID)
        {
            DataTable familydata = new DataTable();
            // Clearing first keeps rows from an earlier load out of this list.
            lstPeople.Rows.Clear();

            familydata = Core.Managers.DataManager.Query(" SELECT tblRecord.record_name, tblRecord.record_id " +
                " FROM tblRecord WHERE record_id = " + RecordID + " AND record_type = 3");

            if (familydata.Rows.Count != 0)
            {
                RenlabexGridRow row = lstPeople.Rows.NewRow();
                row.Value = familydata.Rows[0]["record_id"].ToString();
                row["record_name"].Value = familydata.Rows[0]["record_name"].ToString();
                row["visit"].Value = "true";
                // The members are the records whose rel_data_b equals this record;
                // loadFamilyMembers also enables the visit group.
                loadFamilyMembers(RecordID);
            }
            else
            {
                familydata = Core.Managers.DataManager.Query("SELECT tblRelData.rel_data_b, tblRecord.record_name " +
                    " FROM tblRelData INNER JOIN tblRecord ON tblRelData.rel_data_b = tblRecord.record_id " +
                    " WHERE tblRelData.rel_data_a = " + RecordID + " AND tblRelData.rel_id = 3");
                if (familydata.Rows.Count == 0)
                {
                    // A person with no family link is listed alone and ticked.
                    RenlabexGridRow single = lstPeople.Rows.NewRow();
                    single.Value = RecordID;
                    // The name is looked up separately because the link query returned no row to
                    // read it from.
                    single["record_name"].Value = Core.Managers.DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + RecordID).ToString();
                    single["visit"].Value = "true";
                    grpFrequency.Enabled = false;
                    grpVisit.Enabled = true;
                    grpNotes.Visible = false;
                    lstPeople.Invalidate();
                    return;
                }
                    

                RenlabexGridRow row = lstPeople.Rows.NewRow();
                row.Value = familydata.Rows[0]["rel_data_b"].ToString();
                row["record_name"].Value = familydata.Rows[0]["record_name"].ToString();
                // The linked record starts unticked; in loadFamilyMembers only the loaded person
                // is ticked.
                row["visit"].Value = "false";

                loadFamilyMembers(familydata.Rows[0]["rel_data_b"].ToString());
            }
            lstPeople.Invalidate();
        }

        /// <summary>
        /// Adds one row per record linked to FamilyID and ticks the row whose id text equals the
        /// recordId field. The text comparison matches because recordId went through IdLiteral: a
        /// load with "007" stores "7", and a numeric rel_data_a of 7 prints as "7". It ends with
        /// the visit group enabled, frequency disabled and notes hidden until a row is chosen.
        /// </summary>
        private void loadFamilyMembers(string FamilyID)
        {
            DataTable members = Core.Managers.DataManager.Query("SELECT record_name, rel_data_a FROM tblRelData INNER JOIN tblRecord" +
                " ON tblRelData.rel_data_a = tblRecord.record_id " + 
                " WHERE tblRelData.rel_data_b = " + FamilyID);

            foreach (DataRow r in members.Rows)
            {
                RenlabexGridRow row = lstPeople.Rows.NewRow();
                row.Value = r["rel_data_a"].ToString();
                row["record_name"].Value = r["record_name"].ToString();
                if (r["rel_data_a"].ToString() == recordId) row["visit"].Value = "true";
                else row["visit"].Value = "false";
            }

            grpFrequency.Enabled = false;
            grpVisit.Enabled = true;
            grpNotes.Visible = false;
        }

        #endregion

        /// <summary>
        /// Fills the grid for loadVisitRecord. The first query matches when the schedule's
        /// record_id appears as rel_data_b in tblRelData. That record is then ticked, and its
        /// members are ticked when their pastoral_type_id equals its own. Otherwise the loaded
        /// record's pastoral_type_id becomes the value to match, its rel_id 3 link gives the head
        /// record, and the head and its members are ticked by the same type match.
        /// </summary>
        private void loadFamilyAndMembers(string RecordID, String ScheduleID)
        {
            DataTable familydata = new DataTable();
            lstPeople.Rows.Clear();
            String pastoralTypeID = "";

            familydata = Core.Managers.DataManager.Query(" SELECT tblPastoralSchedule.record_id, tblPastoralSchedule.pastoral_schedule_id, tblRecord.record_name, tblRecord.pastoral_type_id " +
                " FROM tblRelData INNER JOIN tblPastoralSchedule ON tblRelData.rel_data_b = tblPastoralSchedule.record_id" +
                " INNER JOIN  tblRecord ON tblRelData.rel_data_b = tblRecord.record_id " +
                " WHERE tblPastoralSchedule.pastoral_schedule_id = " + ScheduleID);

            // The joins can return the record once per matching tblRelData row; only Rows[0] is
            // used.
            if (familydata.Rows.Count != 0)
            {
                pastoralTypeID = familydata.Rows[0]["pastoral_type_id"].ToString();
                RenlabexGridRow row = lstPeople.Rows.NewRow();
                row.Value = familydata.Rows[0]["record_id"].ToString();
                row["record_name"].Value = familydata.Rows[0]["record_name"].ToString();
                row["visit"].Value = "true";
                loadTypeMembers(familydata.Rows[0]["record_id"].ToString(), pastoralTypeID);
            }
            else
            {
                pastoralTypeID = Core.Managers.DataManager.ReturnValue("SELECT pastoral_type_id FROM tblRecord WHERE record_id = " + RecordID).ToString();

                // Rows[0] is read below with no count check, so an empty result throws out of this
                // method.
                familydata = Core.Managers.DataManager.Query("SELECT tblRelData.rel_data_b, tblPastoralSchedule.pastoral_schedule_id, tblRecord.record_name, tblRecord.pastoral_type_id " +
                    " FROM tblRelData INNER JOIN tblPastoralSchedule ON tblRelData.rel_data_a = tblPastoralSchedule.record_id " +
                    " INNER JOIN tblRecord ON tblRelData.rel_data_b = tblRecord.record_id " +
                    " WHERE tblPastoralSchedule.pastoral_schedule_id = " + ScheduleID + " AND tblRelData.rel_id = 3");


                RenlabexGridRow row = lstPeople.Rows.NewRow();
                row.Value = familydata.Rows[0]["rel_data_b"].ToString();
                row["record_name"].Value = familydata.Rows[0]["record_name"].ToString();
                // Type text is compared: a null column prints as "", so it matches only another
                // null type.
                if (pastoralTypeID == familydata.Rows[0]["pastoral_type_id"].ToString()) row["visit"].Value = "true";
                else row["visit"].Value = "false";
                loadTypeMembers(familydata.Rows[0]["rel_data_b"].ToString(), pastoralTypeID);
            }


            
        }



        /// <summary>
        /// Adds every record whose rel_data_a link points at FamilyID and ticks those whose
        /// pastoral_type_id text equals Type. It then repaints and enables only the visit group.
        /// </summary>
        private void loadTypeMembers(string FamilyID, String Type)
        {
            DataTable members = Core.Managers.DataManager.Query("SELECT tblRecord.record_id, tblRecord.record_name, tblRecord.pastoral_type_id " +
                " FROM tblRecord INNER JOIN tblRelData ON tblRecord.record_id = tblRelData.rel_data_a " +
                " WHERE tblRelData.rel_data_b = " + FamilyID);

            foreach (DataRow r in members.Rows)
            {

                RenlabexGridRow row = lstPeople.Rows.NewRow();
                row.Value = r["record_id"].ToString();
                row["record_name"].Value = r["record_name"].ToString();
                if (r["pastoral_type_id"].ToString() == Type) row["visit"].Value = "true";
                else row["visit"].Value = "false";
            }
            lstPeople.Invalidate();
            grpFrequency.Enabled = false;
            grpVisit.Enabled = true;
            grpNotes.Visible = false;

        }

    
		
		/// <summary>
		/// 
		/// Changes the visiting schedule type for an individaul member or family unit
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdChange_Click(object sender, System.EventArgs e)
		{
			if (lstPeople.SelectedIndex == -1) return;
            // The value 0 is the placeholder row from AddBlankRow.
            if (pastoral_schedule_type_id.SelectedValue.ToString() == "0")
            {
                Prompt.Alert("Please select a frequency from the drop down list.", "Omega.NET");
            }
            else
            {
                if (MessageBox.Show("Are you sure you wish to change frequency for " + lstPeople.SelectedRow["record_name"].Value.ToString() + " to " + pastoral_schedule_type_id.Text + " ?", "Omega.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    // Each change adds a row instead of updating one. GetNextVisit reads the row
                    // with the highest pastoral_id for the record and staff member, so the latest
                    // change wins. The staff id written is the one in the staff combo now.
                    Core.Managers.DataManager.Execute(
                        "INSERT INTO tblPastoral (record_id, pastoral_staff_id, pastoral_schedule_type_id) VALUES(" +
                        lstPeople.SelectedRow.Value.ToString() + "," +
                        pastoral_staff_id.SelectedValue.ToString() + ", " +
                        pastoral_schedule_type_id.SelectedValue.ToString() + ")");

                    // Clears the frequency choice after it is stored.
                    pastoral_schedule_type_id.SelectedIndex = -1;

                }
            }
		}

		/// <summary>
        /// Manages disable of visit panel if unvisited family
		/// </summary>
		/// <param name="Row"></param>
		private void lstPeople_RowSelected(RenlabexGridRow Row)
		{
			// Runs on each row selection and after a tick edit. The editors are reset first and
			// then refilled from the row's Data2 note and Data3 flag.
			pastoral_note.Clear();
            // The handler is detached during the reset because chkOut_CheckStateChanged writes to
            // lstPeople.SelectedRow. If it stayed attached, the reset would erase the Out flag
            // stored on the newly selected row before that flag is read below.
            chkOut.CheckStateChanged -= new System.EventHandler(this.chkOut_CheckStateChanged);
            chkOut.Checked = false;
            chkOut.CheckStateChanged += new System.EventHandler(this.chkOut_CheckStateChanged);
			this.Refresh();
            if (lstPeople.SelectedIndex == -1)
            {
                grpFrequency.Enabled = false;
            }
            else grpFrequency.Enabled = true;

            // Notes can be entered only for ticked rows, because Save writes notes only for them.
            if (Row["visit"].Value.ToString().ToLower() == "true")
            {
               grpNotes.Visible = true;
            }
            else
            {
                grpNotes.Visible = false;
            }

            // Data3 and Data2 can be null on a row that was never edited; the exception is caught
            // and the cleared editors stay as they are. Setting Checked here, with the handler
            // attached, writes "Out" back to the same row.
            try
            {
                if (Row.Data3.ToString() == "Out") chkOut.Checked = true;
            }
            catch (Exception ex)
            {
            }

            try
            {
                if (Row.Data2.ToString() != "") pastoral_note.Text = Row.Data2.ToString();
            }
            catch (Exception ex)
            {
            }
		}

        /// <summary>
        /// Shown, the height is 416 and the notes sit at 416 - 88 = 328, their designer position.
        /// Hidden, the height is 416 - 74 = 342 and the notes move up to grpVisit's bottom plus 4:
        /// 131 + 111 + 4 = 246.
        /// </summary>
        public bool ShowChange
        {
            get
            {
                return grpFrequency.Visible;
            }
                
            set
            {
                grpFrequency.Visible = value;
            
                if (value)
                {
                    Height = 416;
                    grpNotes.Top = Height - grpNotes.Height;
                }
                else
                {
                    Height = 416 - grpFrequency.Height;
                    grpNotes.Top = grpVisit.Top + grpVisit.Height + 4;
                }
            }
        }

        #region visits
        /// <summary>
        /// main save method
        /// </summary>
        public void Save()
        {
            // Writes one visit per ticked row, using the date, staff and initials now in the
            // editors and each row's own Data2 note and Data3 flag, then empties the grid and
            // resets the editors. The selection is cleared before the rows are read.
            lstPeople.SelectedIndex = -1;
            // The first row's note, or "" when there are no rows or its Data2 is null. It is the
            // fallback note for a row whose own insert fails below.
            String savedNote = "";
            try
            {
                savedNote = lstPeople.Rows[0].Data2.ToString();
            }
            catch(Exception ex)
            {   
            }


            for (int i = 0; i < lstPeople.Rows.Count; i++)
            {
                Boolean Out = false;
                RenlabexGridRow r = lstPeople.Rows[i];
                if (r["visit"].Value.ToString().ToLower() == "true")
                {
                    Boolean Update = false;
                    String ownerID = r.Value.ToString();
                    
                    // scheduleId is non-empty only after loadVisitRecord, which also sets staffId.
                    // A loadRecordNoStaff load skips this block, so its null staffId never reaches
                    // these queries.
                    if (scheduleId != "")
                    {

                        try
                        {
                            // Closes the open entry with the lowest pastoral_schedule_id for this
                            // record and the loaded staff member, and reassigns it to the staff
                            // chosen in the combo. When no entry exists, ReturnValue fails and the
                            // catch skips the update.
                            String temp = Core.Managers.DataManager.ReturnValue("SELECT pastoral_schedule_id FROM tblPastoralSchedule WHERE pastoral_staff_id  = " + staffId + " AND pastoral_completed = 0 AND record_id = " + ownerID + " ORDER BY pastoral_schedule_id").ToString();
                            
                            Core.Managers.DataManager.Execute("UPDATE tblPastoralSchedule SET pastoral_staff_id = " +
                                pastoral_staff_id.SelectedValue.ToString() +
                                ", pastoral_completed = " + Core.Managers.DataManager.ReturnValueAsString(true, Core.SqlType.Bit) + 
                                " ,  pastoral_upcoming = " + Core.Managers.DataManager.ReturnValueAsString(false, Core.SqlType.Bit) +
                                " WHERE pastoral_schedule_id = " + temp);
                        }
                        catch (Exception ex)
                        {                        
                        }

                        try
                        {
                            // Marks the earliest-dated remaining open entry as upcoming. If there
                            // is none, the failure sends control to GetNextVisit, which inserts a
                            // new upcoming entry.
                            String nextSched = Core.Managers.DataManager.ReturnValue("SELECT pastoral_schedule_id FROM tblPastoralSchedule WHERE record_id = " + ownerID + " AND pastoral_completed = '0' AND pastoral_staff_id = " + staffId + " ORDER BY pastoral_date ASC").ToString();
                            Core.Managers.DataManager.Execute("UPDATE tblPastoralSchedule SET pastoral_upcoming = " + Core.Managers.DataManager.ReturnValueAsString(true, Core.SqlType.Bit) + " WHERE pastoral_schedule_id  = " + nextSched);
                        }
                        catch (Exception ex)
                        {
                            GetNextVisit(ownerID);
                        }
                    }

                    // record_dolv only moves forward. It is replaced when the stored date is
                    // earlier than the picked date, or when it cannot be read or parsed, such as a
                    // null column giving "". Example: a stored date three days before the picked
                    // one compares below 0, so Update becomes true; a later stored date is kept.
                    try
                    {
                        DateTime dolv = DateTime.Parse(Core.Managers.DataManager.ReturnValue("SELECT record_dolv FROM tblRecord WHERE record_id = " + r.Value.ToString()).ToString());
                        if (dolv.CompareTo(DateTime.Parse(pastoral_date.Value.ToString())) < 0) Update = true;
                    }
                    catch (Exception ex)
                    {
                        Update = true;
                    }

                    // The DateTime goes into the SQL text through its default ToString, while the
                    // note insert uses ToShortDateString; both follow the current culture.
                    if (Update) Core.Managers.DataManager.Execute("UPDATE tblRecord SET record_dolv = '" + pastoral_date.Value + "' WHERE record_id = " + r.Value.ToString());
                    
                    try
                    {
                        if (r.Data3.ToString() == "Out") Out = true;
                    }
                    catch (Exception ex)
                    {
                    }
                    // Single quotes in the note and initials are doubled for the SQL string
                    // literal, and the initials are stored in upper case.
                    try
                    {
                        Core.Managers.DataManager.Execute("INSERT INTO tblPastoralNotes" +
                            " ( record_id, pastoral_staff_id, pastoral_note, pastoral_visited_date, pastoral_out, pastoral_staff_initials)" +
                            " VALUES(" +
                            r.Value.ToString() + "," +
                            pastoral_staff_id.SelectedValue.ToString() + ",'" +
                            r.Data2.ToString().Replace("'", "''") + "','" +
                            pastoral_date.Value.ToShortDateString() + "', " +
                            Core.Managers.DataManager.ReturnValueAsString(Out, Core.SqlType.Bit) + ", '" +
                            pastoral_staff_initials.Text.ToString().ToUpper().Replace("'", "''") + 
                            "')");
                    }
                    catch (Exception ex)
                    {
                        // Reached on any failure of the insert above, including a null Data2 on
                        // this row. It repeats the insert with savedNote in place of the row's
                        // note.
                        Core.Managers.DataManager.Execute("INSERT INTO tblPastoralNotes" +
                            " ( record_id, pastoral_staff_id, pastoral_note, pastoral_visited_date, pastoral_out, pastoral_staff_initials)" +
                            " VALUES(" +
                            r.Value.ToString() + "," +
                            pastoral_staff_id.SelectedValue.ToString() + ",'" +
                            savedNote.Replace("'", "''") + "','" +
                            pastoral_date.Value.ToShortDateString() + "', " +
                            Core.Managers.DataManager.ReturnValueAsString(Out, Core.SqlType.Bit) + ", '" +
                            pastoral_staff_initials.Text.ToString().ToUpper().Replace("'", "''") +                                               
                            "')");
                    }
                }
            }

            // The grid is emptied after saving, so a second Save without a new load writes
            // nothing.
            lstPeople.Rows.Clear();
            pastoral_note.Clear();
            chkOut.Checked = false;            
            grpVisit.Enabled = false;
            grpFrequency.Enabled = false;
            grpNotes.Visible = false;
        }

        #endregion

        /// <summary>
        /// Stores the Out state in the selected row's Data3, where Save and lstPeople_RowSelected
        /// read it. With no selected row, the exception is caught and nothing is stored.
        /// </summary>
        private void chkOut_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (chkOut.Checked) lstPeople.SelectedRow.Data3 = "Out";
                else lstPeople.SelectedRow.Data3 = "";
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copies the note into the selected row's Data2 when the box loses focus; Save reads each
        /// row's note from there.
        /// </summary>
        private void pastoral_note_Leave(object sender, System.EventArgs e)
        {
            lstPeople.SelectedRow.Data2 = pastoral_note.Text.ToString();
           
        }

        
        /// <summary>
        /// Inserts the next upcoming schedule entry for recordId and the staffId field. The
        /// frequency defaults to the one tblPastoralStaffType maps to the record's pastoral_type_id
        /// for this staff member. The newest tblPastoral choice replaces it when one exists. The
        /// date is the latest scheduled date plus that frequency, moved to an available weekday.
        /// Any failure, including a null staffId, ends the method with nothing inserted.
        /// </summary>
        public void GetNextVisit(String recordId)

        {
            try
            {
                recordId = IdLiteral(recordId);
                // The field itself is overwritten with its normalised form, and GetAvailableDays
                // reads the field, so this must come before it.
                staffId = IdLiteral(staffId);
            GetAvailableDays();
                String scheduleType = "";

                scheduleType = Core.Managers.DataManager.ReturnValue("SELECT tblPastoralStaffType.pastoral_schedule_type_id FROM tblPastoralStaffType" +
                    " INNER JOIN tblRecord ON tblPastoralStaffType.pastoral_type_id = tblRecord.pastoral_type_id " +
                    " WHERE tblPastoralStaffType.pastoral_staff_id = " + staffId + " AND tblRecord.record_id = " + recordId).ToString();

                try
                {
                    // If no row exists, ReturnValue fails, and the catch keeps the default from
                    // above. The newest row is the frequency last chosen.
                    scheduleType = Core.Managers.DataManager.ReturnValue("SELECT pastoral_schedule_type_id FROM tblPastoral WHERE record_id = " + recordId + " AND pastoral_staff_id = " + staffId + " ORDER BY pastoral_id DESC").ToString();
                }
                catch (Exception ex)
                {
                }

                try
                {
                    // pastoral_date DESC puts the latest existing date first, and the new date is
                    // counted from it. If the record has no schedule row yet, this read fails and
                    // nothing is inserted.
                    DateTime currentDate = DateTime.Parse(Core.Managers.DataManager.ReturnValue("SELECT pastoral_date FROM tblPastoralSchedule WHERE pastoral_staff_id = " + staffId + " AND record_id = " + recordId + " ORDER BY pastoral_date DESC").ToString());
                    DateTime newDate = GetEndDate(currentDate, scheduleType);
                    newDate = CheckDay(newDate);

                    Core.Managers.DataManager.Execute("INSERT INTO tblPastoralSchedule (record_id, pastoral_staff_id, pastoral_date,pastoral_upcoming) VALUES (" +
                        recordId + ", " +
                        staffId + ", '" +
                        newDate + "', " +
                        Core.Managers.DataManager.ReturnValueAsString(true, Core.SqlType.Bit) + ")");
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds weeks * 7 + days first, then months, then years, taken from the matching
        /// tblPastoralScheduleTypes row. Example: 2 weeks, 3 days, 1 month and 0 years give the
        /// start plus 17 days, then plus 1 month. AddMonths clamps to the last day of a shorter
        /// month, so the order of the steps can change the result. A missing row makes Rows[0]
        /// throw, which GetNextVisit catches.
        /// </summary>
        private DateTime GetEndDate(DateTime StartDate, String ScheduleType)
        {
            DataTable info = Core.Managers.DataManager.Query("SELECT * FROM tblPastoralScheduleTypes WHERE pastoral_schedule_type_id = " + ScheduleType);

            Int32 days = Int32.Parse(info.Rows[0]["pastoral_schedule_type_weeks"].ToString()) * 7 + Int32.Parse(info.Rows[0]["pastoral_schedule_type_days"].ToString());
            
            DateTime endDate = StartDate.AddDays(days);
            endDate = endDate.AddMonths(Int32.Parse(info.Rows[0]["pastoral_schedule_type_months"].ToString()));
            endDate = endDate.AddYears(Int32.Parse(info.Rows[0]["pastoral_schedule_type_year"].ToString()));
            return endDate;
        }

        /// <summary>
        /// Moves the date forward a day at a time until it lands on a day in AvailableDays.
        /// GetAvailableDays must run first for the same staffId. With at least one day set, this
        /// takes six steps at most. With none set, the date is returned as it is.
        /// </summary>
        private DateTime CheckDay(DateTime NextVisitDate)
        {
            // GetDayOfWeek returns a DayOfWeek whose ToString is the English day name, matching
            // the strings GetAvailableDays stores. Example: a Saturday with only Monday available
            // moves to Sunday and then to Monday, in two recursive steps.
            System.Globalization.Calendar myCal = System.Globalization.CultureInfo.InvariantCulture.Calendar;

            String nextDay = myCal.GetDayOfWeek(NextVisitDate).ToString();

            for (int i = 0; i < AvailableDays.Count; i++)
            {

                if (AvailableDays[i].ToString() == nextDay)
                {

                    return NextVisitDate;
                }
            }
            if (AvailableDays.Count == 0) return NextVisitDate;
            NextVisitDate = NextVisitDate.AddDays(1);
            NextVisitDate = CheckDay(NextVisitDate);
            return NextVisitDate;
        }

        /// <summary>
        /// Builds AvailableDays from the pastoral_staff_days bits of the staffId field: 64 Monday,
        /// 32 Tuesday, 16 Wednesday, 8 Thursday, 4 Friday, 2 Saturday, 1 Sunday. Example: 65 gives
        /// Monday and Sunday, and 0 gives an empty list. A null or non-numeric column makes
        /// Int32.Parse throw.
        /// </summary>
        private void GetAvailableDays()
        {

            // A new list on each call keeps days from an earlier staff member from carrying over.
            AvailableDays = new ArrayList();


            Int32 days = Int32.Parse(Core.Managers.DataManager.ReturnValue("SELECT pastoral_staff_days FROM tblPastoralStaff WHERE pastoral_staff_id = " + staffId).ToString());

            if ((days & 64) > 0)
            {
                AvailableDays.Add("Monday");
            }
            if ((days & 32) > 0)
            {
                AvailableDays.Add("Tuesday");
            }
            if ((days & 16) > 0)
            {
                AvailableDays.Add("Wednesday");
            }

            if ((days & 8) > 0)
            {
                AvailableDays.Add("Thursday");
            }

            if ((days & 4) > 0)
            {
                AvailableDays.Add("Friday");
            }

            if ((days & 2) > 0)
            {
                AvailableDays.Add("Saturday");
            }

            if ((days & 1) > 0)
            {
                AvailableDays.Add("Sunday");
            }

        }

        /// <summary>
        /// For a real staff member, the initials are read from tblPastoralStaff and the box is
        /// hidden. For "Other" (value "0"), the initials are cleared and the box is shown for
        /// manual entry. Save writes whatever the box holds.
        /// </summary>
        private void pastoral_staff_id_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (pastoral_staff_id.SelectedValue == null) return;
            if (pastoral_staff_id.SelectedValue.ToString() != "0") pastoral_staff_initials.Text = Core.Managers.DataManager.ReturnValue("SELECT pastoral_staff_initials FROM tblPastoralStaff WHERE pastoral_staff_id = " + pastoral_staff_id.SelectedValue).ToString();
            else pastoral_staff_initials.Text = "";

            if (pastoral_staff_id.SelectedValue.ToString() == "0") pnlInitials.Visible = true;
            else pnlInitials.Visible = false;
        }

        /// <summary>
        /// After a tick changes, this re-runs the selection logic so the notes group shows or hides
        /// to match the row's new tick.
        /// </summary>
        private void checkBox_EditFinished(object sender, System.EventArgs e)
        {
            lstPeople_RowSelected(lstPeople.SelectedRow);
        }

    }
}
