/*
 * Configures a lookup for the string FamilyRole field of Records, naming tblFamilyRoles with
 * RoleID as key, RoleName as value and record_family_role as foreign key.
 */
using Renlabex.Omega.Core;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Lookup of a record's family role.
	/// </summary>
	class FamilyRoleLookup:Renlabex.Omega.CustomFields.DatabaseLookup
	{
		public FamilyRoleLookup()
		{
			FieldType = typeof(string); 
			FieldName = "FamilyRole";
			TableName = "Records";
			DatabaseTableName = "tblFamilyRoles";
			PrimaryKey = "RoleID";
			ValueField = "RoleName";
			ForeignKey = "record_family_role";
		}
	}

}
