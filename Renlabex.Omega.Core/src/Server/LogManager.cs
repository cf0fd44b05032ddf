/*
 * Writes one row per call into tblLog through the shared DataManager. It does so only when logging
 * is enabled, the data layer is unlocked, and the table and its expected columns exist; otherwise
 * the call returns silently. As a MarshalByRefObject whose lifetime service returns null, one
 * instance can serve remote callers without its lease expiring.
 */
using System;

namespace Renlabex.Omega.Server
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for LogManager.
	/// </summary>
	public class LogManager : MarshalByRefObject, Renlabex.Omega.Core.Interfaces.ILogManager
	{
        public LogManager()
        {
        }

		public const string logTable = "tblLog";

        public bool Enabled
        {
            get
            {
                return b_enabled;
            }
            set
            {
                b_enabled = value;
            }
        }
        private bool b_enabled = true;

        public string LogTable
        {
            get
            {
                return LogManager.logTable;
            }
        }

        public void LogMessage(string code, string data)
        {
            if (!b_enabled)
                return;

            // Each failed check returns without logging or throwing, so a database lacking tblLog
            // or any of the five columns checked below simply drops messages.
            if (DataManager.Locked)
                return;

            if (!DataManager.TableExists(logTable))
                return;

            if (!DataManager.FieldExists(logTable, "user_code"))
                return;

            if (!DataManager.FieldExists(logTable, "log_code"))
                return;

            if (!DataManager.FieldExists(logTable, "log_description"))
                return;

            if (!DataManager.FieldExists(logTable, "log_data"))
                return;

            if (!DataManager.FieldExists(logTable, "log_datetime"))
                return;

            if (data == null)
            {
                data = "";
            }

            // A null user or log code becomes an empty string between the quotes, because
            // concatenating null adds nothing. Single quotes are doubled, so a code of O'Neil is
            // written as 'O''Neil'.
            string userCode = CurrentUser.Code == null ? null : Renlabex.Omega.Core.General.Service.QuoteString(CurrentUser.Code);
            string logCode = code == null ? null : Renlabex.Omega.Core.General.Service.QuoteString(code);

            string sql = "INSERT INTO tblLog (user_code,log_code,log_data,log_datetime) VALUES ('" + userCode + "','" + logCode + "','" + Renlabex.Omega.Core.General.Service.QuoteString(data) + "'," + DataManager.ReturnValueAsString(DateTime.Now, Renlabex.Omega.Core.SqlType.Date) + ")";

            DataManager.Execute(sql);
        }

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
