/*
 * A dialog that adds or edits one row of tblDistrictAreas for a given district, holding a region
 * number, an area code and a contact picked from tblName. The constructor that is called sets the
 * mode: one starts a blank record in the shared table, and the other queries an existing row by
 * district_area_id and copies it into the controls in groupBoxArea1. The contact search stores the
 * chosen record ID in recordID. Save gathers the controls back into the current row, sets
 * district_id and record_id, and saves. It checks for a duplicate code first, but only in
 * new-record mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Renlabex.Controls;

using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Configurations
{
    public class frmDistrictArea : Form
    {
        #region " Controls "
        private GroupBoxArea groupBoxArea1;
        private Button cmdSave;
        private Label label4;
        private TextBox district_contact;
        private TextBox district_code;
        private TextBox district_region;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button cmdCancel;
        private Renlabex.Controls.HelpButton helpButton1;
        private Button cmdSearchContact;
        private Table tblDistrictAreas;
        #endregion

        #region " Declarations "
        private System.ComponentModel.IContainer components = null;
        private string districtID = "";
        private string districtAreaID = "";
        /// <summary>
        /// Only the first constructor sets this. The editing constructor leaves it false, so Save
        /// skips the duplicate check when an existing area is edited.
        /// </summary>
        private bool newRecord = false;
        /// <summary>
        /// This is the contact's tblName record ID, which is written to record_id on save. It stays
        /// "0" until it is loaded from an existing row or chosen through the contact search.
        /// </summary>
        private string recordID = "0";
        #endregion

        #region " Protected Methods "
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region " Designer "
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDistrictArea));
            this.groupBoxArea1 = new GroupBoxArea();
            this.cmdSearchContact = new Button();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.label4 = new Label();
            this.district_contact = new TextBox();
            this.district_code = new TextBox();
            this.district_region = new TextBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.cmdCancel = new Button();
            this.cmdSave = new Button();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = Color.White;
            this.groupBoxArea1.BarColor = Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.cmdSearchContact);
            this.groupBoxArea1.Controls.Add(this.helpButton1);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.Controls.Add(this.district_contact);
            this.groupBoxArea1.Controls.Add(this.district_code);
            this.groupBoxArea1.Controls.Add(this.district_region);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.DisabledBarColor = Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new Point(12, 12);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new Size(263, 151);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Setup District Area";
            this.groupBoxArea1.TitleColor = Color.White;
            this.groupBoxArea1.TitleFont = new Font("Tahoma", 8.25F, FontStyle.Bold);
            // 
            // cmdSearchContact
            // 
            this.cmdSearchContact.FlatStyle = FlatStyle.Flat;
            this.cmdSearchContact.Location = new Point(220, 88);
            this.cmdSearchContact.Name = "cmdSearchContact";
            this.cmdSearchContact.Size = new Size(26, 23);
            this.cmdSearchContact.TabIndex = 8;
            this.cmdSearchContact.Text = "...";
            this.cmdSearchContact.UseVisualStyleBackColor = true;
            this.cmdSearchContact.Click += new EventHandler(this.cmdSearchContact_Click);
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = Color.Transparent;
            this.helpButton1.BorderColor = Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "Use this if your district areas are divided first into regions (usually if the geographical area is large)";
            this.helpButton1.ImageOff = (Image)resources.GetObject("helpButton1.ImageOff");
            this.helpButton1.ImageOn = (Image)resources.GetObject("helpButton1.ImageOn");
            this.helpButton1.Location = new Point(152, 32);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = Color.Transparent;
            this.helpButton1.RollOverBackColor = Color.Transparent;
            this.helpButton1.Size = new Size(16, 16);
            this.helpButton1.TabIndex = 7;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(13, 126);
            this.label4.Name = "label4";
            this.label4.Size = new Size(176, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "* Optional, leave as 0 if not needed.";
            // 
            // district_contact
            // 
            this.district_contact.BorderStyle = BorderStyle.FixedSingle;
            this.district_contact.Location = new Point(94, 89);
            this.district_contact.Name = "district_contact";
            this.district_contact.Size = new Size(120, 20);
            this.district_contact.TabIndex = 6;
            // 
            // district_code
            // 
            this.district_code.BorderStyle = BorderStyle.FixedSingle;
            this.district_code.Location = new Point(94, 61);
            this.district_code.Name = "district_code";
            this.district_code.Size = new Size(52, 20);
            this.district_code.TabIndex = 5;
            this.district_code.Validating += new CancelEventHandler(this.district_code_Validating);
            // 
            // district_region
            // 
            this.district_region.BorderStyle = BorderStyle.FixedSingle;
            this.district_region.Location = new Point(94, 30);
            this.district_region.Name = "district_region";
            this.district_region.Size = new Size(52, 20);
            this.district_region.TabIndex = 4;
            this.district_region.Text = "0";
            this.district_region.Validating += new CancelEventHandler(this.district_region_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 92);
            this.label3.Name = "label3";
            this.label3.Size = new Size(75, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Contact Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 64);
            this.label2.Name = "label2";
            this.label2.Size = new Size(44, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Number";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 33);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Region*";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Image = Properties.Resources.delete;
            this.cmdCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new Point(166, 169);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(109, 29);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = Properties.Resources.check;
            this.cmdSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new Point(51, 169);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new Size(109, 29);
            this.cmdSave.TabIndex = 1;
            this.cmdSave.Text = "    &Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            // 
            // frmDistrictArea
            // 
            this.AcceptButton = this.cmdSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(285, 207);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.groupBoxArea1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDistrictArea";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "District Area";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region " Constructors "
        public frmDistrictArea(string districtID, bool newRecord)
        {
            InitializeComponent();

            // The table comes from the shared RelationshipManager. NewRecord gives Save a fresh
            // current row to gather the controls into.
            tblDistrictAreas = Managers.RelationshipManager.Tables["tblDistrictAreas"];
            tblDistrictAreas.NewRecord();

            this.districtID = districtID;
            districtAreaID = "";

            this.newRecord = newRecord;
        }

        public frmDistrictArea(string districtAreaID, string districtID)
        {
            InitializeComponent();

            tblDistrictAreas = Managers.RelationshipManager.Tables["tblDistrictAreas"];
            // The ID is joined into the filter without quotes, so it has to be numeric. The
            // matching row becomes the current row that PopulateControlData reads and Save writes.
            tblDistrictAreas.Query("district_area_id = " + districtAreaID);

            tblDistrictAreas.PopulateControlData(groupBoxArea1);

            // A null or DBNull record_id leaves recordID at "0".
            object currentRecordID = tblDistrictAreas.CurrentRow["record_id"];
            if (currentRecordID != null && currentRecordID != DBNull.Value)
                recordID = currentRecordID.ToString();

            this.districtID = districtID;
            this.districtAreaID = districtAreaID;
        }
        #endregion

        #region " Methods "

        /// <summary>
        /// Any text that int.Parse rejects, such as "" or "2a", is quietly reset to "0". Focus is
        /// never held here, so the box always ends up holding an integer. The parsed value itself
        /// is thrown away.
        /// </summary>
        private void district_region_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int region = int.Parse(district_region.Text);
            }
            catch (Exception)
            {
                district_region.Text = "0";
            }
        }

        /// <summary>
        /// Unlike the region box, a non-numeric number sets e.Cancel, which keeps focus in the box
        /// until the text parses. The parsed value is not used.
        /// </summary>
        private void district_code_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int region = int.Parse(district_code.Text);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("District numbers must not contain non numerical characters", "Ditrict Area", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // An empty box and the bracketed placeholder text both count as a missing value.
            if ((district_code.Text == "") || (district_contact.Text == "") || (district_code.Text == "[Enter Number]") || (district_contact.Text == "[Enter Contact]"))
            {
                System.Windows.Forms.MessageBox.Show("Please enter a code and a contact name", "District Area", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // If the region text does not parse, the value falls back to 0, which matches the
            // "leave as 0" hint shown on the form.
            int region = 0;
            try
            {
                region = int.Parse(district_region.Text);
            }
            catch (Exception)
            {
            }


            if (newRecord)
            {
                IDataManager manager = Managers.DataManager;
                // Single quotes in the code are doubled for the SQL literal. A duplicate here
                // means the same district, code and region together. For example, code 12 in
                // region 0 and code 12 in region 3 can both be saved.
                DataTable existsData = manager.Query("SELECT * FROM tblDistrictAreas WHERE district_id = " + districtID + " AND district_code = '" + district_code.Text.Replace("'", "''") + "' AND district_region = " + region);
                if (existsData.Rows.Count > 0)
                {
                    System.Windows.Forms.MessageBox.Show("You can not create another entry with the same area code as an existing area.\r\n\r\nPlease choose another code and try again.", "New District Area", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            tblDistrictAreas.GatherControlData(groupBoxArea1);
            // district_id and record_id come from fields, not from the boxes, so they are set
            // after the control data is gathered.
            tblDistrictAreas.CurrentRow["district_id"] = districtID;
            tblDistrictAreas.CurrentRow["record_id"] = recordID;

            tblDistrictAreas.Save();
            this.Close();
        }

        private void cmdSearchContact_Click(object sender, EventArgs e)
        {
            frmDistrictContactSearch frmx;
            if ((tblDistrictAreas.CurrentRow["record_id"] != null) || (tblDistrictAreas.CurrentRow["record_id"].ToString() != "0"))
                frmx = new frmDistrictContactSearch(tblDistrictAreas.CurrentRow["record_id"].ToString());
            else
                frmx = new frmDistrictContactSearch();

            // Only an OK result changes recordID and the shown contact. The name displayed is that
            // record's name_address_general.
            if (frmx.ShowDialog() == DialogResult.OK)
            {
                recordID = frmx.DistrictContactRecordID;
                string addressName = Managers.DataManager.ReturnValue("SELECT name_address_general FROM tblName WHERE record_id = " + recordID).ToString();
                district_contact.Text = addressName;
            }
        }
        #endregion
    }
}
