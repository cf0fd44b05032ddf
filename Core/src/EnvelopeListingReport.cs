/*
 * Builds a finance report that lists envelopes, filtered by district and by the allocation status
 * chosen with three radio buttons. OnLoad creates the Envelopes selector, adds its custom fields
 * to the base form's checklist and loads the district filter. LaunchReport copies the filter
 * values into that selector, queries the chosen fields, and sets a row filter and sort on the
 * result. It then lays out the columns and shows a print preview, so the form must be loaded
 * before a report is launched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Renlabex.Omega.Controls;
using Renlabex.Omega.DataSelections;
using Renlabex.Omega.Properties;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Layout;
using System.Resources;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	public class EnvelopeListingReport : OmegaReportCustom
	{
		#region private globals

	    /// <summary>
	    /// Created in OnLoad and read by LaunchReport, which takes its fields and query results
	    /// from it.
	    /// </summary>
	    Envelopes envelopes;
		private System.Windows.Forms.RadioButton rbAllocated;
		private System.Windows.Forms.RadioButton rbBoth;
	    private System.Windows.Forms.RadioButton rbUnallocated;
		private DistrictFilter districtFilter1;
        private System.Windows.Forms.Label label2;
	    private System.ComponentModel.IContainer components = null;
		
		#endregion

	    public EnvelopeListingReport() : base()
		{
			this.InitializeComponent();
            // Name, category and security code are set only at run time, not while the form is in
            // the designer.
            if (this.DesignMode) return;

            this.IconImage = Resources.money_envelope_plain_16;
		    reportName = "Envelope Listing";
			categoryName = "Finance";
			securityCode = "Finance\\Income Recording\\View";

		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            // create new data selector object
            this.envelopes = new Envelopes();
            IconImage = Resources.money_envelope_plain_16;
			reportName = "Envelope Listing";

			//insert the user defined fields into the selection form
            this.LoadCustomFields(this.envelopes);

            // Any exception from loading districts is caught and ignored, so the form still opens
            // without a district list.
            try
            {
                districtFilter1.LoadDistricts();
            }
            catch (Exception)
            {
            }
		}

		#region OmegaReports functions

		public override OmegaReportItem ReportItem 
		{
			get
			{
				OmegaReportItem item = new OmegaReportItem(this);
				return item;
			}
		}
		#endregion

		protected override void LaunchReport()
		{

            envelopes.KeepHiddenFields = true;

			// setup selection
			envelopes.DistrictNumber = districtFilter1.District;
			envelopes.DistrictFrom = districtFilter1.DistrictFrom;
			envelopes.DistrictTo = districtFilter1.DistrictTo;
			envelopes.ShowAllocated = rbAllocated.Checked;
			// The district number also picks the column to filter on: district 3 reads column D3.
			string districtNum = districtFilter1.District;
			string districtLower = districtFilter1.DistrictFrom;
			string districtUpper = districtFilter1.DistrictTo;
			string dateFilter = "";

			// add fields to selection
		    List<Renlabex.Reports.Generation.Field> fieldsList = new List<Field>();

            fieldsList.Add(envelopes.FieldByName("CRN"));
            fieldsList.Add(envelopes.FieldByName("ReportName"));
            fieldsList.Add(envelopes.FieldByName("Address1"));
            fieldsList.Add(envelopes.FieldByName("RecordSort"));
            fieldsList.Add(envelopes.FieldByName("StreetName"));
            fieldsList.Add(envelopes.FieldByName("PhoneNumber"));
			fieldsList.Add(envelopes.FieldByName("Allocated"));
            fieldsList.Add(envelopes.FieldByName("D" + districtNum));

            // Checked custom fields are queried after the fixed ones and later become extra report
            // columns.
            foreach (Field field in this.chkCustomFields.CheckedItems)
            {
              fieldsList.Add(field);   
            }

			System.Data.DataSet dataSet = envelopes.QueryData(fieldsList);
			System.Data.DataTable table = dataSet.Tables["Envelopes"];

			// first build finance specific condition
			string condition = "(( " +
				"D" + districtNum +
				" >= " + districtLower +
				" AND D" + districtNum +
				" <= " + districtUpper +
				") OR " + "D" + districtNum + " is null" +
				")";

			//allocated only
			if (rbAllocated.Checked) condition = condition + " AND Allocated = 1";

			// unallocated only
			if (rbUnallocated.Checked) condition = "Allocated = 0";
			// The filter keeps rows whose district column lies inclusively between the bounds or
			// is null; for district 3 with bounds 10 and 20 it reads ((D3 >= 10 AND D3 <= 20) OR
			// D3 is null). Allocated appends AND Allocated = 1, Both keeps the district test
			// alone, and Unallocated replaces the whole filter with Allocated = 0, ignoring the
			// district bounds.
			table.DefaultView.RowFilter = condition;
			table.DefaultView.Sort = "CRN";
			// pass our sorted and filtered table to the report
			// create a new Report
			OmegaReportTemplate report = new OmegaReportTemplate("Envelope Listing", "Envelopes", dateFilter);
		    report.AddColumn("Envelopes", "CRN", "Envelope #", 75, new Font("Arial", 8));

			// The unallocated listing shows only the envelope number; the other two choices add
			// holder, address and allocated columns, for widths of 75+165+165+50 = 455 before any
			// custom columns.
			if (!rbUnallocated.Checked)
			{
                report.AddColumn("Envelopes", "ReportName", "Envelope Holder", 165, new Font("Arial", 8));
                report.AddColumn("Envelopes", "Address1", "Address", 165, new Font("Arial", 8));
                report.AddColumn("Envelopes", "Allocated", "Allocated", 50, new Font("Arial", 8));
	    
			}

            foreach (Field field in this.chkCustomFields.CheckedItems)
            {
              report.AddColumn("Envelopes", field.FieldName, field.FieldName, 105, new Font("Arial", 8));
            }

            // Three or more checked custom fields switch to landscape; three fields add 3 × 105 =
            // 315 to the width.
            if (chkCustomFields.CheckedItems.Count > 2) report.Landscape = true;

			report.ReportPages[0].ReportData = dataSet;
			Renlabex.Reports.Layout.PrintPreviewDialog preview = new Renlabex.Reports.Layout.PrintPreviewDialog();
			preview.Document = report;
			preview.ShowDialog();

		    // ShowDialog blocks, so the base behaviour runs only after the preview has been
		    // closed.
		    base.LaunchReport();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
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
            this.rbAllocated = new System.Windows.Forms.RadioButton();
            this.rbUnallocated = new System.Windows.Forms.RadioButton();
            this.rbBoth = new System.Windows.Forms.RadioButton();
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
            this.label2 = new System.Windows.Forms.Label();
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
            this.groupBoxArea2.Size = new System.Drawing.Size(211, 228);
            // 
            // chkCustomFields
            // 
            this.chkCustomFields.Size = new System.Drawing.Size(198, 154);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.districtFilter1);
            this.groupBoxArea1.Controls.Add(this.rbBoth);
            this.groupBoxArea1.Controls.Add(this.rbUnallocated);
            this.groupBoxArea1.Controls.Add(this.rbAllocated);
            this.groupBoxArea1.Size = new System.Drawing.Size(276, 228);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(491, 228);
            this.splitContainer1.SplitterDistance = 276;
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Envelope Listing";
            this.screenPanel1.Size = new System.Drawing.Size(506, 277);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 277);
            this.pnlButtonBar.Size = new System.Drawing.Size(506, 50);
            // 
            // rbAllocated
            // 
            this.rbAllocated.AutoSize = true;
            this.rbAllocated.Checked = true;
            this.rbAllocated.Location = new System.Drawing.Point(17, 146);
            this.rbAllocated.Name = "rbAllocated";
            this.rbAllocated.Size = new System.Drawing.Size(99, 17);
            this.rbAllocated.TabIndex = 0;
            this.rbAllocated.TabStop = true;
            this.rbAllocated.Text = "Show Allocated";
            this.rbAllocated.UseVisualStyleBackColor = true;
            // 
            // rbUnallocated
            // 
            this.rbUnallocated.AutoSize = true;
            this.rbUnallocated.Location = new System.Drawing.Point(17, 169);
            this.rbUnallocated.Name = "rbUnallocated";
            this.rbUnallocated.Size = new System.Drawing.Size(112, 17);
            this.rbUnallocated.TabIndex = 1;
            this.rbUnallocated.Text = "Show Unallocated";
            this.rbUnallocated.UseVisualStyleBackColor = true;
            // 
            // rbBoth
            // 
            this.rbBoth.AutoSize = true;
            this.rbBoth.Location = new System.Drawing.Point(17, 192);
            this.rbBoth.Name = "rbBoth";
            this.rbBoth.Size = new System.Drawing.Size(77, 17);
            this.rbBoth.TabIndex = 2;
            this.rbBoth.Text = "Show Both";
            this.rbBoth.UseVisualStyleBackColor = true;
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(10, 59);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(245, 66);
            this.districtFilter1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(260, 31);
            this.label2.TabIndex = 19;
            this.label2.Text = "Use this report to get a list envelopes with their allocation status.";
            // 
            // EnvelopeListingReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(506, 327);
            this.Name = "EnvelopeListingReport";
            this.ReportText = "Envelope Listing";
            this.Text = "Envelope Listing";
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
