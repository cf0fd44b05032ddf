/*
 * Builds and previews a list of individuals filtered by district. The constructor loads the
 * district and order controls, fixes a set of standard fields in reportField, and removes those
 * same fields from the custom-field checklist so they cannot be picked twice. LaunchReport copies
 * the checkbox and district settings onto the shared Members query and requests the standard
 * fields, the checked custom fields and the chosen district column. It then filters and sorts the
 * Records view, flattens the data set, and lays it out in a report template shown in a modal
 * preview.
 */
using Renlabex.Omega.Controls;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Omega.DataSelections;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega
{
    /// <summary>
    /// Individuals list report
    /// </summary>
    public class MemberListing : OmegaReportCustom
    {        
        private DistrictFilter districtFilter1;
        private ReportOrder reportOrder1;
        private System.Windows.Forms.CheckBox chkInactive;
        private System.Windows.Forms.CheckBox chkNonMembers;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared query object: the constructor uses it to fill the custom-field list, and
        /// LaunchReport resets its options and runs it on every launch.
        /// </summary>
        Members individuals = new Members();
        /// <summary>
        /// Standard fields that LaunchReport always requests, in this order; they are also kept out
        /// of the custom-field checklist.
        /// </summary>
        System.Collections.Generic.List<string> reportField = new List<string>();
        
        /// <summary>
        /// Cunstructor
        /// </summary>
        public MemberListing()
        {
            InitializeComponent();

            // In design mode the data-loading steps below are skipped.
            if (this.DesignMode)
            {
                return;
            }

            this.IconImage = Renlabex.Omega.Properties.Resources.user1_16;
            this.reportName = "Individuals List";
            this.categoryName = "Membership";
            this.securityCode = "Membership\\View";

            // Any exception from loading is discarded, so the remaining setup steps still run and
            // the form still opens.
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

            this.IconImage = Renlabex.Omega.Properties.Resources.user1_16;
            this.reportName = "Individuals List";
            this.categoryName = "Membership";

            reportField.Clear();
            reportField.Add("ReportName");
            reportField.Add("Address1");
            reportField.Add("Address2");
            reportField.Add("Town");
            reportField.Add("County");
            reportField.Add("RecordSort");
            reportField.Add("Forename");
            reportField.Add("Surname");
            reportField.Add("Title");
            reportField.Add("StreetName");
            reportField.Add("PhoneNumber");

            // Custom fields must be loaded before the pass below, which takes out any field whose
            // FieldName exactly matches a standard field. Matches are gathered first and removed
            // in a second loop, so Items is not changed while it is being enumerated.
            LoadCustomFields(individuals);
            //remove default entries
            System.Collections.ArrayList arr = new System.Collections.ArrayList();
            foreach (Renlabex.Reports.Generation.Field field in this.chkCustomFields.Items)
            {   
                foreach (string s in reportField)
                {
                    if (s == field.FieldName.ToString())
                        arr.Add(field);
                }
            }
            foreach (Renlabex.Reports.Generation.Field field in arr)
            {
                this.chkCustomFields.Items.Remove(field);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            return;
        }

        /// <summary>
        /// public OmegaReportItem(for launching)
        /// </summary>
        public override OmegaReportItem ReportItem
        {
            // Each read builds a new OmegaReportItem around this form.
            get
            {
                OmegaReportItem report = new OmegaReportItem(this);
                return report;
            }
        }

        protected override void LaunchReport()
        {
            string district = "0";
            int districtNumber = 0;

            district = districtFilter1.District;
            string fromDistrict = districtFilter1.DistrictFrom;
            string toDistrict = districtFilter1.DistrictTo;

            string fromTo = "";

            individuals.KeepHiddenFields = true;
            individuals.ShowNonMembers = chkNonMembers.Checked;
            individuals.ShowInactive = chkInactive.Checked;
            individuals.ExcludeNoDistrict = districtFilter1.ExcludeNoDistrict;

            // If the district text is not a number, TryParse leaves districtNumber at 0.
            int.TryParse(district, out districtNumber);
            individuals.DistrictNumber = districtNumber;
            List<Renlabex.Reports.Generation.Field> fields = new System.Collections.Generic.List<Renlabex.Reports.Generation.Field>();

            foreach (string fieldname in reportField)
            {
                fields.Add(individuals.FieldByName(fieldname));
            }

            foreach (Renlabex.Reports.Generation.Field f in chkCustomFields.CheckedItems)
            {
                fields.Add(f);
            }

            // The district column is named "D" plus the district text, so district "2" gives D2;
            // the same column is used for filtering, for sorting and as the District column.
            fields.Add(individuals.FieldByName("D" + district));

            DataSet dataSet = individuals.QueryData(fields);
            DataTable tablee = dataSet.Tables["Records"];
            // Keeps rows inside the inclusive range as well as rows with no value: district 2 from
            // 1 to 5 gives "( D2 >= 1 AND D2 <= 5) OR D2 is null". The from and to text is
            // inserted unquoted into the expression.
            tablee.DefaultView.RowFilter = "( D" + district + " >= " + fromDistrict + " AND D" + district + " <= " + toDistrict + ") OR D" + district + " is null";

            fromTo = districtFilter1.DistrictName + " District " + fromDistrict + " to " + toDistrict;

            reportOrder1.NameField = "RecordSort";
            // Order() returns the chosen ordering, which the switch maps to DataView sort columns.
            // Surname and any unrecognised choice sort by RecordSort, and the district choices
            // sort by the district column first, for example "D2, RecordSort".
            string fieldName = reportOrder1.Order();

            switch (fieldName)
            {
                case "Address":
                    fieldName = "StreetName";
                    break;
                case "Surname":
                    fieldName = "RecordSort";
                    break;
                case "District_Surname":
                    fieldName = "D" + district + ", RecordSort";
                    break;
                case "District_Address":
                    fieldName = fieldName = "D" + district + ", StreetName";
                    break;
                default:
                    fieldName = "RecordSort";
                    break;
            }

            // Filter and sort are set on the view before the data set goes to FlattenData, whose
            // result replaces dataSet and becomes the report data.
            tablee.DefaultView.Sort = fieldName;

            dataSet = Renlabex.Reports.Generation.GenerationSettings.FlattenData(dataSet);

            OmegaReportTemplate rep = new OmegaReportTemplate("Individuals List", "Records", fromTo);

            // setup columns
            rep.AddColumn("Records", "Surname", "Surname", 100, new Font("Arial", 9.25f));
            rep.AddColumn("Records", "Address1", "Address", 175, new Font("Arial", 9.25f));
            rep.AddColumn("Records", "Title", "Title", 35, new Font("Arial", 9.25f));
            rep.AddColumn("Records", "Forename", "Forename", 90, new Font("Arial", 9.25f));
            rep.AddColumn("Records", "PhoneNumber", "Phone", 100, new Font("Arial", 9.25f));
            rep.AddColumn("Records", "D" + district, "District", 60, new Font("Arial", 9.25f));

            foreach (Renlabex.Reports.Generation.Field f in chkCustomFields.CheckedItems)
            {
                // Each checked custom field gets a column 100 wide, headed by its field name,
                // after the six fixed columns.
                rep.AddColumn("Records", f.FieldName, f.FieldName, 100, new Font("Arial", 9.25f));
            }

            // Two or more checked custom fields switch the page to landscape.
            if (chkCustomFields.CheckedItems.Count > 1)
                rep.Landscape = true;

            // setup data
            rep.ReportPages[0].ReportData = dataSet;

            rep.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Address1", "record_family"));
            rep.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Surname", "record_family"));

            Renlabex.Reports.Layout.PrintPreviewDialog dlgREP = new Renlabex.Reports.Layout.PrintPreviewDialog();
            dlgREP.Document = rep;
            // ShowDialog blocks until the preview closes, so base.LaunchReport runs only
            // afterwards.
            dlgREP.ShowDialog();

            base.LaunchReport();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
            this.reportOrder1 = new Renlabex.Omega.Controls.ReportOrder();
            this.chkNonMembers = new System.Windows.Forms.CheckBox();
            this.chkInactive = new System.Windows.Forms.CheckBox();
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
            this.groupBoxArea2.Size = new System.Drawing.Size(211, 310);
            // 
            // chkCustomFields
            // 
            this.chkCustomFields.Size = new System.Drawing.Size(198, 229);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.chkInactive);
            this.groupBoxArea1.Controls.Add(this.chkNonMembers);
            this.groupBoxArea1.Controls.Add(this.reportOrder1);
            this.groupBoxArea1.Controls.Add(this.districtFilter1);
            this.groupBoxArea1.Size = new System.Drawing.Size(253, 310);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(468, 310);
            this.splitContainer1.SplitterDistance = 253;
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Individuals List";
            this.screenPanel1.Size = new System.Drawing.Size(483, 359);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 359);
            this.pnlButtonBar.Size = new System.Drawing.Size(483, 50);
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(4, 55);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(243, 68);
            this.districtFilter1.TabIndex = 0;
            // 
            // reportOrder1
            // 
            this.reportOrder1.Location = new System.Drawing.Point(10, 126);
            this.reportOrder1.Name = "reportOrder1";
            this.reportOrder1.ShowEnvelopeOrder = false;
            this.reportOrder1.Size = new System.Drawing.Size(205, 175);
            this.reportOrder1.TabIndex = 1;
            // 
            // chkNonMembers
            // 
            this.chkNonMembers.AutoSize = true;
            this.chkNonMembers.Location = new System.Drawing.Point(11, 31);
            this.chkNonMembers.Name = "chkNonMembers";
            this.chkNonMembers.Size = new System.Drawing.Size(130, 17);
            this.chkNonMembers.TabIndex = 2;
            this.chkNonMembers.Text = "Include Non Members";
            this.chkNonMembers.UseVisualStyleBackColor = true;
            // 
            // chkInactive
            // 
            this.chkInactive.AutoSize = true;
            this.chkInactive.Location = new System.Drawing.Point(147, 30);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(102, 17);
            this.chkInactive.TabIndex = 3;
            this.chkInactive.Text = "Include Inactive";
            this.chkInactive.UseVisualStyleBackColor = true;
            // 
            // MemberListing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 409);
            this.Name = "MemberListing";
            this.ReportText = "Individuals List";
            this.Text = "Individuals List";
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
    }
}
