/*
 * Drives the Membership screen, the member wizard and the forms they open through their private
 * controls and handlers, then checks the rows they leave in the database and what the screen
 * lists. Each test names its rows with a suffix of its own such as "(M13)", acts through the
 * Field, Click, Handling and Select helpers, asserts through Db queries, and deletes its rows in a
 * finally block, keyed on that suffix. The screen is launched in the constructor and disposed in
 * Dispose. Wizard assembles frmEditMember by reflection with only the tabs a test passes. Choose
 * and Listed work on the screen's lstRecords grid, whose selection also sets the shared
 * ApplicationData "recordID" that later steps read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Controls.DisplayTable;
using Renlabex.Omega;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.InfoPanels;
using Renlabex.Omega.InfoTabs;
using Renlabex.Omega.Membership;
using Xunit;

namespace Omega.Tests.Core
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The Membership screen as its module button launches it (logged in as the admin user), the
	/// member edit wizard with the tabs a test needs, and what hangs on them. Each test removes
	/// the rows it adds.
	/// </summary>
	[Collection("Modules")]
	public class MembershipTests : AdminSession
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a freshly launched screen.
		/// </summary>
		readonly Form screen;

		public MembershipTests()
		{
			screen = Managers.ModuleManager.LaunchScreen("Membership");
		}

		public override void Dispose()
		{
			// The screen goes before the base class's own clean-up runs.
			screen.Dispose();
			base.Dispose();
		}

		/// <summary>Removes the records whose name ends so, and all that hangs on them.</summary>
		static void Remove(string nameEnd)
		{
			// tblName, tblRecordDistricts and tblCategories hold the rebuilt names, districts and
			// category links the tests below add to a person.
			Remove(nameEnd, "tblRecord", "tblPerson", "tblName", "tblRecordDistricts", "tblCategories");
		}

		/// <summary>
		/// The member wizard as frmEditMember's constructors build it, with only the tabs given
		/// (it builds every InfoTab, and GiftAidTab's constructor reads the licence): a new person
		/// (in the family familyID, or a family of their own) or, with editID, that record.
		/// </summary>
		static frmEditMember Wizard(string familyID, string editID, params InfoTab[] tabs)
		{
			BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic;
			Type t = typeof(frmEditMember);
			// No frmEditMember constructor runs on this instance, so the building of every
			// InfoTab, and the licence read that comes with it, is skipped.
			frmEditMember wizard = (frmEditMember)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
			// Invoking the base constructor on the existing object gives it the OmegaWizardForm
			// state a normal construction would; InitializeComponent then builds the designer
			// controls.
			typeof(OmegaWizardForm).GetConstructor(Type.EmptyTypes).Invoke(wizard, null);
			t.GetMethod("InitializeComponent", all).Invoke(wizard, null);
			// Tabs are keyed by Priority; ToDictionary throws if two given tabs share one, so each
			// call passes tabs of distinct priorities.
			t.GetField("sortedTabs", all).SetValue(wizard, new SortedList<int, InfoTab>(tabs.ToDictionary(tab => tab.Priority)));
			t.GetField("supportedSortedTabs", all).SetValue(wizard, new SortedList<int, InfoTab>());
			if (editID != null)
			{
				// RecordID is set first so AddTabs runs for that record.
				wizard.RecordID = editID;
				t.GetMethod("AddTabs", all).Invoke(wizard, null);
			}
			else
			{
				t.GetField("isNew", all).SetValue(wizard, true);
				// An empty familyID, as the tests here pass, makes noFamily true and the new
				// person gets a family of their own.
				t.GetField("noFamily", all).SetValue(wizard, familyID == "");
				// Record type "1" is the type the person rows in these tests carry; both values
				// are in place before AddTabsNewRecord runs.
				Managers.ApplicationData["recordType"] = "1";
				Managers.ApplicationData["recordID"] = familyID;
				t.GetMethod("AddTabsNewRecord", all).Invoke(wizard, null);
			}
			wizard.Show();
			return wizard;
		}

		static List<string> Finish(frmEditMember wizard)
		{
			// The callback returns false for every form, so no form is handled here; the returned
			// list lets a caller look for a text, as the first test does with "Person's Surname".
			return Handling(f => false, () => Click(wizard, "cmdFinish_Click"));
		}

		List<string> Listed()
		{
			// Names are sorted so assertions do not depend on the grid's row order: a quick search
			// for "M13" gives "Ann Lee (M13)" before "Lee (M13)".
			return ((DataTable)Field<RenlabexGrid>(screen, "lstRecords").DataSource).Rows.Cast<DataRow>().Select(r => r["record_name"].ToString()).OrderBy(n => n).ToList();
		}

		/// <summary>Chooses the record's row in the screen's list (a search's or an advanced search's).</summary>
		void Choose(int record)
		{
			RenlabexGrid list = Field<RenlabexGrid>(screen, "lstRecords");
			// The column holding the key depends on which search filled the grid, so whichever of
			// the two exists is used.
			string id = list.DataSource.Columns.Contains("record_id") ? "record_id" : "RecordNumber";
			// The index is found in DefaultView, the order the grid shows, not in Rows; a record
			// not listed gives -1.
			list.SelectedIndex = list.DataSource.DefaultView.Cast<DataRowView>().ToList().FindIndex(r => r[id].ToString() == record.ToString());
			// Selecting the row is what puts the record into ApplicationData, which buttons such
			// as cmdDeceased then act on.
			Assert.Equal(record.ToString(), Managers.ApplicationData["recordID"]);
		}

		static void Select(ComboBox combo, int value)
		{
			// The row whose ValueMember column equals the value is selected; with no match the
			// index is -1 and nothing is selected.
			combo.SelectedIndex = ((DataTable)combo.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => r[combo.ValueMember].ToString() == value.ToString());
		}

		[Fact]
		public void ANewPersonAndTheirFamilyAreMadeInTheWizardAndFoundOnTheScreen()
		{
			try
			{
				MemberTab member = new MemberTab();
				using (frmEditMember wizard = Wizard("", null, member, new NamingTab()))
				{
					Field<TextBox>(member, "person_forename").Text = "Ann";
					Field<TextBox>(member, "record_address_street").Text = "High St";
					// Forename and street alone are not enough: Finish must report the missing
					// surname and leave the dialog result other than OK.
					Assert.Contains("Person's Surname", Finish(wizard));
					Assert.NotEqual(DialogResult.OK, wizard.DialogResult);
					Field<TextBox>(member, "person_surname").Text = "Lee (M13)";
					Finish(wizard);
					Assert.Equal(DialogResult.OK, wizard.DialogResult);
				}
				DataRow ann = Db.Query("SELECT * FROM tblRecord INNER JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id WHERE person_surname = 'Lee (M13)'").Rows[0];
				// The family is the type 3 record named after the surname, and the person's
				// record_family points at it.
				DataRow family = Db.Query("SELECT * FROM tblRecord WHERE record_type = 3 AND record_name = 'Lee (M13)'").Rows[0];
				Assert.Equal(family["record_id"].ToString(), ann["record_family"].ToString());
				// Relationship 3 links the person (rel_data_a) to the family (rel_data_b); exactly
				// one such row is made.
				Assert.Equal("1", Db.ReturnValue("SELECT COUNT(*) FROM tblRelData WHERE rel_id = 3 AND rel_data_a = " + ann["record_id"] + " AND rel_data_b = " + family["record_id"]).ToString());
				// The screen shows the saved record, and the home screen's quick search finds both.
				Assert.Equal("Ann Lee (M13)", Field<Label>(screen, "lblRecord").Text);
				// The quick search term "M13" matches both the person's and the family's names.
				Managers.ModuleManager.Signal("quickSearch", "M13");
				Assert.Equal(new[] { "Ann Lee (M13)", "Lee (M13)" }, Listed().ToArray());
			}
			finally
			{
				Remove("(M13)");
			}
		}

		[Fact]
		public void AdvancedSearchMatchesAreListedAndChosenOnTheScreen()
		{
			int cid = Person("Cid", "Search (M14)");
			try
			{
				// The advanced search runs with its defaults; the callback claims only
				// frmAdvancedSearch.
				Handling(f => { if (f is frmAdvancedSearch) Field<Button>(f, "cmdSearch").PerformClick(); return f is frmAdvancedSearch; },
					() => Field<Button>(screen, "cmdAdvancedSearch").PerformClick());
				Assert.Contains("Cid Search (M14)", Listed());
				Choose(cid);
			}
			finally
			{
				Remove("(M14)");
			}
		}

		[Fact]
		public void TheDeathWizardFreesTheEnvelopeOfAPersonMarkedDeceased()
		{
			int dan = Person("Dan", "Death (M15)");
			// An envelope row marked in use and tied to the record, so the wizard has one to free.
			Db.Execute("INSERT INTO tblCRN (crn, crn_in_use, record_id, gift_id) VALUES (99015, 1, " + dan + ", " + dan + ")");
			Db.Execute("UPDATE tblRecord SET record_crn = 99015 WHERE record_id = " + dan);
			try
			{
				// The quick search brings the person into the list so Choose can select them
				// before the button is pressed.
				Managers.ModuleManager.Signal("quickSearch", "Death");
				Choose(dan);
				List<string> seen = Handling(f => { if (f is frmWizardDeath) Field<Button>(f, "cmdOK").PerformClick(); return f is frmWizardDeath; },
					() => Field<Button>(screen, "cmdDeceased").PerformClick());
				Assert.Contains("Making a Person Deceased", seen);
				DataRow row = Db.Query("SELECT record_inactive, record_crn, person_deceased FROM tblRecord INNER JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id WHERE tblRecord.record_id = " + dan).Rows[0];
				// Inactive, then record_crn, whose null prints as empty text, then deceased:
				// "True//True".
				Assert.Equal("True//True", row[0] + "/" + row[1] + "/" + row[2]);
				Assert.Equal("False", Db.ReturnValue("SELECT crn_in_use FROM tblCRN WHERE crn = 99015").ToString());
			}
			finally
			{
				// tblCRN is not among the tables Remove clears, so its row is deleted here.
				Db.Execute("DELETE FROM tblCRN WHERE crn = 99015");
				Remove("(M15)");
			}
		}

		[Fact]
		public void PeopleAreAddedToACategoryInBatchFromTheScreen()
		{
			int eve = Person("Eve", "Batch (M16)");
			int category = Insert("INSERT INTO tblCategory (category_name, category_grouping) VALUES ('Choir (M16)', 0)");
			try
			{
				Handling(f =>
				{
					if (!(f is BatchCategoryAddDialog)) return false;
					Select(Field<ComboBox>(f, "cmbCategory"), category);
					// Everyone is listed before the person's row is picked from lstPeople and
					// added.
					Field<Button>(f, "cmdEveryone").PerformClick();
					RenlabexGrid people = Field<RenlabexGrid>(f, "lstPeople");
					people.SelectedIndex = ((DataTable)people.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => r["record_id"].ToString() == eve.ToString());
					Field<Button>(f, "cmdAdd").PerformClick();
					Field<Button>(f, "cmdClose").PerformClick();
					return true;
				}, () => Field<Button>(screen, "cmdBatchCategories").PerformClick());
				// Exactly one link row between the person and the category.
				Assert.Equal("1", Db.ReturnValue("SELECT COUNT(*) FROM tblCategories WHERE record_id = " + eve + " AND category_id = " + category).ToString());
			}
			finally
			{
				Db.Execute("DELETE FROM tblCategory WHERE category_id = " + category);
				Remove("(M16)");
			}
		}

		[Fact]
		public void NamingOptionsTemplatesAreSavedAndRebuildThePeoplesNames()
		{
			int fay = Person("Fay", "Name (M17)");
			// Relationship 5's templates are shared, so the old ones are kept for the finally
			// block to put back.
			DataRow old = Db.Query("SELECT rel_name_address_report, rel_name_salutation_formal FROM tblRel WHERE rel_id = 5").Rows[0];
			try
			{
				// As Tools > Options builds its configuration tools; the Members tab edits relationship 5.
				using (NamingOptions options = new NamingOptions())
				{
					Field<TextBox>(options, "rel_name_address_report").Text = "{person_surname}, {person_forename}";
					Field<TextBox>(options, "rel_name_salutation_formal").Text = "Dear {person_forename}";
					// Save comes before Rebuild so the names are rebuilt from the new templates.
					Handling(f => false, () => Click(options, "cmdSave_Click"));
					Handling(f => false, () => Click(options, "cmdRebuild_Click"));
				}
				Assert.Equal("{person_surname}, {person_forename}", Db.ReturnValue("SELECT rel_name_address_report FROM tblRel WHERE rel_id = 5").ToString());
				DataRow names = Db.Query("SELECT name_address_report, name_salutation_formal FROM tblName WHERE record_id = " + fay).Rows[0];
				// Surname "Name (M17)" and forename "Fay" fill the two templates: "Name (M17),
				// Fay" and "Dear Fay".
				Assert.Equal("Name (M17), Fay/Dear Fay", names[0] + "/" + names[1]);
			}
			finally
			{
				// ReturnValueAsString writes each old value as an SQL string literal for the
				// update.
				Db.Execute("UPDATE tblRel SET rel_name_address_report = " + Db.ReturnValueAsString(old[0], SqlType.String) + ", rel_name_salutation_formal = " + Db.ReturnValueAsString(old[1], SqlType.String) + " WHERE rel_id = 5");
				Remove("(M17)");
			}
		}

		[Fact]
		public void APersonsDistrictSetOnTheTabShowsOnTheirPanel()
		{
			int district = Insert("INSERT INTO tblDistricts (district_name, district_no) VALUES ('North (M19)', 1)");
			int area = Insert("INSERT INTO tblDistrictAreas (district_id, district_code, district_contact) VALUES (" + district + ", 17, 'Elder')");
			try
			{
				MemberTab member = new MemberTab();
				DistrictsTab districts = new DistrictsTab();
				using (frmEditMember wizard = Wizard("", null, member, districts))
				{
					Field<TextBox>(member, "person_surname").Text = "Gil (M19)";
					Select(Field<ComboBox>(districts, "DistrictID"), district);
					Select(Field<ComboBox>(districts, "DistrictAreaID"), area);
					// The chosen district and area are added to the tab's list before Finish saves
					// them.
					Click(districts, "cmdAddDistict_Click");
					Finish(wizard);
				}
				// After Finish, ApplicationData holds the new person's record id.
				string gil = Managers.ApplicationData["recordID"];
				Assert.Equal(area.ToString(), Db.ReturnValue("SELECT district_area_id FROM tblRecordDistricts WHERE record_id = " + gil).ToString());
				DistrictsInfo panel = Field<PanelViewer>(screen, "panelViewer").Controls.OfType<DistrictsInfo>().Single();
				List<string> shown = Field<DisplayTable>(panel, "displayTable1").Items.OfType<DisplayTableItemFieldValue>().Select(i => i.Data[0] + ": " + i.Data[1]).ToList();
				// The panel shows the district name, then the area's code and contact: "North
				// (M19): 17 - Elder".
				Assert.Contains("North (M19): 17 - Elder", shown);
			}
			finally
			{
				Db.Execute("DELETE FROM tblDistrictAreas WHERE district_id = " + district);
				Db.Execute("DELETE FROM tblDistricts WHERE district_id = " + district);
				Remove("(M19)");
			}
		}

		[Fact]
		public void ADistrictAreaEditedWithoutTheContactSearchKeepsItsContact()
		{
			int elder = Person("Ed", "Elder (M20)");
			int district = Insert("INSERT INTO tblDistricts (district_name, district_no) VALUES ('North (M20)', 1)");
			// The area's contact is tied to Ed's record through record_id.
			int area = Insert("INSERT INTO tblDistrictAreas (district_id, district_code, district_contact, district_region, record_id) VALUES (" + district + ", 17, 'Ed Elder', '0', " + elder + ")");
			try
			{
				// Only the code is changed; the contact search on the form is left alone.
				using (Renlabex.Omega.Configurations.frmDistrictArea form = new Renlabex.Omega.Configurations.frmDistrictArea(area.ToString(), district.ToString()))
				{
					form.Show();
					Field<TextBox>(form, "district_code").Text = "18";
					Click(form, "cmdSave_Click");
				}
				DataRow row = Db.Query("SELECT district_code, record_id FROM tblDistrictAreas WHERE district_area_id = " + area).Rows[0];
				// The code becomes 18 and record_id still names Ed: "18/" then his id.
				Assert.Equal("18/" + elder, row[0] + "/" + row[1]);
			}
			finally
			{
				Db.Execute("DELETE FROM tblDistrictAreas WHERE district_id = " + district);
				Db.Execute("DELETE FROM tblDistricts WHERE district_id = " + district);
				Remove("(M20)");
			}
		}

		/// <summary>
		/// The family tab's order: Cy moved up, then Bob (moved down by it) up again, saved; Bob's
		/// marriage link keeps its own index.
		/// </summary>
		[Fact]
		public void FamilyMembersMovedUpInTurnAreSavedInThatOrder()
		{
			int family = Insert("INSERT INTO tblRecord (record_name, record_type, record_inactive) VALUES ('Roe (M21)', 3, 0)");
			int marriage = Insert("INSERT INTO tblRecord (record_name, record_type, record_inactive) VALUES ('Mr and Mrs Roe (M21)', 4, 0)");
			int[] members = { Person("Ann", "Roe (M21)"), Person("Bob", "Roe (M21)"), Person("Cy", "Roe (M21)") };
			// Ann, Bob and Cy get family indexes 0, 1 and 2.
			for (int i = 0; i < 3; i++)
				Db.Execute("INSERT INTO tblRelData (rel_id, rel_data_a, rel_data_b, rel_active, rel_index) VALUES (3, " + members[i] + ", " + family + ", 1, " + i + ")");
			// Bob's marriage link also has index 0, so a change to it would show if the family
			// reorder touched it.
			Db.Execute("INSERT INTO tblRelData (rel_id, rel_data_a, rel_data_b, rel_active, rel_index) VALUES (2, " + members[1] + ", " + marriage + ", 1, 0)");
			try
			{
				using (RelationshipsTab tab = new RelationshipsTab())
				{
					tab.LoadRecord(family.ToString());
					RenlabexGrid list = Field<RenlabexGrid>(tab, "lstMembers");
					// Cy at index 2 moves up: Ann, Cy, Bob. Bob is then at index 2 and moves up:
					// Ann, Bob, Cy again.
					list.SelectedIndex = 2;
					Click(tab, "cmdUp_Click");
					list.SelectedIndex = 2;
					Click(tab, "cmdUp_Click");
					tab.Save();
				}
				string order = string.Join(",", Db.Query("SELECT rel_data_a FROM tblRelData WHERE rel_id = 3 AND rel_data_b = " + family + " ORDER BY rel_index").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
				// The saved order is the starting one, which the trace above predicts.
				Assert.Equal(members[0] + "," + members[1] + "," + members[2], order);
				Assert.Equal("0", Db.ReturnValue("SELECT rel_index FROM tblRelData WHERE rel_id = 2 AND rel_data_b = " + marriage).ToString());
			}
			finally
			{
				Remove("(M21)");
			}
		}
	}
}
