using System;
using System.Data;
using System.Text.RegularExpressions;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Method "ReconstructNamingOptions": rebuilds the eight address and salutation names of one
	/// record (tblName) from the templates set in Naming Options (tblRel). A person (record type 1)
	/// uses the rel_id 5 templates and their own tblPerson row; any other record uses the rel_id 2
	/// (marriage) templates and the two people named in its tblName row. Records whose names
	/// are locked are left alone.
	/// </summary>
	public class ReconstructNamingOptions : IMethod
	{
		private static readonly string[] names = { "address_general", "address_formal", "address_legal", "address_report", "salutation_general", "salutation_formal", "salutation_legal", "salutation_report" };

		/// <summary>Param[0] is the record id.</summary>
		public object Invoke(object[] Param)
		{
			long recordID = long.Parse(Param[0].ToString());
			DataTable record = DataManager.Query("SELECT record_type, record_lock_names FROM tblRecord WHERE record_id = " + recordID);
			if (record.Rows.Count == 0) return null;
			if (record.Rows[0]["record_lock_names"] != DBNull.Value && Convert.ToBoolean(record.Rows[0]["record_lock_names"])) return null;

			Renlabex.Omega.Core.Table tblName = RelationshipManager.Tables["tblName"];
			tblName.Query("record_id = " + recordID);
			DataRow rowA, rowB;
			string relID;
			if (record.Rows[0]["record_type"].ToString() == "1")
			{
				relID = "5";
				rowA = rowB = Person(recordID);
			}
			else
			{
				if (tblName.CurrentRow == null) return null;
				relID = "2";
				rowA = Person(tblName.CurrentRow["name_record_a"]);
				rowB = Person(tblName.CurrentRow["name_record_b"]);
			}
			DataTable templates = DataManager.Query("SELECT * FROM tblRel WHERE rel_id = " + relID);
			if (rowA == null || rowB == null || templates.Rows.Count == 0) return null;

			if (tblName.CurrentRow == null)
			{
				tblName.NewRecord();
				tblName.CurrentRow["record_id"] = recordID;
			}
			foreach (string name in names)
				tblName.CurrentRow["name_" + name] = BuildData(templates.Rows[0]["rel_name_" + name].ToString(), rowA, rowB);
			tblName.Save();
			return tblName.CurrentRow["name_address_report"];
		}

		private static DataRow Person(object recordID)
		{
			if (recordID == null || recordID == DBNull.Value) return null;
			DataTable person = DataManager.Query("SELECT * FROM tblPerson WHERE record_id = " + Convert.ToInt64(recordID));
			return person.Rows.Count == 0 ? null : person.Rows[0];
		}

		/// <summary>
		/// Fills a template: each {field} takes that tblPerson field of the first person, {A.field}
		/// and {B.field} that of the first or second. Unknown fields give nothing; runs of spaces
		/// left by empty fields are closed up.
		/// </summary>
		public string BuildData(string template, DataRow rowA, DataRow rowB)
		{
			string result = Regex.Replace(template, @"\{(?:([AaBb])\.)?(\w+)\}", delegate(Match m)
			{
				DataRow row = m.Groups[1].Value.ToUpper() == "B" ? rowB : rowA;
				string field = m.Groups[2].Value;
				return row.Table.Columns.Contains(field) ? row[field].ToString().Trim() : "";
			});
			return Regex.Replace(result, " {2,}", " ").Trim();
		}
	}
}
