/*
 * Records a pastoral visit through a four-step wizard: either a home visit for one or more members
 * of the chosen person's family, or a hospital visit for that person alone. Step 0 collects the
 * record, visit date, staff member and the hospital choice, and ValidateStep checks them before
 * step 1. MoveNextTab then resolves the family id, fills the people panel, and for hospital visits
 * loads the newest hospital row. Fields such as familyID, hospitalID, noHospitalRecord,
 * staffInitials, familyNote and membersData carry state from those steps into SaveVisit, which
 * writes visits, follow-ups and the family note. Save and the "record another visit" link both
 * route through SaveVisit.
 */
#region Using directives
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Pastoral.Controls;
using Renlabex.Controls;

#endregion

namespace Renlabex.Omega
{
    using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Step numbers used by MoveNextTab and ValidateStep follow the order of the four tab pages
    /// added to tbControl in InitializeComponent.
    /// </summary>
    public class RecordPastoralVisitWizard : OmegaWizardForm
    {
        #region Variables
        /// <summary>
        /// Rows (record_name, rel_data_a) from the last LoadFamilyMembers query; the follow-up step
        /// rebuilds its items from these, so follow-ups cover the same people as the visit list.
        /// </summary>
        private DataTable membersData;
        /// <summary>
        /// hospital_id of the newest tblHospital row for the person; SaveHospitalVisit updates this
        /// row when noHospitalRecord is false.
        /// </summary>
        private string hospitalID;
        /// <summary>
        /// rel_data_b of the person's active tblRelData row, used as the family key for loading
        /// members and as the record_id of the family note.
        /// </summary>
        private string familyID;
        /// <summary>
        /// Running vertical offset for stacking item controls in a panel; reset to 3 before each
        /// fill, e.g. the third visit item lands at 3 + 2 × 125 = 253.
        /// </summary>
        private int top = 3;

        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.TabPage tabPage3;
        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private Renlabex.Controls.GroupBoxArea groupBoxArea3;
        private System.Windows.Forms.RadioButton rdHospitalNo;
        private System.Windows.Forms.RadioButton rdHospitalYes;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox Staff;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private Renlabex.Omega.Controls.RecordSearchBox recordSearchBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Renlabex.Controls.SmartDateTimePicker DischargeDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lable6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlPeople;
        private System.Windows.Forms.Label label11;
        private Renlabex.Controls.ManualHelpButton manualHelpButton1;
        private System.Windows.Forms.RadioButton rbDischargedNo;
        private System.Windows.Forms.RadioButton rbDischargedYes;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox hospital_name;
        private System.Windows.Forms.TextBox hospital_ward;
        private System.Windows.Forms.TextBox pastoral_note;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabPage tabPage4;
        private Renlabex.Controls.GroupBoxArea groupBoxArea4;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private Renlabex.Controls.IconImages.IconImage iconImage2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RadioButton rbFollowUpNo;
        private System.Windows.Forms.RadioButton rbFollowupYes;
        private System.Windows.Forms.Panel pnlFollowUp;
        private LinkLabel familyLinkLabel;
        private Label familyLabel;
        private Label label22;
        private Renlabex.Controls.HelpButton helpButton1;
        private Label label23;
        private LinkLabel linkCreateNew;
        private Label label6;
        private Label label8;
        private Label lblHospitalVisit;
        private DateTimePicker VisitDate;
        private DateTimePicker InDate;
        private Label label28;
        private LinkLabel linkLabel1;
        private Label label27;
        private CheckBox chkShowInactive;
        /// <summary>
        /// When true, SaveHospitalVisit inserts a new tblHospital row instead of updating
        /// hospitalID; set by LoadHospitalDetails and by the create-new link.
        /// </summary>
        private bool noHospitalRecord = false;
        /// <summary>
        /// Refreshed from tblPastoralStaff on each Staff selection change and copied into visit
        /// items and saved notes.
        /// </summary>
        private string staffInitials = "";
        /// <summary>
        /// Note for the whole family from the FamilyVisit dialog; SaveVisit writes it as an extra
        /// note only when it is non-empty.
        /// </summary>
        private string familyNote = "";
        #endregion

        #region Constructor
        public RecordPastoralVisitWizard()
        {
            InitializeComponent();
            // Starts in home-visit layout, with the hospital panel (Panel1) collapsed and the
            // family list showing.
            rdHospitalNo.Checked = true;
            splitContainer1.Panel1Collapsed = true;
            Setup();
        }

