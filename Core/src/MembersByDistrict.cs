/*
 * A report form that lists individuals grouped by district area. The constructor sets the report's
 * name, category and security code, loads the district choices, and removes from the custom-field
 * picker any field already printed as a fixed column. LaunchReport copies the district filter and
 * checkbox choices into the shared Members query and builds the field list: the fixed fields, then
 * the checked custom fields, then the chosen district's area and contact fields. It then filters
 * and sorts the Records table by area and lays out one group per area, each with a member count.
 * The finished report is shown in a modal print preview.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Renlabex.Omega.Controls;
using Renlabex.Omega.DataSelections;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.Objects.Triggers;
using System.Drawing;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class MembersByDistrict : OmegaReportCustom
    {
        /// <summary>
        /// Shared query object: the constructor uses it to load the custom fields, and each
        /// LaunchReport call sets its filters and queries through it.
        /// </summary>
        Members individuals;
        private Controls.DistrictFilter districtFilter1;
        private Label label2;
        private CheckBox chkInactive;
        private CheckBox chkNonMember;
        /// <summary>
        /// Fixed field names fetched on every run; they are also used to hide duplicate entries
        /// from the custom-field picker.
        /// </summary>
        private List<string> reportField = new List<string>();
        private System.ComponentModel.IContainer components = null;

        public MembersByDistrict()
        {
            InitializeComponent();
            // In the designer the rest is skipped, so no query object, districts or custom fields
            // are loaded there.
            if (DesignMode) return;

            this.IconImage = Properties.Resources.user1_into_plain;
            reportName = "Individuals By District";
            categoryName = "Membership";
            securityCode = "Membership\\View";

            individuals = new Members();

            this.IconImage = Omega.Properties.Resources.user1_16;
            try
            {
                // Any exception while loading districts is swallowed so the form still opens.
                this.districtFilter1.LoadDistricts();
            }
            catch (Exception) { }
            reportField.Add("ReportName");
            reportField.Add("Address1");
            reportField.Add("RecordSort");
            reportField.Add("Forename");
            reportField.Add("Surname");
            reportField.Add("Title");
            reportField.Add("StreetName");
            reportField.Add("PhoneNumber");

            // This must run before the loop below, which removes every picker entry whose
            // FieldName matches a fixed report field, so no column is offered twice.
            LoadCustomFields(individuals);

            // Matches are collected first and removed afterwards, because removing from Items
            // while enumerating it would break the enumeration.
            ArrayList removeList = new ArrayList();
            foreach (Field item in chkCustomFields.Items)
            {
                foreach (string field in reportField)
                {
                    if (field == item.FieldName.ToString())
                        removeList.Add(item);
                }
            }

            foreach (Field item in removeList)
            {
                chkCustomFields.Items.Remove(item);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }


        public override OmegaReportItem ReportItem
        {
            get
            {
                OmegaReportItem item = new OmegaReportItem(this);

                return item;
            }
        }

        protected override void LaunchReport()
        {
            string district = districtFilter1.District;
            int districtNo = 0;
            string fromDistrict = districtFilter1.DistrictFrom;
            string toDistrict = districtFilter1.DistrictTo;
            string filterText = "";

            individuals.KeepHiddenFields = true;
            individuals.ShowInactive = chkInactive.Checked;
            individuals.ShowNonMembers = chkNonMember.Checked;
            individuals.ExcludeNoDistrict = districtFilter1.ExcludeNoDistrict;

            // If the district text is not an integer, districtNo ends up 0; the raw text is still
            // used to build the D and DistrictContact field names.
            int.TryParse(district, out districtNo);

            individuals.DistrictNumber = districtNo;

            string districtName = DataManager.ReturnValue("SELECT district_name FROM tblDistricts WHERE district_no = " + districtNo.ToString()).ToString();

            List<Field> fields = new List<Field>();

            foreach (string field in reportField)
                fields.Add(individuals.FieldByName(field));

            foreach (Field field in chkCustomFields.CheckedItems)
            {
                fields.Add(field);
            }

            // For district "3" this adds D3, the area value used for filtering, sorting and
            // grouping, and DistrictContact3, printed in each group header.
            fields.Add(individuals.FieldByName("D" + district));
            fields.Add(individuals.FieldByName("DistrictContact" + district));

            DataSet ds = individuals.QueryData(fields);

            DataTable individualsTable = ds.Tables["Records"];

            // For district "3" with range 1 to 5 this gives "( D3 >= 1 AND D3 <= 5) OR D3 is
            // null", so rows with no area are kept. The range values are inserted unquoted into
            // the expression.
            individualsTable.DefaultView.RowFilter = "( D" + district + " >= " + fromDistrict + " AND D" + district + " <= " + toDistrict + ") OR D" + district + " is null";
            // Sorting by area first keeps each area's rows consecutive, which the group and the
            // count trigger (reset when D changes) depend on.
            individualsTable.DefaultView.Sort = "D" + district + ", RecordSort";
            ds = GenerationSettings.FlattenData(ds);

            filterText = districtFilter1.DistrictName + " District " + fromDistrict + " to " + toDistrict;

            OmegaReportDocument report = new OmegaReportDocument();

            report.Title = "Individuals by District";
            report.FilterText = filterText;

            ReportPage page = report.ReportPages[0];
            page.ReportData = ds;

            page.Detail.Y = 150;

            // One group per distinct area value; each group is kept together and followed by a
            // page break.
            GroupObject district_group = new GroupObject(page);
            district_group.GroupTable = "Records";
            district_group.GroupField = "D" + district;
            district_group.KeepTogether = true;
            district_group.PageBreakAfter = true;
            district_group.Y = 0;

            LabelObject districtNameLabel = district_group.AddLabel(districtName, 12, 60, 15, 100);
            districtNameLabel.FontStyle = FontStyle.Bold;


            // ParseValues makes the label fill the {Records.D…} placeholder with the current row's
            // area value.
            LabelObject district_group_name = district_group.AddLabel("Area {Records.D" + district + "}: ", 12, 160, 15, 80);

            district_group_name.ParseValues = true;
            district_group_name.FontStyle = FontStyle.Bold;

            FieldObject districtContact = district_group.AddField("DistrictContact" + district, "Records", 12, 255, 15, 200);
            districtContact.FontStyle = FontStyle.Bold;

            ListObject ds_results = new ListObject();
            ds_results.X = 60;
            ds_results.Y = 55;
            // Width and height subtract 120, leaving 60 at each side to match the 60 X offset.
            ds_results.Width = page.PageSize.Width - 120;
            ds_results.Height = page.PageSize.Height - 120 - 60;
            ds_results.TableName = "Records";

            // These columns appear in this order, which differs from the order of the fetched
            // fields.
            report.AddColumn("Records", "Surname", "Surname", 100, new Font("Arial", 9.25F), ds_results);
            report.AddColumn("Records", "Address1", "Address", 175, new Font("Arial", 9.25F), ds_results);
            report.AddColumn("Records", "Title", "Title", 45, new Font("Arial", 9.25F), ds_results);
            report.AddColumn("Records", "Forename", "Forename", 90, new Font("Arial", 9.25F), ds_results);
            report.AddColumn("Records", "PhoneNumber", "Phone", 100, new Font("Arial", 9.25F), ds_results);

            // Each checked custom field becomes a 100-wide column titled with its field name.
            foreach (Field field in chkCustomFields.CheckedItems)
            {
                report.AddColumn("Records", field.FieldName, field.FieldName, 100, new Font("Arial", 9.25F), ds_results);
            }

            district_group.Objects.Add(ds_results);

            // Address1 and Surname are each paired with record_family for the list's
            // suppress-if-no-change handling.
            ds_results.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Address1", "record_family"));
            ds_results.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Surname", "record_family"));

            #region Triggers

            // The field trigger watches the area column and resets on change, so the count it
            // drives restarts for each area.
            FieldTrigger ft = new FieldTrigger();
            CountTrigger ct = new CountTrigger();

            ft.FieldName = "D" + district;
            ft.TableName = "Records";
            ft.ResetOnChange = true;
            ft.Trigger = ct;

            district_group.SummaryTriggers.Add(ft);

            // Count Total Number of members
            ct.X = 245;
            ct.Y = 5;
            ct.Width = 150;
            ct.HorizontalAlignment = StringAlignment.Near;
            ct.FontSize = 10;
            ct.PrintPump = ct;
            ct.FontStyle = FontStyle.Bold;
            ct.TopPadding = 10.0f;

            // The count section is added to the group after the list, so each area's count belongs
            // to that group.
            SectionObject countResultsSection = new SectionObject(page, SectionType.Detail);
            countResultsSection.X = 60;
            countResultsSection.Y = 60;
            LabelObject countResultsLabel = countResultsSection.AddLabel("Individuals in this district: ", 10, 60, 5, 180);
            countResultsLabel.FontStyle = FontStyle.Bold;
            countResultsSection.Objects.Add(ct);

            district_group.Objects.Add(countResultsSection);

            #endregion

            page.Detail.Objects.Add(district_group);
            // With two or more custom columns the page switches to landscape and the detail and
            // footer positions are adjusted.
            if (chkCustomFields.CheckedItems.Count > 1)
            {
                report.Landscape = true;
                page.PageFooter.Height = 60;
                page.Detail.Height = 600;
                page.PageFooter.Y = 760;
            }

            // Assigns the same flattened data set already assigned through page above.
            report.ReportPages[0].ReportData = ds;

            Renlabex.Reports.Layout.PrintPreviewDialog portal = new Renlabex.Reports.Layout.PrintPreviewDialog();
            portal.Document = report;

            // ShowDialog blocks until the preview closes; base.LaunchReport runs only after that.
            portal.ShowDialog();

            base.LaunchReport();
        }

        /// <summary>
        /// Disposes designer components only on explicit disposal, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: creates the filter, description label and two checkboxes and places
        /// them in groupBoxArea1, which comes from the base report form.
        /// </summary>
        private void InitializeComponent()
        {
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
            this.label2 = new System.Windows.Forms.Label();
            this.chkInactive = new System.Windows.Forms.CheckBox();
            this.chkNonMember = new System.Windows.Forms.CheckBox();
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
            this.groupBoxArea2.CaptionHeight = 24;
            this.groupBoxArea2.Size = new System.Drawing.Size(211, 226);
            // 
            // chkCustomFields
            // 
            this.chkCustomFields.Size = new System.Drawing.Size(198, 154);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.districtFilter1);
            this.groupBoxArea1.Controls.Add(this.chkInactive);
            this.groupBoxArea1.Controls.Add(this.chkNonMember);
            this.groupBoxArea1.CaptionHeight = 20;
            this.groupBoxArea1.Size = new System.Drawing.Size(258, 226);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxArea1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxArea2);
            this.splitContainer1.Size = new System.Drawing.Size(473, 226);
            this.splitContainer1.SplitterDistance = 258;
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Individuals By District";
            this.screenPanel1.Size = new System.Drawing.Size(478, 226);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 226);
            this.pnlButtonBar.Size = new System.Drawing.Size(478, 50);
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(3, 109);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(245, 72);
            this.districtFilter1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(243, 46);
            this.label2.TabIndex = 1;
            this.label2.Text = "This report gives you a list of the individuals in a particular district area. Yo" +
                "u can add additional fields to the report using the panel on the right.";
            // 
            // chkInactive
            // 
            this.chkInactive.AutoSize = true;
            this.chkInactive.Location = new System.Drawing.Point(139, 86);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(94, 17);
            this.chkInactive.TabIndex = 2;
            this.chkInactive.Text = "Show Inactive";
            this.chkInactive.UseVisualStyleBackColor = true;
            // 
            // chkNonMember
            // 
            this.chkNonMember.AutoSize = true;
            this.chkNonMember.Location = new System.Drawing.Point(11, 86);
            this.chkNonMember.Name = "chkNonMember";
            this.chkNonMember.Size = new System.Drawing.Size(122, 17);
            this.chkNonMember.TabIndex = 3;
            this.chkNonMember.Text = "Show Non Members";
            this.chkNonMember.UseVisualStyleBackColor = true;
            // 
            // MembersByDistrict
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 276);
            this.Name = "MembersByDistrict";
            this.ReportText = "Individuals by District";
            this.Text = "Individuals by District";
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
