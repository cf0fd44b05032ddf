/*
 * Numeric event codes for the log, grouped by leading digits: 1xxx records, 2xxx relationships,
 * 3xxx to 5xxx resources, events and involvements, 6xxx backup, 7xxx security, 8xxx departments,
 * 9xxx users and login, 10xxx schema changes, and 20xxx repair.
 */
using System.Security.Cryptography.X509Certificates;

namespace Renlabex.Omega.Core.Interfaces
{
    /// <summary>
    /// Every value is set explicitly, so reordering or inserting members leaves the existing codes
    /// unchanged.
    /// </summary>
    public enum LogCode
    {
        RecordOpened = 1001,
        RecordSaved = 1002,
        RecordEdited = 1003,
        RecordDeleted = 1004,
        RecordCreated = 1005,
        RecordCanceled = 1009,
        RelationshipCreated = 2001,
        RelationshipDeleted = 2002,
        RelationshipEdited = 2003,
        ResourceOrdered = 3001,
        EventBooked = 4001,
        InvolvementAdded = 5001,
        InvolvementRemoved = 5002,
        BackupSchedulerMessage = 6001,
        BackupInitiated = 6002, 
        BackupRestoreInitiated = 6003, 
        SecuritySettingAltered = 7001,
        DepartmentCreated = 8010,
        DepartmentRemoved = 8011,
        DepartmentUpdated = 8012, 
        UserLoggedIn = 9001,
        UserLoggedOff = 9002,
        UserCreated = 9010,
        UserRemoved = 9011,
        UserUpdated = 9012,
        InvalidUsercode = 9090,
        InvalidPassword =9091,
        /// <summary>
        /// Schema codes come in success and failure pairs, with success on the odd value:
        /// TableCreate is 10001/10002, and the pattern continues through IndexDelete at
        /// 10015/10016.
        /// </summary>
        TableCreateSuccess = 10001,
        TableCreateFailure = 10002,
        TableDeleteSuccess = 10003,
        TableDeleteFailure = 10004,
        TableAlterSuccess = 10005,
        TableAlterFailure = 10006,
        FieldCreateSuccess = 10007,
        FieldCreateFailure = 10008,
        FieldDeleteSuccess = 10009,
        FieldDeleteFailure = 10010,
        FieldAlterSuccess = 10011,
        FieldAlterFailure = 10012,
        ConstraintDeleteSuccess = 10013,
        ConstraintDeleteFailure = 10014,     
        IndexDeleteSuccess = 10015,
        IndexDeleteFailure = 10016,
        RepairRelationshipDeleted = 20001
    }
}
