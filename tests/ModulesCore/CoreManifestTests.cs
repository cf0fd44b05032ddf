using System;
using System.Data;
using System.IO;
using System.Reflection;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Omega.Tests.OmegaCore;
using Xunit;

namespace Omega.Tests.ModulesCore
{
	/// <summary>
	/// ManifestFixture's test modules plus module Core (Core.dll and Core/Core.xml) in one modules
	/// folder; the client is started on it and the structure built from the merged manifests.
	/// </summary>
	public class CoreModuleFixture : ManifestFixture
	{
		public readonly string CoreXml;

		public CoreModuleFixture()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Core", "Core.xml")))
				dir = Path.GetDirectoryName(dir);
			CoreXml = Path.Combine(dir, "Core", "Core.xml");
			Directory.CreateDirectory(Path.Combine(ModulesDir, "Core"));
			File.Copy(typeof(CoreModule).Assembly.Location, ModuleFile("Core", ".dll"));
			File.Copy(CoreXml, ModuleFile("Core", ".xml"));

			// The inventory and the tables built from it are kept per process: start again from this folder.
			typeof(Managers).GetField("moduleInventory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Managers.RelationshipManager = null;
			Managers.InitializeClient();
			DataManager.ConsolidateStructure();
		}
	}

	public class CoreManifestTests : IClassFixture<CoreModuleFixture>
	{
		readonly CoreModuleFixture f;

		public CoreManifestTests(CoreModuleFixture fixture)
		{
			f = fixture;
			SettingManager.ConfigFile = f.ConfigFile;
			SettingManager.InstanceName = "Main";
		}

		[Fact]
		public void ManifestDescribesModuleCore()
		{
			ModuleInfo info = Managers.ModuleInventory.Modules["Core"];
			Assert.Equal(10, info.LoadOrder);
			Assert.StartsWith("Church membership", info.Description);
			Assert.Same(Managers.ModuleInventory.Node.ReturnNode("Module", "Core"), info.Node);

			// frmMain's start screen and the screens Core launches by name lead to Core's forms.
			XmlNode screens = Managers.ModuleInventory.Node.ReturnNodeByType("Screens");
			Assert.Equal("Core.frmInvolvements", screens.ReturnNodeByName("OrganisationsList").Properties["Base"]);
			Assert.Equal("Membership", Managers.ModuleInventory.Node.ReturnNodeByType("ModuleButtons").ReturnNodeByName("Membership").Properties["Screen"]);
			Assert.Throws<ModuleException>(() => Managers.ModuleManager.ReturnMethod("NoSuchMethod"));
		}

		[Fact]
		public void GetModuleClassBuildsCoreModule()
		{
			IModule module = Managers.ModuleManager.GetModuleClass("Core");
			Assert.IsType<CoreModule>(module);
			Assert.Same(module, Managers.ModuleManager.GetModuleClass("Core"));
		}

