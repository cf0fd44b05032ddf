/*
 * Checks WordAutomatron's merge of a text template with a DataSet. The template is repeated once
 * per record in the table's view order. The [Gifts] block is repeated for each related child row
 * and dropped when there are none. A missing template must throw.
 */
using System.Data;
using System.IO;
using Renlabex.Reports.Output;
using Xunit;

namespace Omega.Tests.Reports
{
	public class WordAutomatronTests
	{
		[Fact]
		public void MergeRepeatsTheTemplatePerRowAndTheChildBlockPerChildRow()
		{
			string template = Path.GetTempFileName(), output = Path.GetTempFileName();
			File.WriteAllText(template, "Dear [Name],\n[Gifts]* [Fund]: [Amount]\n[/Gifts]From [Church]\n");
			DataTable records = new DataTable("Records");
			records.Columns.Add("Id", typeof(int)); records.Columns.Add("Name");
			records.Rows.Add(1, "Ann"); records.Rows.Add(2, "Bob"); records.Rows.Add(3, "Cid");
			DataTable gifts = new DataTable("Gifts");
			gifts.Columns.Add("Id", typeof(int)); gifts.Columns.Add("Fund"); gifts.Columns.Add("Amount");
			gifts.Rows.Add(1, "General", "10"); gifts.Rows.Add(1, "Roof", "5"); gifts.Rows.Add(3, "Roof", "7");
			DataSet ds = new DataSet();
			ds.Tables.Add(records); ds.Tables.Add(gifts);
			// The relation's name matches the [Gifts] block tag; false means no constraints are
			// created.
			ds.Relations.Add("Gifts", records.Columns["Id"], gifts.Columns["Id"], false);
			// Sorting by descending name makes the expected output run Cid, Bob, Ann.
			records.DefaultView.Sort = "Name DESC";
			// StaticData fills the [Church] field in each letter.
			WordAutomatron.StaticData["Church"] = "St Mary's";

			new WordAutomatron(template, output, ds).Process();

			Assert.Equal("Dear Cid,\n* Roof: 7\nFrom St Mary's\n" + "Dear Bob,\nFrom St Mary's\n"
				+ "Dear Ann,\n* General: 10\n* Roof: 5\nFrom St Mary's\n", File.ReadAllText(output));
			File.Delete(template); File.Delete(output);
		}

		[Fact]
		public void MissingTemplateIsReported()
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(new DataTable("Records"));
			Assert.Throws<WordTemplateNotEmbeddedException>(() => new WordAutomatron("/nonexistent/letter.dot", "", ds).Process());
		}
	}
}
