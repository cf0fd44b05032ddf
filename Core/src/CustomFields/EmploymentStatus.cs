/*
 * Sets up the inherited lookup for the text field EmploymentStatus on Records, using
 * employment_status as foreign key and status_id and status_description from
 * tblEmploymentStatuses.
 */
namespace Renlabex.Omega.CustomFields
{
    class EmploymentStatus : DatabaseLookup
    {
        public EmploymentStatus()
        {
            FieldType = typeof(string);
            FieldName = "EmploymentStatus";
            TableName = "Records";
            DatabaseTableName = "tblEmploymentStatuses";
            PrimaryKey = "status_id";
            ValueField = "status_description";
            ForeignKey = "employment_status";
        }
    }
}
