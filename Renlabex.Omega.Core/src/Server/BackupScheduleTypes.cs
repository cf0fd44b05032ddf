/*
 * Internal kinds of backup schedule and their daily, weekly or monthly recurrence.
 */
namespace Renlabex.Omega.Server
{
	internal enum BackupType{Intermittent, Recurring}
    internal enum RecurrenceType{Daily, Weekly, Monthly}
}
