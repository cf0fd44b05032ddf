/*
 * Tests DataManagerMSSQLMobile against a database file that is deleted before each test and again
 * after it. The constructor points SettingManager at the fixture's configuration and instance, and
 * registers the tblPceTest definition in the module inventory. It builds a matching Table with
 * five fields and then makes the manager through DataManager.CreateManager. Dispose reverses that
 * setup: it disconnects, clears the manager, removes the definition and deletes the file. The
 * tests cover typed inserts and reads, catalogue queries and field changes, joins and aggregates,
 * SQL errors, and backup and restore.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Renlabex.Omega.Core;
using Omega.Tests.OmegaCore;
using Xunit;

namespace Omega.Tests.Stubs
{
	/// <summary>
	/// DataManagerMSSQLMobile as DataManager.CreateManager makes it for an instance whose DbSource is
	/// MSSQLMobile (the fixture's instance Main), working on a new file through the SQL Server CE
	/// stand-in. Each test adds the table tblPceTest to the merged manifest and takes it out again.
	/// </summary>
	public class SqlCeDataManagerTests : IClassFixture<ManifestFixture>, IDisposable
	{
		/// <summary>
		/// Read from the current settings, so it depends on ConfigFile and InstanceName being set
		/// first.
		/// </summary>
		readonly string file;
		readonly Table table = new Table { TableName = "tblPceTest", PrimaryKey = "pce_id" };
		/// <summary>
		/// The same node object is added to the inventory and to the manifest, and AddField goes on
		/// adding field nodes to it; Dispose removes it by reference.
		/// </summary>
		readonly XmlNode definition = new XmlNode { Type = "Table", Name = "tblPceTest" };
		readonly DataManagerMSSQLMobile dm;

		public SqlCeDataManagerTests(ManifestFixture fixture)
		{
			SettingManager.ConfigFile = fixture.ConfigFile;
			SettingManager.InstanceName = "Main";
			file = SettingManager.CurrentSettings.DbPath;
			// Deleted here, yet CreatesTheFileAndKeepsRowsTyped finds the file again once the
			// manager has been made.
			File.Delete(file);
			Managers.ModuleInventory.Node.ReturnNode("Tables", "Tables").AddNode(definition);
			// An autonumbered primary key, so the first two inserts return 1 and 2.
			AddField("pce_id", "number", typeof(int)).AutoNumber = true;
			((Field)table.Fields["pce_id"]).Primary = true;
			AddField("pce_active", "boolean", typeof(bool));
			AddField("pce_date", "date", typeof(DateTime));
			// Reported back by the catalogue as "string 20".
			AddField("pce_name", "string", typeof(string)).Size = "20";
			// Declared as money over double; the catalogue reports it as decimal and values come
			// back as decimal.
			AddField("pce_amount", "money", typeof(double));
			Managers.SettingManager = new Renlabex.Omega.Server.SettingManager(); // as the in-process server sets it
			// The cast throws if CreateManager picks another manager type, so construction also
			// checks that choice.
			dm = (DataManagerMSSQLMobile)(Managers.DataManager = DataManager.CreateManager());
		}

		/// <summary>
		/// Adds the field both to the XML definition and to the Table object, allowing nulls in
		/// each.
		/// </summary>
		Field AddField(string name, string type, Type systemType)
		{
			XmlNode node = new XmlNode { Type = "Field", Name = name };
			node.Properties["Type"] = type;
			definition.AddNode(node);
			Field field = new Field { Name = name, XMLType = type, SystemType = systemType, AllowNulls = true, Parent = table };
			table.Fields[name] = field;
			return field;
		}

		/// <summary>
		/// pce_id is left unset so the autonumber supplies it.
		/// </summary>
		DataRow NewRow(bool active, DateTime date, string name, double amount)
		{
			table.NewRecord();
			DataRow row = table.CurrentRow;
			row["pce_active"] = active; row["pce_date"] = date; row["pce_name"] = name; row["pce_amount"] = amount;
			return row;
		}

		public void Dispose()
		{
			// Disconnects before the file it works on is deleted.
			dm.Disconnect();
			Managers.DataManager = null;
			Managers.ModuleInventory.Node.ReturnNode("Tables", "Tables").Nodes.Remove(definition);
			File.Delete(file);
		}

		[Fact]
		public void CreatesTheFileAndKeepsRowsTyped()
		{
			Assert.True(File.Exists(file));
			dm.CreateTable(table);
			Assert.Equal(1, dm.InsertRow(NewRow(true, new DateTime(2020, 12, 25, 10, 30, 0), "Smith", 12.5)));
			// Insert hands every value over as text, as SQL Server CE converts it for the column.
			Assert.Equal(2, dm.Insert(NewRow(false, new DateTime(1999, 1, 31), "Brown", 3.25), new ArrayList { "pce_active", "pce_date", "pce_name", "pce_amount" }));

			DataTable data = dm.Query("SELECT * FROM tblPceTest ORDER BY pce_id");
			// The first row's flag is compared through its text, "True"; the second row's is
			// compared as a boxed false.
			Assert.Equal("True", data.Rows[0]["pce_active"].ToString());
			Assert.Equal(false, data.Rows[1]["pce_active"]);
			Assert.Equal(new DateTime(2020, 12, 25, 10, 30, 0), data.Rows[0]["pce_date"]);
			Assert.Equal(new DateTime(1999, 1, 31), data.Rows[1]["pce_date"]);
			Assert.Equal(3.25m, data.Rows[1]["pce_amount"]);
			// Only the first row passes: it is dated after 2000, and its stored "Smith" matches
			// 'SMITH'.
			Assert.Single(dm.Query("SELECT pce_id FROM tblPceTest WHERE pce_date > = '01/01/2000' AND pce_name = 'SMITH'").Rows);

			data.TableName = "tblPceTest";
			// The queried table gets the table name and key that SaveRow and DeleteRow receive
			// with each row.
			data.PrimaryKey = new[] { data.Columns["pce_id"] };
			data.Rows[0]["pce_name"] = "Jones";
			dm.SaveRow(data.Rows[0]);
			dm.DeleteRow(data.Rows[1]);
			DataTable left = dm.Query("SELECT pce_id, pce_name FROM tblPceTest");
			Assert.Single(left.Rows);
			Assert.Equal("Jones", left.Rows[0]["pce_name"]);
		}

		[Fact]
		public void AnswersTheCatalogueFromTheFileAndAltersFields()
		{
			dm.CreateTable(table);
			Assert.True(dm.TableExists("tblPceTest"));
			Assert.False(dm.TableExists("tblPceNone"));
			Assert.Contains("tblPceTest", dm.ReturnTableList().Cast<string>());
			Assert.True(dm.FieldExists("tblPceTest", "pce_name"));
			Assert.False(dm.FieldExists("tblPceTest", "pce_none"));
			var fields = dm.ReturnFieldList(table).Cast<Field>().ToDictionary(f => f.Name);
			// Only the string field reports a size; the money field reports as "decimal".
			Assert.Equal(new[] { "number", "boolean", "date", "string 20", "decimal" },
				new[] { "pce_id", "pce_active", "pce_date", "pce_name", "pce_amount" }.Select(k => (fields[k].XMLType + " " + fields[k].Size).Trim()));

			Field code = new Field { Name = "pce_code", XMLType = "string", Size = "5", AllowNulls = true, Parent = table };
			dm.CreateField(code);
			Assert.True(dm.FieldExists(code));
			dm.Execute("INSERT INTO tblPceTest (pce_name, pce_code) VALUES ('Smith', 'abcde')");
			Field wider = new Field { Name = "pce_code", XMLType = "string", Size = "30", Default = "0", AllowNulls = true, Parent = table };
			// Widens pce_code from 5 to 30 characters and gives it the default "0".
			dm.ReconcileField(code, wider);
			Assert.Equal("30", dm.ReturnFieldList(table).Cast<Field>().Single(f => f.Name == "pce_code").Size);
			// The rows and the identity key outlive the alteration; the new default holds.
			Assert.Equal(2, dm.InsertRow(NewRow(true, DateTime.Today, "Brown", 1)));
			// The row inserted before the change keeps its value.
			Assert.Equal("abcde", dm.ReturnValue("SELECT pce_code FROM tblPceTest WHERE pce_id = 1"));
			Assert.Equal("0", dm.ReturnValue("SELECT pce_code FROM tblPceTest WHERE pce_id = 2"));
		}

		[Fact]
		public void RunsTopJoinConcatenationAndAggregates()
		{
			dm.CreateTable(table);
			dm.InsertRow(NewRow(true, DateTime.Today, "Smith", 1));
			dm.InsertRow(NewRow(true, DateTime.Today, "Brown", 2));
			Table groups = new Table { TableName = "tblPceGroup" };
			foreach (string name in new[] { "group_name", "pce_id" })
				groups.Fields[name] = new Field { Name = name, XMLType = name == "pce_id" ? "number" : "string", AllowNulls = true, Parent = groups };
			dm.CreateTable(groups);
			dm.Execute("INSERT INTO tblPceGroup (group_name, pce_id) VALUES ('Choir', 1)");
			dm.Execute("INSERT INTO tblPceGroup (group_name, pce_id) VALUES ('Choir', 2)");
			// Joins each group row to its person and orders by name, so TOP 1 gives Brown, not
			// Smith.
			DataTable result = dm.Query("SELECT TOP 1 g.group_name + ': ' + t.pce_name AS label FROM tblPceGroup g INNER JOIN tblPceTest t ON g.pce_id = t.pce_id ORDER BY t.pce_name");
			Assert.Equal("Choir: Brown", result.Rows.Cast<DataRow>().Single()["label"]);
			// Computed columns come back typed as SQL Server CE gives them.
			Assert.Equal(3m, dm.Query("SELECT SUM(CAST(pce_amount AS money)) AS total FROM tblPceTest").Rows[0]["total"]);
			// Comparing with a boxed int means a COUNT returned as any other numeric type would
			// fail.
			Assert.Equal((object)2, dm.ReturnValue("SELECT COUNT(*) FROM tblPceGroup"));
		}

		[Fact]
		public void MalformedStatementRaisesSqlCeException()
		{
			// The misspelt keyword must surface as SqlCeException itself, not wrapped in another
			// exception.
			Assert.Throws<SqlCeException>(() => dm.Execute("SELEC * FROM tblPceTest"));
		}

		[Fact]
		public void RestoresWhatTheBackupHeld()
		{
			dm.CreateTable(table);
			dm.InsertRow(NewRow(true, DateTime.Today, "Smith", 1));
			string backup = file + ".bak";
			// The backup holds the Smith row; restoring it after the DELETE brings that row back.
			dm.BackupDatabase(backup);
			dm.Execute("DELETE FROM tblPceTest");
			dm.RestoreDatabase(backup);
			File.Delete(backup);
			Assert.Equal("Smith", dm.ReturnValue("SELECT pce_name FROM tblPceTest"));
		}

		[Fact]
		public void ABackupSavedOverAnEarlierOneReplacesIt()
		{
			dm.CreateTable(table);
			dm.InsertRow(NewRow(true, DateTime.Today, "Smith", 1));
			string backup = file + ".bak";
			dm.BackupDatabase(backup);
			// the same file again (the year end's backup made twice in a year, its overwrite confirmed)
			dm.InsertRow(NewRow(true, DateTime.Today, "Jones", 2));
			// The second backup goes to the same path; the restored count of 2 shows it replaced
			// the first, which held one row.
			dm.BackupDatabase(backup);
			dm.Execute("DELETE FROM tblPceTest");
			dm.RestoreDatabase(backup);
			File.Delete(backup);
			Assert.Equal((object)2, dm.ReturnValue("SELECT COUNT(*) FROM tblPceTest"));
		}

		[Fact]
		public void AFileChosenToRestoreThatIsNoBackupLeavesTheDataInPlace()
		{
			dm.CreateTable(table);
			dm.InsertRow(NewRow(true, DateTime.Today, "Smith", 1));
			string notABackup = file + ".txt";
			File.WriteAllText(notABackup, "Minutes of the kirk session");
			// Restoring a plain text file must throw SqlCeException and leave the Smith row
			// readable afterwards.
			try { Assert.Throws<SqlCeException>(() => dm.RestoreDatabase(notABackup)); }
			finally { File.Delete(notABackup); }
			Assert.Equal("Smith", dm.ReturnValue("SELECT pce_name FROM tblPceTest"));
		}
	}
}
