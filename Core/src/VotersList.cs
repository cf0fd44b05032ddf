/*
 * Shows a report of people whose Voter value is "True" for a chosen district range, with optional
 * custom-field columns. The constructor loads the district lists into the filter and order
 * controls, then removes from the custom-field checklist any field already in the fixed
 * reportField list. LaunchReport copies the filter settings into the shared Members selection and
 * queries the fixed fields, the checked custom fields and the district column. It then drops
 * non-voter rows, filters and sorts the table's default view, and flattens the data into a
 * template shown in print preview.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

using Renlabex.Reports;
using Renlabex.Reports.Generation;
using Field = Renlabex.Reports.Generation.Field;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Configuration;

using Renlabex.Omega.Properties;
using Renlabex.Omega.DataSelections;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class VotersList : OmegaReportCustom
    {
        /// <summary>
        /// Shared data selection: the constructor loads custom fields from it, and LaunchReport
        /// sets its query options and looks up fields by name.
        /// </summary>
        Members individuals = new Members();
        private ReportOrder reportOrder1;
        private DistrictFilter districtFilter1;
        private CheckBox chkNonMember;
        IContainer components = null;

        /// <summary>
        /// Fixed fields queried on every launch; the constructor also uses this list to hide
        /// matching entries in the custom-field checklist.
        /// </summary>
        System.Collections.Generic.List<string> reportField = new System.Collections.Generic.List<string>();

        public VotersList()
        {
            InitializeComponent();
            // Returns before any data loading when DesignMode is set.
            if (DesignMode) return;

            IconImage = Resources.user1_preferences_plain_16;
            reportName = "Voters List";
            categoryName = "Membership";
            securityCode = "Membership\\View";

            // District loading errors are swallowed so the screen still opens, leaving the filter
            // control with whatever it loaded.
            try
            {
                districtFilter1.LoadDistricts();
            }
            catch (Exception)
            {
            }

            // Same as above for the order control: a failure here does not stop construction.
            try
            {
                reportOrder1.LoadDistricts();
            }
            catch (Exception)
            {
            }

            reportField.Add("Title");
            reportField.Add("Forename");
            reportField.Add("Surname");
            reportField.Add("Address1");
            reportField.Add("Town");
            reportField.Add("PhoneNumber");
            reportField.Add("ReportName");
            reportField.Add("RecordSort");
            reportField.Add("StreetName");
            reportField.Add("Voter");

            LoadCustomFields(individuals);
            // Matches are collected first and removed in a second loop so that Items is not
            // changed while it is being enumerated.
            System.Collections.ArrayList delIndex = new System.Collections.ArrayList();
            foreach (Field field in chkCustomFields.Items)
            {
                foreach (string item in reportField)
                {
                    if (item == field.FieldName.ToString())
                        delIndex.Add(field);
                }
            }
            foreach (Field field in delIndex)
            {
                chkCustomFields.Items.Remove(field);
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
            this.reportOrder1 = new Renlabex.Omega.Controls.ReportOrder();
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
            this.chkNonMember = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxArea2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxArea1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Size = new System.Drawing.Size(211, 274);
            // 
            // chkCustomFields
            // 
            this.chkCustomFields.Location = new System.Drawing.Point(8, 66);
            this.chkCustomFields.Size = new System.Drawing.Size(186, 199);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.districtFilter1);
            this.groupBoxArea1.Controls.Add(this.reportOrder1);
            this.groupBoxArea1.Controls.Add(this.chkNonMember);
            this.groupBoxArea1.Size = new System.Drawing.Size(255, 274);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(470, 274);
            this.splitContainer1.SplitterDistance = 255;
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Voters List";
            this.screenPanel1.Size = new System.Drawing.Size(485, 323);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 323);
            this.pnlButtonBar.Size = new System.Drawing.Size(485, 50);
            // 
            // reportOrder1
            // 
            this.reportOrder1.Location = new System.Drawing.Point(10, 124);
            this.reportOrder1.Name = "reportOrder1";
            this.reportOrder1.Size = new System.Drawing.Size(227, 147);
            this.reportOrder1.TabIndex = 0;
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(5, 55);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(245, 66);
            this.districtFilter1.TabIndex = 1;
            // 
            // chkNonMember
            // 
            this.chkNonMember.AutoSize = true;
            this.chkNonMember.Location = new System.Drawing.Point(10, 30);
            this.chkNonMember.Name = "chkNonMember";
            this.chkNonMember.Size = new System.Drawing.Size(122, 17);
            this.chkNonMember.TabIndex = 2;
            this.chkNonMember.Text = "Show Non Members";
            this.chkNonMember.UseVisualStyleBackColor = true;
            // 
            // VotersList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 373);
            this.Name = "VotersList";
            this.ReportText = "Voters List";
            this.Text = "Voters List";
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxArea2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxArea1)).EndInit();
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Each read builds a new OmegaReportItem wrapping this form.
        /// </summary>
        public override Renlabex.Omega.Controls.OmegaReportItem ReportItem
        {
            get
            {
                Renlabex.Omega.Controls.OmegaReportItem t = new Renlabex.Omega.Controls.OmegaReportItem(this);
                return t;
            }
        }


        protected override void LaunchReport()
        {
            string district = districtFilter1.District;
            int t = 0;
            string d1 = districtFilter1.DistrictFrom;
            string d2 = districtFilter1.DistrictTo;

            (individuals as Renlabex.Reports.Generation.DbDataSelection).KeepHiddenFields = true;
            individuals.ShowNonMembers = chkNonMember.Checked;
            individuals.ShowInactive = false;
            individuals.ExcludeNoDistrict = districtFilter1.ExcludeNoDistrict;

            // Non-numeric district text leaves t at 0, because TryParse writes 0 on failure, while
            // the "D" + district column name below still uses the raw text.
            int.TryParse(district, out t);

            individuals.DistrictNumber = t;

            System.Collections.Generic.List<Field> fields = new System.Collections.Generic.List<Field>();

            foreach (string field in reportField)
                fields.Add(individuals.FieldByName(field));

            // Checked custom fields are added after the fixed fields, so each appears once, given
            // the constructor removed fixed-field duplicates from the checklist.
            foreach (Field field in chkCustomFields.CheckedItems)
            {
                fields.Add((Field)field);
            }

            // The district column name is "D" plus the district text; for example, district "3"
            // gives "D3". The same name is reused in the row filter, sort and report column.
            fields.Add(individuals.FieldByName("D" + district));

            DataSet dsMembers = individuals.QueryData(fields);

            DataTable dtMembers = dsMembers.Tables["Records"];
            // i is stepped back after each removal because the next row shifts into index i. For
            // rows [A not voter, B voter], A is removed at i=0, i drops to -1, and the loop's
            // increment brings it back to 0 to check B.
            for (int i = 0; i < dtMembers.Rows.Count; i++)
                if (dtMembers.Rows[i]["Voter"].ToString() != "True")
                {
                    dtMembers.Rows.Remove(dtMembers.Rows[i]);
                    i--;
                }

            DataView dvMembers = dtMembers.DefaultView;
            // Keeps rows whose district value lies between DistrictFrom and DistrictTo inclusive,
            // plus rows with no district value. For district "3", from "1" and to "5", the filter
            // is "( D3 >= 1 AND D3 <= 5) OR ( D3 IS NULL )".
            dvMembers.RowFilter = "( D" + district + " >= " + d1
                                    + " AND D" + district + " <= " + d2
                                    + ") OR ( D" + district + " IS NULL )";

            reportOrder1.NameField = "Surname";
            string order = reportOrder1.Order();

            // Maps the order control's choice to DataView sort columns; the district orders sort
            // by the district column first, and any other value falls back to RecordSort alone.
            switch (order)
            {
                case "Address":
                    order = "StreetName";
                    break;
                case "Surname":
                    order = "RecordSort, StreetName";
                    break;
                case "District_Surname":
                    order = "D" + district + ", RecordSort";
                    break;
                case "District_Address":
                    order = order = "D" + district + ", StreetName";
                    break;
                default:
                    order = "RecordSort";
                    break;
            }

            dtMembers.DefaultView.Sort = order;

            dsMembers = GenerationSettings.FlattenData(dsMembers);

            // Heading text is DistrictName, then " District ", then the from value, " to " and the
            // to value.
            string reportText = districtFilter1.DistrictName + " District " + d1 + " to " + d2;
            OmegaReportTemplate ort
                = new OmegaReportTemplate("Voters List", "Records", reportText);

            ort.AddColumn("Records", "Surname", "Surname", 100, new Font("Arial", 9.25f));
            ort.AddColumn("Records", "Address1", "Address", 175, new Font("Arial", 9.25f));
            ort.AddColumn("Records", "Title", "Title", 35, new Font("Arial", 9.25f));
            ort.AddColumn("Records", "Forename", "Forename", 90, new Font("Arial", 9.25f));
            ort.AddColumn("Records", "PhoneNumber", "Phone", 100, new Font("Arial", 9.25f));
            ort.AddColumn("Records", "D" + district, "District", 60, new Font("Arial", 9.25f));

            // Each checked custom field gets a 100-wide column headed by its own field name, after
            // the six fixed columns.
            foreach (Field field in chkCustomFields.CheckedItems)
            {
                ort.AddColumn("Records", field.FieldName, field.FieldName, 100, new Font("Arial", 9.25f));
            }

            // Two or more checked custom fields switch the first page to landscape; zero or one
            // keep the template's default.
            if (chkCustomFields.CheckedItems.Count > 1)
                ort.ReportPages[0].AspectRatio = AspectRatio.Landscape;

            ort.ReportPages[0].ReportData = dsMembers;

            ort.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("Address1", "record_family"));
            ort.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("Surname", "record_family"));

            Renlabex.Reports.Layout.PrintPreviewDialog ppd = new Renlabex.Reports.Layout.PrintPreviewDialog();
            ppd.Document = ort;
            // ShowDialog blocks until the preview closes, so base.LaunchReport runs only
            // afterwards.
            ppd.ShowDialog();

            base.LaunchReport();
        }
    }
}
