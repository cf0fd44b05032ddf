/*
 * Tests the report engine against PeopleSelection, a fixed four-row table of people. Report()
 * builds the shared starting report, with a town filter, an age filter and a descending name sort.
 * Tests then generate its data, reload it from saved bytes, print it, lay it out as labels or
 * export it as CSV, and check the rows or texts that come out. Printed points the static
 * ReportPrinter.PrimitiveCollector at a list for the length of one action and clears it
 * afterwards, so print tests read the Text primitives in drawing order. Tests that open a preview
 * run a WinForms timer that closes it, so LaunchLayout returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Renlabex.Reports;
using Renlabex.Reports.Controls;
using Renlabex.Reports.Data;
using Renlabex.Reports.Exceptions;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Generation.FilterControls;
using Renlabex.Reports.Generation.Filters;
using Renlabex.Reports.Generation.Sorts;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Primitives;
using Text = Renlabex.Reports.Layout.Primitives.Text;
using Renlabex.Reports.Output.Labels;
using Renlabex.Reports.Output.Layout;
using Xunit;

namespace Omega.Tests.Reports
{
	/// <summary>A data selection over an in-memory table of people.</summary>
	[Serializable]
	public class PeopleSelection : DataSelection
	{
		public PeopleSelection() { Title = "People"; }

		/// <summary>
		/// Declares the four fields that FieldByName looks up in Report and Fields, so a selection
		/// has to be initialized before those lookups.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			Add("Name", typeof(string)); Add("Town", typeof(string)); Add("Age", typeof(int)); Add("Joined", typeof(DateTime));
		}

		/// <summary>
		/// Each field is tied to table "People", the same name QueryData gives the DataTable it
		/// returns.
		/// </summary>
		void Add(string name, Type type)
		{
			Field f = new Field();
			f.FieldName = name; f.TableName = "People"; f.FieldType = type;
			StandardFields.Add(f);
		}

		/// <summary>
		/// The preview asks only for Name, whatever fields the report lists.
		/// </summary>
		public override List<Field> PreviewFields { get { return new List<Field> { FieldByName("Name") }; } }

		/// <summary>
		/// Builds the same four rows on every call and keeps only the requested columns; all rows
		/// come back, and the filters and sort act on what it returns.
		/// </summary>
		public override DataSet QueryData(List<Field> fields)
		{
			DataTable all = new DataTable("People");
			all.Columns.Add("Name"); all.Columns.Add("Town"); all.Columns.Add("Age", typeof(int)); all.Columns.Add("Joined", typeof(DateTime));
			all.Rows.Add("Cid", "Leeds", 41, new DateTime(2019, 5, 1)); all.Rows.Add("Ann", "York", 35, new DateTime(2021, 3, 1));
			// Bob's town is lower case with a trailing space, so the town Equals filter, which
			// ignores case and spaces, keeps him; his age of 29 is what drops him.
			all.Rows.Add("Bob", "leeds ", 29, new DateTime(2018, 1, 1)); all.Rows.Add("Dee", "Leeds", 52, new DateTime(2020, 6, 1));
			// Columns follow the order the fields are requested in, and Distinct keeps a name that
			// is requested twice from being added twice; with distinct set to false every row is
			// kept.
			DataTable t = all.DefaultView.ToTable("People", false, fields.Select(f => f.FieldName).Distinct().ToArray());
			DataSet ds = new DataSet();
			ds.Tables.Add(t);
			return ds;
		}
	}

	/// <summary>No part of a report; Built tells whether one was made from saved bytes.</summary>
	[Serializable]
	public class NoReportPart
	{
		/// <summary>
		/// Static, so it is shared by every test; RefusedUnbuilt clears it before each check.
		/// </summary>
		public static bool Built;

		/// <summary>
		/// The formatter runs this callback only when it actually builds a NoReportPart, so Built
		/// still false after a load shows the bytes were refused before any object was made.
		/// </summary>
		[OnDeserialized]
		void Made(StreamingContext context) { Built = true; }
	}

	public class ReportEngineTests
	{
		/// <summary>
		/// Produces the BinaryFormatter bytes of any serializable object; RefusedUnbuilt feeds
		/// those bytes to each loader.
		/// </summary>
		static byte[] Saved(object o)
		{
			MemoryStream mem = new MemoryStream();
			new BinaryFormatter().Serialize(mem, o);
			return mem.ToArray();
		}

		/// <summary>Asserts that loading the saved bytes of a NoReportPart is refused before one is made.</summary>
		static void RefusedUnbuilt(Action<byte[]> load)
		{
			NoReportPart.Built = false;
			Assert.Throws<ReportLoadException>(() => load(Saved(new NoReportPart())));
			Assert.False(NoReportPart.Built);
		}

		/// <summary>A report over PeopleSelection: Town equals "leeds" (case and spaces ignored), Age more than 30, sorted by Name descending.</summary>
		static RenlabexReport Report()
		{
			// Initialize runs before the selection is used, so the field lookups in Fields and the
			// filters below can find Town, Age and Name.
			PeopleSelection selection = new PeopleSelection();
			selection.Initialize();
			RenlabexReport report = new RenlabexReport();
			GenerationSettings settings = report.GenerationSettings;
			settings.DataSelection = selection;
			Renlabex.Reports.Generation.FilterControls.Text town = new Renlabex.Reports.Generation.FilterControls.Text();
			// The Text filter reads its operator and value from these keys. With Equals and
			// "leeds", it keeps Cid, Bob and Dee, whose towns are "Leeds" or "leeds ".
			town.ControlSettings = new Dictionary<string, string> { { "cmbText", "Equals" }, { "txtText", "leeds" } };
			settings.AddFilter("Town", town);
			Numeric age = new Numeric();
			// Together with the town filter, this keeps Cid (41) and Dee (52); Bob (29) is
			// dropped.
			age.FilterExpression = "More Than";
			age.FilterValue = "30";
			settings.AddFilter("Age", age);
			// Cleared first, so Name descending is the only sort in the list.
			settings.SortListSettings.SortList.Sorts.Clear();
			SortInformation sort = new SortInformation();
			sort.FieldName = "Name";
			sort.SortDirection = "DESC";
			settings.SortListSettings.SortList.AddSort(sort);
			return report;
		}

		/// <summary>
		/// Every name has to be one that PeopleSelection.Initialize declared.
		/// </summary>
		static List<Field> Fields(RenlabexReport report, params string[] names)
		{
			return names.Select(n => report.GenerationSettings.DataSelection.FieldByName(n)).ToList();
		}

		/// <summary>Texts printed while the action runs (the document paginates once), in order.</summary>
		static List<Text> Printed(Action action)
		{
			// Texts appear in the order they are printed, which lets tests compare positions such
			// as a heading before a row.
			List<PrimitiveBase> collected = new List<PrimitiveBase>();
			ReportPrinter.PrimitiveCollector = collected;
			// The finally block sets the collector back to null even when the action throws, so
			// later printing is not collected into this list.
			try { action(); }
			finally { ReportPrinter.PrimitiveCollector = null; }
			return collected.OfType<Text>().ToList();
		}

		[Fact]
		public void GeneratedDataIsFilteredAndSorted()
		{
			RenlabexReport report = Report();
			// Only Name is requested, yet Town and Age come back too. Trace: Ann fails the town
			// filter (York), Bob fails the age filter (29), which leaves Cid and Dee, then the
			// sort on Name descending gives Dee, Cid.
			DataSet ds = report.GenerationSettings.GenerateData(Fields(report, "Name"));
			DataTable flat = GenerationSettings.FlattenData(ds.Tables[0]);
			Assert.Equal(new[] { "Dee", "Cid" }, flat.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
			// The filter and sort fields were added for generation and stay in the data.
			Assert.True(flat.Columns.Contains("Town") && flat.Columns.Contains("Age"));
		}

		[Fact]
		public void DateFilterKeepsRowsBeforeTheDate()
		{
			RenlabexReport report = Report();
			Date joined = new Date();
			// The Before filter is combined with the existing filters. Of Dee (joined June 2020)
			// and Cid (May 2019), only Cid joined before 2020.
			joined.ControlSettings = new Dictionary<string, string> { { "cmbDate", "Before" }, { "from", new DateTime(2020, 1, 1).ToString() } };
			report.GenerationSettings.AddFilter("Joined", joined);
			DataSet ds = report.GenerationSettings.GenerateData(Fields(report, "Name"));
			Assert.Equal(new[] { "Cid" }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
		}

		[Fact]
		public void OrFiltersKeepRowsMatchingEither()
		{
			RenlabexReport report = Report();
			// With OR, a row is kept if either filter passes. Ann passes on age (35) and Bob
			// passes on town ("leeds "), so all four rows stay, in the order Dee, Cid, Bob, Ann.
			report.GenerationSettings.FilterListSettings.FilterList.LogicalOperator = "OR";
			DataSet ds = report.GenerationSettings.GenerateData(Fields(report, "Name"));
			Assert.Equal(new[] { "Dee", "Cid", "Bob", "Ann" }, GenerationSettings.FlattenData(ds.Tables[0]).Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
		}

		/// <summary>
		/// Links the item, its FilterItem control and the settings control to one another, and sets
		/// the field name on both the item and the control. This assumes item.FilterControl is a
		/// FilterItem.
		/// </summary>
		static FilterItemSettings Filter(FilterListSettings list, string field, FilterControl control)
		{
			FilterItemSettings item = new FilterItemSettings(list);
			item.FieldName = field;
			FilterItem filterItem = (FilterItem)item.FilterControl;
			filterItem.FilterSettingsControl = control;
			filterItem.SelectedFieldName = field;
			control.FilterItemSettings = item;
			return item;
		}

		[Fact]
		public void FilterGroupCombinesItsOwnFiltersWithOr()
		{
			RenlabexReport report = Report();
			GenerationSettings settings = report.GenerationSettings;
			// Removes the first filter added, the town filter, leaving only Age more than 30 at
			// the top level.
			settings.FilterListSettings.Filters.RemoveAt(0);
			FilterListSettings group = new FilterListSettings(settings);
			group.LogicalOperator = "OR";
			Renlabex.Reports.Generation.FilterControls.Text york = new Renlabex.Reports.Generation.FilterControls.Text();
			york.ControlSettings = new Dictionary<string, string> { { "cmbText", "Equals" }, { "txtText", "York" } };
			group.Filters.Add(Filter(group, "Town", york));
			Renlabex.Reports.Generation.FilterControls.Text dee = new Renlabex.Reports.Generation.FilterControls.Text();
			dee.ControlSettings = new Dictionary<string, string> { { "cmbText", "Contains" }, { "txtText", "ee" } };
			group.Filters.Add(Filter(group, "Name", dee));
			// The group belongs to the top-level list, and its own FilterListSettings combines the
			// York and "ee" filters with OR. Trace: Ann (35, York) and Dee (52, name has "ee")
			// pass, Cid (41, Leeds) does not, Bob fails on age; sorted this gives Dee, Ann.
			FilterGroupSettings groupSettings = new FilterGroupSettings(settings.FilterListSettings);
			groupSettings.FilterListSettings = group;
			settings.FilterListSettings.Filters.Add(groupSettings);
			// Age more than 30 AND (Town is York OR Name contains "ee").
			DataSet ds = settings.GenerateData(Fields(report, "Name"));
			Assert.Equal(new[] { "Dee", "Ann" }, GenerationSettings.FlattenData(ds.Tables[0]).Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
		}

		[Fact]
		public void SavedReportKeepsItsFiltersAndSorts()
		{
			// Round-trips the report through its ReportSettings bytes; the reloaded filters and
			// sort must give the same Dee, Cid result as the original.
			RenlabexReport loaded = RenlabexReport.FromByteArray(Report().ReportSettings);
			DataSet ds = loaded.GenerationSettings.GenerateData(Fields(loaded, "Name"));
			Assert.Equal(new[] { "Dee", "Cid" }, GenerationSettings.FlattenData(ds.Tables[0]).Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
		}

		[Fact]
		public void ASavedReportHoldingAnotherObjectIsRefusedWithoutMakingIt()
		{
			// Each of the three loaders gets the bytes of a NoReportPart and must refuse them with
			// ReportLoadException.
			RefusedUnbuilt(bytes => RenlabexReport.FromByteArray(bytes));
		}

		[Fact]
		public void SavedFilterSettingsHoldingAnotherObjectAreRefusedWithoutMakingIt()
		{
			RefusedUnbuilt(bytes => FilterListSettings.FromSerializedString(bytes));
		}

		[Fact]
		public void SavedLabelSettingsHoldingAnotherObjectAreRefusedWithoutMakingIt()
		{
			RefusedUnbuilt(bytes => LabelsOutputSettings.FromSerializedString(bytes));
		}

		[Fact]
		public void SortListMadeWithoutSettingsOffersOneEmptySort()
		{
			// Assert.Single fails if the new list holds no sort or more than one, so this checks
			// for exactly one entry, named "None".
			using (SortList list = new SortList())
				Assert.Equal("None", Assert.Single(list.Sorts.Values).FieldName);
		}

		[Fact]
		public void ExpandingAnExpandedCategoryKeepsItsHeight()
		{
			// Takes the starting height as the expanded height: setting Expanded to true must
			// leave it unchanged, and two collapses in a row followed by one expand must bring it
			// back.
			using (ReportCategoryStyled category = new ReportCategoryStyled())
			{
				int height = category.Height;
				category.Expanded = true;
				Assert.Equal(height, category.Height);
				category.Expanded = false;
				category.Expanded = false;
				category.Expanded = true;
				Assert.Equal(height, category.Height);
			}
		}

		[Fact]
		public void ListingLayoutPrintsTheRows()
		{
			RenlabexReport report = Report();
			// Listed columns are Name, then Age, each 150 wide.
			GroupControlSettings group = new GroupControlSettings();
			group.ListedFields = new List<ListedField>();
			foreach (string name in new[] { "Name", "Age" })
			{
				ListedField f = new ListedField();
				f.FieldName = name; f.Width = 150;
				group.ListedFields.Add(f);
			}
			report.LayoutOutputSettings.GroupControlSettings = group;
			report.LayoutOutputSettings.Title = "Leeds members";
			ReportDocument shown = null;
			// LaunchLayout opens the preview dialog. The timer keeps that dialog's Document for
			// the page count check and closes it, so the call returns. OpenForms is copied with
			// ToList because closing a form changes the collection.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f is Renlabex.Reports.Layout.PrintPreviewDialog)
					{
						shown = ((Renlabex.Reports.Layout.PrintPreviewDialog)f).Document;
						f.Close();
					}
			};
			timer.Start();
			// The texts of the layout, in printing order.
			List<string> texts = Printed(report.LayoutOutputSettings.LaunchLayout).Select(t => t.TextToPrint).ToList();
			timer.Stop();
			Assert.True(shown.PageCount > 0);
			Assert.Contains("Leeds members", texts);
			int dee = texts.IndexOf("Dee"), cid = texts.IndexOf("Cid");
			// The "Name" column heading comes before the first row, and Dee comes before Cid, as
			// the descending sort requires.
			Assert.True(texts.IndexOf("Name") < dee && dee < cid);
			// Age is listed right after Name, so the text after Dee's name is her age, 52.
			Assert.Equal("52", texts[dee + 1]);
			Assert.DoesNotContain("Ann", texts);
			Assert.DoesNotContain("Bob", texts);
		}

		[Fact]
		public void ListingTotalsAndCountsItsFirstField()
		{
			RenlabexReport report = Report();
			GroupControlSettings group = new GroupControlSettings();
			group.ListedFields = new List<ListedField>();
			// Age is the first listed field here, so it is the field that gets totalled.
			foreach (string name in new[] { "Age", "Name" })
			{
				ListedField f = new ListedField();
				f.FieldName = name; f.Width = 150;
				group.ListedFields.Add(f);
			}
			// The totals list reuses the same ListedField object as the Age column.
			group.ListedTotalFields = new List<ListedField> { group.ListedFields[0] };
			group.ShowCount = true;
			group.CountLabel = "Members:";
			report.LayoutOutputSettings.GroupControlSettings = group;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f is Renlabex.Reports.Layout.PrintPreviewDialog) f.Close();
			};
			timer.Start();
			List<string> texts = Printed(report.LayoutOutputSettings.LaunchLayout).Select(t => t.TextToPrint).ToList();
			timer.Stop();
			// The Age total of the two filtered rows: 52 + 41 = 93.
			Assert.Contains("93", texts);
			// The count follows its label: two rows pass the filters.
			Assert.Equal("2", texts[texts.IndexOf("Members:") + 1]);
		}

		[Fact]
		public void GroupHeadingFillsAFieldWhoseNameHasAZero()
		{
			// As Individuals by District heads each area of district 10: "Area {Records.D10}: ".
			DataTable records = new DataTable("Records");
			records.Columns.Add("D10"); records.Columns.Add("Name");
			records.Rows.Add("3", "Ann"); records.Rows.Add("4", "Bob");
			DataSet ds = new DataSet();
			ds.Tables.Add(records);
			ReportDocument document = new ReportDocument();
			Renlabex.Reports.Layout.Objects.ReportPage page = new Renlabex.Reports.Layout.Objects.ReportPage();
			document.ReportPages.Add(page);
			page.ReportData = ds;
			// The group runs over table Records and breaks on D10, whose values are 3 and 4.
			Renlabex.Reports.Layout.Objects.GroupObject group = new Renlabex.Reports.Layout.Objects.GroupObject(page);
			group.GroupTable = "Records";
			group.GroupField = "D10";
			// With ParseValues set, {Records.D10} is replaced by each group's value, even though
			// the field name contains a digit.
			group.AddLabel("Area {Records.D10}: ", 12, 160, 15, 80).ParseValues = true;
			page.Detail.Objects.Add(group);
			// Reading PageCount paginates the document, and the printed texts are collected while
			// that happens.
			List<Text> texts = Printed(delegate { Assert.True(document.PageCount > 0); });
			// One heading per D10 value, in row order.
			Assert.Equal(new[] { "Area 3: ", "Area 4: " }, texts.Select(t => t.TextToPrint).Where(t => t.StartsWith("Area")));
		}

		[Fact]
		public void PageSetInPlaceOrHeldAloneDraws()
		{
			ReportDocument document = new ReportDocument();
			document.ReportPages.Add(new Renlabex.Reports.Layout.Objects.ReportPage());
			Renlabex.Reports.Layout.Objects.ReportPage page = new Renlabex.Reports.Layout.Objects.ReportPage();
			page.PageHeader.Objects.Add(new Renlabex.Reports.Layout.Objects.PageNumberObject());
			page.ReportData = new DataSet();
			// A page swapped in through the indexer replaces the first page instead of being
			// added, so the count stays at 1.
			document.ReportPages[0] = page;
			Assert.Equal(1, document.PageCount);
			using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(85, 110))
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
			{
				// The test passes as long as drawing the whole document, and drawing a page that
				// belongs to no document, does not throw.
				document.Draw(g, 0, new System.Drawing.RectangleF(0, 0, 85, 110));
				new Renlabex.Reports.Layout.Objects.ReportPage().Draw(g, new System.Drawing.RectangleF(0, 0, 85, 110));
			}
		}

		[Fact]
		public void LabelSheetLaysRowsOutAcrossThenDown()
		{
			RenlabexReport report = Report();
			// Generates the two rows, Dee and Cid, both from Leeds.
			DataSet ds = report.GenerationSettings.GenerateData(Fields(report, "Name", "Town"));
			ds.Tables[0].TableName = "Labels";
			LabelsOutputSettings labels = new LabelsOutputSettings();
			LabelSheet sheet = new LabelSheet();
			// Sheet sizes are in millimetres. Two columns mean the first label starts at the 10 mm
			// left margin and the second starts one label width plus spacing further on: 60 + 5 =
			// 65 mm.
			sheet.LabelWidth = 60; sheet.LabelHeight = 30; sheet.Columns = 2; sheet.Rows = 5;
			sheet.LeftMargin = 10; sheet.TopMargin = 15; sheet.HorizontalSpacing = 5;
			labels.LabelSheet = sheet;
			labels.LabelRows[0].LabelItems.Add(new LabelItemField("Name"));
			LabelRow second = new LabelRow();
			LabelItemText prefix = new LabelItemText("Town:");
			second.LabelItems.Add(prefix);
			second.LabelItems.Add(new LabelItemField("Town"));
			labels.LabelRows.Add(second);
			// Only field items count, in row order; the "Town:" text item adds nothing.
			Assert.Equal(new[] { "Name", "Town" }, labels.FieldsRequired);

			ReportDocument document = labels.CreateReport();
			document.ReportPages[0].ReportData = ds;
			List<Text> texts = Printed(delegate { Assert.True(document.PageCount > 0); });
			Text dee = texts.First(t => t.TextToPrint == "Dee"), cid = texts.First(t => t.TextToPrint == "Cid");
			float x0 = Renlabex.Reports.Layout.Drawing.ToolKit.MillimetresToHundredsOfAnInch(10);
			float step = Renlabex.Reports.Layout.Drawing.ToolKit.MillimetresToHundredsOfAnInch(65);
			// Both positions are converted to hundredths of an inch and compared to one decimal
			// place. Dee fills the first column and Cid the second, on the same row.
			Assert.Equal(x0, dee.Bounds.Left, 1);
			Assert.Equal(x0 + step, cid.Bounds.Left, 1);
			Assert.Equal(dee.Bounds.Top, cid.Bounds.Top, 1);
			Text town = texts.First(t => t.TextToPrint == "Town:");
			// The label's second row is printed below its first.
			Assert.True(town.Bounds.Top > dee.Bounds.Top);
			// One "Leeds" per label.
			Assert.Equal(2, texts.Count(t => t.TextToPrint == "Leeds"));
		}

		[Fact]
		public void CsvExportWritesTheFilteredRows()
		{
			RenlabexReport report = Report();
			DataSet ds = report.GenerationSettings.GenerateData(Fields(report, "Name", "Age"));
			CsvExport export = new CsvExport();
			export.FilePath = Path.GetTempFileName();
			// Name and Age are requested, and Town is appended because the filter needed it; Age
			// was already present.
			Assert.True(export.Export(GenerationSettings.FlattenData(ds)));
			string[] lines = File.ReadAllLines(export.FilePath);
			File.Delete(export.FilePath);
			// Each header and value is quoted, and every line ends with a trailing comma.
			Assert.Equal("\"Name\",\"Age\",\"Town\",", lines[0]);
			Assert.Equal(new[] { "\"Dee\",\"52\",\"Leeds\",", "\"Cid\",\"41\",\"Leeds\"," }, lines.Skip(1));
		}

		[Fact]
		public void CsvExportDoublesTheQuotesInAValue()
		{
			DataTable people = new DataTable("People");
			people.Columns.Add("Name"); people.Columns.Add("Town");
			people.Rows.Add("Ann \"Nan\" Hill", "York");
			DataSet ds = new DataSet();
			ds.Tables.Add(people);
			CsvExport export = new CsvExport();
			export.FilePath = Path.GetTempFileName();
			// This exports a DataSet built here, not one generated by a report.
			Assert.True(export.Export(ds));
			string[] lines = File.ReadAllLines(export.FilePath);
			File.Delete(export.FilePath);
			// lines[0] is the header; each quote inside the value is doubled within the
			// surrounding quotes.
			Assert.Equal("\"Ann \"\"Nan\"\" Hill\",\"York\",", lines[1]);
		}
	}
}
