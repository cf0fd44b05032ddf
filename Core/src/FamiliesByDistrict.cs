/*
 * Report screen that lists families grouped by the areas of a chosen district. On load it fills
 * the district filter and the custom-field checklist. LaunchReport then queries the Families
 * selection for fixed, checked custom and district fields, and filters and sorts the Records view
 * by the chosen area range. It builds a report with one group per area, each ending in a family
 * count and a page break, and shows it in a print preview.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.DataSelections;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.Objects.Triggers;
using GenerationDataSelection = Renlabex.Reports.Generation.DataSelection;

namespace Renlabex.Omega
{
	public class FamiliesByDistrict : OmegaReportCustom
    {
        #region Fields

        private Renlabex.Omega.Controls.DistrictFilter districtFilter1;
        private Renlabex.Omega.DataSelections.Families families;
        /// <summary>
        /// Names of the fixed fields every report queries; OnLoad fills it and also uses it to drop
        /// those names from the custom-field checklist.
        /// </summary>
        private List<string> reportField = new List<string>();
		
		#region Designer

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private CheckBox chkNonMember;
		#endregion
		#endregion
		#region Construction
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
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
            this.groupBoxArea2.Size = new System.Drawing.Size(211, 200);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.chkNonMember);
            this.groupBoxArea1.Controls.Add(this.districtFilter1);
            this.groupBoxArea1.Size = new System.Drawing.Size(258, 200);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(473, 200);
            this.splitContainer1.SplitterDistance = 258;
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Families By District";
            this.screenPanel1.Size = new System.Drawing.Size(488, 249);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 249);
            this.pnlButtonBar.Size = new System.Drawing.Size(488, 50);
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(3, 26);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(245, 72);
            this.districtFilter1.TabIndex = 0;
            // 
            // chkNonMember
            // 
            this.chkNonMember.AutoSize = true;
            this.chkNonMember.Location = new System.Drawing.Point(9, 96);
            this.chkNonMember.Name = "chkNonMember";
            this.chkNonMember.Size = new System.Drawing.Size(159, 17);
            this.chkNonMember.TabIndex = 6;
            this.chkNonMember.Text = "Include non member families";
            this.chkNonMember.UseVisualStyleBackColor = true;
            // 
            // FamiliesByDistrict
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 299);
            this.Name = "FamiliesByDistrict";
            this.ReportText = "Families By District";
            this.Text = "Families By District";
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
        public FamiliesByDistrict()
        {
            InitializeComponent();
            // In the designer the runtime setup is skipped; OnLoad later sets the icon, report
            // name and category again, so its values replace these once the form loads.
            if (DesignMode) return;

            IconImage = Properties.Resources.users_into_16_plain;
            reportName = "Families By District";
            categoryName = "Membership";
            securityCode = "Membership\\View";
        }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
            families = new DataSelections.Families();
            IconImage = Properties.Resources.users_family_plain_16;
            reportName = "Families by District";
            categoryName = "Membership";
           
            {
                // A failure to load districts is swallowed so the rest of OnLoad still runs.
                try
                {
                    districtFilter1.LoadDistricts();
                }
                catch (Exception)
                {
                }
            }
            reportField.Add("FamilyName");
            reportField.Add("Address1");
            reportField.Add("HouseNumber");
            reportField.Add("StreetName");
            reportField.Add("PhoneNumber");
            reportField.Add("RecordName");

            LoadCustomFields(families);
            
          
            // Matches are collected first and removed afterwards because removing from
            // chkCustomFields.Items while enumerating it would invalidate the enumerator.
            ArrayList toRemove = new ArrayList();
            foreach (Renlabex.Reports.Generation.Field f in chkCustomFields.Items)
            {
                foreach (string ss in reportField)
                {
                    if (ss == f.FieldName.ToString())
                        toRemove.Add(f);
                }
            }

            foreach (Renlabex.Reports.Generation.Field f in toRemove)
            {
                chkCustomFields.Items.Remove(f);
            }
		}
        #region Properties
        public override OmegaReportItem ReportItem
        {
            get { OmegaReportItem reportItem = new OmegaReportItem(this); return reportItem; }
        }
        #endregion
       #region Report
        protected override void LaunchReport()
        {
            string district = districtFilter1.District;
            int tempInt = 0;
            string districtFrom = districtFilter1.DistrictFrom;
            string districtTo = districtFilter1.DistrictTo;
            string preDistrict = "";
            
            families.ShowNonMembers = chkNonMember.Checked;
            families.ExcludeNoDistrict = districtFilter1.ExcludeNoDistrict;

            // If district is not a number, tempInt stays 0, which becomes DistrictNumber and the
            // key for the name lookup, while the field names below still use the raw district
            // text.
            int.TryParse(district, out tempInt);
            families.DistrictNumber = tempInt;

             string districtName = Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT district_name FROM tblDistricts WHERE district_no = " + tempInt).ToString();

             // Query order is the six fixed fields, the checked custom fields, then the area field
             // D<district> and its contact field, e.g. D2 and DistrictContact2 for district "2".
             List<Renlabex.Reports.Generation.Field> fields = new List<Renlabex.Reports.Generation.Field>();
            foreach (string ss in reportField)
                fields.Add(families.FieldByName(ss));

            foreach (Renlabex.Reports.Generation.Field f in chkCustomFields.CheckedItems)
            {
                fields.Add(f);
            }
            fields.Add(families.FieldByName("D" +district));
            fields.Add(families.FieldByName("DistrictContact" + district));
            
            DataSet reportData = families.QueryData(fields);
            DataTable tblRecords = reportData.Tables["Records"];

            // Example: district "2", from "1", to "5" gives "( D2 >= 1 AND D2 <= 5) OR D2 is
            // null", so families with no area in this district are kept as well.
            tblRecords.DefaultView.RowFilter = "( D" +district + " >= " + districtFrom + " AND D" + district +
                                               " <= " + districtTo + ") OR D" + district + " is null";
            // Rows sort by area, then by record name, so each area's families sit together for the
            // group below.
            tblRecords.DefaultView.Sort = "D" + district  + ",RecordName";
            reportData = GenerationSettings.FlattenData(reportData);

            preDistrict = districtFilter1.DistrictName + " District " + districtFrom + " to " + districtTo; ;
            OmegaReportDocument report = new OmegaReportDocument();
            report.Title = "Families by District";
            report.FilterText = preDistrict;
            ReportPage page = report.ReportPages[0];
            page.ReportData = reportData;
            page.Detail.Y = 135;

            // One group per distinct value of D<district>; each prints the district name, the area
            // number through the parsed {Records.D<district>} placeholder and the area contact,
            // then breaks the page.
            GroupObject group = new GroupObject(page);
            group.GroupTable = "Records";
            group.GroupField = "D" + district;
            group.PageBreakAfter = true;
            LabelObject titleLabel = group.AddLabel(districtName, 12, 60, 20, 100);
            titleLabel.FontStyle = FontStyle.Bold;
            LabelObject areaLabel = group.AddLabel("Area {Records.D" +district + "}: ", 12, 160, 20, 80);
            areaLabel.ParseValues = true;
            areaLabel.FontStyle = FontStyle.Bold;


            FieldObject districtPerson = group.AddField("DistrictContact" + district, "Records", 12, 255, 20, 200);
            districtPerson.FontStyle = FontStyle.Bold;

            ListObject list = new ListObject();
            list.X = 60;
            list.Y = 60;
            // X and Y of 60 with 120 taken off the page width leave a 60 margin on each side; the
            // height loses a further 60.
            list.Width = page.PageSize.Width - 120;
            list.Height = page.PageSize.Height - 120 - 60;
            list.TableName = "Records";
            // Of the fixed fields only family name, address and phone become columns; each checked
            // custom field adds a 100 wide column headed by its field name.
            report.AddColumn("Records", "FamilyName", "Family", 200, new Font("Arial", 9.25f), list);
            report.AddColumn("Records", "Address1", "Address", 175, new Font("Arial", 9.25f), list);
            report.AddColumn("Records", "PhoneNumber", "Phone", 100, new Font("Arial", 9.25f), list);
            foreach (Renlabex.Reports.Generation.Field f in chkCustomFields.CheckedItems)
            {
                report.AddColumn("Records", f.FieldName, f.FieldName, 100, new Font("Arial", 9.25f), list);
            }
            group.Objects.Add(list);
           
                // The count trigger resets whenever D<district> changes, so it counts the rows of
                // one area; it prints at X 245 beside the footer label at X 60, both padded 40
                // down.
                FieldTrigger trigger = new FieldTrigger();
                CountTrigger count = new CountTrigger();
                trigger.FieldName = "D" + district;
                trigger.TableName = "Records";
                trigger.ResetOnChange = true;
                trigger.Trigger = count;

                group.SummaryTriggers.Add(trigger);

                count.X = 245;
                count.Y = 60;
                count.Width = 150;
                count.HorizontalAlignment = StringAlignment.Near;
                count.FontSize = 10;
                count.PrintPump = count;
                count.FontStyle = FontStyle.Bold;
                count.TopPadding = 40;

                LabelObject footerLabel = group.AddLabel("Families in this district: ", 10, 60, 60, 180);
                footerLabel.FontStyle = FontStyle.Bold;
                footerLabel.TopPadding = 40;
                group.Objects.Add(count);
            
            page.Detail.Objects.Add(group);

            // Two or more checked custom fields switch the report to landscape, with the detail
            // height and footer position set for that orientation.
            if (chkCustomFields.CheckedItems.Count > 1)
            {
                report.Landscape = true;
                page.PageFooter.Height = 60;
                page.Detail.Height = 600;
                page.PageFooter.Y = 760;
            }
            report.ReportPages[0].ReportData = reportData;
            Renlabex.Reports.Layout.PrintPreviewDialog dialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
            dialog.Document = report;
            dialog.ShowDialog();
           

            // ShowDialog is modal, so the base LaunchReport runs only after the preview is closed.
            base.LaunchReport();
        }
        #endregion

    }
}
