using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Managers;

namespace Renlabex.Omega.CustomFields
{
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
