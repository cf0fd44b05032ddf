/*
 * Shows, for a numeric record ID, every district in tblDistricts together with the district areas
 * linked to that record, using "NONE" for districts with no linked area. LoadRecord runs one query
 * for all districts and then one query per district for that record's areas. It collects the
 * results in a two-column DataTable of District and DistrictArea. It then rebuilds the display
 * table from those rows. The districtRegions database setting decides whether the area text
 * includes the region number.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls.DisplayTable;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
    public class DistrictsInfo : Renlabex.Omega.Controls.InfoPanel
    {
        private Renlabex.Controls.DisplayTable.DisplayTable displayTable1;
        
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistrictsInfo));
            this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
            this.SuspendLayout();
            // 
            // displayTable1
            // 
            this.displayTable1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) 
                | AnchorStyles.Right));
            this.displayTable1.BackColor = Color.Transparent;
            this.displayTable1.LabelValueRatio = 0.5;
            this.displayTable1.Location = new Point(13, 34);
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new Size(134, 113);
            this.displayTable1.TabIndex = 1;
            // 
            // DistrictsInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.BackgroundImage = (Image)(resources.GetObject("$this.BackgroundImage"));
            this.Controls.Add(this.displayTable1);
            this.IconImage = Renlabex.Omega.Properties.Resources.districts_shadow_24;
            this.Name = "DistrictsInfo";
            this.Priority = 5;
            this.Title = "Districts";
            this.Controls.SetChildIndex(this.displayTable1, 0);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Stays null, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public DistrictsInfo()
        {
            this.InitializeComponent();
            // Overrides the 0.5 ratio set by InitializeComponent, so the label column takes a
            // fifth of the width.
            this.displayTable1.LabelValueRatio = 0.2;
            // Starts the panel empty until LoadRecord fills it.
            displayTable1.Items.Clear();
        }

        public override string[] SupportedRecordTypes
        {
            // Builds a new array on each read.
            get { return new string[] { "1", "3" }; }
        }

        public override string SelectedTab
        {
            get
            {
                return "DistrictsTab";
            }
        }

        /// <summary>
        /// Rows are collected into dtDistricts first and the display is cleared only afterwards, so
        /// a query failure part-way leaves the previous items in place.
        /// </summary>
        public override void LoadRecord( string recordID )
        {
            DataTable dtDistricts = new DataTable();
            dtDistricts.Columns.Add( "District" );
            dtDistricts.Columns.Add( "DistrictArea" );

            long recordNumber;
            // The parsed number is used only as a check; the queries use the original recordID
            // text.
            if ( !long.TryParse( recordID, out recordNumber ) )
            {
                // A non-numeric ID leaves the panel empty rather than showing the previous record.
                displayTable1.Items.Clear();
                return;
            }

            DataTable dt = Managers.DataManager.Query( "SELECT * FROM tblDistricts" );

            // Boolean.Parse accepts only "True" or "False" (any case); the default "False" applies
            // when the setting is absent.
            Boolean DistrictRegions = Boolean.Parse( SettingManager.ReturnDbSetting( "districtRegions", "False" ) );

            foreach(DataRow dr in dt.Rows)
            {
                // Gives both area formats so the setting can pick one per row. For example, region
                // 3, code 12 and contact "X" give DArea "12 - X" and DRArea "3 - 12 - X".
                DataTable dtDistrictAreas = Managers.DataManager.Query( "SELECT district_name, \r\n" +
                                                                            "Convert(nvarchar,district_code) + ' - ' + district_contact AS DArea,\r\n" +
                                                                            "Convert(nvarchar,district_region) + ' - ' + Convert(nvarchar,district_code) + ' - ' + district_contact AS DRArea\r\n" +
                                                                        "FROM (tblRecordDistricts \r\n" +
                                                                        "INNER JOIN tblDistrictAreas ON tblRecordDistricts.district_area_id = tblDistrictAreas.district_area_id) \r\n" +
                                                                        "INNER JOIN tblDistricts ON tblDistrictAreas.district_id = tblDistricts.district_id \r\n" +
                                                                        "WHERE tblRecordDistricts.record_id = " + recordID + " \r\n" +
                                                                        "AND tblDistrictAreas.district_id = " + dr[ "district_id" ].ToString() + " \r\n" +
                                                                        "ORDER BY district_name, district_region, district_code" );

                // A district with no area for this record still gets one row, so every district is
                // listed.
                if ( dtDistrictAreas.Rows.Count > 0 )
                {
                    foreach ( DataRow drDistrict in dtDistrictAreas.Rows )
                    {
                        DataRow drD = dtDistricts.NewRow();
                        drD[ 0 ] = drDistrict[ "district_name" ].ToString();
                        if ( DistrictRegions )
                            drD[ 1 ] = drDistrict[ "DRArea" ].ToString();
                        else
                            drD[ 1 ] = drDistrict[ "DArea" ].ToString();
                        dtDistricts.Rows.Add( drD );
                    }

                }
                else
                {
                    DataRow drD = dtDistricts.NewRow();
                    drD[ 0 ] = dr[ "district_name" ].ToString();
                    // Shown as the area text for districts the record has no area in.
                    drD[ 1 ] = "NONE";
                    dtDistricts.Rows.Add( drD );
                }

            }
            displayTable1.Items.Clear();
            // Each row becomes three items in order: bold district name, area text, then a blank
            // spacer.
            foreach ( DataRow drD in dtDistricts.Rows )
            {
                DisplayTableItemFieldValue DTIVFdistrictName = new Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue( "", "District" );
                DTIVFdistrictName.UseBoldFont = true;
                DTIVFdistrictName.HideLabel = true;
                displayTable1.AddItem( ( DisplayTableItem ) DTIVFdistrictName );
                // The item reads its value from the "District" column of the row it is given as
                // Data.
                DTIVFdistrictName.Data = drD;

                DisplayTableItemFieldValue DTIVFdistrictArea = new Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue( "", "DistrictArea" );
                displayTable1.AddItem( DTIVFdistrictArea );
                DTIVFdistrictArea.HideLabel = true;
                // Reads the "DistrictArea" column of the same row.
                DTIVFdistrictArea.Data = drD;

                DisplayTableItemBlank DTIBspacer = new DisplayTableItemBlank();
                displayTable1.AddItem( DTIBspacer );
            }
        }

    }
}
