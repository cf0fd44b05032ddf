/*
 * Runs report jobs end to end against the database: the reports screen's categories, label
 * printing on a sheet from tblLabel, template listing and merging, Family Print, finding an
 * envelope holder, the communicant list, and custom reports saved and reopened through the wizard.
 * Each test builds its own households with Family and runs the job inside Printed. While the job
 * runs, a timer closes every modal form and ReportPrinter collects each drawn primitive. The test
 * then checks the collected texts, database rows or application data. WithTemplates points the
 * instance's template folder at a fresh temporary folder for one action. Rows are removed by
 * record id in finally blocks, and tables that Remove does not cover are cleared by their own
 * statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Controls.Core.Configuration;
using Renlabex.Omega.Core;
using Renlabex.Reports;
using Renlabex.Reports.Controls;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Primitives;
using Renlabex.Reports.Output.Labels;
using Renlabex.Reports.Output.Layout;
using Text = Renlabex.Reports.Layout.Primitives.Text;
using Xunit;

namespace Omega.Tests.Core
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The report jobs on the shipped manifests' database: the reports screen's categories, labels on a
	/// sheet from Tools > Label Sheets, Word templates in the template folder, Family Print, Find
	/// Envelope Holder. Each test removes the rows it adds.
	/// </summary>
	[Collection("Modules")]
	public class ReportsJobsTests
	{
		/// <summary>A family record, its household name, and its members linked to it (relationship 3).</summary>
		static int[] Family(string household, params string[] forenames)
		{
			// Returns the family record's id first, then one id per forename in the given order,
			// so callers reach members from index 1.
			List<int> ids = new List<int>();
			// The family is a type 3 record with an address line, plus a tblFamily row holding the
			// same household name.
			int family = Insert("INSERT INTO tblRecord (record_type, record_name, record_address_1) VALUES (3, '" + household + "', '1 High Street')");
			Db.Execute("INSERT INTO tblFamily (record_id, household_name) VALUES (" + family + ", '" + household + "')");
			ids.Add(family);
			foreach (string forename in forenames)
			{
				// Each member is a type 1 record pointing at the family through record_family,
				// with a person row surnamed Smith, a relationship 3 link to the family and a
				// formal name.
				int id = Insert("INSERT INTO tblRecord (record_type, record_name, record_family) VALUES (1, '" + forename + " Smith', " + family + ")");
				Db.Execute("INSERT INTO tblPerson (record_id, person_forename, person_middle, person_surname) VALUES (" + id + ", '" + forename + "', 'Paul', 'Smith')");
				Db.Execute("INSERT INTO tblRelData (rel_id, rel_data_a, rel_data_b) VALUES (3, " + id + ", " + family + ")");
				Db.Execute("INSERT INTO tblName (record_id, name_address_formal) VALUES (" + id + ", '" + forename + " Smith')");
				ids.Add(id);
			}
			return ids.ToArray();
		}

		/// <summary>
		/// For each id, deletes its rows from the four tables keyed by record_id and the links
		/// where it is rel_data_a. A family id matches no link, because families sit on side b, so
		/// the links go when their members are removed.
		/// </summary>
		static void Remove(params int[] records)
		{
			foreach (int record in records)
			{
				foreach (string table in new[] { "tblRecord", "tblPerson", "tblFamily", "tblName" })
					Db.Execute("DELETE FROM " + table + " WHERE record_id = " + record);
				Db.Execute("DELETE FROM tblRelData WHERE rel_data_a = " + record);
			}
		}

		/// <summary>Runs the action, closing the report previews and message boxes it opens; returns the texts printed.</summary>
		static List<Text> Printed(Action action)
		{
			// Set as ReportPrinter.PrimitiveCollector, this list gathers every primitive the
			// printer draws during the action. Only the Text primitives are returned.
			List<PrimitiveBase> collected = new List<PrimitiveBase>();
			Timer timer = new Timer();
			timer.Interval = 50;
			// Closes each visible modal form, previews and message boxes alike, so a job that
			// waits on one can return. ToList snapshots OpenForms, because Close changes it.
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Modal && f.Visible)
						f.Close();
			};
			ReportPrinter.PrimitiveCollector = collected;
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); ReportPrinter.PrimitiveCollector = null; }
			return collected.OfType<Text>().ToList();
		}

		/// <summary>Points the instance's template folder at a new folder for the action.</summary>
		static void WithTemplates(Action<string> action)
		{
			InstanceSettings settings = InstanceSettings.GetInstanceSettings(SettingManager.InstanceName);
			// A Guid-named folder with an empty Membership subfolder. After the action,
			// TemplatePath is reset and the folder is deleted with its contents.
			string dir = Path.Combine(Path.GetTempPath(), "omegatpl-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "Membership"));
			settings.TemplatePath = dir;
			try { action(dir); }
			finally { settings.TemplatePath = ""; Directory.Delete(dir, true); }
		}

		static List<string> Reports(ReportCategory category)
		{
			// Reads the category's reportItems, which are keyed by int, and returns their names in
			// key order.
			return Field<SortedList<int, ReportItem>>(category, "reportItems").Values.Select(i => i.ReportName).ToList();
		}

		[Fact]
		public void ReportsScreenListsTheMembershipAndFinanceReports()
		{
			using (frmReports screen = new frmReports())
			{
				ReportCategoryLayout layout = Field<ReportCategoryLayout>(screen, "reportCategoryLayout");
				// Only the first four categories and their order are checked.
				Assert.Equal(new[] { "Membership", "Finance", "Pastoral", "Organisations" }, Field<List<ReportCategory>>(layout, "categories").Select(c => c.CategoryName).Take(4));
				// Subset requires every named report to be present and allows any extra reports.
				Assert.Subset(new HashSet<string>(Reports(layout["Membership"])), new HashSet<string> { "Individuals List", "Family List", "Individuals By District", "Communicant List", "Voters List", "Gift Aid Declaration Status" });
				Assert.Subset(new HashSet<string>(Reports(layout["Finance"])), new HashSet<string> { "Envelope Listing", "Transaction Listing", "Summary By Fund" });
			}
			// A report keeps its category once it has been opened.
			OmegaReport envelopes = OmegaReport.Reports.Single(r => r.ReportName == "Envelope Listing");
			// Calling OnLoad on the Envelope Listing report is what the test relies on to set its
			// CategoryName.
			Call(envelopes, "OnLoad", EventArgs.Empty);
			Assert.Equal("Finance", envelopes.CategoryName);
		}

		[Fact]
		public void LabelsPrintOnTheDefaultSheetOfLabelSheets()
		{
			ILabelSheetProvider old = LabelSheet.LabelSheetProvider;
			// The shared provider is cleared before the Common module is constructed and restored
			// in finally, so the change does not outlast the test.
			LabelSheet.LabelSheetProvider = null;
			new CommonModule("Common");
			// The default sheet has two columns of 60 mm labels, a 10 mm left margin and 5 mm
			// between columns.
			int sheet = Insert("INSERT INTO tblLabel (label_name, label_default, label_page_width, label_page_height, label_left_margin, label_top_margin, label_columns, label_rows, label_width, label_height, label_horizontal_spacing, label_vertical_spacing) VALUES ('Two across', 1, 210, 297, 10, 15, 2, 5, 60, 30, 5, 0)");
			int[] smiths = Family("Smiths (001)", "Ann", "Bob");
			try
			{
				RenlabexReport report = new RenlabexReport();
				report.GenerationSettings.DataSelection = Renlabex.Reports.Generation.Reflection.DataSelections.Single(d => d.GetType().FullName == "Renlabex.Omega.DataSelections.Members");
				report.LabelsOutputSettings.LabelRows[0].LabelItems.Add(new LabelItemField("Forename"));
				report.LastOutputType = "Labels";
				// With LastOutputType set to Labels, Launch prints through ReportPrinter, so
				// Printed gets one text per member's forename.
				List<Text> texts = Printed(report.Launch);
				// across the sheet from Tools > Label Sheets: 10mm margin, 60mm labels, 5mm apart
				Text first = texts.First(t => t.TextToPrint == "Ann"), second = texts.First(t => t.TextToPrint == "Bob");
				// The first column starts at the 10 mm margin. The second starts at 10 + 60 + 5 =
				// 75 mm. Both are compared in hundredths of an inch, rounded to one decimal place.
				Assert.Equal(Renlabex.Reports.Layout.Drawing.ToolKit.MillimetresToHundredsOfAnInch(10), first.Bounds.Left, 1);
				Assert.Equal(Renlabex.Reports.Layout.Drawing.ToolKit.MillimetresToHundredsOfAnInch(75), second.Bounds.Left, 1);
			}
			finally
			{
				Remove(smiths);
				Db.Execute("DELETE FROM tblLabel WHERE label_id = " + sheet);
				LabelSheet.LabelSheetProvider = old;
			}
		}

		[Fact]
		public void WordTemplatesListsTheTemplatesInTheTemplateFolder()
		{
			WithTemplates(dir =>
			{
				// The screen is expected to show each folder as a node and each file as a child
				// node whose Tag holds the file name.
				File.WriteAllText(Path.Combine(dir, "Membership", "Welcome.dot"), "Dear <<Forename>>");
				using (Renlabex.Omega.Reports.frmWordTemplates screen = new Renlabex.Omega.Reports.frmWordTemplates())
				{
					TreeNode folder = Field<TreeView>(screen, "tvTemplates").Nodes.Cast<TreeNode>().Single(n => n.Text == "Membership");
					Assert.Equal(new[] { "Welcome.dot" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Tag.ToString()));
				}
				// as the letters fetch a chosen template
				Assert.Equal("Dear <<Forename>>", System.Text.Encoding.ASCII.GetString(Managers.ServerCommunication.GetDocumentTemplate("Membership\\Welcome.dot").Buffer));
			});
		}

		[Fact]
		public void HouseholdAddressLabelsKeepTheirLayoutAndLabelEachHousehold()
		{
			ILabelSheetProvider old = LabelSheet.LabelSheetProvider;
			new CommonModule("Common");
			// A default sheet with the same geometry as the label test, for the household labels
			// to print on.
			int sheet = Insert("INSERT INTO tblLabel (label_name, label_default, label_page_width, label_page_height, label_left_margin, label_top_margin, label_columns, label_rows, label_width, label_height, label_horizontal_spacing, label_vertical_spacing) VALUES ('Two across', 1, 210, 297, 10, 15, 2, 5, 60, 30, 5, 0)");
			int[] smiths = Family("Smiths (001)", "Ann"), joneses = Family("Joneses (001)", "Bob");
			try
			{
				// the second opening reads back the layout the first kept in tblLabelTemplates
				for (int opened = 0; opened < 2; opened++)
					using (HouseholdAddressLabels labels = new HouseholdAddressLabels())
					{
						// OnLoad and cmdOK_Click are called directly, so the form's load and print
						// logic run without it being shown.
						Call(labels, "OnLoad", EventArgs.Empty);
						List<string> texts = Printed(() => Call(labels, "cmdOK_Click", null, EventArgs.Empty)).Select(t => t.TextToPrint).ToList();
						// Each pass must print both household names, whatever other address lines
						// it prints.
						Assert.Subset(new HashSet<string>(texts), new HashSet<string> { "Smiths (001)", "Joneses (001)" });
					}
			}
			finally
			{
				Remove(smiths);
				Remove(joneses);
				Db.Execute("DELETE FROM tblLabel WHERE label_id = " + sheet);
				// Removes the layout the screen keeps under the name household.
				Db.Execute("DELETE FROM tblLabelTemplates WHERE label_name = 'household'");
				LabelSheet.LabelSheetProvider = old;
			}
		}

		[Fact]
		public void ACustomReportIsPreviewedSavedAndReopened()
		{
			int[] smiths = Family("Smiths (001)", "Ann");
			string id = null;
			try
			{
				RenlabexReport report = new RenlabexReport();
				report.ReportName = "Households (001)";
				report.GenerationSettings.DataSelection = Renlabex.Reports.Generation.Reflection.DataSelections.Single(d => d.GetType().FullName == "Renlabex.Omega.DataSelections.Households");
				// Replaces the default sorts with a single sort: Town, descending.
				Renlabex.Reports.Generation.Sorts.SortInformation sort = new Renlabex.Reports.Generation.Sorts.SortInformation();
				sort.FieldName = "Town";
				sort.SortDirection = "DESC";
				report.GenerationSettings.SortListSettings.SortList.Sorts.Clear();
				report.GenerationSettings.SortListSettings.SortList.AddSort(sort);
				report.LastOutputType = "Export";
				// the wizard's Preview: the selection's preview fields
				Renlabex.Reports.Dialogs.PreviewDialog preview = new Renlabex.Reports.Dialogs.PreviewDialog(report);
				// GeneratePreview fills PreviewData from the selection, and the seeded household
				// must be among its rows.
				preview.GeneratePreview();
				Assert.Contains("Smiths (001)", preview.PreviewData.Rows.Cast<DataRow>().Select(r => r["HouseholdName"].ToString()));
				using (OmegaReportWizard wizard = new OmegaReportWizard(report))
				{
					// With RunOnFinish false, Save stores the report without running it. The new
					// id is read from the wizard's reportId field.
					wizard.RunOnFinish = false;
					wizard.Save();
					id = Field<string>(wizard, "reportId");
				}
				// Reopening by id loads the stored report, and its name and single sort must come
				// back unchanged.
				using (OmegaReportWizard reopened = new OmegaReportWizard(id))
				{
					Assert.Equal("Households (001)", reopened.Report.ReportName);
					Assert.Equal("Town DESC", reopened.Report.GenerationSettings.SortListSettings.Sorts.Select(s => s.FieldName + " " + s.SortDirection).Single());
				}
			}
			finally
			{
				Remove(smiths);
				// The stored report is deleted only if Save got as far as giving it an id.
				if (id != null) Db.Execute("DELETE FROM tblReports WHERE report_id = " + id);
			}
		}

		[Fact]
		public void AListingLayoutGroupedInTheLayoutStepIsSavedReopenedAndPreviewed()
		{
			int[] smiths = Family("Smiths (001)", "John", "Mary");
			int[] joneses = Family("Joneses (001)", "Ann");
			// Each family's members share its town, so the first family's members are grouped
			// under Leeds and the second family's member under York.
			Db.Execute("UPDATE tblRecord SET record_address_town = 'Leeds' WHERE record_family = " + smiths[0]);
			Db.Execute("UPDATE tblRecord SET record_address_town = 'York' WHERE record_family = " + joneses[0]);
			string id = null;
			try
			{
				RenlabexReport report = new RenlabexReport();
				report.ReportName = "Members by town (001)";
				report.GenerationSettings.DataSelection = Renlabex.Reports.Generation.Reflection.DataSelections.Single(d => d.GetType().FullName == "Renlabex.Omega.DataSelections.Members");
				report.LastOutputType = "Listing";
				// the layout step: the Forename column with a count, in a group by Surname in a group by Town, each headed by its field
				GroupControlSettings list = new GroupControlSettings { ListedFields = new List<ListedField> { new ListedField { FieldName = "Forename" } }, ShowCount = true, CountLabel = "Members:" };
				// Built from the inside out: the forename listing is wrapped in a Surname group,
				// and that group in a Town group, so Town is the outer group.
				GroupControlSettings layout = list;
				foreach (string field in new[] { "Surname", "Town" })
					layout = new GroupControlSettings { GroupByListedField = new ListedField { FieldName = field }, GroupHeadingListedFields = new List<ListedField> { new ListedField { FieldName = field } }, ChildGroupControlSettings = layout };
				using (LayoutOutputSettingsDialog dialog = new LayoutOutputSettingsDialog(report))
				{
					// The settings pass through the layout dialog's property, as the layout step
					// would pass them on, before going onto the report.
					dialog.LayoutOutputSettings = new LayoutOutputSettings(report) { GroupControlSettings = layout };
					report.LayoutOutputSettings = dialog.LayoutOutputSettings;
				}
				using (OmegaReportWizard wizard = new OmegaReportWizard(report))
				{
					wizard.RunOnFinish = false;
					wizard.Save();
					id = Field<string>(wizard, "reportId");
				}
				using (OmegaReportWizard reopened = new OmegaReportWizard(id))
				{
					// The layout is launched from the reopened report, so the grouping must have
					// survived the save.
					List<string> texts = Printed(reopened.Report.LayoutOutputSettings.LaunchLayout).Select(t => t.TextToPrint).ToList();
					// After the Leeds heading come the surname heading, the column heading, the
					// two forenames, the count label and the count 2. York's group has a single
					// forename and the count 1.
					Assert.Equal(new[] { "Smith", "Forename", "John", "Mary", "Members:", "2" }, texts.Skip(texts.IndexOf("Leeds") + 1).Take(6));
					Assert.Equal(new[] { "Smith", "Forename", "Ann", "Members:", "1" }, texts.Skip(texts.IndexOf("York") + 1).Take(5));
				}
			}
			finally
			{
				Remove(smiths);
				Remove(joneses);
				if (id != null) Db.Execute("DELETE FROM tblReports WHERE report_id = " + id);
			}
		}

		[Fact]
		public void FamilyPrintMergesAWordTemplateOfTheTemplateFolder()
		{
			int[] smiths = Family("Smiths (001)", "John", "Mary");
			try
			{
				WithTemplates(dir =>
				{
					// The Individuals block repeats its contents once per member. The merge should
					// read the household name, a colon, then one space and forename per member.
					File.WriteAllText(Path.Combine(dir, "Membership", "Welcome.dot"), "Dear [HouseholdName]:[Individuals] [Forename][/Individuals].");
					using (Renlabex.Omega.Membership.FamilyPrint print = new Renlabex.Omega.Membership.FamilyPrint())
					{
						// A new BindingContext lets the combo box bind its list without the form
						// being shown. CheckTemplate must accept the template at index 1 before
						// ProduceFamilyLetter merges it.
						print.BindingContext = new BindingContext();
						Field<ComboBox>(print, "cmbTemplates").SelectedIndex = 1;
						Assert.True((bool)Call(print, "CheckTemplate"));
						Call(print, "ProduceFamilyLetter");
					}
					// the merge is left open in Word, which shows it
					Form word = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Document1 - Word");
					string letters = word.Controls[0].Text;
					word.Close();
					// The pattern accepts the two members in either order.
					Assert.Matches(@"Dear Smiths \(001\):( John| Mary){2}\.", letters);
				});
			}
			finally { Remove(smiths); }
		}

		[Fact]
		public void FamilyPrintListsTheFamilyWithItsMembers()
		{
			int[] smiths = Family("Smiths (001)", "John", "Mary");
			try
			{
				WithTemplates(dir =>
				{
					// No template is written. The list is printed with the template folder
					// pointing at an empty folder.
					using (Renlabex.Omega.Membership.FamilyPrint print = new Renlabex.Omega.Membership.FamilyPrint())
					{
						List<string> texts = Printed(() => Call(print, "ProduceFamilyList")).Select(t => t.TextToPrint).ToList();
						// The two forenames must print in this order. All other texts are filtered
						// out first.
						Assert.Equal(new[] { "John", "Mary" }, texts.Where(t => t == "John" || t == "Mary"));
					}
				});
			}
			finally { Remove(smiths); }
		}

		[Fact]
		public void FindEnvelopeHolderFindsTheHolderOfAnAllocatedEnvelope()
		{
			int[] smiths = Family("Smiths (001)", "John");
			// The member, at index 1 after the family, gets envelope number 99101.
			Db.Execute("UPDATE tblRecord SET record_crn = 99101 WHERE record_id = " + smiths[1]);
			string old;
			// Any recordID already present is saved, because FindHolder is checked by the value it
			// leaves under that key.
			Managers.ApplicationData.TryGetValue("recordID", out old);
			try
			{
				using (frmFindEnvelopeHolder find = new frmFindEnvelopeHolder())
				{
					Field<Control>(find, "envelope_no").Text = "99101";
					// Printed closes any modal form FindHolder raises. The holder's record id must
					// then be in the application data.
					Printed(() => Call(find, "FindHolder"));
					Assert.Equal(smiths[1].ToString(), Managers.ApplicationData["recordID"]);
				}
			}
			finally
			{
				Remove(smiths);
				// The key is removed and then put back only if it held a value before the test.
				Managers.ApplicationData.Remove("recordID");
				if (old != null) Managers.ApplicationData["recordID"] = old;
			}
		}

		[Fact]
		public void CommunicantListWithNonMembersIncludedListsTheNonMemberCommunicants()
		{
			int[] smiths = Family("Smiths (001)", "Ann", "Nora");
			int district = Insert("INSERT INTO tblDistricts (district_name, district_no) VALUES ('North (001)', 1)");
			// One district with a single area. Both members are placed in that area, so choosing
			// the district selects them.
			int area = Insert("INSERT INTO tblDistrictAreas (district_id, district_code, district_contact) VALUES (" + district + ", 1, 'Elder')");
			Db.Execute("UPDATE tblPerson SET person_communicant = 1, non_member = 0 WHERE record_id = " + smiths[1]);
			// Both are communicants. Only the second is a non-member, so that person should be
			// listed only because non-members are included.
			Db.Execute("UPDATE tblPerson SET person_communicant = 1, non_member = 1 WHERE record_id = " + smiths[2]);
			foreach (int person in new[] { smiths[1], smiths[2] })
				Db.Execute("INSERT INTO tblRecordDistricts (record_id, district_area_id) VALUES (" + person + ", " + area + ")");
			try
			{
				using (CommunicantList report = new CommunicantList())
				{
					report.BindingContext = new BindingContext();
					// SelectedValue is set on the district filter's combo box. The BindingContext
					// above lets it bind without the report being shown.
					Field<ComboBox>(Field<DistrictFilter>(report, "districtFilter1"), "cmbDistrict").SelectedValue = district;
					Field<CheckBox>(report, "chkNonMembers").Checked = true;
					List<string> texts = Printed(() => Call(report, "LaunchReport")).Select(t => t.TextToPrint).ToList();
					Assert.Subset(new HashSet<string>(texts), new HashSet<string> { "Ann", "Nora" });
				}
			}
			finally
			{
				// Area links go first, then the area, then the district, before the family is
				// removed.
				Db.Execute("DELETE FROM tblRecordDistricts WHERE district_area_id = " + area);
				Db.Execute("DELETE FROM tblDistrictAreas WHERE district_id = " + district);
				Db.Execute("DELETE FROM tblDistricts WHERE district_id = " + district);
				Remove(smiths);
			}
		}
	}
}
