using System;
using System.Data;
using System.Globalization;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The module class of module Core (ModuleManager.GetModuleClass builds it with the module name),
	/// with the family helpers the church edition's tabs share.
	/// </summary>
	public class ChurchMain : ModuleInterfaceBase
	{
		public ChurchMain(string ModuleName) : base(ModuleName)
		{
		}

		/// <summary>
		/// The people linked to a family record by relationship 3 (rel_data_a the person,
		/// rel_data_b the family).
		/// </summary>
		public static string[] GetFamilyRecords(string recordId)
		{
			long id = long.Parse(recordId, CultureInfo.InvariantCulture);
			DataTable members = DataManager.Query("SELECT rel_data_a FROM tblRelData WHERE rel_id = 3 AND rel_data_b = " + id.ToString(CultureInfo.InvariantCulture));
			string[] ids = new string[members.Rows.Count];
			for (int i = 0; i < ids.Length; i++)
				ids[i] = members.Rows[i][0].ToString();
			return ids;
		}

		public static string[] GetFamilyMembers(string recordId)
		{
			return GetFamilyRecords(recordId);
		}

		/// <summary>
		/// Rebuilds the stored names of a record through the manifest method ReconstructNamingOptions.
		/// </summary>
		public static void ReconstructNamingOptions(string recordId)
		{
			ModuleManager.ReturnMethod("ReconstructNamingOptions").Invoke(new object[] { recordId });
		}
	}
}
