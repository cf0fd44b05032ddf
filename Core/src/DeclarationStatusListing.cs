/*
 * Builds a gift aid declaration status report of people, filtered by whether they have made a
 * declaration. OnLoad creates the Members selection, and LaunchReport uses it, so the form must be
 * loaded before a report is launched. LaunchReport reads the checkbox and radio buttons, queries a
 * fixed field list, and filters and sorts the Records table's default view. It then lays out the
 * columns, flattens the data onto the first page and shows a modal print preview. Only after that
 * preview closes does it call the base launch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.DataSelections;
using Renlabex.Omega.Core;

using Renlabex.Reports.Generation;

using Field = Renlabex.Reports.Generation.Field;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects.List;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class DeclarationStatusListing : OmegaReport
	{
        private System.Windows.Forms.CheckBox chkNonMembers;
		private System.Windows.Forms.RadioButton rbBoth;
		private System.Windows.Forms.RadioButton rbUndeclared;
		private System.Windows.Forms.RadioButton rbDeclared;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

        System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stays null until OnLoad runs, and every setting and query in LaunchReport goes through
		/// it.
		/// </summary>
		Members individuals;
		
		public DeclarationStatusListing()
		{
			InitializeComponent();

			// the reports screen lists it under its category and name before it loads
			reportName = "Gift Aid Declaration Status";
			categoryName = "Membership";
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
            this.chkNonMembers = new System.Windows.Forms.CheckBox();
            this.rbBoth = new System.Windows.Forms.RadioButton();
            this.rbUndeclared = new System.Windows.Forms.RadioButton();
            this.rbDeclared = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.chkNonMembers);
            this.groupBoxArea1.Controls.Add(this.rbBoth);
            this.groupBoxArea1.Controls.Add(this.rbUndeclared);
            this.groupBoxArea1.Controls.Add(this.rbDeclared);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Size = new System.Drawing.Size(309, 210);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(309, 210);
            this.splitContainer1.SplitterDistance = 104;
            // 
            // screenPanel1
            // 
            this.screenPanel1.Size = new System.Drawing.Size(324, 259);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 259);
            this.pnlButtonBar.Size = new System.Drawing.Size(324, 50);
            // 
            // chkNonMembers
            // 
            this.chkNonMembers.AutoSize = true;
            this.chkNonMembers.Location = new System.Drawing.Point(23, 173);
            this.chkNonMembers.Name = "chkNonMembers";
            this.chkNonMembers.Size = new System.Drawing.Size(130, 17);
            this.chkNonMembers.TabIndex = 21;
            this.chkNonMembers.Text = "Include Non Members";
            this.chkNonMembers.UseVisualStyleBackColor = true;
            // 
            // rbBoth
            // 
            this.rbBoth.AutoSize = true;
            this.rbBoth.Location = new System.Drawing.Point(52, 142);
            this.rbBoth.Name = "rbBoth";
            this.rbBoth.Size = new System.Drawing.Size(83, 17);
            this.rbBoth.TabIndex = 20;
            this.rbBoth.TabStop = true;
            this.rbBoth.Text = "Display both";
            this.rbBoth.UseVisualStyleBackColor = true;
            // 
            // rbUndeclared
            // 
            this.rbUndeclared.AutoSize = true;
            this.rbUndeclared.Location = new System.Drawing.Point(52, 119);
            this.rbUndeclared.Name = "rbUndeclared";
            this.rbUndeclared.Size = new System.Drawing.Size(162, 17);
            this.rbUndeclared.TabIndex = 19;
            this.rbUndeclared.TabStop = true;
            this.rbUndeclared.Text = "Have not made a declaration";
            this.rbUndeclared.UseVisualStyleBackColor = true;
            // 
            // rbDeclared
            // 
            this.rbDeclared.AutoSize = true;
            this.rbDeclared.Location = new System.Drawing.Point(52, 95);
            this.rbDeclared.Name = "rbDeclared";
            this.rbDeclared.Size = new System.Drawing.Size(144, 17);
            this.rbDeclared.TabIndex = 16;
            this.rbDeclared.TabStop = true;
            this.rbDeclared.Text = "Have made a declaration";
            this.rbDeclared.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(279, 31);
            this.label1.TabIndex = 18;
            this.label1.Text = "Use this report to get a list of those who have or haven\'t made gift aid declarat" +
                "ions.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Display those who:";
            // 
            // DeclarationStatusListing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(324, 309);
            this.Name = "DeclarationStatusListing";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			
			individuals = new Members();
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
			// Specify the output
			individuals.KeepHiddenFields = true;
			// Non-members are included only when the checkbox is ticked, while inactive people are
			// always left out.
			individuals.ShowNonMembers = chkNonMembers.Checked;
			individuals.ShowInactive = false;	
			
			// Some queried fields are never shown as columns: RecordSort is used only for
			// ordering, and Town and Postcode are fetched but not laid out.
			List<Field> fields = new List<Field>();
			fields.Add(individuals.FieldByName("ReportName"));
			fields.Add(individuals.FieldByName("Address1"));
			fields.Add(individuals.FieldByName("Town"));
			fields.Add(individuals.FieldByName("Postcode"));
			fields.Add(individuals.FieldByName("RecordSort"));
			fields.Add(individuals.FieldByName("Forename"));
			fields.Add(individuals.FieldByName("Surname"));
			fields.Add(individuals.FieldByName("Title"));
			fields.Add(individuals.FieldByName("GiftAidStatus"));
			fields.Add(individuals.FieldByName("NonTaxPayer"));
			fields.Add(individuals.FieldByName("DOB"));

            DataSet data = individuals.QueryData(fields);
            DataTable table = data.Tables["Records"];

            string selectionMade = "";

            // The radio buttons share one group box, so at most one filter applies. Declared keeps
            // rows whose GiftAidStatus is 'Yes', Undeclared keeps 'No', and Both, or no choice at
            // all, leaves the view unfiltered.
            if (rbDeclared.Checked)
                table.DefaultView.RowFilter = "GiftAidStatus = 'Yes'";

            if (rbUndeclared.Checked)
                table.DefaultView.RowFilter = "GiftAidStatus = 'No'";

			// Sorting by RecordSort happens whatever filter was chosen.
			table.DefaultView.Sort = "RecordSort";

            OmegaReportTemplate template = new
                OmegaReportTemplate("Gift Aid Declaration Status", "Records", selectionMade);

            template.AddColumn("Records", "Surname", "Surname", 100, new Font("Arial", 9.25f));
            template.AddColumn("Records", "Address1", "Address", 175, new Font("Arial", 9.25f));
            template.AddColumn("Records", "Title", "Title", 50, new Font("Arial", 9.25f));
            template.AddColumn("Records", "Forename", "Forename", 90, new Font("Arial", 9.25f));
            template.AddColumn("Records", "GiftAidStatus", "Declared", 75, new Font("Arial", 9.25f));

            // Undeclared and Both get seven columns, adding Non Taxpayer and Date of Birth, while
            // Declared gets only the first five.
            if (rbUndeclared.Checked || rbBoth.Checked)
            {
                template.AddColumn("Records", "NonTaxPayer", "Non Taxpayer", 100, new Font("Arial", 9.25f));
                template.AddColumn("Records", "DOB", "Date of Birth", 90, new Font("Arial", 9.25f));
            }

            // The flattened data set, not the filtered table, is what the first report page
            // receives.
            data = GenerationSettings.FlattenData(data);
            template.ReportPages[0].ReportData = data;

			// Address and surname are suppressed when they have not changed from the row before
			// within the same record_family, so a family's repeated values print once.
			template.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Address1", "record_family"));
			template.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Surname", "record_family"));

			ReportDocument document = template;

			Renlabex.Reports.Layout.PrintPreviewDialog dlg = new Renlabex.Reports.Layout.PrintPreviewDialog();
			dlg.Document = document;
			// ShowDialog blocks, so the base LaunchReport runs only after the preview is closed.
			dlg.ShowDialog();

			base.LaunchReport ();
		}

    }
}
