/*
 * A report screen that lets the user pick an organisation and period (or all organisations plus a
 * date range), choose members or leaders and a brief or detailed layout, then queries enrolment
 * data and shows it in a print preview. The constructor sets up the organisation picker and
 * removes the built-in report fields from the custom-field checklist. LaunchReport sends the
 * request to BriefReport or DetailedReport. Both set options on the shared enrolments selection,
 * check the drop-down IDs, query a DataSet, filter and sort the Organisations table's default
 * view, and attach the data to a report document. The event handlers keep the date-range panel,
 * the layout radio buttons and the custom-field list in step with the current choices.
 */
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using System.Drawing;
using System;
using System.Collections;
using System.Collections.Generic;
using Renlabex.Omega.DataSelections;
using System.Windows.Forms;
using System.Data;
using PrintPreviewDialog = Renlabex.Reports.Layout.PrintPreviewDialog;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class OrganisationEnrolmentsReport : OmegaReportCustom
	{
		#region Instance Variables
		private Renlabex.Omega.Controls.OrganisationPeriod organisationPeriod1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rbMembers;
		private System.Windows.Forms.RadioButton rbLeaders;
		private System.Windows.Forms.CheckBox chkNonMembers;
		private Renlabex.Controls.SmartDateTimePicker smartDateTimePicker2;
		private System.Windows.Forms.Panel pnlDateRange;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton rbDetailed;
		private System.Windows.Forms.RadioButton rbBrief;
		private System.Windows.Forms.DateTimePicker dateTo;
		private System.Windows.Forms.DateTimePicker dateFrom;
		/// <summary>
		/// One data selection, created with the form and used by the constructor and by both report
		/// methods, which set options on it before querying.
		/// </summary>
		private DataSelections.Organisations enrolments = new DataSelections.Organisations();
		/// <summary>
		/// Names of the built-in fields that the brief report always queries; the constructor also
		/// uses them to hide matching entries from the custom-field checklist.
		/// </summary>
		private List<string> reportField = new List<string>();
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor
		public OrganisationEnrolmentsReport() : base()
		{
			InitializeComponent();
			this.IconImage = Renlabex.Omega.Properties.Resources.users_into_16_plain;
			reportName = "Organisation Enrolments";	
			categoryName = "Organisations";			
			securityCode = @"Organisations\View";

			organisationPeriod1.RemoveAllOrgs = false;//!!IMPORTANT
			organisationPeriod1.organisationsDropDown1.Setup();

			reportField.Add("ReportName");
			reportField.Add("Address1");
			reportField.Add("RecordSort");
			reportField.Add("Forename");
			reportField.Add("Surname");
			reportField.Add("Title");
			reportField.Add("StreetName");
			reportField.Add("PhoneNumber");
			reportField.Add("PeriodName");
			reportField.Add("OrganisationName");
			reportField.Add("InvolvementStart");
			reportField.Add("InvolvementEnd");

			// Once the base class has loaded the custom fields, the loops below drop any whose
			// name is in reportField, so a built-in column cannot also be ticked as an extra one.
			base.LoadCustomFields(enrolments);
			// Matches are gathered first and removed in a second loop because Items cannot be
			// changed while it is being enumerated.
			ArrayList list = new ArrayList();
			foreach( Field f in chkCustomFields.Items)
				foreach(string name in reportField)
					if (name == f.FieldName.ToString())
						list.Add(f);

			foreach(Field f in list)
				chkCustomFields.Items.Remove(f);
		}
		#endregion

		/// <summary>
		/// Only forwards to the base class; the members/leaders radio handlers call it again after
		/// changing visibility, so the base load logic runs again then.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		#region Properties
		/// <summary>
		/// A new item wrapping this form is built on every read.
		/// </summary>
		public override OmegaReportItem ReportItem
		{
			get { return new OmegaReportItem(this); }
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Brief runs for any selection, while Detailed needs one organisation and one period. An
		/// ID of "-1" is treated as "all" and "0" as "nothing chosen".
		/// </summary>
		protected override void LaunchReport()
		{
			if (rbBrief.Checked)
				BriefReport();

			if (rbDetailed.Checked)
			{
				// Example: organisation "12" with period "-1" gets the period alert, and
				// organisation "-1" gets the organisation alert. Organisation "12" with period "0"
				// passes here, and DetailedReport then asks for a period.
				if (this.organisationPeriod1.organisationsDropDown1.OrganisationID != "-1" && this.organisationPeriod1.periodDropDown1.PeriodID == "-1")
				{
					Prompt.Alert("Sorry, you cannot run a detailed report on more than one period", "Enrolment Listing");
				}
				else if (this.organisationPeriod1.organisationsDropDown1.OrganisationID == "-1")
					Prompt.Alert("Sorry, you cannot run a detailed report on more than one organisation", "Enrolment Listing");
				else
					DetailedReport();
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Builds a column-list report from the reportField columns, the leader fields when leaders
		/// are chosen, and any ticked custom fields. The rows are filtered by organisation and
		/// period, or by involvement start date when all organisations are chosen.
		/// </summary>
		private void BriefReport()
		{
			string filter = "";
			string title = "Members of ";

			enrolments.KeepHiddenFields = true;
			enrolments.ShowNonMembers = chkNonMembers.Checked;
			enrolments.ShowInactive = false;

			if (rbLeaders.Checked)
			{
				enrolments.ShowLeaders = true;
				title = "Leaders of ";
			}
			
			string OrgID = this.organisationPeriod1.organisationsDropDown1.OrganisationID;
			string periodID = this.organisationPeriod1.periodDropDown1.PeriodID;
			enrolments.PeriodID = periodID;

			// These checks return before any query is made, so nothing is shown when a drop-down
			// has no selection.
			if (OrgID == "0")
			{
				Prompt.Alert("Please select an organisation from the drop down", "Enrolment Listings");
				return;
			}

			// A period is required only for a single organisation; with all organisations the date
			// range is used instead and the period is not filtered on.
			if (periodID == "0" && OrgID != "-1")
			{
				Prompt.Alert("Please select a period from the drop down", "Enrolment Listings");
				return;
			}

			// Each reportField name is looked up on the selection, so the query always returns
			// these columns whatever the layout below displays.
			List<Field> fields = new List<Field>();
			foreach(string s in reportField)
				fields.Add(enrolments.FieldByName(s));

			if (rbLeaders.Checked)
			{
				fields.Add(enrolments.FieldByName("PoliceCheck"));
				fields.Add(enrolments.FieldByName("PoliceCheckDate"));
				fields.Add(enrolments.FieldByName("CPTraining"));
				fields.Add(enrolments.FieldByName("CPTrainingDate"));
			}

			foreach(object item in this.chkCustomFields.CheckedItems)
			{
				Field f = (Field)item;
				fields.Add(f);
			}

			DataSet data = enrolments.QueryData(fields);
			DataTable table = data.Tables["Organisations"];

			// Each branch opens the outer parenthesis, and the members/leaders clause further down
			// closes it. Example: organisation 12, period 3, members gives "( involvement_id = 12
			// AND involvement_period = 3 AND involvement_leader = 0 )".
			if (OrgID != "-1" && periodID != "-1" )
			{
				filter = "( involvement_id = " + OrgID + " AND involvement_period = " + periodID;
				title = title + organisationPeriod1.organisationsDropDown1.OrganisationName + ": " + organisationPeriod1.periodDropDown1.Text;
			}

			if (OrgID != "-1" && periodID == "-1" )
			{
				filter = "( involvement_id = " + OrgID;
				title = title + organisationPeriod1.organisationsDropDown1.OrganisationName + ": " + "All Periods";
			}

			if (OrgID == "-1")
			{
				// The start bound is dateFrom truncated to midnight, while dateTo keeps whatever
				// time of day its value holds. The inner date clause closes its own parenthesis
				// and leaves the outer one open.
				filter = "( involvement_id > 0 AND ( InvolvementStart >= '" + dateFrom.Value.Date + "' AND InvolvementStart <= '" + dateTo.Value + "')";
				title = title + "All Organisations:" + dateFrom.Value.ToShortDateString() + " - " + dateTo.Value.ToShortDateString();
			}

			// rbMembers and rbLeaders share a panel, so one of these two clauses is normally
			// appended, and it supplies the closing parenthesis.
			if (rbLeaders.Checked)
				filter = filter +" AND involvement_leader = 1 )";
			
			if (rbMembers.Checked)
				filter = filter +" AND involvement_leader = 0 )";

			// Rows are hidden through the default view rather than deleted, and the filter and
			// sort are set before the DataSet is passed to FlattenData.
			table.DefaultView.RowFilter = filter; 
			table.DefaultView.Sort = "RecordSort";
			data = GenerationSettings.FlattenData(data);
			
			// Columns are added left to right in call order with fixed widths; the optional groups
			// below append to the right.
			OmegaReportTemplate report = new OmegaReportTemplate("Organisation Enrolments" , "Organisations", title );
			report.AddColumn("Organisations", "Surname", "Surname", 100, new Font("Arial", 9.25f) );
			report.AddColumn("Organisations", "Address1", "Address", 165, new Font("Arial", 9.25f) );
			report.AddColumn("Organisations", "Title", "Title", 50, new Font("Arial", 9.25f) );
			report.AddColumn("Organisations", "Forename", "Forename", 90, new Font("Arial", 9.25f) );
			report.AddColumn("Organisations", "PhoneNumber", "Phone", 90, new Font("Arial", 9.25f) );

			if (rbLeaders.Checked)
			{
				report.AddColumn("Organisations", "PoliceCheck", "Police Checked?", 80, new Font("Arial", 9.25f) );
				report.AddColumn("Organisations", "PoliceCheckDate", "Date", 90, new Font("Arial", 9.25f) );
				report.AddColumn("Organisations", "CPTraining", "CP Training?", 75, new Font("Arial", 9.25f) );
				report.AddColumn("Organisations", "CPTrainingDate", "Date", 90, new Font("Arial", 9.25f) );
				// The four leader columns widen the list, so the page turns landscape.
				report.Landscape = true;
			}

			// With one organisation across all periods, a Period column is added and Title,
			// Forename and PhoneNumber get SuppressIfNoChange entries keyed on record_id.
			if (OrgID != "-1" && periodID == "-1")
			{
				report.AddColumn("Organisations", "PeriodName", "Period", 100, new Font("Arial", 9.25f));
				report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Title", "record_id") );
				report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Forename", "record_id") );
				report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("PhoneNumber", "record_id") );
			}

			// For all organisations, both Organisation and Period columns are added, with the same
			// record_id suppression entries as above.
			if (OrgID == "-1")
			{
				report.AddColumn("Organisations", "OrganisationName", "Organisation", 110, new Font("Arial", 9.25f));
				report.AddColumn("Organisations", "PeriodName", "Period", 110, new Font("Arial", 9.25f));
				report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Title", "record_id") );
				report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Forename", "record_id") );
				report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("PhoneNumber", "record_id") );
			}

			foreach(object item in this.chkCustomFields.CheckedItems)
			{
				Field f = (Field)item;
				// Custom columns use the field name as both the data field and the heading, each
				// 100 wide.
				report.AddColumn("Organisations", f.FieldName, f.FieldName , 100, new Font("Arial", 9.25f) );
			}

			// Any ticked custom field forces landscape, whatever was set above.
			if (this.chkCustomFields.CheckedItems.Count > 0)
				report.Landscape = true;

			report.ReportPages[0].ReportData = data;

			// These entries are keyed on record_family and are added for every layout, after the
			// per-record ones.
			report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Address1", "record_family") );
			report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("Surname", "record_family") );
			report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("PhoneNumber", "record_family") );

			PrintPreviewDialog preview = new PrintPreviewDialog();
			preview.Document = report;
			preview.ShowDialog();	
			// ShowDialog is modal, so the base call runs only after the preview is closed.
			base.LaunchReport();
        }

		/// <summary>
		/// Builds the detailed layout in code: one group per record_id with a bold header row, then
		/// a footer section of labelled details and the applicable consent items. Only reached for
		/// a single organisation and period.
		/// </summary>
		private void DetailedReport()
		{
			enrolments.KeepHiddenFields = true;
			enrolments.ShowNonMembers = chkNonMembers.Checked;
			enrolments.ShowInactive = false;

			string OrgID = this.organisationPeriod1.organisationsDropDown1.OrganisationID;
			string periodID = this.organisationPeriod1.periodDropDown1.PeriodID;

			if (OrgID == "0")
			{
				Prompt.Alert("Please select an organisation from the drop down", "Enrolment Listings");
				return;
			}

			if (periodID == "0" && OrgID != "-1")
			{
				Prompt.Alert("Please select a period from the drop down", "Enrolment Listings");
				return;
			}

			enrolments.PeriodID = periodID;

			//Create the report
			OmegaReportDocument report = new OmegaReportDocument();			
			report.Title = "Enrolment Details - Detailed View";
			report.SubHeading = "Organisation Name";		

			// The field set is fixed here; custom fields are not read, matching the checklist
			// being disabled while Detailed is selected.
			List<Field> fields = new List<Field>();
			fields.Add(enrolments.FieldByName("RecordSort"));
			fields.Add(enrolments.FieldByName("RecordName"));
			fields.Add(enrolments.FieldByName("Address1"));
			fields.Add(enrolments.FieldByName("PhoneNumber"));
			fields.Add(enrolments.FieldByName("Email"));
			fields.Add(enrolments.FieldByName("DOB"));
			fields.Add(enrolments.FieldByName("PeriodName"));
			fields.Add(enrolments.FieldByName("OrganisationName"));
			fields.Add(enrolments.FieldByName("InvolvementStart"));
			fields.Add(enrolments.FieldByName("InvolvementEnd"));
			fields.Add(enrolments.FieldByName("GP"));
			fields.Add(enrolments.FieldByName("Medical"));
			fields.Add(enrolments.FieldByName("Dietary"));
			fields.Add(enrolments.FieldByName("ExtraInfo"));
			fields.Add(enrolments.FieldByName("Guardian1"));
			fields.Add(enrolments.FieldByName("Guardian2"));
			fields.Add(enrolments.FieldByName("EmergencyPhone"));

			// If OrgID does not parse, TryParse leaves orgNumber at 0 and only the consent items
			// stored with involvement_id 0 are fetched. Example: "7" selects items with
			// involvement_id 0 or 7.
			int orgNumber;
			int.TryParse(OrgID, out orgNumber);
			DataTable consentItems = DataManager.Query("SELECT * FROM tblConsentItems WHERE item_deleted = 0 AND ( involvement_id = 0 OR involvement_id = " + orgNumber.ToString() + ")" );
			foreach(DataRow row in consentItems.Rows)
				fields.Add(enrolments.FieldByName(row["item_name"].ToString()));

			ReportPage page = report.ReportPages[0];

			page.Detail.Y +=  5;//Height of the header line and subheading
			page.Detail.Height +=  20;//Height of the header line and subheading

			// Grouping on record_id gives each enrolled person one block, and KeepTogether is set
			// on that block.
			GroupObject gh = new GroupObject(page);
			gh.GroupTable = "Organisations";
			gh.GroupField = "record_id";
			gh.X = 300;
			gh.Y = 25;
			gh.KeepTogether = true;
			gh.PageBreakAfter = false;
			page.Detail.Objects.Add( gh );

			// Header row at Y 20: name at X 60, address at 300 and phone at 570, with a rule below
			// at Y 40 spanning X 60 to 715.
			FieldObject name = new FieldObject();
			name.X = 60;
			name.Y = 20;
			name.TableName = "Organisations";
			name.FieldName = "RecordName";
			name.FontSize = 10;
			name.FontStyle = FontStyle.Bold;
			name.Width = 230;
			gh.Objects.Add(name);

			FieldObject add1 = new FieldObject();
			add1.X = 300;
			add1.Y = 20;
			add1.TableName = "Organisations";
			add1.FieldName = "Address1";
			add1.FontSize = 10;
			add1.FontStyle = FontStyle.Bold;
			add1.Width = 260;
			gh.Objects.Add(add1);

			FieldObject phone = new FieldObject();
			phone.X = 570;
			phone.Y = 20;
			phone.TableName = "Organisations";
			phone.FieldName = "PhoneNumber";
			phone.FontSize = 10;
			phone.FontStyle = FontStyle.Bold;
			phone.Width = 120;
			gh.Objects.Add(phone);

			LineObject line = new LineObject();
			line.X = 60;
			line.Y = 40;
			line.Width = 655;
			gh.Objects.Add( line );
			
			// The footer section starts at Y 55 inside the group. Labels sit at X 80 and values at
			// X 190, 20 apart, with a 30 gap before Dietary Info.
			SectionObject details = new SectionObject(page, SectionType.Footer);
			details.Y = 55;
			details.Width = 800;
			gh.Objects.Add(details);

			LabelObject dobLabel = new LabelObject();
			dobLabel.X = 80;
			dobLabel.Y = 0;
			dobLabel.Text = "Date of Birth:";
			dobLabel.FontSize = 9;
			dobLabel.FontStyle = FontStyle.Bold;
			dobLabel.Width = 100;
			details.Objects.Add(dobLabel);

			FieldObject dob = new FieldObject();
			dob.X = 190;
			dob.Y = 0;
			dob.TableName = "Organisations";
			dob.FieldName = "DOB";
			dob.FontSize = 9;
			dob.Width = 300;
			details.Objects.Add(dob);

			LabelObject guardian1Label = new LabelObject();
			guardian1Label.X = 80;
			guardian1Label.Y = 20;
			guardian1Label.Text = "Guardian 1:";
			guardian1Label.FontSize = 9;
			guardian1Label.FontStyle = FontStyle.Bold;
			guardian1Label.Width = 100;
			details.Objects.Add(guardian1Label);

			FieldObject g1 = new FieldObject();
			g1.X = 190;
			g1.Y = 20;
			g1.TableName = "Organisations";
			g1.FieldName = "Guardian1";
			g1.FontSize = 9;
			g1.Width = 300;
			details.Objects.Add(g1);

			LabelObject guardian2Label = new LabelObject();
			guardian2Label.X = 80;
			guardian2Label.Y = 40;
			guardian2Label.Text = "Guardian 2:";
			guardian2Label.FontSize = 9;
			guardian2Label.FontStyle = FontStyle.Bold;
			guardian2Label.Width = 100;
			details.Objects.Add(guardian2Label);

			FieldObject g2 = new FieldObject();
			g2.X = 190;
			g2.Y = 40;
			g2.TableName = "Organisations";
			g2.FieldName = "Guardian2";
			g2.FontSize = 9;
			g2.Width = 300;
			details.Objects.Add(g2);


			LabelObject emphoneLabel = new LabelObject();
			emphoneLabel.X = 80;
			emphoneLabel.Y = 60;
			emphoneLabel.Text = "Emer. Phone:";
			emphoneLabel.FontSize = 9;
			emphoneLabel.FontStyle = FontStyle.Bold;
			emphoneLabel.Width = 100;
			details.Objects.Add(emphoneLabel);

			FieldObject emphone = new FieldObject();
			emphone.X = 190;
			emphone.Y = 60;
			emphone.TableName = "Organisations";
			emphone.FieldName = "EmergencyPhone";
			emphone.FontSize = 9;
			emphone.Width = 300;
			details.Objects.Add(emphone);

			LabelObject gpLabel = new LabelObject();
			gpLabel.X = 80;
			gpLabel.Y = 80;
			gpLabel.Text = "GP Details:";
			gpLabel.FontSize = 9;
			gpLabel.FontStyle = FontStyle.Bold;
			gpLabel.Width = 100;
			details.Objects.Add(gpLabel);

			FieldObject gp = new FieldObject();
			gp.X = 190;
			gp.Y = 80;
			gp.TableName = "Organisations";
			gp.FieldName = "GP";
			gp.FontSize = 9;
			gp.Width = 300;
			details.Objects.Add(gp);

			LabelObject dietaryLabel = new LabelObject();
			dietaryLabel.X = 80;
			dietaryLabel.Y = 110;
			dietaryLabel.Text = "Dietary Info:";
			dietaryLabel.FontSize = 9;
			dietaryLabel.FontStyle = FontStyle.Bold;
			dietaryLabel.Width = 100;
			details.Objects.Add(dietaryLabel);

			FieldObject dietary = new FieldObject();
			dietary.X = 190;
			dietary.Y = 110;
			dietary.TableName = "Organisations";
			dietary.FieldName = "Dietary";
			dietary.FontSize = 9;
			dietary.Width = 300;
			details.Objects.Add(dietary);

			LabelObject medLabel = new LabelObject();
			medLabel.X = 80;
			medLabel.Y = 130;
			medLabel.Text = "Medical Info:";
			medLabel.FontSize = 9;
			medLabel.FontStyle = FontStyle.Bold;
			medLabel.Width = 100;
			details.Objects.Add(medLabel);

			FieldObject med = new FieldObject();
			med.X = 190;
			med.Y = 130;
			med.TableName = "Organisations";
			med.FieldName = "Medical";
			med.FontSize = 9;
			med.Width = 300;
			details.Objects.Add(med);

			LabelObject extraLabel = new LabelObject();
			extraLabel.X = 80;
			extraLabel.Y = 150;
			extraLabel.Text = "Additional Info:";
			extraLabel.FontSize = 9;
			extraLabel.FontStyle = FontStyle.Bold;
			extraLabel.Width = 109;
			details.Objects.Add(extraLabel);

			FieldObject extra = new FieldObject();
			extra.X = 190;
			extra.Y = 150;
			extra.TableName = "Organisations";
			extra.FieldName = "ExtraInfo";
			extra.FontSize = 9;
			extra.Width = 300;
			details.Objects.Add(extra);

			// Consent items form a right-hand column at X 550 (label) and 700 (value), starting at
			// the section top and moving down 20 each. Example: three items land at Y 0, 20 and
			// 40.
			int i = 0;
			foreach(DataRow row in consentItems.Rows)
			{
				LabelObject consentLabel = new LabelObject();
				consentLabel.X = 550;
				consentLabel.Y = i;
				consentLabel.Text = row["item_name"].ToString() + ":";
				consentLabel.FontSize = 9;
				consentLabel.FontStyle = FontStyle.Bold;
				consentLabel.Width = 150;
				details.Objects.Add(consentLabel);

				FieldObject consent = new FieldObject();
				consent.X = 700;
				consent.Y = i;
				consent.TableName = "Organisations";
				consent.FieldName = row["item_name"].ToString();
				consent.FontSize = 9;
				consent.Width = 60;
				details.Objects.Add(consent);

				i = i + 20;
			}
				
			DataSet data = enrolments.QueryData(fields);
			DataTable table = data.Tables["Organisations"];
			string filter = "";
			// When reached from LaunchReport, OrgID and periodID are both specific, so this branch
			// runs and opens the parenthesis that the next line closes.
			string title = "";

			if (OrgID != "-1" && periodID != "-1" )
			{
				filter = "( involvement_id = " + OrgID + " AND involvement_period = " + periodID;
				title = title + organisationPeriod1.organisationsDropDown1.OrganisationName + ": " + organisationPeriod1.periodDropDown1.Text;
			}
			
			// The detailed report always lists non-leaders only.
			filter = filter +" AND involvement_leader = 0 )";
			
			table.DefaultView.RowFilter = filter; 
			table.DefaultView.Sort = "RecordSort";

			// The subheading set when the document was created is replaced here with
			// "organisation: period".
			report.SubHeading = title;
			page.ReportData = data;
			PrintPreviewDialog preview = new PrintPreviewDialog();
			preview.Document = report;
			preview.ShowDialog();			
		}
		#endregion

		#region Events

		/// <summary>
		/// The date-range panel is shown only when all organisations ("-1") are chosen, since that
		/// is the only case BriefReport reads the dates. OrgChanged uses the same test.
		/// </summary>
		private void organisationPeriod1_PeriodChanged(object sender, System.EventArgs e)
		{
			if ( organisationPeriod1.organisationsDropDown1.OrganisationID == "-1")
				pnlDateRange.Visible = true;
			else
				pnlDateRange.Visible = false;
		}

		private void organisationPeriod1_OrgChanged(object sender, System.EventArgs e)
		{
			if ( organisationPeriod1.organisationsDropDown1.OrganisationID == "-1")
				pnlDateRange.Visible = true;
			else
				pnlDateRange.Visible = false;			
		}

		/// <summary>
		/// Layout choices are offered only for members; the leaders handler below forces Brief.
		/// </summary>
		private void rbMembers_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbMembers.Checked)
			{
				rbDetailed.Visible = true;
				rbBrief.Visible = true;
			}
			else
			{
				rbDetailed.Visible = false;
				rbBrief.Visible = false;
			}

			OnLoad(e);
		}

		/// <summary>
		/// Checking Brief before hiding both options means leaders always get the brief report.
		/// That check also fires rbBrief_CheckedChanged, which enables the custom fields.
		/// </summary>
		private void rbLeaders_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbLeaders.Checked)
			{
				rbDetailed.Visible = false;
				rbBrief.Checked = true;
				rbBrief.Visible = false;
			}
			else
			{
				rbDetailed.Visible = true;
				rbBrief.Visible = true;
			}
			OnLoad(e);
		}

		/// <summary>
		/// Custom fields are used only by the brief report, so the checklist is disabled for
		/// Detailed; the Brief handler mirrors this.
		/// </summary>
		private void rbDetailed_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbDetailed.Checked)
				chkCustomFields.Enabled = false;
			else
				chkCustomFields.Enabled = true;
		}

		private void rbBrief_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbBrief.Checked)
				chkCustomFields.Enabled = true;
			else
				chkCustomFields.Enabled = false;
		}
		#endregion

		#region Designer
		/// <summary>
		/// Releases the designer components container when disposing, then lets the base form
		/// dispose its own controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout code. The group boxes, split container, screen panel, button bar and
		/// custom-field checklist it resizes belong to the base form. The date-range panel starts
		/// hidden, while Enrolled Members, Brief and Include Non Members start checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.organisationPeriod1 = new Renlabex.Omega.Controls.OrganisationPeriod();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rbMembers = new System.Windows.Forms.RadioButton();
			this.rbLeaders = new System.Windows.Forms.RadioButton();
			this.chkNonMembers = new System.Windows.Forms.CheckBox();
			this.smartDateTimePicker2 = new Renlabex.Controls.SmartDateTimePicker();
			this.pnlDateRange = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.rbBrief = new System.Windows.Forms.RadioButton();
			this.rbDetailed = new System.Windows.Forms.RadioButton();
			this.dateFrom = new System.Windows.Forms.DateTimePicker();
			this.dateTo = new System.Windows.Forms.DateTimePicker();
			this.groupBoxArea2.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.screenPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlDateRange.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.Controls.Add(this.smartDateTimePicker2);
			this.groupBoxArea2.Controls.SetChildIndex(this.smartDateTimePicker2, 0);
			this.groupBoxArea2.Controls.SetChildIndex(this.chkCustomFields, 0);
			// 
			// chkCustomFields
			// 
			this.chkCustomFields.Size = new System.Drawing.Size(198, 214);
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.Controls.Add(this.rbDetailed);
			this.groupBoxArea1.Controls.Add(this.rbBrief);
			this.groupBoxArea1.Controls.Add(this.pnlDateRange);
			this.groupBoxArea1.Controls.Add(this.panel1);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.Controls.Add(this.organisationPeriod1);
			this.groupBoxArea1.Size = new System.Drawing.Size(330, 286);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Size = new System.Drawing.Size(545, 286);
			this.splitContainer1.SplitterDistance = 330;
			// 
			// screenPanel1
			// 
			this.screenPanel1.ScreenName = "Organisation Enrolments";
			this.screenPanel1.Size = new System.Drawing.Size(560, 335);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Size = new System.Drawing.Size(560, 50);
			// 
			// organisationPeriod1
			// 
			this.organisationPeriod1.Location = new System.Drawing.Point(17, 64);
			this.organisationPeriod1.Name = "organisationPeriod1";
			this.organisationPeriod1.Size = new System.Drawing.Size(272, 28);
			this.organisationPeriod1.TabIndex = 0;
			this.organisationPeriod1.PeriodChanged += new System.EventHandler(this.organisationPeriod1_PeriodChanged);
			this.organisationPeriod1.OrgChanged += new System.EventHandler(this.organisationPeriod1_OrgChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Select the organisation and period";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbMembers);
			this.panel1.Controls.Add(this.rbLeaders);
			this.panel1.Controls.Add(this.chkNonMembers);
			this.panel1.Location = new System.Drawing.Point(7, 92);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(175, 81);
			this.panel1.TabIndex = 5;
			// 
			// rbMembers
			// 
			this.rbMembers.AutoSize = true;
			this.rbMembers.Checked = true;
			this.rbMembers.Location = new System.Drawing.Point(13, 9);
			this.rbMembers.Name = "rbMembers";
			this.rbMembers.Size = new System.Drawing.Size(109, 17);
			this.rbMembers.TabIndex = 7;
			this.rbMembers.TabStop = true;
			this.rbMembers.Text = "Enrolled Members";
			this.rbMembers.UseVisualStyleBackColor = true;
			this.rbMembers.CheckedChanged += new System.EventHandler(this.rbMembers_CheckedChanged);
			// 
			// rbLeaders
			// 
			this.rbLeaders.AutoSize = true;
			this.rbLeaders.Location = new System.Drawing.Point(13, 32);
			this.rbLeaders.Name = "rbLeaders";
			this.rbLeaders.Size = new System.Drawing.Size(104, 17);
			this.rbLeaders.TabIndex = 6;
			this.rbLeaders.Text = "Enrolled Leaders";
			this.rbLeaders.UseVisualStyleBackColor = true;
			this.rbLeaders.CheckedChanged += new System.EventHandler(this.rbLeaders_CheckedChanged);
			// 
			// chkNonMembers
			// 
			this.chkNonMembers.AutoSize = true;
			this.chkNonMembers.Checked = true;
			this.chkNonMembers.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNonMembers.Location = new System.Drawing.Point(13, 58);
			this.chkNonMembers.Name = "chkNonMembers";
			this.chkNonMembers.Size = new System.Drawing.Size(130, 17);
			this.chkNonMembers.TabIndex = 5;
			this.chkNonMembers.Text = "Include Non Members";
			this.chkNonMembers.UseVisualStyleBackColor = true;
			// 
			// smartDateTimePicker2
			// 
			this.smartDateTimePicker2.Location = new System.Drawing.Point(-115, 228);
			this.smartDateTimePicker2.Name = "smartDateTimePicker2";
			this.smartDateTimePicker2.Size = new System.Drawing.Size(77, 20);
			this.smartDateTimePicker2.TabIndex = 2;
			// 
			// pnlDateRange
			// 
			this.pnlDateRange.Controls.Add(this.dateTo);
			this.pnlDateRange.Controls.Add(this.dateFrom);
			this.pnlDateRange.Controls.Add(this.label5);
			this.pnlDateRange.Controls.Add(this.label4);
			this.pnlDateRange.Controls.Add(this.label3);
			this.pnlDateRange.Location = new System.Drawing.Point(8, 173);
			this.pnlDateRange.Name = "pnlDateRange";
			this.pnlDateRange.Size = new System.Drawing.Size(318, 100);
			this.pnlDateRange.TabIndex = 11;
			this.pnlDateRange.Visible = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(153, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(20, 13);
			this.label5.TabIndex = 15;
			this.label5.Text = "To";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(7, 57);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 13);
			this.label4.TabIndex = 14;
			this.label4.Text = "Date Range";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(7, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(279, 46);
			this.label3.TabIndex = 11;
			this.label3.Text = "As organisations are linked to a period, you must choose a date range if you want to run a report on enrolments across all organisations.";
			// 
			// rbBrief
			// 
			this.rbBrief.AutoSize = true;
			this.rbBrief.Checked = true;
			this.rbBrief.Location = new System.Drawing.Point(198, 101);
			this.rbBrief.Name = "rbBrief";
			this.rbBrief.Size = new System.Drawing.Size(46, 17);
			this.rbBrief.TabIndex = 12;
			this.rbBrief.TabStop = true;
			this.rbBrief.Text = "Brief";
			this.rbBrief.UseVisualStyleBackColor = true;
			this.rbBrief.CheckedChanged += new System.EventHandler(this.rbBrief_CheckedChanged);
			// 
			// rbDetailed
			// 
			this.rbDetailed.AutoSize = true;
			this.rbDetailed.Location = new System.Drawing.Point(198, 124);
			this.rbDetailed.Name = "rbDetailed";
			this.rbDetailed.Size = new System.Drawing.Size(64, 17);
			this.rbDetailed.TabIndex = 13;
			this.rbDetailed.Text = "Detailed";
			this.rbDetailed.UseVisualStyleBackColor = true;
			this.rbDetailed.CheckedChanged += new System.EventHandler(this.rbDetailed_CheckedChanged);
			// 
			// dateFrom
			// 
			this.dateFrom.Location = new System.Drawing.Point(4, 77);
			this.dateFrom.Name = "dateFrom";
			this.dateFrom.Size = new System.Drawing.Size(143, 20);
			this.dateFrom.TabIndex = 16;
			// 
			// dateTo
			// 
			this.dateTo.Location = new System.Drawing.Point(179, 77);
			this.dateTo.Name = "dateTo";
			this.dateTo.Size = new System.Drawing.Size(132, 20);
			this.dateTo.TabIndex = 17;
			// 
			// OrganisationEnrolmentsReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(560, 385);
			this.Name = "OrganisationEnrolmentsReport";
			this.ReportText = "Organisation Enrolments";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Organisation Enrolments";
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.screenPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.pnlDateRange.ResumeLayout(false);
			this.pnlDateRange.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
