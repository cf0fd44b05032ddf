/*
 * Sets up a DatabaseLookup for the string field PastoralType in Records, taking pastoral_type_name
 * from tblPastoralType matched on pastoral_type_id.
 */
namespace Renlabex.Omega.CustomFields
{
    class PastoralType : DatabaseLookup
    {
        public PastoralType()
            : base()
        {
            this.FieldType = typeof( string );
            this.FieldName = "PastoralType";
            this.TableName = "Records";

            this.DatabaseTableName = "tblPastoralType";
            this.PrimaryKey = "pastoral_type_id";
            this.ValueField = "pastoral_type_name";
            this.ForeignKey = "pastoral_type_id";

        }
        
    }
}
