/*
 * Edits the eight naming strings (four salutation and four address variants) and a lock flag for
 * one record. The constructor normalizes the id, takes the tblName table object and loads the row
 * and the flag into the controls. Save writes the row back through that same table object, then
 * updates the flag in tblrecord with a separate statement. Use Defaults rebuilds the eight strings
 * from a relationship row and the two linked person rows but only fills the boxes, so nothing is
 * stored until Save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Membership
{
	using static Renlabex.Omega.Core.Managers;
    public class EditRelationshipsDialog : OmegaBaseForm
    {
        Table tblName;
        /// <summary>
        /// Always holds a parsed long in text form, because the constructor falls back to "0";
        /// every query here concatenates it directly.
        /// </summary>
        string recordID;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label9;
        private Renlabex.Controls.IconImages.LifebeltImage lifebeltImage1;
        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox name_address_general;
        private System.Windows.Forms.TextBox name_address_legal;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox name_address_report;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox name_address_formal;
        private System.Windows.Forms.Label label5;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.TextBox name_salutation_general;
        private System.Windows.Forms.TextBox name_salutation_formal;
        private System.Windows.Forms.TextBox name_salutation_legal;
        private System.Windows.Forms.TextBox name_salutation_report;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox record_lock_names;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdUseDefaults;
       
        public EditRelationshipsDialog(string recordID)
        {
            InitializeComponent();
            long id;
            // Any text that does not parse as a long becomes "0": "42" stays "42", while "4x"
            // becomes "0".
            this.recordID = long.TryParse(recordID, out id) ? id.ToString() : "0";
            this.tblName = RelationshipManager.Tables["tblName"];
            LoadRecord();
        }

        private void LoadRecord()
        {
            
            // Selects this record's row into the table object, which PopulateControlData and,
            // later, Save both work on, so this must run before Save.
            tblName.Query("record_id = " + recordID);

            tblName.PopulateControlData(this);

            object obj = DataManager.ReturnValue("SELECT record_lock_names FROM tblrecord WHERE record_id = " + recordID);

            if (obj != null)
            {
                bool val = false;
                // bool.TryParse accepts only "True" or "False" text, so a returned "1" leaves val
                // false and the box unchecked.
                bool.TryParse(obj.ToString(), out val);
                record_lock_names.Checked = val;
            }
            else
            {
                record_lock_names.Checked = false;
            }

        }
        
        private void Save()
        {
            // The id is set on the current row before the control values are gathered, which keeps
            // the saved row tied to this record.
            tblName.CurrentRow["record_id"] = recordID;
            tblName.GatherControlData(this);
            tblName.Save();

            // The lock flag lives in tblrecord rather than tblName, so it is written with its own
            // statement after the tblName save.
            DataManager.Query(@"UPDATE tblrecord SET record_lock_names =  " + DataManager.ReturnValueAsString(record_lock_names.Checked, SqlType.Bit) + " WHERE record_id = " + recordID);
            
        }
        
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything and drops all edits, including text filled in by Use
            // Defaults.
            this.Close();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // If Save throws, Close is never reached and the dialog stays open with its edits.
            Save();
            this.Close();
        }

        private void cmdUseDefaults_Click(object sender, EventArgs e)
        {
           
            // The checkbox's current state decides, not the stored flag; while it is checked the
            // button does nothing.
            if (record_lock_names.Checked)
                return;

            // first load the current relationship type info
            DataTable tblRel = DataManager.Query("SELECT * FROM tblRel WHERE rel_id = 2");
            DataRow rowRel = tblRel.Rows[0];

            // The two linked ids come from the stored tblName row, so unsaved edits in the dialog
            // do not change which persons are used.
            DataTable tblNames = DataManager.Query("SELECT name_record_a, name_record_b FROM tblName WHERE record_id = " + recordID);

            string recordA = tblNames.Rows[0]["name_record_a"].ToString();
            string recordB = tblNames.Rows[0]["name_record_b"].ToString();
            // load the two record names
            if (recordA == "0" || recordB == "0")
            {
                Renlabex.Controls.Prompt.Alert("There is a problem with this relationship record. Please contact RENLABEX Support", "Edit Relationship");
                return;
            }
            DataTable tblRecordA = DataManager.Query("SELECT * FROM tblPerson WHERE record_id = " + recordA);
            DataRow rowRecordA = tblRecordA.Rows[0];

            DataTable tblRecordB = DataManager.Query("SELECT * FROM tblPerson WHERE record_id = " + recordB);
            DataRow rowRecordB = tblRecordB.Rows[0];

            // Each box gets the relationship row's matching template column, built with both
            // person rows; only the control text changes until Save.
            ReconstructNamingOptions r = new ReconstructNamingOptions();
            name_address_general.Text = r.BuildData(rowRel["rel_name_address_general"].ToString(), rowRecordA, rowRecordB);
            name_address_formal.Text = r.BuildData(rowRel["rel_name_address_formal"].ToString(), rowRecordA, rowRecordB);
            name_address_legal.Text = r.BuildData(rowRel["rel_name_address_legal"].ToString(), rowRecordA, rowRecordB);
            name_address_report.Text = r.BuildData(rowRel["rel_name_address_report"].ToString(), rowRecordA, rowRecordB);
            name_salutation_general.Text = r.BuildData(rowRel["rel_name_salutation_general"].ToString(), rowRecordA, rowRecordB);
            name_salutation_formal.Text = r.BuildData(rowRel["rel_name_salutation_formal"].ToString(), rowRecordA, rowRecordB);
            name_salutation_legal.Text = r.BuildData(rowRel["rel_name_salutation_legal"].ToString(), rowRecordA, rowRecordB);
            name_salutation_report.Text = r.BuildData(rowRel["rel_name_salutation_report"].ToString(), rowRecordA, rowRecordB);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires the three button handlers and sets AcceptButton and
        /// CancelButton, so Enter runs the save path and Escape runs the cancel path.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditRelationshipsDialog));
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.label8 = new System.Windows.Forms.Label();
            this.name_address_general = new System.Windows.Forms.TextBox();
            this.name_address_legal = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.name_address_report = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.name_address_formal = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.name_salutation_general = new System.Windows.Forms.TextBox();
            this.name_salutation_formal = new System.Windows.Forms.TextBox();
            this.name_salutation_legal = new System.Windows.Forms.TextBox();
            this.name_salutation_report = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lifebeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
            this.label9 = new System.Windows.Forms.Label();
            this.record_lock_names = new System.Windows.Forms.CheckBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdUseDefaults = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.cmdUseDefaults);
            this.screenPanel1.Controls.Add(this.record_lock_names);
            this.screenPanel1.Controls.Add(this.label9);
            this.screenPanel1.Controls.Add(this.lifebeltImage1);
            this.screenPanel1.Controls.Add(this.groupBoxArea2);
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.Icon = Renlabex.Omega.Properties.Resources.users_family_shadow_24;
            this.screenPanel1.ScreenName = "Edit Relationship";
            this.screenPanel1.Size = new System.Drawing.Size(619, 286);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdSave);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 286);
            this.pnlButtonBar.Size = new System.Drawing.Size(619, 50);
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.label8);
            this.groupBoxArea2.Controls.Add(this.name_address_general);
            this.groupBoxArea2.Controls.Add(this.name_address_legal);
            this.groupBoxArea2.Controls.Add(this.label7);
            this.groupBoxArea2.Controls.Add(this.name_address_report);
            this.groupBoxArea2.Controls.Add(this.label6);
            this.groupBoxArea2.Controls.Add(this.name_address_formal);
            this.groupBoxArea2.Controls.Add(this.label5);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(311, 105);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(295, 162);
            this.groupBoxArea2.TabIndex = 4;
            this.groupBoxArea2.Title = "Address";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Report";
            // 
            // name_address_general
            // 
            this.name_address_general.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.name_address_general.Location = new System.Drawing.Point(86, 37);
            this.name_address_general.Name = "name_address_general";
            this.name_address_general.Size = new System.Drawing.Size(185, 20);
            this.name_address_general.TabIndex = 4;
            // 
            // name_address_legal
            // 
            this.name_address_legal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.name_address_legal.Location = new System.Drawing.Point(86, 89);
            this.name_address_legal.Name = "name_address_legal";
            this.name_address_legal.Size = new System.Drawing.Size(185, 20);
            this.name_address_legal.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Legal";
            // 
            // name_address_report
            // 
            this.name_address_report.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.name_address_report.Location = new System.Drawing.Point(86, 115);
            this.name_address_report.Name = "name_address_report";
            this.name_address_report.Size = new System.Drawing.Size(185, 20);
            this.name_address_report.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Formal";
            // 
            // name_address_formal
            // 
            this.name_address_formal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.name_address_formal.Location = new System.Drawing.Point(86, 63);
            this.name_address_formal.Name = "name_address_formal";
            this.name_address_formal.Size = new System.Drawing.Size(185, 20);
            this.name_address_formal.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "General";
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.name_salutation_general);
            this.groupBoxArea1.Controls.Add(this.name_salutation_formal);
            this.groupBoxArea1.Controls.Add(this.name_salutation_legal);
            this.groupBoxArea1.Controls.Add(this.name_salutation_report);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(11, 105);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(294, 162);
            this.groupBoxArea1.TabIndex = 3;
            this.groupBoxArea1.Title = "Saluation";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // name_salutation_general
            // 
            this.name_salutation_general.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.name_salutation_general.Location = new System.Drawing.Point(93, 37);
            this.name_salutation_general.Name = "name_salutation_general";
            this.name_salutation_general.Size = new System.Drawing.Size(185, 20);
            this.name_salutation_general.TabIndex = 0;
            // 
            // name_salutation_formal
            // 
            this.name_salutation_formal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.name_salutation_formal.Location = new System.Drawing.Point(93, 63);
            this.name_salutation_formal.Name = "name_salutation_formal";
            this.name_salutation_formal.Size = new System.Drawing.Size(185, 20);
            this.name_salutation_formal.TabIndex = 1;
            // 
            // name_salutation_legal
            // 
            this.name_salutation_legal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.name_salutation_legal.Location = new System.Drawing.Point(93, 89);
            this.name_salutation_legal.Name = "name_salutation_legal";
            this.name_salutation_legal.Size = new System.Drawing.Size(185, 20);
            this.name_salutation_legal.TabIndex = 2;
            // 
            // name_salutation_report
            // 
            this.name_salutation_report.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.name_salutation_report.Location = new System.Drawing.Point(93, 115);
            this.name_salutation_report.Name = "name_salutation_report";
            this.name_salutation_report.Size = new System.Drawing.Size(185, 20);
            this.name_salutation_report.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "General";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Formal";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Legal";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Report";
            // 
            // lifebeltImage1
            // 
            this.lifebeltImage1.BackColor = System.Drawing.Color.Transparent;
            this.lifebeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifebeltImage1.Image")));
            this.lifebeltImage1.Location = new System.Drawing.Point(10, 46);
            this.lifebeltImage1.Name = "lifebeltImage1";
            this.lifebeltImage1.Size = new System.Drawing.Size(16, 16);
            this.lifebeltImage1.TabIndex = 5;
            this.lifebeltImage1.Tooltip = "";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(31, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(294, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Use this screen to edit the naming options for this relationship";
            // 
            // record_lock_names
            // 
            this.record_lock_names.AutoSize = true;
            this.record_lock_names.Location = new System.Drawing.Point(12, 77);
            this.record_lock_names.Name = "record_lock_names";
            this.record_lock_names.Size = new System.Drawing.Size(131, 17);
            this.record_lock_names.TabIndex = 17;
            this.record_lock_names.Text = " Lock Naming Options";
            this.record_lock_names.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Image = Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(518, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 18;
            this.cmdCancel.Text = "   &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Image = Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(424, 10);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(88, 28);
            this.cmdSave.TabIndex = 19;
            this.cmdSave.Text = "   &Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdUseDefaults
            // 
            this.cmdUseDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUseDefaults.Image = Renlabex.Omega.Properties.Resources.checkbox_16_shadow;
            this.cmdUseDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdUseDefaults.Location = new System.Drawing.Point(332, 41);
            this.cmdUseDefaults.Name = "cmdUseDefaults";
            this.cmdUseDefaults.Size = new System.Drawing.Size(105, 28);
            this.cmdUseDefaults.TabIndex = 20;
            this.cmdUseDefaults.Text = "    Use &Defaults";
            this.cmdUseDefaults.UseVisualStyleBackColor = true;
            this.cmdUseDefaults.Click += new System.EventHandler(this.cmdUseDefaults_Click);
            // 
            // EditRelationshipsDialog
            // 
            this.AcceptButton = this.cmdSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(619, 336);
            this.Name = "EditRelationshipsDialog";
            this.Text = "Edit Relationship";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea2.PerformLayout();
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
