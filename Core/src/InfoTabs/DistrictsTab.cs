/*
 * Edits which district areas a person or family record belongs to, kept as rows of
 * tblRecordDistricts. LoadRecord fills the grid with one row per assigned area, plus a "NONE" row
 * for each district with none. In each grid row, Value holds district_area_id and Data1 holds
 * district_id, and NONE rows have no Value. Picking a district fills the area combo, and the Add
 * and Remove buttons change only the grid. Save replaces the record's stored areas with the
 * grid's. For record type "3", Save also copies the new set to each family member whose stored
 * areas still equal the set captured at load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.InfoTabs
{
    public class DistrictsTab : ChurchInfoTab
    {
        #region Private Variables
        /// <summary>
        /// Sorted district area IDs as they stood after the last LoadRecord; EquivilateDistricts
        /// compares family members against this snapshot.
        /// </summary>
        private string[] initialDistricts;
        #endregion
        #region Events
        #endregion
        #region Private Controls
        private ComboBox DistrictID;
        private Label label1;
        private Button cmdAddDistict;
        private Button cmdRemoveDistrict;
        private Renlabex.Controls.RenlabexGrid lstDistricts;
        private ComboBox DistrictAreaID;
        private Label label2;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        #endregion

        /// <summary>
        /// The grid has a single text column holding the composed label. DisplayMember and
        /// ValueMember are set before DataSource so the bound list shows district names and
        /// SelectedValue yields district_id.
        /// </summary>
        public DistrictsTab()
        {
            InitializeComponent();

            lstDistricts.Columns.NewColumn("district_name", "Type - Region - District - Contact");
            lstDistricts.ColumnWidths = "100%";

            DataTable tblDistricts = Managers.DataManager.Query("SELECT * FROM tblDistricts");
            DistrictID.DisplayMember = "district_name";
            DistrictID.ValueMember = "district_id";
            DistrictID.DataSource = tblDistricts;
        }

        public override void New()
        {
            base.New();

            // The ID comes from the shared ApplicationData rather than a parameter; LoadRecord
            // then stores it again in this.recordID.
            recordID = Managers.ApplicationData["recordID"].ToString();
            // A person with no family yet has no record to take districts from: none are set.
            LoadRecord(recordID == "" ? "0" : recordID);
        }

        #region Private Variables
        String recordID = "";
        private System.ComponentModel.IContainer components = null;
        #endregion

        private static string SqlNumber(string value)
        {
            return long.Parse(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs one area query per district, so the grid keeps tblDistricts order and, within a
        /// district, area order. Example: district "Ward", region 2, code 7, contact "Office" gives
        /// "Ward - 7 - Office", or "Ward - 2-7 - Office" when regions are shown.
        /// </summary>
        public override void LoadRecord(string recordID)
        {
            this.recordID = recordID;

            DataTable tblDistricts = Managers.DataManager.Query("SELECT * FROM tblDistricts");

            lstDistricts.Rows.Clear();

            // The districtRegions setting defaults to "False"; bool.Parse throws on any stored
            // text other than true or false.
            bool showRegion = bool.Parse(SettingManager.ReturnDbSetting("districtRegions", "False"));

            foreach(DataRow row in tblDistricts.Rows)
            {
                DataTable tblDistrictAreas = Managers.DataManager.Query("SELECT * FROM (tblRecordDistricts " + 
                    "INNER JOIN tblDistrictAreas ON tblRecordDistricts.district_area_id = tblDistrictAreas.district_area_id) " + 
                    "INNER JOIN tblDistricts ON tblDistrictAreas.district_id = tblDistricts.district_id " +
                    "WHERE tblRecordDistricts.record_id = " + SqlNumber(recordID) + " AND tblDistrictAreas.district_id = " + SqlNumber(row["district_id"].ToString()) + 
                    " ORDER BY district_name, district_region, district_code");

                if(tblDistrictAreas.Rows.Count > 0)
                {
                    foreach(DataRow da_rows in tblDistrictAreas.Rows)
                    {
                        // Each row made by NewRow is later read back through lstDistricts.Rows by
                        // Districts, Save and the Add handler.
                        RenlabexGridRow gridRow = lstDistricts.Rows.NewRow();
                        gridRow[0].Value = row["district_name"].ToString();
                        gridRow.Data1 = row["district_id"].ToString();

                        String districtArea = da_rows["district_code"].ToString() + " - " + da_rows["district_contact"].ToString();
                        if(showRegion) districtArea = da_rows["district_region"].ToString() + "-" + districtArea;

                        gridRow[0].Value = gridRow[0].Value.ToString() + " - " + districtArea;
                        // Only area rows get a Value; NONE rows leave it null, so Districts, Save
                        // and DistrictsSave skip them.
                        gridRow.Value = da_rows["district_area_id"].ToString();
                    }
                }
                else
                {
                    RenlabexGridRow gridRow = lstDistricts.Rows.NewRow();
                    gridRow[0].Value = row["district_name"].ToString();
                    gridRow.Data1 = row["district_id"].ToString();
                    gridRow[0].Value = gridRow[0].Value.ToString() + " - NONE";
                }
            }
            // Snapshot taken after the grid is rebuilt, so it matches what is stored for this
            // record.
            initialDistricts = Districts();
        }

        /// <summary>
        /// Collects the grid's area IDs without duplicates, sorted numerically through the int keys
        /// of the SortedList. For example, Values "12", "3", "12" give ["3", "12"]. A non-numeric
        /// Value makes int.Parse throw.
        /// </summary>
        private string[] Districts()
        {
            ArrayList l = new ArrayList();
            SortedList ids = new SortedList();

            for(int i = 0; i < lstDistricts.Rows.Count; i++)
            {
                RenlabexGridRow row = lstDistricts.Rows[i];
                if(row.Value != null)
                {
                    int id = int.Parse(row.Value.ToString());
                    if(!ids.ContainsKey(id)) ids.Add(id, row.Value.ToString());
                }
            }

            string[] arr = new string[ids.Count];
            ids.Values.CopyTo(arr, 0);

            return arr;
        }


        /// <summary>
        /// Deletes every stored area of the record, then inserts one row per grid row that has a
        /// Value. A record left with only NONE rows therefore ends with no areas. The record ID is
        /// read from ApplicationData, not from the last LoadRecord.
        /// </summary>
        public override void Save()
        {
            recordID = Managers.ApplicationData["recordID"].ToString();
            Managers.DataManager.Execute("DELETE FROM tblRecordDistricts WHERE record_id = " + SqlNumber(recordID));

            for(int i = 0; i < lstDistricts.Rows.Count; i++)
            {
                RenlabexGridRow row = lstDistricts.Rows[i];
                if(row.Value != null)
                    Managers.DataManager.Execute("INSERT INTO tblRecordDistricts (record_id, district_area_id) VALUES (" + SqlNumber(recordID) + "," + SqlNumber(row.Value.ToString()) + ")");
            }
            
            string recordType = Managers.ApplicationData["recordType"].ToString();
            // Type "3" records propagate their districts to family members through
            // EquivilateDistricts.
            if (recordType == "3") EquivilateDistricts(recordID);
        }

        /// <summary>
        /// Joins the load-time snapshot into a string such as "3,12," and builds the same form for
        /// each family member from its ID-ordered rows. A member is overwritten only when the two
        /// strings match exactly, that is, same IDs, same order and same count. Two empty sets give
        /// "" and also match.
        /// </summary>
        private void EquivilateDistricts(string recordId)
        {
            String[] recordIds = ChurchMain.GetFamilyMembers(recordId);   

            string districtAreasString1 = "";
            foreach (string districtArea in initialDistricts)
            {
                districtAreasString1 += districtArea + ",";
            }

            foreach(string famRecordId in recordIds)
            {
                DataTable famDistrictAreaIds = Managers.DataManager.Query("SELECT tblRecordDistricts.district_area_id " + 
                    "FROM (tblRecordDistricts INNER JOIN tblDistrictAreas ON tblRecordDistricts.district_area_id = tblDistrictAreas.district_area_id) " + 
                    "INNER JOIN tblDistricts ON tblDistrictAreas.district_id = tblDistricts.district_id " +
                    "WHERE tblRecordDistricts.record_id = " + SqlNumber(famRecordId) + " ORDER BY tblRecordDistricts.district_area_id");
                    
                string districtAreasString2 = "";
                foreach (DataRow row in famDistrictAreaIds.Rows)
                {
                    districtAreasString2 += row[0].ToString() + ",";
                }
               
                if (districtAreasString1 == districtAreasString2)
                {
                    DistrictsSave(famRecordId);
                }
            }
        }

        /// <summary>
        /// Same delete-and-insert as Save, applied to another record ID with this grid's areas.
        /// </summary>
        private void DistrictsSave(string recordId)
        {
            Managers.DataManager.Execute("DELETE FROM tblRecordDistricts WHERE record_id = " + SqlNumber(recordId));

            for (int i = 0; i < lstDistricts.Rows.Count; i++)
            {
                RenlabexGridRow row = lstDistricts.Rows[i];
                if (row.Value != null)
                    Managers.DataManager.Execute("INSERT INTO tblRecordDistricts (record_id, district_area_id) VALUES (" + SqlNumber(recordId) + "," + SqlNumber(row.Value.ToString()) + ")");
            }
        }

        private void cmdAddDistict_Click(object sender, EventArgs e)
        {
            // Nothing happens until an area is chosen, and an area already in the grid is refused.
            if (this.DistrictAreaID.SelectedValue == null) return;
            string districtId = this.DistrictAreaID.SelectedValue.ToString();

            foreach(string district in Districts())
            {
                if(district == districtId)
                {
                    MessageBox.Show("This person is already in this district!", "Districts", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;                
                }
            }

            bool showRegion = bool.Parse(SettingManager.ReturnDbSetting("districtRegions", "False"));
            DataTable tblDistrictArea = Managers.DataManager.Query("SELECT * FROM tblDistrictAreas " + 
                "INNER JOIN tblDistricts ON tblDistrictAreas.district_id = tblDistricts.district_id " +
                "WHERE district_area_id = " + SqlNumber(districtId));

            String districtArea = tblDistrictArea.Rows[0]["district_code"].ToString() + " - " + tblDistrictArea.Rows[0]["district_contact"].ToString();
            if(showRegion) districtArea = tblDistrictArea.Rows[0]["district_region"].ToString() + "-" + districtArea;
            
            // Check for a blank row!
            for(int i = lstDistricts.Rows.Count - 1; i >= 0; i--)
            {
                RenlabexGridRow row = lstDistricts.Rows[i];
                
                // Every row of the chosen district is removed, whether its NONE row or an area
                // already there, so that district keeps only the area added below. The loop runs
                // backwards so a removal does not shift rows not yet visited.
                if(row.Data1.ToString() == tblDistrictArea.Rows[0]["district_id"].ToString())
                {
                    lstDistricts.Rows.Remove(row);
                    continue;
                }

                if(row.Data1.ToString() == tblDistrictArea.Rows[0]["district_id"].ToString() && 
                    row[0].Value.ToString().EndsWith("NONE"))
                {
                    lstDistricts.Rows.Remove(row);
                }
            }

            // The new row uses the same label, Data1 and Value layout that LoadRecord builds.
            RenlabexGridRow gridRow = lstDistricts.Rows.NewRow();
            gridRow[0].Value = tblDistrictArea.Rows[0]["district_name"].ToString() + " - " + districtArea;
            gridRow.Data1 = tblDistrictArea.Rows[0]["district_id"].ToString();
            gridRow.Value = tblDistrictArea.Rows[0]["district_area_id"].ToString();
            // The grid is repainted to show the rows added and removed above.
            lstDistricts.Invalidate();
        }

        private void cmdRemoveDistrict_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected. A removed district gets no NONE row
            // until the next LoadRecord.
            if (lstDistricts.SelectedIndex == -1) return;

            if (MessageBox.Show("Are you sure you want to delete this district?", "Omega.NET",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                lstDistricts.Rows.Remove(lstDistricts.SelectedRow);
            }
        }

        private void DistrictID_SelectedValueChanged(object sender, EventArgs e)
        {
            if (DistrictID.SelectedValue == null) return;

            // Labels each area in SQL as "region - code - contact", converting region and code to
            // nvarchar for the concatenation, and sorts by region then code.
            DataTable tblDistrictAreas = Managers.DataManager.Query("SELECT *, Convert(nvarchar,district_region) + ' - ' + Convert(nvarchar,district_code) + ' - ' + district_contact " + 
                "AS district_name FROM tblDistrictAreas WHERE district_id = "+SqlNumber(DistrictID.SelectedValue.ToString())+" ORDER BY district_region, district_code");

            DistrictAreaID.DisplayMember = "district_name";
            DistrictAreaID.ValueMember = "district_area_id";
            DistrictAreaID.DataSource = tblDistrictAreas;
        }

        public override string[] SupportedRecordTypes
        {
            get
            {
                // The tab serves record types "1" and "3".
                return new string[] { "1", "3" }; 
            } 
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistrictsTab));
            this.DistrictID = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdAddDistict = new System.Windows.Forms.Button();
            this.cmdRemoveDistrict = new System.Windows.Forms.Button();
            this.lstDistricts = new Renlabex.Controls.RenlabexGrid();
            this.DistrictAreaID = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DistrictID
            // 
            this.DistrictID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DistrictID.FormattingEnabled = true;
            this.DistrictID.Location = new System.Drawing.Point(80, 45);
            this.DistrictID.Name = "DistrictID";
            this.DistrictID.Size = new System.Drawing.Size(192, 21);
            this.DistrictID.TabIndex = 0;
            this.DistrictID.SelectedValueChanged += new System.EventHandler(this.DistrictID_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "District";
            // 
            // cmdAddDistict
            // 
            this.cmdAddDistict.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdAddDistict.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddDistict.Image")));
            this.cmdAddDistict.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddDistict.Location = new System.Drawing.Point(278, 70);
            this.cmdAddDistict.Name = "cmdAddDistict";
            this.cmdAddDistict.Size = new System.Drawing.Size(75, 23);
            this.cmdAddDistict.TabIndex = 2;
            this.cmdAddDistict.Text = "    Add";
            this.cmdAddDistict.UseVisualStyleBackColor = true;
            this.cmdAddDistict.Click += new System.EventHandler(this.cmdAddDistict_Click);
            // 
            // cmdRemoveDistrict
            // 
            this.cmdRemoveDistrict.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdRemoveDistrict.Image = ((System.Drawing.Image)(resources.GetObject("cmdRemoveDistrict.Image")));
            this.cmdRemoveDistrict.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemoveDistrict.Location = new System.Drawing.Point(278, 111);
            this.cmdRemoveDistrict.Name = "cmdRemoveDistrict";
            this.cmdRemoveDistrict.Size = new System.Drawing.Size(75, 23);
            this.cmdRemoveDistrict.TabIndex = 4;
            this.cmdRemoveDistrict.Text = "     Remove";
            this.cmdRemoveDistrict.UseVisualStyleBackColor = true;
            this.cmdRemoveDistrict.Click += new System.EventHandler(this.cmdRemoveDistrict_Click);
            // 
            // lstDistricts
            // 
            this.lstDistricts.BackColor = System.Drawing.Color.White;
            this.lstDistricts.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstDistricts.BorderWidth = 1;
            this.lstDistricts.DefaultColumnWidth = 100;
            this.lstDistricts.DefaultRowHeight = 18;
            this.lstDistricts.FireEvents = true;
            this.lstDistricts.GridBehaviour = null;
            this.lstDistricts.HeadingHeight = 18;
            this.lstDistricts.Location = new System.Drawing.Point(13, 111);
            this.lstDistricts.Name = "lstDistricts";
            this.lstDistricts.PrintColumnWidths = "";
            this.lstDistricts.PrintLandscape = false;
            this.lstDistricts.PrintTitle = "Untitled";
            this.lstDistricts.SelectedIndex = -1;
            this.lstDistricts.SelectedValue = null;
            this.lstDistricts.Size = new System.Drawing.Size(259, 190);
            this.lstDistricts.SortColumn = null;
            this.lstDistricts.SortDirection = true;
            this.lstDistricts.TabIndex = 3;
            this.lstDistricts.VScrollPosition = 0;
            // 
            // DistrictAreaID
            // 
            this.DistrictAreaID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DistrictAreaID.FormattingEnabled = true;
            this.DistrictAreaID.Location = new System.Drawing.Point(80, 72);
            this.DistrictAreaID.Name = "DistrictAreaID";
            this.DistrictAreaID.Size = new System.Drawing.Size(192, 21);
            this.DistrictAreaID.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "District Area";
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.DistrictID);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.DistrictAreaID);
            this.groupBoxArea1.Controls.Add(this.cmdAddDistict);
            this.groupBoxArea1.Controls.Add(this.lstDistricts);
            this.groupBoxArea1.Controls.Add(this.cmdRemoveDistrict);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(13, 13);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(364, 313);
            this.groupBoxArea1.TabIndex = 7;
            this.groupBoxArea1.Title = "Edit the districts for this person";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // DistrictsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxArea1);
            this.Description = "Edit the districts for this record";
            this.HasFamilyChanges = true;
            this.IconImage = ((System.Drawing.Image)(resources.GetObject("$this.IconImage")));
            this.Name = "DistrictsTab";
            this.Priority = 10;
            this.Size = new System.Drawing.Size(659, 339);
            this.Tag = "";
            this.Title = "Districts";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
