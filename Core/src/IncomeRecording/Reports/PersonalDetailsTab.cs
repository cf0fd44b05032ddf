/*
 * Shows and edits one person's guardians, emergency phone, GP, dietary, medical and extra-info
 * fields. LoadRecord queries tblPerson for the record, fills the controls in grpPersonal and, if
 * guardian 1 is blank, calls AutoFillGuardians to fill it from the person's family in tblRelData.
 * Save writes the controls back to tblPerson. If the copy box is ticked, Save also pushes the
 * guardians, GP and emergency phone to the other family records. LoadRecord must run before Save,
 * since both depend on the recordID and the tblPerson query it sets.
 */
namespace Renlabex.Omega.IncomeRecording.Reports 
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Renlabex.Omega.Core;
    using Renlabex.Omega.Controls;

    public class PersonalDetailsTab : InfoTab 
    {
        private Table tblPerson;
        /// <summary>
        /// Set by LoadRecord and read by AutoFillGuardians and Save to find the person's family
        /// rows.
        /// </summary>
        private string recordID;

        private Renlabex.Controls.GroupBoxArea grpPersonal;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox person_inv_notes;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox person_guardian2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox person_medical;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox person_guardian;
        private System.Windows.Forms.TextBox person_dietary;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox person_emergency_phone;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox person_gp;
        private Renlabex.Controls.HelpButton helpButton1;
        private CheckBox chkCopyDetails;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PersonalDetailsTab()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            // Taken after InitializeComponent; LoadRecord and Save both use this one table object.
            this.tblPerson = Managers.RelationshipManager.Tables["tblPerson"];
        }

        #region Implementation of Abstract Inherited Members

        public override string [] SupportedRecordTypes
        {
            get
            {
                // Only record type "1" is offered to this tab.
                string [] types = {"1"};

                return types;
            }
        }

        public override void LoadRecord(string recordID)
        {
            // Load the record info from the persons table
            this.tblPerson.Query("record_id = " + recordID);

            // The fields loaded here are what Save later gathers back, so both must use the same
            // group.
            this.tblPerson.PopulateControlData(this.grpPersonal);

            // Must be stored before AutoFillGuardians runs, because that method builds its query
            // from this.recordID.
            this.recordID = recordID;
            // Only an empty guardian 1 triggers the lookup; guardian 2 may then be overwritten
            // even if it already had text.
            if (String.IsNullOrEmpty(person_guardian.Text.ToString()))
                    this.AutoFillGuardians();
           
        }


        private void AutoFillGuardians()
        {
            // Does this person belongs to a family
            object familyID = Managers.DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_data_a = " + this.recordID + " AND rel_id = 3");
            // A null result means the person has no tblRelData row with rel_id 3, so no guardians
            // are filled.
            if ( familyID != null)
            {
                // Get the family members' record IDs
                System.Data.DataTable dt = Managers.DataManager.Query("SELECT * FROM tblRelData WHERE rel_data_b = " + familyID + " ORDER BY rel_index");
                string p1ID = "";
                string p2ID = "";
                string p1Name = "";
                string p2Name = "";

                // Rows come ordered by rel_index, and the first two are taken as guardians; with
                // fewer than two rows nothing is filled.
                if ( dt.Rows.Count >= 2 )
                {
                    p1ID = dt.Rows[0]["rel_data_a"].ToString();
                    p2ID = dt.Rows[1]["rel_data_a"].ToString();
                    
                    dt.Rows.Clear();
                    
                    dt = Managers.DataManager.Query("SELECT person_forename, person_surname FROM tblPerson WHERE record_id = " + p1ID);
                    // The name is forename, a space, then surname; Trim below removes the outer
                    // space if either part is empty.
                    p1Name = dt.Rows[0]["person_forename"].ToString()+ " "  + dt.Rows[0]["person_surname"].ToString();

                    dt.Rows.Clear();
                     
                     dt = Managers.DataManager.Query("SELECT person_forename, person_surname FROM tblPerson WHERE record_id = " + p2ID);
                     p2Name = dt.Rows[0]["person_forename"].ToString()+ " "  + dt.Rows[0]["person_surname"].ToString();

                    // The person may be one of the first two members; e.g. if recordID equals
                    // p1ID, guardian 1 stays blank and only guardian 2 is set.
                    if ( this.recordID != p1ID )
                      this.person_guardian.Text = p1Name.Trim();
                      
                    if ( this.recordID != p2ID )
                     this.person_guardian2.Text = p2Name.Trim();
                 
                }

                
            }
            
        }
        public override void Save()
        {
            // Control values must be gathered into the table before Save, or the on-screen edits
            // would not be written.
            this.tblPerson.GatherControlData(this.grpPersonal);

            // Save the information to the person table
            this.tblPerson.Save();

            if (chkCopyDetails.Checked)
            {
                
                // Does this person belongs to a family?
                object familyID = Managers.DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_data_a = " + this.recordID + " AND rel_id = 3");
                if ( familyID != null)
                {
                    // Selects the other records in the same family, excluding this one, and
                    // limited to marital_status 0 or 1.
                    System.Data.DataTable dt = Managers.DataManager.Query("SELECT * FROM tblRecord INNER JOIN tblPerson " 
                        + "ON tblPerson.record_id = tblRecord.record_id " 
                        + "WHERE record_family = "+ familyID + " AND tblRecord.record_id != "  + this.recordID
                        + " AND (tblPerson.marital_status = 0 OR tblPerson.marital_status = 1 )");
                
                    // Each matching record gets this tab's trimmed guardian, guardian 2, GP and
                    // emergency phone, each passed through ReturnValueAsString as a string value;
                    // medical, dietary and extra info are not copied.
                    foreach (System.Data.DataRow drRow in dt.Rows)
                    Managers.DataManager.Execute("UPDATE tblPerson SET person_guardian = "
                        + Managers.DataManager.ReturnValueAsString(person_guardian.Text.Trim(), SqlType.String)
                        + ", person_guardian2 = "
                        + Managers.DataManager.ReturnValueAsString(person_guardian2.Text.Trim(), SqlType.String)
                        + ", person_gp = "
                        + Managers.DataManager.ReturnValueAsString(person_gp.Text.Trim(), SqlType.String)
                        + ", person_emergency_phone = "
                        + Managers.DataManager.ReturnValueAsString(person_emergency_phone.Text.Trim(), SqlType.String)
                        + " WHERE record_id = " + drRow["record_id"].ToString()
                        );

                }

            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonalDetailsTab));
            this.grpPersonal = new Renlabex.Controls.GroupBoxArea();
            this.label2 = new System.Windows.Forms.Label();
            this.person_emergency_phone = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.person_inv_notes = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.person_guardian2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.person_medical = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.person_guardian = new System.Windows.Forms.TextBox();
            this.person_dietary = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.person_gp = new System.Windows.Forms.TextBox();
            this.chkCopyDetails = new System.Windows.Forms.CheckBox();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.grpPersonal.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPersonal
            // 
            this.grpPersonal.BackColor = System.Drawing.Color.White;
            this.grpPersonal.BarColor = System.Drawing.Color.DarkRed;
            this.grpPersonal.Controls.Add(this.helpButton1);
            this.grpPersonal.Controls.Add(this.chkCopyDetails);
            this.grpPersonal.Controls.Add(this.label8);
            this.grpPersonal.Controls.Add(this.person_gp);
            this.grpPersonal.Controls.Add(this.label2);
            this.grpPersonal.Controls.Add(this.person_emergency_phone);
            this.grpPersonal.Controls.Add(this.label11);
            this.grpPersonal.Controls.Add(this.person_inv_notes);
            this.grpPersonal.Controls.Add(this.label6);
            this.grpPersonal.Controls.Add(this.person_guardian2);
            this.grpPersonal.Controls.Add(this.label7);
            this.grpPersonal.Controls.Add(this.label10);
            this.grpPersonal.Controls.Add(this.person_medical);
            this.grpPersonal.Controls.Add(this.label9);
            this.grpPersonal.Controls.Add(this.person_guardian);
            this.grpPersonal.Controls.Add(this.person_dietary);
            this.grpPersonal.DisabledBarColor = System.Drawing.Color.Transparent;
            this.grpPersonal.Highlighted = false;
            this.grpPersonal.Location = new System.Drawing.Point(13, 15);
            this.grpPersonal.Name = "grpPersonal";
            this.grpPersonal.Size = new System.Drawing.Size(369, 307);
            this.grpPersonal.TabIndex = 5;
            this.grpPersonal.Title = "If a child in an organisation specify their personal details";
            this.grpPersonal.TitleColor = System.Drawing.Color.White;
            this.grpPersonal.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 18);
            this.label2.TabIndex = 47;
            this.label2.Text = "Emergency Phone";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // person_emergency_phone
            // 
            this.person_emergency_phone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_emergency_phone.Location = new System.Drawing.Point(122, 92);
            this.person_emergency_phone.Name = "person_emergency_phone";
            this.person_emergency_phone.Size = new System.Drawing.Size(198, 20);
            this.person_emergency_phone.TabIndex = 46;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(16, 219);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 32);
            this.label11.TabIndex = 44;
            this.label11.Text = "Extra Info";
            // 
            // person_inv_notes
            // 
            this.person_inv_notes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_inv_notes.Location = new System.Drawing.Point(122, 219);
            this.person_inv_notes.Multiline = true;
            this.person_inv_notes.Name = "person_inv_notes";
            this.person_inv_notes.Size = new System.Drawing.Size(198, 45);
            this.person_inv_notes.TabIndex = 42;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 16);
            this.label6.TabIndex = 33;
            this.label6.Text = "Guardian 1";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // person_guardian2
            // 
            this.person_guardian2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_guardian2.Location = new System.Drawing.Point(122, 63);
            this.person_guardian2.Name = "person_guardian2";
            this.person_guardian2.Size = new System.Drawing.Size(128, 20);
            this.person_guardian2.TabIndex = 38;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 164);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 16);
            this.label7.TabIndex = 34;
            this.label7.Text = "Dietary";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(16, 65);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 16);
            this.label10.TabIndex = 41;
            this.label10.Text = "Guardian 2";
            // 
            // person_medical
            // 
            this.person_medical.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_medical.Location = new System.Drawing.Point(122, 193);
            this.person_medical.Name = "person_medical";
            this.person_medical.Size = new System.Drawing.Size(198, 20);
            this.person_medical.TabIndex = 41;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 191);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 16);
            this.label9.TabIndex = 36;
            this.label9.Text = "Medical";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // person_guardian
            // 
            this.person_guardian.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_guardian.Location = new System.Drawing.Point(122, 37);
            this.person_guardian.Name = "person_guardian";
            this.person_guardian.Size = new System.Drawing.Size(128, 20);
            this.person_guardian.TabIndex = 37;
            // 
            // person_dietary
            // 
            this.person_dietary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_dietary.Location = new System.Drawing.Point(122, 167);
            this.person_dietary.Name = "person_dietary";
            this.person_dietary.Size = new System.Drawing.Size(198, 20);
            this.person_dietary.TabIndex = 39;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 122);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 16);
            this.label8.TabIndex = 48;
            this.label8.Text = "G.P.";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // person_gp
            // 
            this.person_gp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_gp.Location = new System.Drawing.Point(122, 122);
            this.person_gp.Multiline = true;
            this.person_gp.Name = "person_gp";
            this.person_gp.Size = new System.Drawing.Size(198, 37);
            this.person_gp.TabIndex = 49;
            // 
            // chkCopyDetails
            // 
            this.chkCopyDetails.AutoSize = true;
            this.chkCopyDetails.Location = new System.Drawing.Point(19, 276);
            this.chkCopyDetails.Name = "chkCopyDetails";
            this.chkCopyDetails.Size = new System.Drawing.Size(199, 17);
            this.chkCopyDetails.TabIndex = 50;
            this.chkCopyDetails.Text = "Copy details to other siblings in family";
            this.chkCopyDetails.UseVisualStyleBackColor = true;
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = resources.GetString("helpButton1.HelpText");
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(220, 276);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 51;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // PersonalDetailsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.grpPersonal);
            this.Description = "Set the person\'s personal details";
            this.Name = "PersonalDetailsTab";
            this.Priority = 80;
            this.Size = new System.Drawing.Size(406, 325);
            this.Title = "Personal Details";
            this.grpPersonal.ResumeLayout(false);
            this.grpPersonal.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