        /// <summary>
        /// Opens the wizard with a record preselected; RecordID is assigned after Setup because
        /// Setup clears it to null. A null id trips the debug assert, while an empty one leaves the
        /// box blank.
        /// </summary>
        public RecordPastoralVisitWizard(string recordID)
        {
            Debug.Assert(!( recordID == null ), "recordID != null )");
            InitializeComponent();
            rdHospitalNo.Checked = true;
            splitContainer1.Panel1Collapsed = true;
            Setup();
            if (!String.IsNullOrEmpty(recordID)) recordSearchBox1.RecordID = recordID;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Resets step 0 for a new visit: it binds the record search from the module inventory
        /// node, blanks the search box, loads visible staff ordered by name and sets follow-up to
        /// No. It is called from both constructors and again when recording another visit.
        /// </summary>
        private void Setup()
        {
            XmlNode node = ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch");
            RecordSearch search = new RecordSearch(node);
            
            recordSearchBox1.RecordSearch = search;
            recordSearchBox1.RecordID = null;
            recordSearchBox1.Text = "";

            DataTable dt = DataManager.Query("SELECT * FROM tblPastoralStaff WHERE pastoral_staff_hide = 0 ORDER BY pastoral_staff_name");

            Staff.DisplayMember = "pastoral_staff_name";
            Staff.ValueMember = "pastoral_staff_id";
            // DisplayMember and ValueMember are set before DataSource so the binding uses the
            // right columns; binding can raise SelectedValueChanged, which fills staffInitials.
            Staff.DataSource = Service.ReturnBlankRowDataTable(dt);

            // Its CheckedChanged handler hides pnlFollowUp.
            rbFollowUpNo.Checked = true;
        }

        /// <summary>
        /// Lets a caller preset the family note; the FamilyVisit dialog opens with it and SaveVisit
        /// writes it.
        /// </summary>
        public string FamilyNote
        {
            set { familyNote = value; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Acts only when No becomes checked. Checking Yes does not switch the layout here, because
        /// rdHospitalYes has no handler; LoadHospitalDetails does that when the wizard leaves step
        /// 0.
        /// </summary>
        private void rdHospitalNo_CheckedChanged(object sender, EventArgs e)
        {
            if (rdHospitalNo.Checked)
            {
                splitContainer1.Panel1Collapsed = true;
                splitContainer1.Panel2Collapsed = false;

                familyLinkLabel.Visible = true;
                familyLabel.Visible = true; 
            }
        }


        /// <summary>
        /// Shown only when Yes is checked: it swaps to the hospital panel and shows the person's
        /// name. It fills the fields from the newest tblHospital row, since rows are ordered by
        /// hospital_date_in DESC and row 0 is the latest admission. With no rows it sets
        /// noHospitalRecord so the save inserts one.
        /// </summary>
        private void LoadHospitalDetails(string recordID)
        {
            #region Conditions
            Debug.Assert(!String.IsNullOrEmpty(recordID), "!String.IsNullOrEmpty( recordID )");
            #endregion

            // TryParse leaves these at DateTime.MinValue when the column text does not parse, e.g.
            // a DBNull column, which ToString turns into "".
            DateTime HospitalDate = DateTime.MinValue;
            DateTime DischargeDateValue = DateTime.MinValue;

            if (rdHospitalYes.Checked)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = true;

                familyLabel.Visible = false;
                familyLinkLabel.Visible = false; 

                // Check to see if there is an existing hospital record for this person
                this.lblHospitalVisit.Text = "Hospital Visit : " + DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + recordSearchBox1.RecordID).ToString();
                
                DataTable dt = DataManager.Query("SELECT hospital_id, hospital_discharged, hospital_date_discharged, hospital_date_in, hospital_name, hospital_ward FROM tblHospital WHERE record_id = " + recordID + " ORDER BY hospital_date_in DESC");

                if (dt.Rows.Count > 0)
                {
                    noHospitalRecord = false;
                    hospitalID = dt.Rows[0]["hospital_id"].ToString();
                    hospital_name.Text = dt.Rows[0]["hospital_name"].ToString();
                    hospital_ward.Text = dt.Rows[0]["hospital_ward"].ToString();
                    DateTime.TryParse(dt.Rows[0]["hospital_date_in"].ToString(), out HospitalDate);
                    InDate.Value = HospitalDate;

                    // The bit column is compared as text: a true value gives "True", while false
                    // or DBNull fall through to not discharged.
                    if (dt.Rows[0]["hospital_discharged"].ToString() == "True")
                    {
                        rbDischargedYes.Checked = true;
                        DateTime.TryParse(dt.Rows[0]["hospital_date_discharged"].ToString(), out DischargeDateValue);
                        DischargeDate.Value = DischargeDateValue;
                    }
                    else
                    {
                        rbDischargedNo.Checked = true;
                        DischargeDate.Visible = false;
                    }

                    Prompt.Alert("Omega has found an existing hospital record for this person. Details of this are shown on this screen. If this is an old record you can create a new record by clicking on the \"Create New Hospital Record\" button.", "Record Hospital Visit");

                }
                else
                {
                    noHospitalRecord = true;

                    Prompt.Alert("There is no record in Omega of the selected person being in hospital. Omega will create a hospital record for you now. Details of the hospital record can be entered on this screen.", "Record Pastoral Visit");

                }
            }
        }

        /// <summary>
        /// Builds the member list for one family: records joined through tblRelData where
        /// rel_data_b is the family id, optionally excluding inactive records. For hospital visits
        /// it is narrowed to the selected person. Each item takes the visit date, staff and
        /// initials read now, so later changes on step 0 are not copied into existing items until
        /// this runs again.
        /// </summary>
        private void LoadFamilyMembers(string FamilyID)
        {
            #region Conditions
            Debug.Assert(!String.IsNullOrEmpty(FamilyID), "!String.IsNullOrEmpty( FamilyID )");
            #endregion

            top = 3;

            // Load the family members
            string sql = "";

            sql = "SELECT record_name, rel_data_a FROM tblRelData INNER JOIN tblRecord ON tblRelData.rel_data_a = tblRecord.record_id  WHERE ";
            // The optional filter is placed before the family clause so the WHERE stays well
            // formed, e.g. "WHERE record_inactive = 0 AND tblRelData.rel_data_b = 12".
            if (!chkShowInactive.Checked) sql += "record_inactive = 0 AND ";
            sql += "tblRelData.rel_data_b = " + FamilyID;

            if (rdHospitalYes.Checked)
            {
                sql += " AND tblRelData.rel_data_a = " + recordSearchBox1.RecordID;
            }

            membersData = DataManager.Query(sql);

            // Removing old items first keeps reloads, such as toggling chkShowInactive, from
            // stacking duplicates; any entries made in the removed items are lost.
            pnlPeople.Controls.Clear();
            IndividualVisitItem newRow;

            foreach ( DataRow row in membersData.Rows )
            {
                newRow = new IndividualVisitItem();
                newRow.LoadDetails(row["rel_data_a"].ToString());

                // The person chosen on step 0 starts ticked as visited; other members start
                // unticked.
                if (row["rel_data_a"].ToString() == recordSearchBox1.RecordID)
                    newRow.Visited = true;

                newRow.VisitedDate = VisitDate.Value;
                newRow.Staff = Staff.SelectedValue.ToString();
                newRow.StaffInitials = staffInitials;

                pnlPeople.Controls.Add(newRow);

                newRow.Top = top;
                top += 125;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Does work only when currentStep is 1. Both branches resolve familyID and load members,
        /// and the hospital branch then loads hospital details. That order matters because the
        /// member query reads rdHospitalYes to narrow the list.
        /// </summary>
        public override void MoveNextTab()
        {
            

            if (currentStep == 1)
            {
                if (rdHospitalNo.Checked)
                {
                    // Get RelID of family
                    familyID = DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_data_a = " + recordSearchBox1.RecordID + " AND rel_active = 1").ToString();

                    LoadFamilyMembers(familyID);
                }
                else
                {
                    // Get RelID of family
                    familyID = DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_data_a = " + recordSearchBox1.RecordID + " AND rel_active = 1").ToString();
                    LoadFamilyMembers(familyID);

                    // Check for hospital record
                    LoadHospitalDetails( recordSearchBox1.RecordID );
                }
            }

        }

        /// <summary>
        /// Only the move from step 0 to 1 is checked. It needs a chosen record, a staff value other
        /// than "0" and an active family link; every other move passes.
        /// </summary>
        protected override Renlabex.Controls.WizardForm.WizardFormValidation ValidateStep(int from, int to)
        {

            if (from == 0 && to == 1)
            {
                if (recordSearchBox1.RecordID == "" || recordSearchBox1.RecordID == null)
                {
                    return new Renlabex.Controls.WizardForm.WizardFormValidation(false, "You must select a record!");
                }

                if (Staff.SelectedValue.ToString() == "0")
                {
                    return new Renlabex.Controls.WizardForm.WizardFormValidation(false, "You must select a staff member!");
                }

                if (DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_data_a = " + recordSearchBox1.RecordID + " AND rel_active = 1") == null)
                {
                    return new Renlabex.Controls.WizardForm.WizardFormValidation(false, "The selected record is not linked to a family!");
                }
            }

            return new Renlabex.Controls.WizardForm.WizardFormValidation(true, "");
        }

        /// <summary>
        /// For hospital visits only SaveHospitalVisit runs, and the people list is not saved.
        /// Otherwise each IndividualVisitItem saves itself, and follow-ups save only when Yes is
        /// selected. The family note step runs in both cases.
        /// </summary>
        private void SaveVisit()
        {
            // Process visits

            if (rdHospitalYes.Checked)
            {
                SaveHospitalVisit();
            }
            else
            // We are dealing in pastoral visits
            {
                // The cast in foreach holds because LoadFamilyMembers is the only code shown
                // adding controls to pnlPeople.
                foreach (IndividualVisitItem item in pnlPeople.Controls)
                {
                    item.Save();
                }

                if (rbFollowupYes.Checked)
                {
                    // pnlFollowUp holds only the FollowUpItem controls added by
                    // rbFollowupYes_CheckedChanged.
                    foreach (FollowUpItem item in pnlFollowUp.Controls)
                    {
                        item.Save();
                    }
                }
            }

            // Process FamilyNote
            if (!String.IsNullOrEmpty(familyNote))
            {
                // The family note is stored as a pastoral note keyed by the family id, with an
                // empty location, empty hospital fields and hospital_visit 0.
                Table noteTable = RelationshipManager.Tables["tblPastoralNotes"];
                noteTable.NewRecord();
                noteTable.CurrentRow["record_id"] = familyID;
                noteTable.CurrentRow["pastoral_staff_id"] = Staff.SelectedValue.ToString();
                noteTable.CurrentRow["pastoral_note"] = familyNote;
                noteTable.CurrentRow["pastoral_location"] = "";
                noteTable.CurrentRow["pastoral_visited_date"] = VisitDate.Value;
                noteTable.CurrentRow["pastoral_staff_initials"] = staffInitials;
                noteTable.CurrentRow["hospital_visit"] = 0;
                noteTable.CurrentRow["hospital_name"] = "";
                noteTable.CurrentRow["hospital_ward"] = "";
                noteTable.Save();

                // Stamps the family record's record_dolv with the visit date, which is turned into
                // text by string concatenation in the current culture's format.
                DataManager.Execute("UPDATE tblRecord SET record_dolv = '" + VisitDate.Value + "' WHERE record_id = " + familyID);
            }

            Prompt.Information("Pastoral visit recorded successfully!", "Pastoral Visit");
        }

        /// <summary>
        /// Writes the visit, then stores the selected record id in ApplicationData and signals
        /// RefreshRecord with it before letting the base class finish.
        /// </summary>
        public override bool Save()
        {
            // Save visit
            SaveVisit();
            ApplicationData["recordID"] = recordSearchBox1.RecordID;
            ModuleManager.Signal("RefreshRecord", ApplicationData["recordID"].ToString());
          
            return base.Save();
        }

        #endregion

        /// <summary>
        /// Wired to familyLinkLabel. The dialog opens with the current note, and on OK its text
        /// replaces the note; an empty note restores the prompt texts. Cancel changes nothing.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FamilyVisit visit = new FamilyVisit(familyNote);

            if (visit.ShowDialog() == DialogResult.OK)
            {
                this.familyNote = visit.FamilyNote;

                if (!String.IsNullOrEmpty(familyNote))
                {
                    familyLabel.Text = "Family note added.";
                    familyLabel.ForeColor = Color.Red;
                    familyLinkLabel.Text = "Edit here";
                }
                else
                {
                    familyLabel.Text = "Visiting whole family?";
                    familyLabel.ForeColor = Color.Black;
                    familyLinkLabel.Text = "Click here";
                }
            }

        }

        #region Followup stuff
        /// <summary>
        /// Only hides the panel; its items stay, but SaveVisit ignores them unless Yes is checked.
        /// </summary>
        private void rbFollowUpNo_CheckedChanged(object sender, EventArgs e)
        {
            if (rbFollowUpNo.Checked) pnlFollowUp.Visible = false;
        }
        /// <summary>
        /// Rebuilds follow-up items from membersData each time Yes is checked, sharing the top
        /// offset. With 145 spacing, items sit at 3, 148, 293 and so on.
        /// </summary>
        private void rbFollowupYes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbFollowupYes.Checked)
            {
                top = 3;

                // Show the followup panel
                pnlFollowUp.Visible = true;

                // Populate it with a copy of people from this family
                pnlFollowUp.Controls.Clear();
                FollowUpItem newRow;

                foreach (DataRow row in membersData.Rows)
                {
                    newRow = new FollowUpItem();
                    newRow.LoadDetails(row["rel_data_a"].ToString());
                    // The staff id is taken when Yes is checked, not when the item is saved.
                    newRow.StaffID = Staff.SelectedValue.ToString();

                    pnlFollowUp.Controls.Add(newRow);

                    newRow.Top = top;
                    top += 145;
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes three things in order: the tblHospital row (insert or update), a pastoral note
        /// flagged hospital_visit 1 with location "Hospital", and the person's record_dolv.
        /// </summary>
        private void SaveHospitalVisit()
        {
            #region Commit to hospital as well
            Table hospitalTable = RelationshipManager.Tables["tblHospital"];

            if (noHospitalRecord)
            {
                hospitalTable.NewRecord();
                hospitalTable.CurrentRow["record_id"] = recordSearchBox1.RecordID;
                hospitalTable.CurrentRow["hospital_name"] = hospital_name.Text.ToString();
                hospitalTable.CurrentRow["hospital_ward"] = hospital_ward.Text.ToString();
                hospitalTable.CurrentRow["hospital_date_in"] = InDate.Value;

                if (rbDischargedYes.Checked)
                {
                    hospitalTable.CurrentRow["hospital_discharged"] = 1;
                    hospitalTable.CurrentRow["hospital_date_discharged"] = DischargeDate.Value;
                }
            }
            else
            {
                // Loads the existing row by hospitalID before overwriting name, ward and admission
                // date.
                hospitalTable.Query("hospital_id = " + hospitalID);
                hospitalTable.CurrentRow["hospital_name"] = hospital_name.Text.ToString();
                hospitalTable.CurrentRow["hospital_ward"] = hospital_ward.Text.ToString();
                hospitalTable.CurrentRow["hospital_date_in"] = InDate.Value;

                // Discharge fields are written only for Yes; with No, an updated row keeps
                // whatever discharge values it already had.
                if (rbDischargedYes.Checked)
                {
                    hospitalTable.CurrentRow["hospital_discharged"] = 1;
                    hospitalTable.CurrentRow["hospital_date_discharged"] = DischargeDate.Value;
                }
            }

            hospitalTable.Save();
            #endregion

            // Save note to Pastoral notes
            #region Standard notes

            Table pastoralTable = RelationshipManager.Tables["tblPastoralNotes"];
            pastoralTable.NewRecord();

            pastoralTable.CurrentRow["record_id"] = recordSearchBox1.RecordID;
            pastoralTable.CurrentRow["pastoral_staff_id"] = Staff.SelectedValue;
            pastoralTable.CurrentRow["pastoral_note"] = pastoral_note.Text.ToString();
            pastoralTable.CurrentRow["pastoral_location"] = "Hospital";
            pastoralTable.CurrentRow["pastoral_visited_date"] = VisitDate.Value;
            pastoralTable.CurrentRow["pastoral_out"] = 0;
            pastoralTable.CurrentRow["pastoral_staff_initials"] = staffInitials;
            pastoralTable.CurrentRow["hospital_visit"] = 1;
            pastoralTable.CurrentRow["hospital_name"] = hospital_name.Text.ToString();
            pastoralTable.CurrentRow["hospital_ward"] = hospital_ward.Text.ToString();
            pastoralTable.Save();
            #endregion

            // Here record_dolv is set on the selected person, while the family note path sets it
            // on the family record.
            DataManager.Execute("UPDATE tblRecord SET record_dolv = '" + VisitDate.Value + "' WHERE record_id = " + recordSearchBox1.RecordID);
        }


        /// <summary>
        /// SelectedValue can be null during binding; a lookup that returns null keeps the previous
        /// initials.
        /// </summary>
        private void Staff_SelectedValueChanged(object sender, EventArgs e)
        {
            if (Staff.SelectedValue != null)
            {
                object TempInitials = DataManager.ReturnValue("SELECT pastoral_staff_initials FROM tblPastoralStaff WHERE pastoral_staff_id = " + Staff.SelectedValue.ToString());
                if (TempInitials != null) staffInitials = TempInitials.ToString();
            }
        }

        /// <summary>
        /// Shows the discharge date and its label together; rbDischargedNo hides both.
        /// </summary>
        private void rbDischargedYes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDischargedYes.Checked)
            {
                label7.Visible = true;
                DischargeDate.Visible = true;
            }
        }

        private void rbDischargedNo_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDischargedNo.Checked)
            {
                label7.Visible = false;
                DischargeDate.Visible = false;
            }
        }

