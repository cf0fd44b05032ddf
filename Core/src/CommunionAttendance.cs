using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Renlabex;
using Renlabex.Omega.Core;
using Renlabex.Reports.Layout;
using Renlabex.Omega.Controls;
using Renlabex.Omega.DataSelections;
using Renlabex.Reports.Generation;
using Field = Renlabex.Reports.Generation.Field;
using Renlabex.Reports.Layout.Configuration;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects.List;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Attendance List for Communion Service
	/// </summary>
	public class CommunionAttendance : Controls.OmegaReportCustom
	{
        Controls.ReportOrder reportOrder1;
		private System.Windows.Forms.ComboBox cmbCommService;
		private System.Windows.Forms.Label label2;
		Members individuals = new Members();
        private Controls.DistrictFilter districtFilter1;
        List<string> reportField = new List<string>() ;
        private CheckBox chkNonMembers;
        private System.ComponentModel.IContainer components = null;
		
		#region Constructor

		public CommunionAttendance()
		{
			InitializeComponent();

			this.IconImage = Properties.Resources.wine_red_glass;
			reportName = "Communion Attendance";
			categoryName = "Membership";
			securityCode = "Communion\\View";
            this.Load += new EventHandler(CommunionAttendance_Load);

			// Check if we're in the Designer, stop Initialising if we are.
			if ( DesignMode)
			{
				return;
			}

			// District loading failures are swallowed so the form still opens; the filter is then
			// left without district choices.
			try
			{
				districtFilter1.LoadDistricts();
			}
			catch{}
            
            try
            {
                reportOrder1.LoadDistricts();
            }
            catch { }

            // Define the fields to be included in the export field list for this report
            // N.B. Other fields will be removed even if they are present in the user favourties file
            reportField.Add("RecordNumber");
            reportField.Add("ReportName");
            reportField.Add("Address1");
            reportField.Add("RecordSort");
            reportField.Add("Forename");
            reportField.Add("Surname");
            reportField.Add("Title");
            reportField.Add("StreetName");

            // Initialise Form
            LoadCustomFields(individuals);
            ArrayList al = new ArrayList();
            // Fixed report fields are taken out of the custom field list so they cannot be ticked
            // and added a second time.
            foreach (Field field in chkCustomFields.Items)
            {
                foreach (string rf in reportField)
                {
                    if (rf == field.FieldName.ToString()) al.Add(field);
                }
            }

            foreach (Field remove in al)
            {
                chkCustomFields.Items.Remove(remove);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        void CommunionAttendance_Load( object sender, EventArgs e )
        {
            // The date is returned twice, as comm_date and displayDate, yet the combo binds both
            // its value and its text to comm_date.
            DataTable communion = DataManager.Query( "SELECT comm_date, comm_date AS displayDate FROM tblCommunion GROUP BY comm_date ORDER BY comm_date DESC" );

            cmbCommService.ValueMember = "comm_date";
            cmbCommService.DisplayMember = "comm_date";
            cmbCommService.DataSource = communion; 
        }

		#endregion
		
		#region ReportItem

		public override OmegaReportItem ReportItem
		{
			get 
			{
				// Nothing is saved for this report except the window location
				OmegaReportItem reportItem = new OmegaReportItem(this );
				return reportItem;
			}
		}
		#endregion
		
		#region Launch Reports

		/// <summary>
		/// Event handler for print button click
		/// </summary>
		protected override void LaunchReport() 
		{
            // Hidden fields are kept so that columns such as RecordSort stay in the data for
            // sorting.
            individuals.KeepHiddenFields = true;

            // Report Parameters
            individuals.ShowInactive = true;
            individuals.ShowNonMembers = chkNonMembers.Checked;
            string selectDistrict = districtFilter1.District;
			string districtFrom = districtFilter1.DistrictFrom;
			string districtTo = districtFilter1.DistrictTo;
			string districtStr = "";

            // Create a list of fields that we will display in the report
            List<Field> reportFields = new List<Field>();
            // The fixed export fields always come first, ahead of any ticked custom fields and the
            // district column.
            foreach (string r in reportField) reportFields.Add((Field)individuals.FieldByName(r));

            // Add custom fields to the list
            foreach (object o in chkCustomFields.CheckedItems)
            {
                Field field = (Field)o;
                reportFields.Add(field);
            }

            // Add the district field
            reportFields.Add(individuals.FieldByName("D" + selectDistrict));

            // Query the data and add a column called "LastCommunion"
            DataSet reportData = individuals.QueryData(reportFields);
			DataTable records = reportData.Tables["Records"];

            // Add a column called LastCommunion
            DataColumn lastComm = new DataColumn("LastCommunion", Type.GetType("System.DateTime"));
            // The LastCommunion column is added empty; nothing in this method fills it.
            records.Columns.Add(lastComm);

            // Query the tblCommunion table for all communions
            DataTable communion = DataManager.Query("SELECT comm_date, record_id FROM tblCommunion");

            // Remove each of the records in 'records' that did not attend the selected service
            for (int i = 0; i < records.Rows.Count; i++)
            {
                string recordNumber = records.Rows[i]["RecordNumber"].ToString();

                // Check to see if they were at this service and if they weren't then
                // remove them from the group
                communion.DefaultView.RowFilter = "record_id =" + recordNumber + "AND comm_date = '" + cmbCommService.SelectedValue + "'";
                if (communion.DefaultView.Count == 0)
                {
                    // Not were here so remove them from our group
                    records.Rows.Remove(records.Rows[i]);
                    // Stepping the index back keeps the loop on the row that slid into the removed
                    // row's place, so no row is skipped.
                    i--;
                }
            }

            // Apply the filters we've been given
            records.DefaultView.RowFilter =
                "D" + selectDistrict + " >= " + districtFrom +
                " AND D" + selectDistrict + " <= " + districtTo;

			reportOrder1.NameField = "RecordSort";
			string NameOrder = "RecordSort";
			switch (reportOrder1.Order())
			{
				case "Address":		NameOrder = "StreetName";					break;
				case "Surname":		NameOrder = "RecordSort";					break;//"Surname, Name, StreetName""
				case "District_Surname":	NameOrder = "D" + selectDistrict + ", RecordSort"; break;//"D20, Surname, Name, StreetName"
				case "District_Address":	NameOrder = NameOrder = "D" + selectDistrict + ", StreetName"; break; //"D20, StreetName, Surname, Name"
				default:			NameOrder = "RecordSort";					break;//"Surname, Name, StreetName"
			}
            
            records.DefaultView.Sort = NameOrder;

            reportData = GenerationSettings.FlattenData(reportData);
            districtStr = districtFilter1.DistrictName + " District " + districtFrom + " to " + districtTo;

			OmegaReportTemplate report = new OmegaReportTemplate("Communion Attendance", "Records", "");
            // SelectedValue is turned into text and parsed back, so it must hold a date string the
            // current culture can read.
            report.FilterText = "Service Date: " + DateTime.Parse(cmbCommService.SelectedValue.ToString()).ToLongDateString();

			// Create Columns
			report.AddColumn("Records", "Surname",      "Surname",		100f,	new Font("Arial", 9.25f));
			report.AddColumn("Records", "Address1",     "Address",		175f,	new Font("Arial", 9.25f));
			report.AddColumn("Records", "Title",        "Title",		35f,	new Font("Arial", 9.25f));
			report.AddColumn("Records", "Forename",     "Forename",		90f,	new Font("Arial", 9.25f));
			report.AddColumn("Records", "D" + selectDistrict, "District", 60f,	new Font("Arial", 9.25f));

			// Add Custom Fields to the print out
			foreach (object o in chkCustomFields.CheckedItems)
			{
				Field field = (Field)o;
				report.AddColumn("Records", field.FieldName, field.FieldName, 100f, new Font("Arial", 9.25f));
			}

            // If we've added some custom fields switch from Portrait to Landscape view
            if (chkCustomFields.CheckedItems.Count > 1)
                report.ReportPages[0].AspectRatio = AspectRatio.Landscape;

            LabelObject labelTotals = new LabelObject();
            labelTotals.X = 60;
            labelTotals.Y = 100;
            labelTotals.Width = 400;
            labelTotals.FontStyle = FontStyle.Bold;
            labelTotals.FontSize = 10;
            // This count comes from the rows left after the attendance pass that also pass the
            // district filter set on the view.
            labelTotals.Text = "Total No. Communicant Attendees: " + records.DefaultView.Count;
            report.ReportPages[0].Detail.Objects.Add(labelTotals);

			// Set Report Data
			report.ReportPages[0].ReportData = reportData;

			// Suppress these fields if they haven't changed
			report.list.SupressFieldsIfNoChange.Add( new SuppressIfNoChange("Address1", "record_family") );
			report.list.SupressFieldsIfNoChange.Add( new SuppressIfNoChange("Surname", "record_family") );
            
			// Print report
			Renlabex.Reports.Layout.PrintPreviewDialog dlg = new Renlabex.Reports.Layout.PrintPreviewDialog();
			dlg.Document = report;
			dlg.ShowDialog();

			base.LaunchReport();
		}
		#endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCommService = new System.Windows.Forms.ComboBox();
            this.reportOrder1 = new Renlabex.Omega.Controls.ReportOrder();
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
            this.chkNonMembers = new System.Windows.Forms.CheckBox();
            this.groupBoxArea2.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 370);
            this.pnlButtonBar.Size = new System.Drawing.Size(501, 50);
            this.pnlButtonBar.Visible = true;
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Size = new System.Drawing.Size(222, 321);
            // 
            // chkCustomFields
            // 
            this.chkCustomFields.Size = new System.Drawing.Size(187, 229);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.chkNonMembers);
            this.groupBoxArea1.Controls.Add(this.districtFilter1);
            this.groupBoxArea1.Controls.Add(this.reportOrder1);
            this.groupBoxArea1.Controls.Add(this.cmbCommService);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Size = new System.Drawing.Size(261, 321);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(486, 321);
            this.splitContainer1.SplitterDistance = 261;
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Communion Attendance";
            this.screenPanel1.Size = new System.Drawing.Size(501, 370);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Communion Service";
            // 
            // cmbCommService
            // 
            this.cmbCommService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommService.FormattingEnabled = true;
            this.cmbCommService.Location = new System.Drawing.Point(113, 27);
            this.cmbCommService.Name = "cmbCommService";
            this.cmbCommService.Size = new System.Drawing.Size(124, 21);
            this.cmbCommService.TabIndex = 1;
            // 
            // reportOrder1
            // 
            this.reportOrder1.Location = new System.Drawing.Point(7, 133);
            this.reportOrder1.Name = "reportOrder1";
            this.reportOrder1.ShowEnvelopeOrder = false;
            this.reportOrder1.Size = new System.Drawing.Size(208, 167);
            this.reportOrder1.TabIndex = 2;
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(2, 83);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(247, 47);
            this.districtFilter1.TabIndex = 3;
            // 
            // chkNonMembers
            // 
            this.chkNonMembers.AutoSize = true;
            this.chkNonMembers.Location = new System.Drawing.Point(10, 62);
            this.chkNonMembers.Name = "chkNonMembers";
            this.chkNonMembers.Size = new System.Drawing.Size(125, 17);
            this.chkNonMembers.TabIndex = 4;
            this.chkNonMembers.Text = "Include Non Members";
            this.chkNonMembers.UseVisualStyleBackColor = true;
            // 
            // CommunionAttendance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 420);
            this.Name = "CommunionAttendance";
            this.ReportText = "Communion Attendance";
            this.Text = "Communion Attendance";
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
