/*
 * Tests that each start from the ManifestFixture's omega.config and modules folder, and use the
 * process-wide Managers and SettingManager state that all tests share. The constructor points
 * SettingManager at the fixture's config and instance "Main" before every test. Tests that touch
 * the database first call Connect, which builds the tables from the merged manifests once. They
 * then clear their own rows, so their counts hold in any run order.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.DataManagement;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Controls.Core.Configuration;
using Xunit;

namespace Omega.Tests.OmegaCore
{
	/// <summary>
	/// A module manifest read by ModuleInfo.ReadXML into XmlNode trees, merged by ModuleInventory,
	/// turned into tables by RelationshipManager and into screens by ModuleManager, with the
	/// instance settings read by SettingManager from omega.config.
	/// </summary>
	public class ManifestTests : IClassFixture<ManifestFixture>
	{
		readonly ManifestFixture f;

		/// <summary>
		/// Static, so it outlives the new class instance that xUnit makes for each test; it is set
		/// only after both calls succeed, so a failed start is tried again by the next caller.
		/// </summary>
		static bool connected;

		/// <summary>
		/// Starts as the client does (the licence check stops the in-process server early), then
		/// builds the structure from the manifests.
		/// </summary>
		static void Connect()
		{
			if (connected) return;
			Managers.InitializeClient();
			// Creates tblTest and the other manifest tables in the fixture's database; the SQL
			// tests below need them.
			DataManager.ConsolidateStructure();
			connected = true;
		}

		public ManifestTests(ManifestFixture fixture)
		{
			f = fixture;
			// This runs before each test, which undoes the switch to "Other" that
			// SettingManagerReadsInstancesFromOmegaConfig makes if one of its asserts fails.
			SettingManager.ConfigFile = f.ConfigFile;
			SettingManager.InstanceName = "Main";
		}

		[Fact]
		public void ReadXmlBuildsTheNodeTreeOfAManifest()
		{
			XmlNode root = ModuleInfo.ReadXML(f.ModuleFile("TestModule", ".xml"));
			XmlNode doc = root.Nodes[0];
			Assert.Equal("xml", doc.Type);

			// Deep look-ups by type and name; null when nothing matches.
			XmlNode table = root.ReturnNode("Table", "tblTest");
			Assert.Equal("test_id", table.Properties["Key"]);
			Assert.Equal(new[] { "test_id", "test_name", "test_date", "test_active" }, table.Nodes.Select(n => n.Name).ToArray());
			// Each child keeps a link back to the node that holds it.
			Assert.Same(table, table.Nodes[1].Parent);
			Assert.Equal("80", table.ReturnNode("Field", "test_name").Properties["Size"]);
			Assert.Null(root.ReturnNode("Table", "tblMissing"));
			// The second argument chooses whether the search goes below direct children. Field
			// nodes sit under Table nodes, so only the deep search finds one.
			Assert.Null(doc.ReturnNodeByType("Field", false));
			Assert.NotNull(doc.ReturnNodeByType("Field", true));

			XmlNode menu = root.ReturnNodeByType("Menu");
			Assert.Equal(@"Tools\Test", menu.ReturnNodeByName("Test item").Properties["SecurityCode"]);
			Assert.True(menu.Contains("Test item"));
			Assert.False(menu.Contains("Test item", "Item"));	// not a direct child
			Assert.True(menu.Contains("Tools", "Item"));

			// An element without a Name attribute gets a generated one; its text is the Value.
			XmlNode description = root.ReturnNodeByType("Description");
			Assert.StartsWith("node", description.Name);
			Assert.Equal("Test module", description.Value);

			// A missing manifest surfaces as a ModuleException.
			Assert.Throws<ModuleException>(() => ModuleInfo.ReadXML(Path.Combine(f.Dir, "missing.xml")));
		}

		[Fact]
		public void ModuleInfoTakesItsDetailsFromTheFirstNode()
		{
			ModuleInfo info = new ModuleInfo(f.ModuleFile("TestModule", ".dll"), f.ModuleFile("TestModule", ".xml"));
			Assert.Equal("TestModule", info.Name);
			Assert.Equal(1, info.LoadOrder);
			Assert.Equal(new DateTime(2026, 1, 15), info.ReleaseDate);
			Assert.Equal("Test module", info.Description);
			// XmlFileSize is the manifest's length in bytes on disk.
			Assert.Equal(new FileInfo(f.ModuleFile("TestModule", ".xml")).Length, info.XmlFileSize);
		}

		[Fact]
		public void InventoryMergesManifestsInLoadOrder()
		{
			ModuleInventory inventory = new ModuleInventory();
			inventory.ReadInventory();
			inventory.MergeModulesXML();

			// The fixture's folder holds two modules, merged lowest LoadOrder first.
			Assert.Equal(2, inventory.Modules.Count);
			// The later module adds a property and a field to tblTest and removes the menu item.
			XmlNode table = inventory.Node.ReturnNode("Table", "tblTest");
			Assert.Equal("1", table.Properties["StaticData"]);
			Assert.Equal("test_id", table.Properties["Key"]);
			Assert.Equal(5, table.Nodes.Count);
			Assert.Null(inventory.Node.ReturnNodeByType("Menu").ReturnNodeByName("Test item"));
			Assert.NotNull(inventory.Node.ReturnNodeByType("Menu").ReturnNodeByName("Tools"));
			Assert.Same(inventory.Node.ReturnNode("Module", "TestModule"), inventory.Modules["TestModule"].Node);
		}

		[Fact]
		public void ManifestBecomesTablesAndScreens()
		{
			Table table = Managers.RelationshipManager.Tables["tblTest"];
			Assert.Equal("test_id", table.PrimaryKey);
			Assert.True(table.StaticData);
			Field id = (Field)table.Fields["test_id"];
			// The manifest marks the key field as primary and auto-numbered, and it is read as
			// Int32.
			Assert.True(id.Primary && id.AutoNumber);
			Assert.Equal(DbType.Int32, id.Type);
			Field name = (Field)table.Fields["test_name"];
			// Size stays the manifest's text, not a number.
			Assert.Equal("80", name.Size);
			Assert.True(name.AllowNulls);
			Assert.Equal(typeof(DateTime), ((Field)table.Fields["test_date"]).SystemType);
			Assert.Equal(typeof(double), ((Field)table.Fields["test_extra"]).SystemType);

			OmegaScreen screen = Managers.ModuleManager.CreateScreenPanel("TestModule", "TestScreen");
			Assert.Equal("frmTestScreen", screen.ContainingObject.GetType().Name);
			// The screen panel is the form's public pnlScreen field, not a new panel.
			Assert.Same(screen.ContainingObject.GetType().GetField("pnlScreen").GetValue(screen.ContainingObject), screen.ScreenPanel);
			// A second call for the same module and screen returns the screen already built.
			Assert.Same(screen, Managers.ModuleManager.CreateScreenPanel("TestModule", "TestScreen"));
			// A Base naming a form the module lacks.
			Assert.Throws<ModuleException>(() => Managers.ModuleManager.CreateScreenPanel("TestModule", "Broken"));
		}

		[Fact]
		public void SettingManagerReadsInstancesFromOmegaConfig()
		{
			Assert.True(SettingManager.Ready);
			InstanceSettingsPortable main = SettingManager.CurrentSettings;
			Assert.Equal("MSSQLMobile", main.DbSource);
			Assert.Equal(Path.Combine(f.Dir, "OmegaData.odf"), main.DbPath);
			Assert.Equal(f.ModulesDir, main.ModulePath);
			Assert.Equal("Main church", main.FriendlyName);

			// An instance without a module path takes the default from appSettings.
			SettingManager.InstanceName = "Other";
			InstanceSettingsPortable other = SettingManager.CurrentSettings;
			Assert.Equal("OmegaServer", other.DbSource);
			Assert.Equal("4801", other.ServerPort);
			Assert.Equal(Path.Combine(f.Dir, "DefaultModules"), other.ModulePath);

			// Sorted before comparing, so the order in the config file does not matter.
			Assert.Equal(new[] { "Main", "Other" }, SettingManager.GetAvailableConnections().Select(i => i.Name).OrderBy(n => n).ToArray());

			// Empty until a test stores one; SaveSettings then writes it into appSettings as key
			// lastInstance.
			Assert.Equal("", SettingManager.LastInstance);
			SettingManager.LastInstance = "Other";
			SettingManager.SaveSettings();
			Assert.Contains("key=\"lastInstance\" value=\"Other\"", File.ReadAllText(f.ConfigFile));
			// the next fixture puts back the instance it finds, and "Other" names a server that isn't there
			SettingManager.InstanceName = "Main";
		}
	
		[Fact]
		public void DatabaseSettingsLiveInTblParameter()
		{
			// ConsolidateStructure ends by storing lastXmlSize.
			Connect();
			Assert.Equal(Managers.ModuleInventory.ModuleXmlLength.ToString(), SettingManager.ReturnDbSetting("lastXmlSize", ""));

			Assert.Equal("none", SettingManager.ReturnDbSetting("RegTo", "none"));
			SettingManager.SetDbSetting("RegTo", "St Mark's");
			SettingManager.SetDbSetting("RegTo", "St Luke's");
			// Passing true reads the row itself, so this checks that the second call replaced the
			// first.
			Assert.Equal("St Luke's", SettingManager.ReturnDbSetting("RegTo", "", true));
			// Two sets of one name leave one row, not two.
			Assert.Equal("1", Managers.DataManager.ReturnValue("SELECT COUNT(*) FROM tblParameter WHERE param_name = 'RegTo'").ToString());

			// Values once read are kept until the cache is cleared or bypassed.
			Managers.DataManager.Execute("UPDATE tblParameter SET param_value = 'Changed' WHERE param_name = 'RegTo'");
			Assert.Equal("St Luke's", SettingManager.ReturnDbSetting("RegTo", ""));
			Assert.Equal("Changed", SettingManager.ReturnDbSetting("RegTo", "", true));
			Managers.DataManager.Execute("UPDATE tblParameter SET param_value = 'Again' WHERE param_name = 'RegTo'");
			SettingManager.ClearDbSettingsCache();
			Assert.Equal("Again", SettingManager.ReturnDbSetting("RegTo", ""));

			// Per-user settings are apart for each user.
			SecurityUser user = Managers.CurrentUser;
			try
			{
				// A fresh user whose Code alone keys the per-user rows; the finally block puts
				// back the real user even if an assert fails.
				Managers.CurrentUser = new SecurityUser();
				Managers.CurrentUser.Code = "jo";
				SettingManager.SetUserDbSetting("showInactive", "True");
				Assert.Equal("True", SettingManager.ReturnUserDbSetting("showInactive", "False"));
				// Same object, new code: the read now looks for al's row, finds none and returns
				// the default.
				Managers.CurrentUser.Code = "al";
				Assert.Equal("False", SettingManager.ReturnUserDbSetting("showInactive", "False"));
			}
			finally
			{
				Managers.CurrentUser = user;
			}
		}
	
		[Fact]
		public void ExpressionNamesCallersUseBecomeWorkingSql()
		{
			Connect();
			IDataManager dm = Managers.DataManager;
			// Clears earlier rows so the counts below see only these two.
			dm.Execute("DELETE FROM tblTest");
			// Row one: Smith, 1 March, active. Row two: Jones-Smith, 1 January, inactive. Each is
			// written through a different SqlType, so both literal forms must be accepted.
			dm.Execute("INSERT INTO tblTest (test_name, test_extra, test_date, test_active) VALUES ('Smith', 0, " + dm.ReturnValueAsString(new DateTime(2026, 3, 1), SqlType.DateTime) + ", " + dm.ReturnValueAsString(true, SqlType.Bit) + ")");
			dm.Execute("INSERT INTO tblTest (test_name, test_extra, test_date, test_active) VALUES ('Jones-Smith', 0, " + dm.ReturnValueAsString(new DateTime(2026, 1, 1), SqlType.SqlDate) + ", " + dm.ReturnValueAsString(false, SqlType.SqlBit) + ")");
			Func<string, int> count = where => dm.Query("SELECT * FROM tblTest WHERE " + where).Rows.Count;

			// "Smi" is the start of Smith but not of Jones-Smith.
			Assert.Equal(1, count(dm.ReturnExpressionAsString("test_name", "Smi", SqlExpression.StartsWith, SqlType.Char)));
			Assert.Equal(1, count(dm.ReturnExpressionAsString("test_name", "Smith", SqlExpression.Equal, SqlType.Text)));
			// Only Smith's row is active.
			Assert.Equal(1, count(dm.ReturnExpressionAsString("test_active", true, SqlExpression.Equals, SqlType.Bool)));
			// Without a SqlType the value's own type decides.
			Assert.Equal(2, count(dm.ReturnExpressionAsString("test_name", "Smith", SqlExpression.Contains)));
			// Only Smith's date of 1 March is on or after 1 March.
			Assert.Equal(1, count(dm.ReturnExpressionAsString("test_date", new DateTime(2026, 3, 1), SqlExpression.GreaterThanOrEqual)));
			// Both 1 January and 1 March qualify, so the boundary day is included.
			Assert.Equal(2, count(dm.ReturnExpressionAsString("test_date", new DateTime(2026, 3, 1), SqlExpression.LessThanOrEqual)));
		}

		[Fact]
		public void SearchAndRelationSqlRunOnTheManifestTables()
		{
			Connect();
			IDataManager dm = Managers.DataManager;
			dm.Execute("DELETE FROM tblTest");
			// Leaves exactly one parameter row for the join below to find.
			dm.Execute("DELETE FROM tblParameter WHERE param_name = 'Smith'");
			dm.Execute("INSERT INTO tblTest (test_name, test_extra, test_date, test_active) VALUES ('Smith', 0, " + dm.ReturnValueAsString(new DateTime(2026, 3, 1), SqlType.Date) + ", 1)");
			dm.Execute("INSERT INTO tblParameter (param_name, param_value) VALUES ('Smith', 'found')");

			// A word that no numeric field can hold matches no row, and the SQL still runs.
			SearchCriteria search = new SearchCriteria();
			search.fieldCriteria.Add(new FieldCriteria { Field = "test_id", Type = SqlType.Number, ExpressionType = SqlExpression.Equals });
			// test_id is numeric and "Smith" is not a number, so the count is 0 rather than an SQL
			// error.
			Assert.Equal("0", dm.ReturnValue("SELECT COUNT(*) FROM tblTest WHERE " + search.GetSearchSql("Smith")).ToString());

			// A node joins each child on the child's ParentField and ChildField.
			XmlNode root = new XmlNode { Name = "tblTest" };
			// The child's ParentField is a column of tblTest and its ChildField a column of
			// tblParameter.
			root.AddNode(new XmlNode { Name = "tblParameter", Properties = { { "ParentField", "test_name" }, { "ChildField", "param_name" } } });
			// The join matches test_name 'Smith' to param_name 'Smith', the only pairing present,
			// so param_value comes back as 'found'. The query is built by a new server-side
			// RelationshipManager, not the one Managers holds.
			Assert.Equal("found", dm.ReturnValue("SELECT param_value FROM " + new Renlabex.Omega.Server.RelationshipManager().BuildRelationQuery(root)));
		}
	}
}
