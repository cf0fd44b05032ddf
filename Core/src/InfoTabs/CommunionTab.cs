/*
 * A tab that loads, edits and saves the baptism, joining and communion fields of one person row in
 * tblPerson. LoadRecord queries the row by record id and fills the controls, Save re-queries and
 * writes the control values back, and New marks the next Save as creating the row. The check-box
 * handlers keep the form consistent while editing: ticking communicant enables the details group,
 * and the two "communicant by" boxes cannot both stay ticked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static Renlabex.Omega.Core.Managers;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Controls;
using Renlabex.Controls;

namespace Renlabex.Omega.InfoTabs
{
    /// <summary>
    /// Baptism, joining and communion details for person records. SupportedRecordTypes limits it to
    /// record type "1".
    /// </summary>
    public class CommunionTab : ChurchInfoTab
    {

        Renlabex.Omega.Core.Table tblPerson;
        private GroupBoxArea groupBoxArea1;
        private CheckBox person_communicant;
        private Label lblDate;
        private GroupBox gbInfo;
        private CheckBox person_disjunction_certificate;
        private Label label1;
        private CheckBox profession_faith;
        private Label label2;
        private Label label3;
        private RenlabexCalendarTextBox first_communion;
        private RenlabexCalendarTextBox person_doj;
        private RenlabexCalendarTextBox person_dobp;
        /// <summary>
        /// Holds the id from the last LoadRecord, or the id read from ApplicationData when a new
        /// row is saved, and feeds the filter in Save.
        /// </summary>
        private string recordId = "";
        /// <summary>
        /// Set by New and by LoadRecord when no row exists, and cleared only by the next
        /// LoadRecord. Save does not reset it, so every Save until then reads the id from
        /// ApplicationData again.
        /// </summary>
        private bool newRecord = false;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CommunionTab() : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            Denominations = Renlabex.Omega.Controls.Denominations.PCI;

            // Fetched once and shared by LoadRecord and Save, so the query run in one carries over
            // as the current data until the other queries again.
            tblPerson = RelationshipManager.Tables["tblPerson"];
            
            
        }

        /// <summary>
        /// Marks the tab so the next Save attaches the row to the record id held in
        /// ApplicationData.
        /// </summary>
        public override void New()
        {
            newRecord = true;
        }
        
        
        public override string[] SupportedRecordTypes
        {
            get
            {
                // A new one-element array is built on every get, so callers may change it without
                // affecting the tab.
                string[] records = new string[1];
                records[0] = "1";
                return records;
            }
        }

        public override void LoadRecord(string recordID)
        {
            recordId = recordID;
            newRecord = false;
            // recordId is placed unquoted into the filter, so it must be numeric id text.
            tblPerson.Query("record_id = " + recordId);

            // A record with no person row is treated as new, so Save fills in record_id.
            if (tblPerson.Data.Rows.Count == 0)
            {
                New();
            }
            else
            {
                // Enables the group when the stored flag reads "True". This branch never disables
                // it.
                if (tblPerson.CurrentRow["person_communicant"].ToString() == "True")
                    gbInfo.Enabled = true;

                tblPerson.PopulateControlData(this);
            }
        }


        private void chkCommunicant_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group only greys it out. Its boxes and date keep their values and are
            // still gathered on Save.
            if (person_communicant.Checked)
                gbInfo.Enabled = true;
            else
                gbInfo.Enabled = false;
        }

        private void chkProfession_CheckedChanged(object sender, EventArgs e)
        {
            // When both boxes end up ticked, the one just ticked is cleared, so the earlier choice
            // stands. Unticking fires this event again, but the check then fails, so it does not
            // loop.
            if (profession_faith.Checked && person_disjunction_certificate.Checked)
            {
                Prompt.Alert("A person cannot be a communicant by profession of faith and by Disjunction Certificate. Please choose one or the other!", "Communicant Information");
                // Clearing this box raises CheckedChanged on it again, but the test then fails, so
                // only one alert shows. The disjunction handler below follows the same pattern.
                profession_faith.Checked = false;
            }
        }

        private void chkDisjunction_CheckedChanged(object sender, EventArgs e)
        {
            if (profession_faith.Checked && person_disjunction_certificate.Checked)
            {
                Prompt.Alert("A person cannot be a communicant by profession of faith and by Disjunction Certificate. Please choose one or the other!", "Communicant Information");
                person_disjunction_certificate.Checked = false;
            }
        }


        public override void Save()
        {
            if (newRecord)
            {
                // ApplicationData must already hold "recordID" when a new record is saved.
                recordId = ApplicationData["recordID"].ToString();
                tblPerson.CurrentRow["record_id"] = recordId;
            }

            // Re-queries by recordId before gathering, so the control values are written to that
            // record's row.
            tblPerson.Query("record_id = " + recordId);
            tblPerson.GatherControlData(this);
            // Gathering alone only changes the in-memory row. This call is what stores the change.
            tblPerson.Save();
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When called from a finalizer (disposing false), the owned components are left alone,
            // and only the base class cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.person_doj = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.person_dobp = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.first_communion = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.person_disjunction_certificate = new System.Windows.Forms.CheckBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.profession_faith = new System.Windows.Forms.CheckBox();
            this.person_communicant = new System.Windows.Forms.CheckBox();
            this.groupBoxArea1.SuspendLayout();
            this.gbInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.person_doj);
            this.groupBoxArea1.Controls.Add(this.person_dobp);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.gbInfo);
            this.groupBoxArea1.Controls.Add(this.person_communicant);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(13, 5);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(341, 287);
            this.groupBoxArea1.TabIndex = 1;
            this.groupBoxArea1.Title = "Communion and Baptism details for this record";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // person_doj
            // 
            this.person_doj.Date = new System.DateTime(((long)(0)));
            this.person_doj.Location = new System.Drawing.Point(103, 60);
            this.person_doj.Name = "person_doj";
            this.person_doj.ProcessKeyUp = false;
            this.person_doj.Size = new System.Drawing.Size(66, 20);
            this.person_doj.TabIndex = 12;
            // 
            // person_dobp
            // 
            this.person_dobp.Date = new System.DateTime(((long)(0)));
            this.person_dobp.Location = new System.Drawing.Point(103, 32);
            this.person_dobp.Name = "person_dobp";
            this.person_dobp.ProcessKeyUp = false;
            this.person_dobp.Size = new System.Drawing.Size(66, 20);
            this.person_dobp.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Date of Joining:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Date of Baptism";
            // 
            // gbInfo
            // 
            this.gbInfo.Controls.Add(this.first_communion);
            this.gbInfo.Controls.Add(this.person_disjunction_certificate);
            this.gbInfo.Controls.Add(this.lblDate);
            this.gbInfo.Controls.Add(this.label1);
            this.gbInfo.Controls.Add(this.profession_faith);
            this.gbInfo.Enabled = false;
            this.gbInfo.Location = new System.Drawing.Point(17, 124);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Size = new System.Drawing.Size(303, 144);
            this.gbInfo.TabIndex = 6;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = "Other Information";
            // 
            // first_communion
            // 
            this.first_communion.Date = new System.DateTime(((long)(0)));
            this.first_communion.Location = new System.Drawing.Point(150, 106);
            this.first_communion.Name = "first_communion";
            this.first_communion.ProcessKeyUp = false;
            this.first_communion.Size = new System.Drawing.Size(66, 20);
            this.first_communion.TabIndex = 13;
            // 
            // person_disjunction_certificate
            // 
            this.person_disjunction_certificate.AutoSize = true;
            this.person_disjunction_certificate.Location = new System.Drawing.Point(22, 78);
            this.person_disjunction_certificate.Name = "person_disjunction_certificate";
            this.person_disjunction_certificate.Size = new System.Drawing.Size(277, 17);
            this.person_disjunction_certificate.TabIndex = 3;
            this.person_disjunction_certificate.Text = "Disjunction Certificate ( Specify date of joining above)";
            this.person_disjunction_certificate.UseVisualStyleBackColor = true;
            this.person_disjunction_certificate.CheckedChanged += new System.EventHandler(this.chkDisjunction_CheckedChanged);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(19, 109);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(125, 13);
            this.lblDate.TabIndex = 5;
            this.lblDate.Text = "Date of First Communion:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "This person is a communicant by:";
            // 
            // profession_faith
            // 
            this.profession_faith.AutoSize = true;
            this.profession_faith.Location = new System.Drawing.Point(22, 55);
            this.profession_faith.Name = "profession_faith";
            this.profession_faith.Size = new System.Drawing.Size(113, 17);
            this.profession_faith.TabIndex = 0;
            this.profession_faith.Text = "Profession of Faith";
            this.profession_faith.UseVisualStyleBackColor = true;
            this.profession_faith.CheckedChanged += new System.EventHandler(this.chkProfession_CheckedChanged);
            // 
            // person_communicant
            // 
            this.person_communicant.AutoSize = true;
            this.person_communicant.Location = new System.Drawing.Point(17, 92);
            this.person_communicant.Name = "person_communicant";
            this.person_communicant.Size = new System.Drawing.Size(166, 17);
            this.person_communicant.TabIndex = 0;
            this.person_communicant.Text = "This person is a communicant";
            this.person_communicant.UseVisualStyleBackColor = true;
            this.person_communicant.CheckedChanged += new System.EventHandler(this.chkCommunicant_CheckedChanged);
            // 
            // CommunionTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxArea1);
            this.Description = "Set the person\'s communion details.";
            this.Name = "CommunionTab";
            this.Priority = 60;
            this.Size = new System.Drawing.Size(366, 300);
            this.Title = "Communion & Baptism";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.gbInfo.ResumeLayout(false);
            this.gbInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
