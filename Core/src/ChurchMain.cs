using System;
using System.Collections.Generic;
using System.Data;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Family look-ups and the naming rebuild shared by the record tabs.
	/// </summary>
	public static class ChurchMain
	{
		/// <summary>The people linked to a family record (tblRelData rel_id 3).</summary>
		public static string[] GetFamilyMembers(string familyID)
		{
			return Ids("SELECT rel_data_a FROM tblRelData WHERE rel_id = 3 AND rel_data_b = " + long.Parse(familyID));
		}

		/// <summary>Every record indexed under a family (tblRecord.record_family) but the family itself.</summary>
		public static string[] GetFamilyRecords(string familyID)
		{
			long id = long.Parse(familyID);
			return Ids("SELECT record_id FROM tblRecord WHERE record_family = " + id + " AND record_id <> " + id);
		}

		/// <summary>Rebuilds a record's names from the naming templates (see ReconstructNamingOptions).</summary>
		public static void ReconstructNamingOptions(string recordID)
		{
			new ReconstructNamingOptions().Invoke(new object[] { recordID });
		}

		private static string[] Ids(string sql)
		{
			List<string> ids = new List<string>();
			foreach (DataRow row in DataManager.Query(sql).Rows)
				ids.Add(row[0].ToString());
			return ids.ToArray();
		}
	}
}
