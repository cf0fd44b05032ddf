/*
 * Edits a record's pastoral type and preferred pastoral time through two drop-down lists named
 * after the tblRecord columns they read and write. The constructor fills the type list from
 * tblPastoralType and the time list from a fixed four-row table. LoadRecord queries the shared
 * tblRecord table for the given id. It either fills the controls and remembers the loaded type in
 * prevValue, or falls back to New when no row exists. Save writes the controls back. For record
 * type "3", a changed type is also copied to linked records (rel_id 3) that still held the old
 * type.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Renlabex.Omega.Core;
using Renlabex.Controls;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.InfoTabs
{
	using static Renlabex.Omega.Core.Managers;
    public class PastoralTab : ChurchInfoTab
    {
        #region Class Variables
        /// <summary>
        /// Shared table object from RelationshipManager; LoadRecord and Save both filter it with
        /// Query before reading or writing controls.
        /// </summary>
        private Table tblRecord;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox pastoral_type_id;
        private System.Windows.Forms.ComboBox record_pastoral_time;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Set by LoadRecord, or in Save from ApplicationData when newRecord is true.
        /// </summary>
        private string recordId = "";
        /// <summary>
        /// Set true only by New, which LoadRecord calls when tblRecord has no row for the id.
        /// </summary>
        private bool newRecord = false;
        /// <summary>
        /// Pastoral type as loaded, compared in Save to detect a change; stays empty for new
        /// records or when nothing was selected.
        /// </summary>
        private string prevValue = "";
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        public PastoralTab()
        {
            InitializeComponent();
            tblRecord = RelationshipManager.Tables["tblRecord"];
            
            // Assign pastoral combobox values
            DataTable dt = DataManager.Query("SELECT * FROM tblPastoralType");
            this.pastoral_type_id.DisplayMember = "pastoral_type_name";
            this.pastoral_type_id.ValueMember = "pastoral_type_id";
            this.pastoral_type_id.DataSource = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable(dt, "None");

            DataTable dt2 = new DataTable();
            // Columns are added without a type, so they hold strings and the ids 0 to 3 are stored
            // as "0" to "3", which matches the ToString values New assigns to SelectedValue.
            dt2.Columns.Add("id");
            dt2.Columns.Add("time");
            DataRow r = dt2.NewRow();
            r[0] = 0;
            r[1] = "Not Specified";
            dt2.Rows.Add(r);
            r = dt2.NewRow();
            r[0] = 1;
            r[1] = "Morning";
            dt2.Rows.Add(r);
            r = dt2.NewRow();
            r[0] = 2;
            r[1] = "Afternoon";
            dt2.Rows.Add(r);
            r = dt2.NewRow();
            r[0] = 3;
            r[1] = "Evening";
            dt2.Rows.Add(r);
            // Choosing "Afternoon" stores 2 in record_pastoral_time.
            this.record_pastoral_time.DisplayMember = "time";
            this.record_pastoral_time.ValueMember = "id";
            this.record_pastoral_time.DataSource = dt2; 
            

        }

        public override void New()
        {
            newRecord = true;
            // Retrieve current values from database
            DataTable personData = DataManager.Query("SELECT pastoral_type_id, record_pastoral_time FROM tblRecord WHERE record_id = " + ApplicationData["recordID"].ToString());
            if (personData.Rows.Count > 0)
            {
                this.pastoral_type_id.SelectedValue = personData.Rows[0]["pastoral_type_id"].ToString();
                this.record_pastoral_time.SelectedValue = personData.Rows[0]["record_pastoral_time"].ToString();
            }        
        }

        public override void LoadRecord(string recordID)
        {
            recordId = recordID;
            newRecord = false;
            prevValue = "";
            tblRecord.Query("record_id = " + recordId);
            if (tblRecord.Data.Rows.Count == 0)
            {
                New();
            }
            else
            {
                tblRecord.PopulateControlData(this);
                // SelectedValue is null when nothing is selected, so ToString throws. The
                // exception is ignored and prevValue stays empty.
                try
                {
                    prevValue = this.pastoral_type_id.SelectedValue.ToString();
                }
                catch (Exception) { }
             }
            
        }

        public override void  Save()
        {
            // A new record has no id yet, so the id is taken from ApplicationData and stamped on
            // the current row before the query below.
            if (newRecord)
            {
                // Get new recordid
                recordId = ApplicationData["recordID"].ToString();
                tblRecord.CurrentRow["record_id"] = recordId;
            }
            // GatherControlData must follow the query so the control values land on this record's
            // row before Save writes it.
            tblRecord.Query("record_id = " + recordId);
            tblRecord.GatherControlData(this);
            tblRecord.Save();

            // If this is an individual record and its pastoral type has changed then update the related family records
            string recordType = ApplicationData["recordType"].ToString();
            // Only type "3" propagates; type "1", also listed in SupportedRecordTypes, just saves.
            if (recordType == "3")
            {
                // get input from combobox
                string val = this.pastoral_type_id.SelectedValue.ToString();
                
                // determine if they have changed value 
                if (val != prevValue)
                {
                    // Get all members of family
                    DataTable dt = DataManager.Query("SELECT rel_data_a, pastoral_type_id FROM tblRelData LEFT JOIN tblRecord ON tblRelData.rel_data_a = tblRecord.record_id WHERE rel_data_b = " + recordId + " AND rel_id = 3");
                    if (dt.Rows.Count > 0)
                    {
                        // Example: prevValue "2" and new value "5" give a linked record holding 2
                        // the value 5, while one holding 4 keeps 4. With an empty prevValue, only
                        // linked records whose type reads empty (DBNull gives "") are updated.
                        foreach (DataRow row in dt.Rows)
                        {
                            // only update records that still hold the previous value
                            if (row["pastoral_type_id"].ToString() == prevValue)
                                DataManager.Execute("UPDATE tblRecord SET pastoral_type_id = " + this.pastoral_type_id.SelectedValue.ToString() + " WHERE record_id = " + row["rel_data_a"].ToString());
                        }
                    }
                }
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Intentionally empty; linked records are updated inside Save instead.
        /// </summary>
        public override void MakeFamilyChanges()
        {
            
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Record type codes this tab is offered for.
        /// </summary>
        public override string[] SupportedRecordTypes
        {
            get
            {
                return new string[] { "1", "3" };
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also sets the tab's Title, Priority 20, SecurityCode and
        /// HasFamilyChanges.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.record_pastoral_time = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pastoral_type_id = new System.Windows.Forms.ComboBox();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.record_pastoral_time);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.pastoral_type_id);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(12, 13);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(287, 160);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Setup the Pastoral details for this record";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // record_pastoral_time
            // 
            this.record_pastoral_time.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.record_pastoral_time.FormattingEnabled = true;
            this.record_pastoral_time.Location = new System.Drawing.Point(103, 69);
            this.record_pastoral_time.Name = "record_pastoral_time";
            this.record_pastoral_time.Size = new System.Drawing.Size(156, 21);
            this.record_pastoral_time.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Preferred Time";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Pastoral Type";
            // 
            // pastoral_type_id
            // 
            this.pastoral_type_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pastoral_type_id.FormattingEnabled = true;
            this.pastoral_type_id.Location = new System.Drawing.Point(103, 39);
            this.pastoral_type_id.Name = "pastoral_type_id";
            this.pastoral_type_id.Size = new System.Drawing.Size(156, 21);
            this.pastoral_type_id.TabIndex = 0;
            // 
            // PastoralTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxArea1);
            this.Description = "Set the pastoral details";
            this.HasFamilyChanges = true;
            this.Name = "PastoralTab";
            this.Priority = 20;
            this.SecurityCode = "Pastoral\\Membership Settings";
            this.Size = new System.Drawing.Size(328, 199);
            this.Title = "Pastoral";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
