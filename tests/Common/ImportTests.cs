/*
 * Runs Tools > Import Contacts (frmImports) on the shared "Modules" database with spreadsheets: a
 * checked-in .xls and small .xlsx workbooks that Workbook writes to the temp folder. Most tests
 * note the highest record_id before importing, then read and delete only rows above it from
 * tblName, tblPerson and tblRecord; this relies on new records getting higher ids. The others
 * update a record the test made and delete it by id. Each import is run by clicking
 * cmdImport_Click with Answering OK, and most tests check that "Import Successful" was the only
 * message shown.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.InfoTabs;
using Xunit;

namespace Omega.Tests.Common
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Tools > Import Contacts (frmImports) on the shipped manifests' database, reading a workbook of
	/// tests/Data. Each test removes the rows it adds.
	/// </summary>
	[Collection("Modules")]
	public class ImportTests
	{
		[Fact]
		public void Sheet1WithoutRecordNumbersIsImportedAsNewPeople()
		{
			// COALESCE gives 0 on an empty table, so every record then counts as new.
			int before = Convert.ToInt32(Db.ReturnValue("SELECT COALESCE(MAX(record_id), 0) FROM tblRecord"));
			try
			{
				using (frmImports form = new frmImports())
				{
					// ImportContacts.xls: Sheet1 with Title, FirstName, Surname, Address1, Town, Postcode; two rows.
					Field<TextBox>(form, "txtFilename").Text = ModulesFixture.RepoFile(Path.Combine("tests", "Data", "ImportContacts.xls"));
					Assert.Equal(new[] { "Import Successful" }, Answering(DialogResult.OK, () => Click(form, "cmdImport_Click")));
				}
				// Each row makes a person record (type 1) and its person, each pointing at the other,
				// and the record's names.
				DataTable people = Db.Query("SELECT r.record_type, p.person_title, p.person_forename, p.person_surname, r.record_address_1, r.record_address_town, r.record_address_postcode, r.id - p.person_id, (SELECT COUNT(*) FROM tblName n WHERE n.record_id = r.record_id) FROM tblRecord r JOIN tblPerson p ON p.record_id = r.record_id WHERE r.record_id > " + before + " ORDER BY r.record_id");
				Assert.Equal(new[] { "1/Mrs/Ruth/Quigley/3 Mill Lane/Newry/BT34 1AA/0/1", "1/Mr/Owen/Farrell/12 Bridge Street/Armagh/BT61 7DR/0/1" },
					people.Rows.Cast<DataRow>().Select(r => string.Join("/", r.ItemArray)));
				// They list by name in the Membership search, sorted by surname as the screens sort.
				DataTable names = Db.Query("SELECT record_name, record_sort, record_id FROM tblRecord WHERE record_id > " + before + " ORDER BY record_id");
				// record_sort carries the record id, which Replace strips so the expected text
				// holds whatever ids the rows got.
				Assert.Equal(new[] { "Ruth Quigley/Quigley Ruth-", "Owen Farrell/Farrell Owen-" },
					names.Rows.Cast<DataRow>().Select(r => r[0] + "/" + r[1].ToString().Replace(r[2].ToString(), "")));
			}
			finally
			{
				// Child tables are cleared before tblRecord.
				foreach (string table in new[] { "tblName", "tblPerson", "tblRecord" })
					Db.Execute("DELETE FROM " + table + " WHERE record_id > " + before);
			}
		}

		[Fact]
		public void ASheetWithRecordNumbersRenamesTheListedPeople()
		{
			int owen = Person("Owen", "Farrell");
			string sheet = Path.Combine(Path.GetTempPath(), "ImportUpdate.xlsx");
			try
			{
				// RecordNumber points the row at Owen's existing record, so the import changes it
				// rather than adding a person.
				Workbook(sheet, new[] { "RecordNumber", "Title", "FirstName", "Surname" }, new[] { owen.ToString(), "Dr", "Eoin", "Farrelly" });
				using (frmImports form = new frmImports())
				{
					Field<TextBox>(form, "txtFilename").Text = sheet;
					Assert.Equal(new[] { "Import Successful" }, Answering(DialogResult.OK, () => Click(form, "cmdImport_Click")));
				}
				DataRow row = Db.Query("SELECT p.person_title, p.person_forename, p.person_surname, r.record_name FROM tblRecord r JOIN tblPerson p ON p.record_id = r.record_id WHERE r.record_id = " + owen).Rows[0];
				// The record name is rebuilt from the new forename and surname.
				Assert.Equal("Dr/Eoin/Farrelly/Eoin Farrelly", string.Join("/", row.ItemArray));
			}
			finally
			{
				// The temp workbook is removed even when an assertion fails.
				File.Delete(sheet);
				foreach (string table in new[] { "tblName", "tblPerson", "tblRecord" })
					Db.Execute("DELETE FROM " + table + " WHERE record_id = " + owen);
			}
		}

		[Fact]
		public void ASheetWithRecordNumbersListingAFamilyUpdatesItsAddress()
		{
			// A family record (type 3) with no person row.
			int family = Insert("INSERT INTO tblRecord (record_name, record_type, record_inactive) VALUES ('Farrell', 3, 0)");
			string sheet = Path.Combine(Path.GetTempPath(), "ImportFamily.xlsx");
			try
			{
				// Only Surname and Town are given; the town must land on the family's record.
				Workbook(sheet, new[] { "RecordNumber", "Surname", "Town" }, new[] { family.ToString(), "Farrell", "Armagh" });
				using (frmImports form = new frmImports())
				{
					Field<TextBox>(form, "txtFilename").Text = sheet;
					Assert.Equal(new[] { "Import Successful" }, Answering(DialogResult.OK, () => Click(form, "cmdImport_Click")));
				}
				Assert.Equal("Armagh", Db.ReturnValue("SELECT record_address_town FROM tblRecord WHERE record_id = " + family).ToString());
			}
			finally
			{
				File.Delete(sheet);
				Db.Execute("DELETE FROM tblRecord WHERE record_id = " + family);
			}
		}

		[Fact]
		public void BlankRowsOfANewContactsSheetAreSkipped()
		{
			int before = Convert.ToInt32(Db.ReturnValue("SELECT COALESCE(MAX(record_id), 0) FROM tblRecord"));
			string sheet = Path.Combine(Path.GetTempPath(), "ImportBlank.xlsx");
			try
			{
				// The middle row is all empty strings; only the two named rows should make
				// records, in sheet order.
				Workbook(sheet, new[] { "FirstName", "Surname" }, new[] { "Una", "Hollow" }, new[] { "", "" }, new[] { "Sean", "Hollow" });
				using (frmImports form = new frmImports())
				{
					Field<TextBox>(form, "txtFilename").Text = sheet;
					Assert.Equal(new[] { "Import Successful" }, Answering(DialogResult.OK, () => Click(form, "cmdImport_Click")));
				}
				Assert.Equal(new[] { "Una Hollow", "Sean Hollow" }, Db.Query("SELECT record_name FROM tblRecord WHERE record_id > " + before + " ORDER BY record_id").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
			}
			finally
			{
				File.Delete(sheet);
				foreach (string table in new[] { "tblName", "tblPerson", "tblRecord" })
					Db.Execute("DELETE FROM " + table + " WHERE record_id > " + before);
			}
		}

		/// <summary>Writes a workbook whose Sheet1 holds the given rows as text, the first row the column names.</summary>
		static void Workbook(string path, params string[][] rows)
		{
			// Each value is an inline string cell escaped with SecurityElement.Escape, so
			// characters such as & and < stay valid XML; cells carry no references and are laid
			// out in order.
			string cells = string.Concat(rows.Select(row => "<row>" + string.Concat(row.Select(v => "<c t=\"inlineStr\"><is><t>" + System.Security.SecurityElement.Escape(v) + "</t></is></c>")) + "</row>"));
			string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", rels = "http://schemas.openxmlformats.org/package/2006/relationships", doc = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
			// The five parts are about the least a reader accepts: content types, package
			// relationships, workbook, workbook relationships and the one sheet.
			using (var zip = new System.IO.Compression.ZipArchive(File.Create(path), System.IO.Compression.ZipArchiveMode.Create))
				foreach (var part in new[] {
					new[] { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/></Types>" },
					new[] { "_rels/.rels", "<Relationships xmlns=\"" + rels + "\"><Relationship Id=\"rId1\" Type=\"" + doc + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
					new[] { "xl/workbook.xml", "<workbook xmlns=\"" + main + "\" xmlns:r=\"" + doc + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
					new[] { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + rels + "\"><Relationship Id=\"rId1\" Type=\"" + doc + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
					new[] { "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + main + "\"><sheetData>" + cells + "</sheetData></worksheet>" } })
					using (StreamWriter writer = new StreamWriter(zip.CreateEntry(part[0]).Open()))
						writer.Write(part[1]);
		}

		[Fact]
		public void AnImportedPersonsFirstLineShowsInThePersonTabAndSurvivesASave()
		{
			IControlManager controls = Managers.ControlManager;
			int before = Convert.ToInt32(Db.ReturnValue("SELECT COALESCE(MAX(record_id), 0) FROM tblRecord"));
			try
			{
				using (frmImports form = new frmImports())
				{
					Field<TextBox>(form, "txtFilename").Text = ModulesFixture.RepoFile(Path.Combine("tests", "Data", "ImportContacts.xls"));
					Answering(DialogResult.OK, () => Click(form, "cmdImport_Click"));
				}
				// Owen's record is found by name among the rows this import added.
				string owen = Db.ReturnValue("SELECT record_id FROM tblRecord WHERE record_name = 'Owen Farrell' AND record_id > " + before).ToString();
				// The edit wizard loads the person tab with the record and saves it on Finish; the tab
				// fills its boxes through the control manager frmMain sets.
				Managers.ControlManager = new Renlabex.Omega.Controls.ControlManager();
				// The tab is built on its own, without the edit wizard around it.
				MemberTab tab = new MemberTab();
				tab.LoadRecord(owen);
				// The sheet's Address1 value is expected in the street box.
				Assert.Equal("12 Bridge Street", Field<TextBox>(tab, "record_address_street").Text);
				tab.Save();
				// Saving must write the street back to record_address_1 unchanged.
				Assert.Equal("12 Bridge Street", Db.ReturnValue("SELECT record_address_1 FROM tblRecord WHERE record_id = " + owen).ToString());
			}
			finally
			{
				// The control manager is put back before the imported rows are deleted.
				Managers.ControlManager = controls;
				foreach (string table in new[] { "tblName", "tblPerson", "tblRecord" })
					Db.Execute("DELETE FROM " + table + " WHERE record_id > " + before);
			}
		}
	}
}