		[Fact]
		public void ChurchTablesAreCreatedWithTheirSeedRows()
		{
			IDataManager dm = Managers.DataManager;
			// Static rows: relationship 'Marriage' and the Person record type (frmNewList, Service).
			Assert.Equal("2", Managers.RelationshipManager.GetRelationshipIDByName("Marriage"));
			Assert.Equal("tblPerson", dm.ReturnValue("SELECT record_table FROM tblRecordType WHERE record_type_id = 1").ToString());

			// A family (type 3) with one person in it (relationship 3), as the record screens store them.
			dm.Execute("INSERT INTO tblRecord (record_type, record_name, record_inactive) VALUES (3, 'Smith family', 0)");
			string family = dm.ReturnValue("SELECT MAX(record_id) FROM tblRecord").ToString();
			dm.Execute("INSERT INTO tblRecord (record_type, record_name, record_family_role, record_inactive) VALUES (1, 'Ann Smith', 1, 0)");
			string person = dm.ReturnValue("SELECT MAX(record_id) FROM tblRecord").ToString();
			dm.Execute("INSERT INTO tblPerson (record_id, person_forename, person_surname, non_member) VALUES (" + person + ", 'Ann', 'Smith', 0)");
			dm.Execute("INSERT INTO tblRelData (rel_id, rel_data_a, rel_data_b, rel_active, rel_index) VALUES (3, " + person + ", " + family + ", 1, 0)");
			dm.Execute("INSERT INTO tblFamilyRoles (RoleID, RoleName) VALUES (1, 'Head')");

			// Naming Options loads the person templates from relationship 5.
			Table rel = Managers.RelationshipManager.Tables["tblRel"];
			rel.Query("rel_id = 5");
			Assert.Equal("1", rel.CurrentRow["record_type_a"].ToString());

			// The family members of the pastoral tab (PastoralTab's own query).
			DataTable members = dm.Query("SELECT rel_data_a, pastoral_type_id FROM tblRelData LEFT JOIN tblRecord ON tblRelData.rel_data_a = tblRecord.record_id WHERE rel_data_b = " + family + " AND rel_id = 3");
			Assert.Equal(person, members.Rows[0]["rel_data_a"].ToString());

			// The family members panel's own query (RelationshipsInfo).
			DataTable dt = dm.Query(@"SELECT tblrecord.record_inactive, tblPerson.non_member, tblPerson.person_forename, tblFamilyRoles.RoleName, tblPerson.person_dob
                    FROM tblRecord INNER JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id
                    LEFT JOIN tblFamilyRoles ON tblRecord.record_family_role = tblFamilyRoles.RoleID
                    WHERE tblRecord.record_id = " + person);
			Assert.Equal("Head", dt.Rows[0]["RoleName"]);
			Assert.Equal("Ann", dt.Rows[0]["person_forename"]);
		}

		[Fact]
		public void PendingEnvelopeTransferSavesThroughTblCRN()
		{
			// As frmManageEnvelopes commits a pending transfer: tblCRN is read and saved by envelope number.
			IDataManager dm = Managers.DataManager;
			dm.Execute("INSERT INTO tblCRN (crn, crn_in_use, record_id_delayed, gift_id_delayed) VALUES (501, 0, 9, 8)");
			Table crn = Managers.RelationshipManager.Tables["tblCRN"];
			crn.Query("crn = 501");
			crn.CurrentRow["crn_in_use"] = 1;
			crn.CurrentRow["record_id"] = "9";
			crn.CurrentRow["gift_id"] = "8";
			crn.CurrentRow["record_id_delayed"] = "0";
			crn.Save();
			DataRow saved = dm.Query("SELECT * FROM tblCRN WHERE crn = 501").Rows[0];
			Assert.Equal("9", saved["record_id"].ToString());
			Assert.Equal("0", saved["record_id_delayed"].ToString());
			Assert.Equal(true, saved["crn_in_use"]);
		}

		[Fact]
		public void PastoralNoteSavesThroughItsTable()
		{
			// As IndividualVisitItem records a visit, then frmPastoralHistory lists it with the staff member.
			IDataManager dm = Managers.DataManager;
			dm.Execute("INSERT INTO tblPastoralStaff (pastoral_staff_name, pastoral_staff_initials, pastoral_staff_hide) VALUES ('Rev Brown', 'RB', 0)");
			string staff = dm.ReturnValue("SELECT MAX(pastoral_staff_id) FROM tblPastoralStaff").ToString();
			Table notes = Managers.RelationshipManager.Tables["tblPastoralNotes"];
			notes.NewRecord();
			notes.CurrentRow["record_id"] = 77;
			notes.CurrentRow["pastoral_staff_id"] = staff;
			notes.CurrentRow["pastoral_note"] = "Visited at home";
			notes.CurrentRow["pastoral_location"] = "";
			notes.CurrentRow["pastoral_visited_date"] = new DateTime(2026, 5, 4);
			notes.CurrentRow["pastoral_staff_initials"] = "RB";
			notes.CurrentRow["hospital_visit"] = 0;
			notes.CurrentRow["hospital_name"] = "";
			notes.CurrentRow["hospital_ward"] = "";
			Assert.True(notes.Save());
			Assert.NotEqual(DBNull.Value, notes.CurrentRow["pastoral_note_id"]);

			DataTable history = dm.Query("SELECT * FROM tblPastoralNotes INNER JOIN tblPastoralStaff ON tblPastoralStaff.pastoral_staff_id = tblPastoralNotes.pastoral_staff_id WHERE record_id = 77 ORDER BY pastoral_visited_date DESC");
			Assert.Single(history.Rows);
			Assert.Equal("Rev Brown", history.Rows[0]["pastoral_staff_name"]);
			Assert.Equal(false, history.Rows[0]["pastoral_out"]);
		}
	}
}
