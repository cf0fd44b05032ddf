/*
 * Builds and previews a family listing report from a district range, a sort order, a non-member
 * option and optional extra fields. The constructor loads the district lists and the custom-field
 * checklist, then hides any custom field that is already a fixed column. LaunchReport copies the
 * screen's settings onto the shared Families object and queries the fixed fields, the checked
 * custom fields and the district column. It then sets a filter and sort on the Records table's
 * default view, flattens the data and passes it to a report template shown in a print preview
 * dialog.
 */
using Renlabex.Omega.Controls;
using Renlabex.Omega.DataSelections;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Layout;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Properties;

namespace Renlabex.Omega
{
    public class FamilyListing : OmegaReportCustom
    {
        #region Controls
        DistrictFilter districtFilter1;
        ReportOrder reportOrder1;
        private System.Windows.Forms.CheckBox chkNonMembers;
        private Renlabex.Controls.HelpButton helpButton2;
        #region Designer Generated Code 
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FamilyListing));
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
            this.reportOrder1 = new Renlabex.Omega.Controls.ReportOrder();
            this.chkNonMembers = new System.Windows.Forms.CheckBox();
            this.helpButton2 = new Renlabex.Controls.HelpButton();
            this.groupBoxArea2.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Size = new System.Drawing.Size(211, 284);
            // 
            // chkCustomFields
            // 
            this.chkCustomFields.Size = new System.Drawing.Size(198, 169);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.helpButton2);
            this.groupBoxArea1.Controls.Add(this.chkNonMembers);
            this.groupBoxArea1.Controls.Add(this.reportOrder1);
            this.groupBoxArea1.Controls.Add(this.districtFilter1);
            this.groupBoxArea1.Size = new System.Drawing.Size(251, 284);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(466, 284);
            this.splitContainer1.SplitterDistance = 251;
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Family List";
            this.screenPanel1.Size = new System.Drawing.Size(481, 333);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 333);
            this.pnlButtonBar.Size = new System.Drawing.Size(481, 50);
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(2, 49);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(245, 68);
            this.districtFilter1.TabIndex = 0;
            // 
            // reportOrder1
            // 
            this.reportOrder1.Location = new System.Drawing.Point(6, 120);
            this.reportOrder1.Name = "reportOrder1";
            this.reportOrder1.ShowEnvelopeOrder = false;
            this.reportOrder1.Size = new System.Drawing.Size(227, 154);
            this.reportOrder1.TabIndex = 1;
            // 
            // chkNonMembers
            // 
            this.chkNonMembers.AutoSize = true;
            this.chkNonMembers.Location = new System.Drawing.Point(9, 28);
            this.chkNonMembers.Name = "chkNonMembers";
            this.chkNonMembers.Size = new System.Drawing.Size(168, 17);
            this.chkNonMembers.TabIndex = 2;
            this.chkNonMembers.Text = "Include Non Member Families ";
            this.chkNonMembers.UseVisualStyleBackColor = true;
            // 
            // helpButton2
            // 
            this.helpButton2.BackColor = System.Drawing.Color.Transparent;
            this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.ButtonText = "";
            this.helpButton2.HelpText = "A non member family is one where each family member is marked as a non member. I" +
                "f this box is ticked, it will include these families in this report";
            this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
            this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
            this.helpButton2.Location = new System.Drawing.Point(172, 28);
            this.helpButton2.Name = "helpButton2";
            this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton2.Size = new System.Drawing.Size(16, 16);
            this.helpButton2.TabIndex = 3;
            this.helpButton2.Tooltip = "";
            // 
            // FamilyListing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 383);
            this.IconImage = global::Renlabex.Omega.Properties.Resources.users_family_plain_16;
            this.Name = "FamilyListing";
            this.ReportText = "Family List";
            this.Text = "Family List";
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Fields queried on every run. The constructor also uses these names to hide matching
        /// entries in the custom-field checklist.
        /// </summary>
        List<string> reportField = new List<string>();
        /// <summary>
        /// Created in the constructor and reused by every LaunchReport call, so filter settings
        /// from one run stay on the object until the next run overwrites them.
        /// </summary>
        Families families;
        #region Constructors
        public FamilyListing()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // At design time the constructor stops after layout, so families stays null and no
            // districts or custom fields are loaded.
            if (DesignMode) return;

            IconImage = Resources.users_family_plain_16;

            reportName = "Family List";
            categoryName = "Membership";
            securityCode = "Membership\\View";
            // Any failure to load districts is swallowed, so the screen still opens, possibly with
            // empty district lists.
            try
            {
                districtFilter1.LoadDistricts();
            }
            catch (Exception)
            {
            }
            try
            {
                reportOrder1.LoadDistricts();
            }
            catch (Exception)
            {
            }

            families = new Families();

            reportField.Add("FamilyName");
            reportField.Add("RecordName");
            reportField.Add("Address1");
            reportField.Add("StreetName");
            reportField.Add("Postcode");
            reportField.Add("PhoneNumber");
            reportField.Add("Postcode");
            reportField.Add("FamilyCount");
            LoadCustomFields(families);

            // Matches are collected first and removed afterwards, because removing items from
            // chkCustomFields.Items while enumerating it would break the enumeration.
            ArrayList removeList = new ArrayList();
            foreach (Field f in chkCustomFields.Items)
            {
                foreach (string s in reportField)
                {
                    if (s == f.FieldName.ToString()) removeList.Add(f);
                }
            }
            foreach (Field f in removeList)
            {
                chkCustomFields.Items.Remove(f);
            }
        }
        #endregion
        
        /// <summary>
        /// Override base class property
        /// </summary>                                                                                
        public override OmegaReportItem ReportItem
        {
            get
            {
                // Each read of the property returns a new item wrapping this screen.
                OmegaReportItem ri = new OmegaReportItem(this);
                return ri;
            }
        }

        #region LaunchReport
        protected override void LaunchReport()
        {
            string district = districtFilter1.District;
            int districtNumber = 0;
            string districtFrom = districtFilter1.DistrictFrom;
            string districtTo = districtFilter1.DistrictTo;
            string districtDescription = "";

            families.ShowNonMembers = chkNonMembers.Checked;
            families.ExcludeNoDistrict = districtFilter1.ExcludeNoDistrict;
            // TryParse gives 0 when the district text is not a whole number, for example when it
            // is empty.
            int.TryParse(district, out districtNumber);
            families.DistrictNumber = districtNumber;
            List<Field> fieldList = new List<Field>();
            foreach (string s in reportField) fieldList.Add(families.FieldByName(s));
            Field field;
            foreach (object item in chkCustomFields.CheckedItems)
            {
                field = (Field)item;
                fieldList.Add(field);
            }
            // The district column is named "D" plus the district text, so district "2" gives D2.
            // The row filter, the sort and the District column below all use that same name.
            fieldList.Add(families.FieldByName("D" + district)); // Include District sort field
                        
            DataSet familiesDataSet = families.QueryData(fieldList);
            DataTable fam = familiesDataSet.Tables["Records"];
            // With district "2", from "10" and to "20", the filter is "( D2 >= 10 AND D2 <= 20) OR
            // D2 is null", so families with no value in that column are kept. The values are
            // inserted as written, without quotes.
            fam.DefaultView.RowFilter = "( D" + district + " >= "  + districtFrom + " AND D" + district + " <= " + districtTo + ") OR D" + district + " is null";            

            // Resetting the order by value to be RecordName. The order by changes what the user selects. 
            reportOrder1.NameField = "RecordName";
            string orderName = reportOrder1.Order();
            // Maps the chosen order to a sort expression on the view. Any unrecognised order falls
            // back to RecordName. For district "2", District_Address gives "D2, StreetName".
            switch (orderName)
            {
                case "Address":
                    orderName = "StreetName";
                    break;
                case "Surname":
                    orderName = "RecordName";
                    break;
                case "District_Surname":
                    orderName = "D" + district + ", RecordName";
                    break;
                case "District_Address":
                    orderName = orderName = "D" + district + ", StreetName";
                    break;
                default:
                    orderName = "RecordName";
                    break;
            }           
            fam.DefaultView.Sort = orderName;
            districtDescription = districtFilter1.DistrictName + " District " + districtFilter1.DistrictFrom + " to " + districtFilter1.DistrictTo;

            familiesDataSet = GenerationSettings.FlattenData(familiesDataSet);

            // The district description is passed to the template as its third argument.
            OmegaReportTemplate rd = new OmegaReportTemplate("Family List", "Records", districtDescription);            
            rd.AddColumn("Records", "FamilyName", "Name", 200, new Font("Arial", 9.25f));
            rd.AddColumn("Records", "Address1", "Address", 175, new Font("Arial", 9.25f));
            rd.AddColumn("Records", "Postcode", "Postcode", 90, new Font("Arial", 9.25f));
            rd.AddColumn("Records", "PhoneNumber", "Phone", 110, new Font("Arial", 9.25f));
            rd.AddColumn("Records", "D" + district, "District", 60, new Font("Arial", 9.25f));
            rd.AddColumn("Records", "FamilyCount", "Member Count", 80, new Font("Arial", 9.25f));
            // Each checked custom field adds a 100-wide column headed by its field name, after the
            // six fixed columns.
            foreach (object o in chkCustomFields.CheckedItems)
            {
                field = (Field)o;
                rd.AddColumn("Records", field.FieldName, field.FieldName, 100, new Font("Arial", 9.25f));
            }
            // Any checked custom field switches the page to landscape, to make room for the extra
            // columns.
            if (chkCustomFields.CheckedItems.Count > 0) rd.Landscape = true;

            // Only the first report page is given the data, and it is the flattened data set, not
            // the one originally queried.
            rd.ReportPages[0].ReportData = familiesDataSet;

            Renlabex.Reports.Layout.PrintPreviewDialog prd = new Renlabex.Reports.Layout.PrintPreviewDialog();
            prd.Document = rd;
            // ShowDialog blocks, so the base LaunchReport runs only after the preview is closed.
            prd.ShowDialog();            
            
            base.LaunchReport();
        }
        #endregion
    }
}
