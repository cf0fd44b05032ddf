/*
 * Builds the launch screen for household address labels. The user picks a district range, whether
 * to include non-member families, and a sort order, and the overridden properties turn those
 * choices into a report. DefaultLabelSettings gives a five-row layout, and LabelReport builds a
 * report whose data selection copies the district filter and checkbox and whose sort list comes
 * from the chosen order. The constructor runs InitializeComponent before loading districts,
 * because the filter control only exists after that call.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Controls;
using Renlabex.Reports;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class HouseholdAddressLabels : Renlabex.Omega.Controls.LaunchLabel
    {
        private Renlabex.Omega.Controls.DistrictFilter districtFilter1;
        private Renlabex.Omega.Controls.ReportOrder reportOrder1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.HelpButton helpButton2;
        private System.Windows.Forms.CheckBox chkNonMembers;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HouseholdAddressLabels));
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
            this.reportOrder1 = new Renlabex.Omega.Controls.ReportOrder();
            this.label1 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.helpButton2 = new Renlabex.Controls.HelpButton();
            this.chkNonMembers = new System.Windows.Forms.CheckBox();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.helpButton2);
            this.screenPanel1.Controls.Add(this.chkNonMembers);
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.reportOrder1);
            this.screenPanel1.Controls.Add(this.districtFilter1);
            this.screenPanel1.ScreenName = "Label: Household Address";
            this.screenPanel1.Size = new System.Drawing.Size(416, 362);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 362);
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(12, 120);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(245, 68);
            this.districtFilter1.TabIndex = 0;
            // 
            // reportOrder1
            // 
            this.reportOrder1.Location = new System.Drawing.Point(12, 194);
            this.reportOrder1.Name = "reportOrder1";
            this.reportOrder1.ShowEnvelopeOrder = false;
            this.reportOrder1.Size = new System.Drawing.Size(205, 162);
            this.reportOrder1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(34, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(365, 39);
            this.label1.TabIndex = 2;
            this.label1.Text = "This report creates address labels for every household in your database. You may" +
    " filter the report by district.";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 46);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 3;
            this.infoImage1.Tooltip = "";
            // 
            // helpButton2
            // 
            this.helpButton2.BackColor = System.Drawing.Color.Transparent;
            this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.ButtonText = "";
            this.helpButton2.HelpText = "A non member family is one where each family member is marked as a non member. If" +
    " this box is ticked, it will include these families in this report.";
            this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
            this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
            this.helpButton2.Location = new System.Drawing.Point(175, 97);
            this.helpButton2.Name = "helpButton2";
            this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton2.Size = new System.Drawing.Size(16, 16);
            this.helpButton2.TabIndex = 5;
            this.helpButton2.Tooltip = "";
            // 
            // chkNonMembers
            // 
            this.chkNonMembers.AutoSize = true;
            this.chkNonMembers.Location = new System.Drawing.Point(12, 97);
            this.chkNonMembers.Name = "chkNonMembers";
            this.chkNonMembers.Size = new System.Drawing.Size(168, 17);
            this.chkNonMembers.TabIndex = 4;
            this.chkNonMembers.Text = "Include Non Member Families ";
            this.chkNonMembers.UseVisualStyleBackColor = true;
            // 
            // HouseholdAddressLabels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 412);
            this.Name = "HouseholdAddressLabels";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Label: Household Address";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Nothing shown here assigns this, so Dispose's null check skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public HouseholdAddressLabels()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.labelName = "household";

            // A failure while loading districts is swallowed so that the screen still opens.
            try
            {
                districtFilter1.LoadDistricts();
            }
            catch (Exception)
            {
                // ignore
            }
        }

        /// <summary>
        /// Creates a new settings object on every read and clears any preset rows, so the layout
        /// has exactly five rows. Each row holds one field, in the order HouseholdName, Address1,
        /// Address2, Town, Postcode.
        /// </summary>
        protected override Renlabex.Reports.Output.Labels.LabelsOutputSettings DefaultLabelSettings
        {
            get
            {
                Renlabex.Reports.Output.Labels.LabelsOutputSettings los = new Renlabex.Reports.Output.Labels.LabelsOutputSettings();
                los.LabelRows.Clear();

                Renlabex.Reports.Output.Labels.LabelRow lr = new Renlabex.Reports.Output.Labels.LabelRow();
                Renlabex.Reports.Output.Labels.LabelItem li = new Renlabex.Reports.Output.Labels.LabelItemField("HouseholdName");
                lr.LabelItems.Add(li);
                los.LabelRows.Add(lr);

                lr = new Renlabex.Reports.Output.Labels.LabelRow();
                li = new Renlabex.Reports.Output.Labels.LabelItemField("Address1");
                lr.LabelItems.Add(li);
                los.LabelRows.Add(lr);

                lr = new Renlabex.Reports.Output.Labels.LabelRow();
                li = new Renlabex.Reports.Output.Labels.LabelItemField("Address2");
                lr.LabelItems.Add(li);
                los.LabelRows.Add(lr);

                lr = new Renlabex.Reports.Output.Labels.LabelRow();
                li = new Renlabex.Reports.Output.Labels.LabelItemField("Town");
                lr.LabelItems.Add(li);
                los.LabelRows.Add(lr);

                lr = new Renlabex.Reports.Output.Labels.LabelRow();
                li = new Renlabex.Reports.Output.Labels.LabelItemField("Postcode");
                lr.LabelItems.Add(li);
                los.LabelRows.Add(lr);

                return los;
            }
        }

        /// <summary>
        /// Builds a new report on every read from the control values at that moment, so later
        /// changes on the form are picked up the next time it is read.
        /// </summary>
        protected override RenlabexReport LabelReport
        {
            get
            {
                
                RenlabexReport rpt = new RenlabexReport();

                DataSelections.Households ds = new Renlabex.Omega.DataSelections.Households();
                ds.DistrictFrom = districtFilter1.DistrictFrom;
                ds.DistrictTo = districtFilter1.DistrictTo;
                ds.ExcludeNoDistrict = districtFilter1.ExcludeNoDistrict;
                ds.DistrictNumber = districtFilter1.District;
                ds.ShowNonMembers = chkNonMembers.Checked;
                rpt.GenerationSettings.DataSelection = ds;

                // NameField is set before Order() is read, and the returned string then picks the
                // primary and the optional secondary sort field.
                reportOrder1.NameField = "RecordName";
                string order = reportOrder1.Order();
                string sfn;
                string sf2 = "";
                // District orders sort first on a field named "D" followed by the selected
                // district; for example, district 3 with District_Surname sorts on D3 and then
                // RecordName. Any unrecognised order falls back to RecordName alone.
                switch (order)
                {
                    case "Address":
                        sfn = "StreetName";
                        sf2 = "";
                        break;
                    case "Surname":
                        sfn = "RecordName";
                        sf2 = "";
                        break;
                    case "District_Surname":
                        sfn = "D" + districtFilter1.District;
                        sf2 = "RecordName";
                        break;
                    case "District_Address":
                        sfn = "D" + districtFilter1.District;
                        sf2 = "StreetName";
                        break;
                    default:
                        sfn = "RecordName";
                        sf2 = "";
                        break;
                }

                Renlabex.Reports.Generation.Sorts.SortInformation s = new Renlabex.Reports.Generation.Sorts.SortInformation();
                s.FieldName = sfn;
                s.SortDirection = "ASC";

                // Clearing first means only the one or two sorts built here apply, with the
                // primary sort added before the secondary.
                rpt.GenerationSettings.SortListSettings.SortList.Sorts.Clear();
                rpt.GenerationSettings.SortListSettings.SortList.AddSort(s);

                // An empty secondary field leaves a single-key sort.
                if (sf2 != "")
                {
                    Renlabex.Reports.Generation.Sorts.SortInformation s2 = new Renlabex.Reports.Generation.Sorts.SortInformation();
                    s2.FieldName = sf2;
                    s2.SortDirection = "ASC";
                    rpt.GenerationSettings.SortListSettings.SortList.AddSort(s2);
                }
             
                // The report takes the inherited Settings as its label layout.
                rpt.LabelsOutputSettings = Settings;

                return rpt;
            }
        }

        /// <summary>
        /// Returns null; the labels' data selection is set on the report in LabelReport instead.
        /// </summary>
        protected override DataTable LabelData
        {
            get { return null; }
        }
      
    }
}
