using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Omega.Tests.OmegaCore;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Organisations;
using Xunit;

namespace Omega.Tests.Core
{
	/// <summary>
	/// The consent items list as an organisation's membership screen opens it (ConsentForms with
	/// the organisation) and as the organisations menu opens it (every organisation).
	/// </summary>
	public class ConsentFormsTests
	{
		public ConsentFormsTests()
		{
			// A test instance of its own only when no other test has connected one, so that the
			// settings file the connected tests use is left as it is.
			if (Managers.Connected) return;
			new ManifestFixture();
			Managers.InitializeClient();
		}

		static void Execute(string sql)
		{
			Managers.DataManager.Execute(sql);
		}

		static List<string> Listed(ConsentForms form)
		{
			RenlabexGrid grid = (RenlabexGrid)typeof(ConsentForms).GetField("lstConsentForms", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			List<string> items = new List<string>();
			foreach (DataRow row in ((DataTable)grid.DataSource).Rows)
				items.Add(row["item_name"] + "/" + row["involvement_name"]);
			return items;
		}

		[Fact]
		public void AnOrganisationSeesItsOwnLiveItemsAndThoseForAll()
		{
			foreach (string table in new[] { "tblConsentItems", "tblInvolvement" })
			{
				try { Execute("DROP TABLE " + table); } catch (System.Exception) { }
			}
			Execute("CREATE TABLE tblInvolvement (involvement_id int, involvement_name nvarchar(50))");
			Execute("CREATE TABLE tblConsentItems (item_id int, item_name nvarchar(50), involvement_id int, item_deleted bit)");
			Execute("INSERT INTO tblInvolvement VALUES (1, 'Scouts')");
			Execute("INSERT INTO tblInvolvement VALUES (2, 'Choir')");
			Execute("INSERT INTO tblConsentItems VALUES (1, 'Photographs', 0, 0)");
			Execute("INSERT INTO tblConsentItems VALUES (2, 'Camping', 1, 0)");
			Execute("INSERT INTO tblConsentItems VALUES (3, 'Singing', 2, 0)");
			Execute("INSERT INTO tblConsentItems VALUES (4, 'Archery', 1, 1)");

			using (ConsentForms scouts = new ConsentForms("1"))
				Assert.Equal(new[] { "Camping/Scouts", "Photographs/All Organisations" }, Listed(scouts).ToArray());
			using (ConsentForms all = new ConsentForms())
				Assert.Equal(new[] { "Camping/Scouts", "Photographs/All Organisations", "Singing/Choir" }, Listed(all).ToArray());
		}
	}
}
