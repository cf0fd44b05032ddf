/*
 * Loads one scheduled backup's settings from its tblBackup row and runs database backups with
 * retries. Initiate reads the row for the ID given at construction into fields, then hands control
 * to RecurringBackup and returns its result. IntermittentBackup locks an object shared by all
 * instances, so only one scheduler at a time runs its backup loop, and on success it records
 * last_occurred in the same row.
 */
using System;
using System.Data;

namespace Renlabex.Omega.Server
{
	/// <summary>
	/// Operates scheduled backup
	/// </summary>
	public class BackupScheduler
	{
		/// <summary>
		/// Static, so the lock taken on it serialises backups across every scheduler instance, not
		/// just within one.
		/// </summary>
		private static object backupExcluder = false;
		private static int retryLimit = 5;
		/// <summary>
		/// Pause between failed attempts in milliseconds; 60000 is one minute.
		/// </summary>
		private static int retrySleep = 60000;

		/// <summary>
		/// Failed attempts so far; nothing but ResetRetryCount sets it back to zero, so once it
		/// reaches retryLimit a later backup call skips the loop entirely.
		/// </summary>
		private int retryCount;
		private int backupID = 0;
		private string backupName;
		private string backupTo;
		private BackupType backupType;
		private RecurrenceType recurrenceType;
		private int recurrenceRepeat;
		private DateTime backupDateTime;
		private int dayOfWeek;
		private int dayOfMonth;
		private DateTime lastOccurred;

		/// <summary>
		/// Default constructor for <see cref="BackupScheduler"/>
		/// </summary>
		/// <param name="BackupID">The <i>ID</i> field of the associated row in tblBackup</param>
		public BackupScheduler(int BackupID)
		{
			backupID = BackupID;
			ResetRetryCount();
		}

		/// <summary>
		/// Resets the retry count.
		/// </summary>
		public void ResetRetryCount()
		{
			retryCount = 0;
		}

		/// <summary>
		/// Initiates the backup operation.
		/// </summary>
		/// <param name="Message">Message from <see cref="SchedulerClient"/></param>
		public int Initiate(int Message)
		{
			string sql = "SELECT * FROM tblBackup WHERE backup_id = " + backupID;
			DataTable results = Core.Managers.DataManager.Query(sql);
			// When no row matches, the fields keep their earlier values (type defaults on the
			// first call) and the schedule still proceeds.
			if(results.Rows.Count > 0)
			{
				backupName = results.Rows[0]["backup_name"].ToString();
				backupTo = results.Rows[0]["backup_location"].ToString();
				// Unlike the fields below, a missing or non-numeric backup_type is not caught and
				// throws out of Initiate.
				backupType = (BackupType)int.Parse(results.Rows[0]["backup_type"].ToString());

				try
				{
					recurrenceType = (RecurrenceType)int.Parse(results.Rows[0]["recurrence_type"].ToString());
				}
				catch
				{
					recurrenceType = RecurrenceType.Daily;
				}

				try
				{
					recurrenceRepeat = int.Parse(results.Rows[0]["recurrence_repeat"].ToString());
				}
				catch
				{
					recurrenceRepeat = 0;
				}

				// An unparsable value leaves the field unchanged, which is DateTime.MinValue on
				// the first call.
				try
				{
					backupDateTime = DateTime.Parse(results.Rows[0]["backup_datetime"].ToString());
				}
				catch
				{
				}

				try
				{
					dayOfWeek = int.Parse(results.Rows[0]["day_of_week"].ToString());
				}
				catch
				{
					dayOfWeek = 0;
				}

				try
				{
					dayOfMonth = int.Parse(results.Rows[0]["day_of_month"].ToString());
				}
				catch
				{
					dayOfMonth = 0;
				}

				try
				{
					lastOccurred = DateTime.Parse(results.Rows[0]["last_occurred"].ToString());
				}
				catch
				{
				}
			}
			Console.WriteLine("Scheduler number {0} initialised",backupID);
			return RecurringBackup();
		}

		private int RecurringBackup()
		{
			DateTime now = DateTime.Now;
			DateTime last = backupDateTime;

			return 0;
		}

		private int IntermittentBackup()
		{
			System.Threading.Monitor.Enter(backupExcluder);
			// With five failures in a row: the fifth failure raises retryCount from 4 to 5, the
			// loop condition then fails after the sleep, and 2 is returned.
			while (retryCount < retryLimit)
			{
				if (Core.Managers.DataManager.BackupDatabase(backupTo)) 
				{
					// NOW() is evaluated by the database, so the stamp uses the database server's
					// clock.
					string sql = "UPDATE tblBackup SET last_occurred = NOW() WHERE backup_id = " + backupID;
					Core.Managers.DataManager.Execute(sql);

					System.Threading.Monitor.Exit(backupExcluder);
					return 0;
				}
				else
				{
					if (++retryCount > retryLimit)
					{
						System.Threading.Monitor.Exit(backupExcluder);
						return 1;
					}
				}
				System.Threading.Thread.Sleep(retrySleep);
			}
			
			System.Threading.Monitor.Exit(backupExcluder);
			return 2;
		}

		/// <summary>
		/// Returns a time-stamp for the compared elements; always zero.
		/// </summary>
		public int GetTimeStamp(DateTime Date, DateTime Time)
		{
			int sum = 0;

			return sum;
		}
		
		/// <summary>
		/// Recieves message from <see cref="SchedulerClient"/>
		/// </summary>
		/// <param name="Message">Message from <see cref="SchedulerClient"/></param>
		/// <returns>
		/// Value of 0 if no errors recieved
		/// </returns>
		public int ReceiveMessage(int Message)
		{
			Console.WriteLine("Received message {0}",Message);
		
			return 0;
		}

	}
}
