/*
 * Shows and edits one person's COI details: residency, General Vestry registration and date,
 * confirmation date and bishop, and baptism date and godparents. LoadRecord reads the row from the
 * shared tblPerson table into the controls, and Save writes them back. New only marks the next
 * Save as creating a row, and that row's record_id then comes from Managers.ApplicationData. The
 * residency radio buttons are mapped to person_resident by hand; the other fields go through
 * PopulateControlData and GatherControlData.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.InfoTabs
{
	/// <summary>
	/// Useful Information
	/// </summary>
    public class COITab : ChurchInfoTab
    {
        #region Private Controls
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private RadioButton rbAccustomed;
        private RadioButton rbResident;
        private Label label3;
        private TextBox person_confirm_bishop;
        private Label label2;
        private Label label1;
        private CheckBox person_general_vestry;
        private Renlabex.Controls.RenlabexCalendarTextBox person_doc;
        private Renlabex.Controls.RenlabexCalendarTextBox person_vestry_date;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Renlabex.Controls.RenlabexCalendarTextBox person_dobp;
        private Label label4;
        private TextBox person_godparents;
        private Label label5;
        private Table tblPerson;
		#endregion

		#region Constructor, destructor
		/// <summary>
		/// Ties the tab to the COI denomination and takes the shared tblPerson table from the
		/// relationship manager, which LoadRecord and Save both query.
		/// </summary>
		public COITab()
		{
			InitializeComponent();

            this.Denominations = Renlabex.Omega.Controls.Denominations.COI;
            tblPerson = Managers.RelationshipManager.Tables["tblPerson"];
		}

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region KitPartTemplate Designer
        /// <summary>
        /// The vestry date and its label start hidden and Resident starts checked, so a tab with no
        /// loaded row shows a resident without vestry registration.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.person_dobp = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.person_godparents = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.person_confirm_bishop = new System.Windows.Forms.TextBox();
            this.person_doc = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.person_vestry_date = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.person_general_vestry = new System.Windows.Forms.CheckBox();
            this.rbAccustomed = new System.Windows.Forms.RadioButton();
            this.rbResident = new System.Windows.Forms.RadioButton();
            this.groupBoxArea1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.groupBox2);
            this.groupBoxArea1.Controls.Add(this.groupBox1);
            this.groupBoxArea1.Controls.Add(this.person_vestry_date);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.person_general_vestry);
            this.groupBoxArea1.Controls.Add(this.rbAccustomed);
            this.groupBoxArea1.Controls.Add(this.rbResident);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(7, 8);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(373, 316);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Useful Information";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.person_dobp);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.person_godparents);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(16, 205);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(344, 102);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Baptism";
            // 
            // person_dobp
            // 
            this.person_dobp.Date = new System.DateTime(((long)(0)));
            this.person_dobp.Location = new System.Drawing.Point(166, 25);
            this.person_dobp.Name = "person_dobp";
            this.person_dobp.ProcessKeyUp = false;
            this.person_dobp.Size = new System.Drawing.Size(71, 20);
            this.person_dobp.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Godparents";
            // 
            // person_godparents
            // 
            this.person_godparents.Location = new System.Drawing.Point(166, 53);
            this.person_godparents.Multiline = true;
            this.person_godparents.Name = "person_godparents";
            this.person_godparents.Size = new System.Drawing.Size(162, 37);
            this.person_godparents.TabIndex = 18;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Date of Baptism:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.person_confirm_bishop);
            this.groupBox1.Controls.Add(this.person_doc);
            this.groupBox1.Location = new System.Drawing.Point(16, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(344, 90);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Confirmation";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(156, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Bishop who conducted service:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Date of Confirmation:";
            // 
            // person_confirm_bishop
            // 
            this.person_confirm_bishop.Location = new System.Drawing.Point(166, 55);
            this.person_confirm_bishop.Name = "person_confirm_bishop";
            this.person_confirm_bishop.Size = new System.Drawing.Size(162, 20);
            this.person_confirm_bishop.TabIndex = 8;
            // 
            // person_doc
            // 
            this.person_doc.Date = new System.DateTime(((long)(0)));
            this.person_doc.Location = new System.Drawing.Point(166, 29);
            this.person_doc.Name = "person_doc";
            this.person_doc.ProcessKeyUp = false;
            this.person_doc.Size = new System.Drawing.Size(71, 20);
            this.person_doc.TabIndex = 15;
            // 
            // person_vestry_date
            // 
            this.person_vestry_date.Date = new System.DateTime(((long)(0)));
            this.person_vestry_date.Location = new System.Drawing.Point(230, 68);
            this.person_vestry_date.Name = "person_vestry_date";
            this.person_vestry_date.ProcessKeyUp = false;
            this.person_vestry_date.Size = new System.Drawing.Size(71, 20);
            this.person_vestry_date.TabIndex = 17;
            this.person_vestry_date.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(192, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Date:";
            this.label1.Visible = false;
            // 
            // person_general_vestry
            // 
            this.person_general_vestry.AutoSize = true;
            this.person_general_vestry.Location = new System.Drawing.Point(16, 70);
            this.person_general_vestry.Name = "person_general_vestry";
            this.person_general_vestry.Size = new System.Drawing.Size(164, 17);
            this.person_general_vestry.TabIndex = 2;
            this.person_general_vestry.Text = "Registered for General Vestry";
            this.person_general_vestry.UseVisualStyleBackColor = true;
            this.person_general_vestry.CheckedChanged += new System.EventHandler(this.person_general_vestry_CheckedChanged);
            // 
            // rbAccustomed
            // 
            this.rbAccustomed.AutoSize = true;
            this.rbAccustomed.Location = new System.Drawing.Point(94, 36);
            this.rbAccustomed.Name = "rbAccustomed";
            this.rbAccustomed.Size = new System.Drawing.Size(84, 17);
            this.rbAccustomed.TabIndex = 1;
            this.rbAccustomed.Text = "Accustomed";
            this.rbAccustomed.UseVisualStyleBackColor = true;
            // 
            // rbResident
            // 
            this.rbResident.AutoSize = true;
            this.rbResident.Checked = true;
            this.rbResident.Location = new System.Drawing.Point(16, 36);
            this.rbResident.Name = "rbResident";
            this.rbResident.Size = new System.Drawing.Size(67, 17);
            this.rbResident.TabIndex = 0;
            this.rbResident.TabStop = true;
            this.rbResident.Text = "Resident";
            this.rbResident.UseVisualStyleBackColor = true;
            // 
            // COITab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxArea1);
            this.Name = "COITab";
            this.Priority = 25;
            this.Size = new System.Drawing.Size(388, 332);
            this.Title = "Useful Information";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// ID of the last LoadRecord, or the one Save took from ApplicationData for a new record.
        /// </summary>
        String recordId = "";
        /// <summary>
        /// Set by New and cleared by LoadRecord; Save reads it to decide whether record_id must
        /// come from ApplicationData.
        /// </summary>
        bool newRecord = false;
        #endregion

        /// <summary>
        /// Round-trips the value through long so only an integer reaches the SQL text, e.g. " 007"
        /// becomes "7"; an empty or non-numeric value throws FormatException and one beyond the
        /// long range throws OverflowException.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return long.Parse(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

		#region Methods
		#region New
        /// <summary>
        /// Setup a new record
        /// </summary>
		public override void New()
		{
            newRecord = true;
        }
		#endregion
		
		#region SupportedRecordTypes
        /// <summary>
        /// Get supported record types - in this case, return
        /// exclusively for "People"
        /// </summary>
		public override string[] SupportedRecordTypes
		{
			get
			{
                return new string[] { "1" }; // People only
			}
		}
		#endregion
		
		#region LoadRecord
        /// <summary>
        /// Load the query for the record id.
        /// </summary>
        /// <param name="recordID">The ID of the person.</param>
		public override void LoadRecord(string recordID)
		{
			recordId = recordID;
            newRecord = false;

            tblPerson.Query("record_id = " + SqlNumber(recordId));
            if (tblPerson.Data.Rows.Count == 0)
            {
                // No person row exists yet, so the tab switches to new-record mode and the next
                // Save fills in record_id.
                New();
            }
            else
            {
                // The column is compared by its string form, so only a value whose ToString is
                // "True" selects Resident; anything else, DBNull included, selects Accustomed.
                if (tblPerson.CurrentRow["person_resident"].ToString() == "True")
                    rbResident.Checked = true;
                else
                    rbAccustomed.Checked = true;

                // This only reveals the vestry date and its label; hiding them is left to
                // person_general_vestry_CheckedChanged.
                if (tblPerson.CurrentRow["person_general_vestry"].ToString() == "True")
                {
                    label1.Visible = true;
                    person_vestry_date.Visible = true;
                }
                
                tblPerson.PopulateControlData(this);
            }
		}
		#endregion
		
		#region Save
        /// <summary>
        /// Save the record.
        /// </summary>
		public override void Save()
		{
            if (newRecord)
            {
                // A new record takes its ID from ApplicationData and writes it into record_id
                // before the query below.
                recordId = Managers.ApplicationData["recordID"].ToString();
                tblPerson.CurrentRow["record_id"] = recordId;
            }

            // Query the data
            tblPerson.Query("record_id = " + SqlNumber(recordId));

            // Resident is stored as 1 and Accustomed as 0.
            if (rbResident.Checked) tblPerson.CurrentRow["person_resident"] = 1;
            if (rbAccustomed.Checked) tblPerson.CurrentRow["person_resident"] = 0;

            tblPerson.GatherControlData(this);

            // Save it
            tblPerson.Save();
		}
		#endregion
        #endregion

        /// <summary>
        /// Keeps the vestry date and its label visible exactly while the General Vestry box is
        /// checked.
        /// </summary>
        private void person_general_vestry_CheckedChanged(object sender, EventArgs e)
        {
            if (person_general_vestry.Checked)
            {
                label1.Visible = true;
                person_vestry_date.Visible = true;
            }
            else
            {
                label1.Visible = false;
                person_vestry_date.Visible = false;
            }
        }
    }
}