        /// <summary>
        /// Turns the loaded admission into a blank one dated today and sets noHospitalRecord, so
        /// the save inserts a row and leaves the found one unchanged; hospitalID is kept but the
        /// insert path does not read it.
        /// </summary>
        private void linkCreateNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            InDate.Value = DateTime.Today;
            hospital_ward.Clear();
            hospital_name.Clear();
            DischargeDate.Visible = false;
            rbDischargedNo.Checked = true;
            label7.Visible = false;
            noHospitalRecord = true;
        }

        /// <summary>
        /// Saves the current visit at once, then clears the family note, hospital flag and family
        /// label, reruns Setup and returns to step 0. Save is not called, so no RefreshRecord
        /// signal is sent here.
        /// </summary>
        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveVisit();
            familyNote = "";
            noHospitalRecord = false;
            familyLabel.Text = "Visiting whole family?";
            familyLabel.ForeColor = Color.Black;
            familyLinkLabel.Text = "Click here";
            Setup();
            ChangeStep(0, false);
        }

        private void chkShowInactive_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds pnlPeople with the current checkbox state, using the familyID set by
            // MoveNextTab.
            LoadFamilyMembers(familyID);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's components container when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the four step pages and wires the event handlers: familyLinkLabel goes to
        /// linkLabel1_LinkClicked, and linkLabel1 goes to linkLabel1_LinkClicked_1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordPastoralVisitWizard));
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
            this.VisitDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.recordSearchBox1 = new Renlabex.Omega.Controls.RecordSearchBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Staff = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rdHospitalNo = new System.Windows.Forms.RadioButton();
            this.rdHospitalYes = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.InDate = new System.Windows.Forms.DateTimePicker();
            this.lblHospitalVisit = new System.Windows.Forms.Label();
            this.linkCreateNew = new System.Windows.Forms.LinkLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.DischargeDate = new Renlabex.Controls.SmartDateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.pastoral_note = new System.Windows.Forms.TextBox();
            this.rbDischargedYes = new System.Windows.Forms.RadioButton();
            this.rbDischargedNo = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.hospital_name = new System.Windows.Forms.TextBox();
            this.hospital_ward = new System.Windows.Forms.TextBox();
            this.lable6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkShowInactive = new System.Windows.Forms.CheckBox();
            this.familyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.pnlPeople = new System.Windows.Forms.Panel();
            this.familyLabel = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.pnlFollowUp = new System.Windows.Forms.Panel();
            this.rbFollowUpNo = new System.Windows.Forms.RadioButton();
            this.rbFollowupYes = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.manualHelpButton1 = new Renlabex.Controls.ManualHelpButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
            this.label28 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label27 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.iconImage2 = new Renlabex.Controls.IconImages.IconImage();
            this.tbControl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxArea3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBoxArea4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tbControl
            // 
            this.tbControl.Controls.Add(this.tabPage1);
            this.tbControl.Controls.Add(this.tabPage2);
            this.tbControl.Controls.Add(this.tabPage3);
            this.tbControl.Controls.Add(this.tabPage4);
            this.tbControl.Size = new System.Drawing.Size(577, 361);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.manualHelpButton1);
            this.panel1.Size = new System.Drawing.Size(577, 64);
            this.panel1.Controls.SetChildIndex(this.manualHelpButton1, 0);
            this.panel1.Controls.SetChildIndex(this.label11, 0);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBoxArea3);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(569, 335);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = "Select record, date of visit and staff member";
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea3
            // 
            this.groupBoxArea3.BackColor = System.Drawing.Color.White;
            this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea3.Controls.Add(this.VisitDate);
            this.groupBoxArea3.Controls.Add(this.label6);
            this.groupBoxArea3.Controls.Add(this.label8);
            this.groupBoxArea3.Controls.Add(this.label22);
            this.groupBoxArea3.Controls.Add(this.helpButton1);
            this.groupBoxArea3.Controls.Add(this.recordSearchBox1);
            this.groupBoxArea3.Controls.Add(this.label1);
            this.groupBoxArea3.Controls.Add(this.Staff);
            this.groupBoxArea3.Controls.Add(this.label4);
            this.groupBoxArea3.Controls.Add(this.label3);
            this.groupBoxArea3.Controls.Add(this.rdHospitalNo);
            this.groupBoxArea3.Controls.Add(this.rdHospitalYes);
            this.groupBoxArea3.Controls.Add(this.label5);
            this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxArea3.Highlighted = false;
            this.groupBoxArea3.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea3.Name = "groupBoxArea3";
            this.groupBoxArea3.Size = new System.Drawing.Size(569, 335);
            this.groupBoxArea3.TabIndex = 0;
            this.groupBoxArea3.Title = "Visit Details";
            this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // VisitDate
            // 
            this.VisitDate.CustomFormat = "ddd dd/MM/yyyy";
            this.VisitDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.VisitDate.Location = new System.Drawing.Point(97, 144);
            this.VisitDate.Name = "VisitDate";
            this.VisitDate.Size = new System.Drawing.Size(164, 20);
            this.VisitDate.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(15, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(503, 26);
            this.label6.TabIndex = 21;
            this.label6.Text = "This wizard allows you to record a pastoral visit against one or more family members. This can be a home visit or a hospital visit.";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(14, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(328, 24);
            this.label8.TabIndex = 20;
            this.label8.Text = "Welcome to the Pastoral Visit Wizard";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(288, 120);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(155, 12);
            this.label22.TabIndex = 17;
            this.label22.Text = "What if I'm visiting the whole family?";
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = resources.GetString("helpButton1.HelpText");
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(268, 119);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 16;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // recordSearchBox1
            // 
            this.recordSearchBox1.Location = new System.Drawing.Point(97, 117);
            this.recordSearchBox1.Name = "recordSearchBox1";
            this.recordSearchBox1.RecordDisplay = null;
            this.recordSearchBox1.RecordID = null;
            this.recordSearchBox1.RecordName = null;
            this.recordSearchBox1.RecordSearch = null;
            this.recordSearchBox1.Size = new System.Drawing.Size(164, 20);
            this.recordSearchBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 118);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Record";
            // 
            // Staff
            // 
            this.Staff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Staff.FormattingEnabled = true;
            this.Staff.Location = new System.Drawing.Point(97, 177);
            this.Staff.Name = "Staff";
            this.Staff.Size = new System.Drawing.Size(137, 21);
            this.Staff.TabIndex = 3;
            this.Staff.SelectedValueChanged += new System.EventHandler(this.Staff_SelectedValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 151);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Date Visited";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 180);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Staff";
            // 
            // rdHospitalNo
            // 
            this.rdHospitalNo.AutoSize = true;
            this.rdHospitalNo.Checked = true;
            this.rdHospitalNo.Location = new System.Drawing.Point(213, 223);
            this.rdHospitalNo.Name = "rdHospitalNo";
            this.rdHospitalNo.Size = new System.Drawing.Size(39, 17);
            this.rdHospitalNo.TabIndex = 5;
            this.rdHospitalNo.TabStop = true;
            this.rdHospitalNo.Text = "No";
            this.rdHospitalNo.UseVisualStyleBackColor = true;
            this.rdHospitalNo.CheckedChanged += new System.EventHandler(this.rdHospitalNo_CheckedChanged);
            // 
            // rdHospitalYes
            // 
            this.rdHospitalYes.AutoSize = true;
            this.rdHospitalYes.Location = new System.Drawing.Point(164, 223);
            this.rdHospitalYes.Name = "rdHospitalYes";
            this.rdHospitalYes.Size = new System.Drawing.Size(43, 17);
            this.rdHospitalYes.TabIndex = 4;
            this.rdHospitalYes.TabStop = true;
            this.rdHospitalYes.Text = "Yes";
            this.rdHospitalYes.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 225);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Was the visit a hospital visit?";
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(636, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 36);
            this.label11.TabIndex = 17;
            this.label11.Text = "Click the help button for assistance in recording pastoral visits";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBoxArea1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(569, 335);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Tag = "Visit details for each member in this family";
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.splitContainer1);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(569, 335);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Individual Visit Details";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(5, 21);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.InDate);
            this.splitContainer1.Panel1.Controls.Add(this.lblHospitalVisit);
            this.splitContainer1.Panel1.Controls.Add(this.linkCreateNew);
            this.splitContainer1.Panel1.Controls.Add(this.label14);
            this.splitContainer1.Panel1.Controls.Add(this.label7);
            this.splitContainer1.Panel1.Controls.Add(this.DischargeDate);
            this.splitContainer1.Panel1.Controls.Add(this.label23);
            this.splitContainer1.Panel1.Controls.Add(this.pastoral_note);
            this.splitContainer1.Panel1.Controls.Add(this.rbDischargedYes);
            this.splitContainer1.Panel1.Controls.Add(this.rbDischargedNo);
            this.splitContainer1.Panel1.Controls.Add(this.label12);
            this.splitContainer1.Panel1.Controls.Add(this.hospital_name);
            this.splitContainer1.Panel1.Controls.Add(this.hospital_ward);
            this.splitContainer1.Panel1.Controls.Add(this.lable6);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chkShowInactive);
            this.splitContainer1.Panel2.Controls.Add(this.familyLinkLabel);
            this.splitContainer1.Panel2.Controls.Add(this.pnlPeople);
            this.splitContainer1.Panel2.Controls.Add(this.familyLabel);
            this.splitContainer1.Size = new System.Drawing.Size(555, 311);
            this.splitContainer1.SplitterDistance = 257;
            this.splitContainer1.TabIndex = 7;
            // 
            // InDate
            // 
            this.InDate.CustomFormat = "ddd dd/MM/yyyy";
            this.InDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.InDate.Location = new System.Drawing.Point(104, 75);
            this.InDate.Name = "InDate";
            this.InDate.Size = new System.Drawing.Size(131, 20);
            this.InDate.TabIndex = 30;
            // 
            // lblHospitalVisit
            // 
            this.lblHospitalVisit.AutoSize = true;
            this.lblHospitalVisit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHospitalVisit.Location = new System.Drawing.Point(15, 46);
            this.lblHospitalVisit.Name = "lblHospitalVisit";
            this.lblHospitalVisit.Size = new System.Drawing.Size(92, 16);
            this.lblHospitalVisit.TabIndex = 29;
            this.lblHospitalVisit.Text = "Hospital Visit: ";
            // 
            // linkCreateNew
            // 
            this.linkCreateNew.AutoSize = true;
            this.linkCreateNew.Location = new System.Drawing.Point(15, 14);
            this.linkCreateNew.Name = "linkCreateNew";
            this.linkCreateNew.Size = new System.Drawing.Size(133, 13);
            this.linkCreateNew.TabIndex = 28;
            this.linkCreateNew.TabStop = true;
            this.linkCreateNew.Text = "Create new hospital record";
            this.linkCreateNew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCreateNew_LinkClicked);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(258, 81);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(57, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Visit Notes";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(258, 178);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Discharge Date";
            this.label7.Visible = false;
            // 
            // DischargeDate
            // 
            this.DischargeDate.CustomFormat = "ddd dd/MM/yyyy";
            this.DischargeDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DischargeDate.Location = new System.Drawing.Point(345, 175);
            this.DischargeDate.Name = "DischargeDate";
            this.DischargeDate.Size = new System.Drawing.Size(142, 20);
            this.DischargeDate.TabIndex = 27;
            this.DischargeDate.Visible = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(15, 81);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(42, 13);
            this.label23.TabIndex = 14;
            this.label23.Text = "Date In";
            // 
            // pastoral_note
            // 
            this.pastoral_note.Location = new System.Drawing.Point(347, 83);
            this.pastoral_note.Multiline = true;
            this.pastoral_note.Name = "pastoral_note";
            this.pastoral_note.Size = new System.Drawing.Size(142, 48);
            this.pastoral_note.TabIndex = 24;
            // 
            // rbDischargedYes
            // 
            this.rbDischargedYes.AutoSize = true;
            this.rbDischargedYes.Location = new System.Drawing.Point(347, 145);
            this.rbDischargedYes.Name = "rbDischargedYes";
            this.rbDischargedYes.Size = new System.Drawing.Size(43, 17);
            this.rbDischargedYes.TabIndex = 25;
            this.rbDischargedYes.Text = "Yes";
            this.rbDischargedYes.UseVisualStyleBackColor = true;
            this.rbDischargedYes.CheckedChanged += new System.EventHandler(this.rbDischargedYes_CheckedChanged);
            // 
            // rbDischargedNo
            // 
            this.rbDischargedNo.AutoSize = true;
            this.rbDischargedNo.Checked = true;
            this.rbDischargedNo.Location = new System.Drawing.Point(396, 145);
            this.rbDischargedNo.Name = "rbDischargedNo";
            this.rbDischargedNo.Size = new System.Drawing.Size(39, 17);
            this.rbDischargedNo.TabIndex = 26;
            this.rbDischargedNo.TabStop = true;
            this.rbDischargedNo.Text = "No";
            this.rbDischargedNo.UseVisualStyleBackColor = true;
            this.rbDischargedNo.CheckedChanged += new System.EventHandler(this.rbDischargedNo_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(258, 147);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "Discharged?";
            // 
            // hospital_name
            // 
            this.hospital_name.Location = new System.Drawing.Point(104, 110);
            this.hospital_name.Name = "hospital_name";
            this.hospital_name.Size = new System.Drawing.Size(131, 20);
            this.hospital_name.TabIndex = 21;
            // 
            // hospital_ward
            // 
            this.hospital_ward.Location = new System.Drawing.Point(104, 141);
            this.hospital_ward.Name = "hospital_ward";
            this.hospital_ward.Size = new System.Drawing.Size(131, 20);
            this.hospital_ward.TabIndex = 23;
            // 
            // lable6
            // 
            this.lable6.AutoSize = true;
            this.lable6.Location = new System.Drawing.Point(15, 144);
            this.lable6.Name = "lable6";
            this.lable6.Size = new System.Drawing.Size(33, 13);
            this.lable6.TabIndex = 1;
            this.lable6.Text = "Ward";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Hospital";
            // 
            // chkShowInactive
            // 
            this.chkShowInactive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowInactive.AutoSize = true;
            this.chkShowInactive.Location = new System.Drawing.Point(158, 11);
            this.chkShowInactive.Name = "chkShowInactive";
            this.chkShowInactive.Size = new System.Drawing.Size(137, 17);
            this.chkShowInactive.TabIndex = 23;
            this.chkShowInactive.Text = "Show Inactive Records";
            this.chkShowInactive.UseVisualStyleBackColor = true;
            this.chkShowInactive.CheckedChanged += new System.EventHandler(this.chkShowInactive_CheckedChanged);
            // 
            // familyLinkLabel
            // 
            this.familyLinkLabel.AutoSize = true;
            this.familyLinkLabel.Location = new System.Drawing.Point(110, 12);
            this.familyLinkLabel.Name = "familyLinkLabel";
            this.familyLinkLabel.Size = new System.Drawing.Size(54, 13);
            this.familyLinkLabel.TabIndex = 22;
            this.familyLinkLabel.TabStop = true;
            this.familyLinkLabel.Text = "Click here";
            this.familyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // pnlPeople
            // 
            this.pnlPeople.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPeople.AutoScroll = true;
            this.pnlPeople.Location = new System.Drawing.Point(9, 35);
            this.pnlPeople.Name = "pnlPeople";
            this.pnlPeople.Size = new System.Drawing.Size(282, 259);
            this.pnlPeople.TabIndex = 10;
            // 
            // familyLabel
            // 
            this.familyLabel.AutoSize = true;
            this.familyLabel.Location = new System.Drawing.Point(6, 12);
            this.familyLabel.Name = "familyLabel";
            this.familyLabel.Size = new System.Drawing.Size(109, 13);
            this.familyLabel.TabIndex = 21;
            this.familyLabel.Text = "Visiting whole family? ";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBoxArea2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(569, 335);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Tag = "Follow up visits";
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.pnlFollowUp);
            this.groupBoxArea2.Controls.Add(this.rbFollowUpNo);
            this.groupBoxArea2.Controls.Add(this.rbFollowupYes);
            this.groupBoxArea2.Controls.Add(this.label18);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(569, 335);
            this.groupBoxArea2.TabIndex = 0;
            this.groupBoxArea2.Title = "Follow Up Visits";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // pnlFollowUp
            // 
            this.pnlFollowUp.AutoScroll = true;
            this.pnlFollowUp.Location = new System.Drawing.Point(15, 69);
            this.pnlFollowUp.Name = "pnlFollowUp";
            this.pnlFollowUp.Size = new System.Drawing.Size(442, 248);
            this.pnlFollowUp.TabIndex = 3;
            // 
            // rbFollowUpNo
            // 
            this.rbFollowUpNo.AutoSize = true;
            this.rbFollowUpNo.Checked = true;
            this.rbFollowUpNo.Location = new System.Drawing.Point(296, 39);
            this.rbFollowUpNo.Name = "rbFollowUpNo";
            this.rbFollowUpNo.Size = new System.Drawing.Size(39, 17);
            this.rbFollowUpNo.TabIndex = 2;
            this.rbFollowUpNo.TabStop = true;
            this.rbFollowUpNo.Text = "No";
            this.rbFollowUpNo.UseVisualStyleBackColor = true;
            this.rbFollowUpNo.CheckedChanged += new System.EventHandler(this.rbFollowUpNo_CheckedChanged);
            // 
            // rbFollowupYes
            // 
            this.rbFollowupYes.AutoSize = true;
            this.rbFollowupYes.Location = new System.Drawing.Point(247, 39);
            this.rbFollowupYes.Name = "rbFollowupYes";
            this.rbFollowupYes.Size = new System.Drawing.Size(43, 17);
            this.rbFollowupYes.TabIndex = 1;
            this.rbFollowupYes.Text = "Yes";
            this.rbFollowupYes.UseVisualStyleBackColor = true;
            this.rbFollowupYes.CheckedChanged += new System.EventHandler(this.rbFollowupYes_CheckedChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 41);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(215, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Do you want to arrange any follow up visits?";
            // 
            // manualHelpButton1
            // 
            this.manualHelpButton1.BackColor = System.Drawing.Color.Transparent;
            this.manualHelpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.manualHelpButton1.ButtonText = "";
            this.manualHelpButton1.HelpFile = "";
            this.manualHelpButton1.IconSize = Renlabex.Controls.IconSizes.Medium;
            this.manualHelpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("manualHelpButton1.ImageOff")));
            this.manualHelpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("manualHelpButton1.ImageOn")));
            this.manualHelpButton1.Location = new System.Drawing.Point(606, 16);
            this.manualHelpButton1.Name = "manualHelpButton1";
            this.manualHelpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.manualHelpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.manualHelpButton1.Size = new System.Drawing.Size(24, 24);
            this.manualHelpButton1.TabIndex = 16;
            this.manualHelpButton1.Tooltip = "";
            this.manualHelpButton1.Topic = "";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBoxArea4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(569, 335);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Tag = "Finish";
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea4
            // 
            this.groupBoxArea4.BackColor = System.Drawing.Color.White;
            this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea4.Controls.Add(this.label28);
            this.groupBoxArea4.Controls.Add(this.linkLabel1);
            this.groupBoxArea4.Controls.Add(this.label27);
            this.groupBoxArea4.Controls.Add(this.label17);
            this.groupBoxArea4.Controls.Add(this.label10);
            this.groupBoxArea4.Controls.Add(this.label9);
            this.groupBoxArea4.Controls.Add(this.pictureBox1);
            this.groupBoxArea4.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxArea4.Highlighted = false;
            this.groupBoxArea4.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea4.Name = "groupBoxArea4";
            this.groupBoxArea4.Size = new System.Drawing.Size(569, 335);
            this.groupBoxArea4.TabIndex = 0;
            this.groupBoxArea4.Title = "Finish";
            this.groupBoxArea4.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea4.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(298, 301);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(241, 13);
            this.label28.TabIndex = 8;
            this.label28.Text = "(The visit you have just input will be recorded first)";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(380, 278);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(159, 13);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "&Click here to record another visit";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(201, 278);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(184, 13);
            this.label27.TabIndex = 6;
            this.label27.Text = "Click Finish to complete the wizard or ";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(667, 306);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(141, 13);
            this.label17.TabIndex = 3;
            this.label17.Text = "Click Finish to save this visit.";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(15, 94);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(504, 32);
            this.label10.TabIndex = 2;
            this.label10.Text = "You are now ready to record this visit. Any follow up visits you have arranged will also be committed to the database.";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(49, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(208, 24);
            this.label9.TabIndex = 1;
            this.label9.Text = "Ready to record visit(s)";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Renlabex.Omega.Properties.Resources.checkbox_shadow_24;
            this.pictureBox1.Location = new System.Drawing.Point(18, 48);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 23);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(246, 266);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(147, 13);
            this.label15.TabIndex = 1;
            this.label15.Text = "Press 'Finish' to save the visit.";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(82, 137);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(209, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "You are now ready to save the visit details.";
            // 
            // iconImage2
            // 
            this.iconImage2.BackColor = System.Drawing.Color.Transparent;
            this.iconImage2.Image = global::Renlabex.Omega.Properties.Resources.checkbox_shadow_24;
            this.iconImage2.Location = new System.Drawing.Point(29, 50);
            this.iconImage2.Name = "iconImage2";
            this.iconImage2.Size = new System.Drawing.Size(24, 24);
            this.iconImage2.TabIndex = 2;
            this.iconImage2.Tooltip = "";
            // 
            // RecordPastoralVisitWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(577, 460);
            this.HideTabs = true;
            this.Name = "RecordPastoralVisitWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Record Visit";
            this.WizardIcon = global::Renlabex.Omega.Properties.Resources.sun_and_cloud_plain_1281;
            this.WizardTitle = "Record Visit";
            this.tbControl.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBoxArea3.ResumeLayout(false);
            this.groupBoxArea3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBoxArea4.ResumeLayout(false);
            this.groupBoxArea4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
