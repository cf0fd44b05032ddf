/*
 * Runs a RecordSearch, built from a manifest node, against three person records seeded in tables
 * that are dropped and recreated in the test instance's database. The Search helper stores the
 * typed text in the search's input and runs it. It then flattens each result row into a
 * "name/forename/type" string, so each assert compares a whole ordered result list. The test
 * checks matching on words, hiding of inactive records, and the showInactive preference that
 * reveals them.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using Omega.Tests.OmegaCore;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.OmegaControls
{
	/// <summary>
	/// The record search of the search boxes, built from a manifest RecordSearch node and run on
	/// the test instance's database.
	/// </summary>
	public class RecordSearchTests : IClassFixture<ManifestFixture>
	{
		/// <summary>
		/// The Person type's Like criterion reads the Search input, and OrderBy record_name fixes
		/// the order the asserts expect.
		/// </summary>
		const string Manifest = @"<xml>
  <RecordSearch Name=""GeneralSearch"">
    <Input Name=""Search"" />
    <Output Name=""Output""><Field Name=""a"" Field=""record_name"" /><Field Name=""b"" Field=""person_forename"" /></Output>
    <RecordType Value=""Person"">
      <Field Name=""c"" Input=""Search"" Field=""record_name"" Expression=""Like"" />
      <Output OrderBy=""record_name"">
        <Field Name=""d"" Field=""tblRecord.record_name"" As=""record_name"" />
        <Field Name=""e"" Field=""tblPerson.person_forename"" As=""person_forename"" />
      </Output>
    </RecordType>
  </RecordSearch>
</xml>";

		readonly ManifestFixture f;

		public RecordSearchTests(ManifestFixture fixture)
		{
			f = fixture;
		}

		/// <summary>
		/// The cast takes Inputs[0], so it depends on Search being the manifest's first Input.
		/// </summary>
		List<string> Search(RecordSearch search, string text)
		{
			// As RecordSearchBox does with the typed text.
			((RecordSearchInput)search.Inputs[0]).Value = text;
			search.Search();
			List<string> found = new List<string>();
			foreach (DataRow row in search.SearchResults.Rows)
				found.Add(row["record_name"] + "/" + row["person_forename"] + "/" + row["record_type"]);
			return found;
		}

		[Fact]
		public void SearchFindsActiveRecordsByEveryWordTyped()
		{
			// As the client starts (the licence check stops the in-process server early).
			if (!Managers.Connected) Managers.InitializeClient();
			// Another test class may have left the manifests' own tables in this database.
			foreach (string table in new[] { "tblRecordType", "tblRecord", "tblPerson" })
				Execute("DROP TABLE IF EXISTS " + table);
			// Only the columns the search touches are created; record_inactive is what separates
			// active records from inactive ones.
			Execute("CREATE TABLE tblRecordType (record_type_id int, record_type_name nvarchar(50), record_table nvarchar(50), record_id_field nvarchar(50))");
			Execute("CREATE TABLE tblRecord (record_id int, record_type int, record_name nvarchar(100), record_inactive bit)");
			Execute("CREATE TABLE tblPerson (record_id int, person_forename nvarchar(50))");
			Execute("INSERT INTO tblRecordType VALUES (1, 'Person', 'tblPerson', 'record_id')");
			Execute("INSERT INTO tblRecord VALUES (1, 1, 'Lee, Ann', 0)");
			// Bob is the only inactive row, so he stays hidden until showInactive is set.
			Execute("INSERT INTO tblRecord VALUES (2, 1, 'Lee, Bob', 1)");
			Execute("INSERT INTO tblRecord VALUES (3, 1, 'Moore, Cid', 0)");
			Execute("INSERT INTO tblPerson VALUES (1, 'Ann')");
			Execute("INSERT INTO tblPerson VALUES (2, 'Bob')");
			Execute("INSERT INTO tblPerson VALUES (3, 'Cid')");
			string file = Path.Combine(f.Dir, "search.xml");
			File.WriteAllText(file, Manifest);

			RecordSearch search = new RecordSearch(ModuleInfo.ReadXML(file).ReturnNode("RecordSearch", "GeneralSearch"));
			Assert.Equal(new[] { "Lee, Ann/Ann/1" }, Search(search, "lee").ToArray());
			// The words come in the reverse order of the stored name, yet Ann is still found, so
			// each word is matched on its own.
			Assert.Equal(new[] { "Lee, Ann/Ann/1" }, Search(search, "ann lee").ToArray());
			// "bob" matches only the inactive record, so nothing comes back.
			Assert.Empty(Search(search, "bob"));
			Managers.ClientPreferences["showInactive"] = "True";
			try
			{
				Assert.Equal(new[] { "Lee, Ann/Ann/1", "Lee, Bob/Bob/1" }, Search(search, "Lee").ToArray());
			}
			finally
			{
				// Removed in finally so that a failed assert does not leave the preference set for
				// other tests.
				Managers.ClientPreferences.Remove("showInactive");
			}
		}

		static void Execute(string sql)
		{
			Managers.DataManager.Execute(sql);
		}
	}
}
