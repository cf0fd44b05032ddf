using System;
using System.Windows.Forms;
using Renlabex.Omega.Core.Interfaces;
using System.Data.SqlServerCe;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.DataManagement;
using ICSharpCode.SharpZipLib.Zip;

namespace Renlabex.Omega.Server
{
	/// <summary>
	/// This class coordinates log data from clients
	/// </summary>
	/// <remarks>All incoming updates are saved to the global table</remarks>
	public class LogManager : MarshalByRefObject, ILogManager
	{
        
		/// <summary>
		/// Needed to insure an "infinite" lease time
		/// </summary>
		/// <returns></returns>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		private string FormatString(string s)
		{
			return s.Replace("'", "''");
		}

		/// <summary>
		/// Logging business function - simply stores log entries into the proper tables
		/// </summary>
		/// <param name="User">User value</param>
		/// <param name="Message">Message value</param>
		public void Log(string User, string Message)
		{
			// the current time is converted explicitly so the date shows in the log view
			string ls = "insert into tblLog (logUser, logMessage, logDateTime, logFlag) values ('" +
				FormatString(User) + "','" + FormatString(Message) + "', '" + Convert.ToDateTime(DateTime.Now) + "', 1)";
			string uls = "";
			try
			{
				DataManager.ExecuteCommand(ls);
				uls = "insert into tblLog (logUser, logMessage, logDateTime, logFlag) values ('" + FormatString(User) + "','" +
					FormatString(Message) + "','" + Convert.ToDateTime(DateTime.Now).ToUniversalTime() + "',1)";
			}
			catch (Exception e)
			{
				UserManager.GenericMsgBox("Log problem", e.Message + "\n----\n" + ls, MsgBoxStyle.OkOnly | MsgBoxStyle.Critical);
			}
			try
			{
				// no changeset is registered for Oracle databases
				if (DataManager.dbType != DataManager.DatabaseType.Oracle)
				{
					DataSet id = DataManager.GetData("execute registerChange " + FormatString(uls));
				}
			}
			catch (Exception ex)
			{
				UserManager.GenericMsgBox("Log problem", ex.ToString(), MsgBoxStyle.Critical);
			}
		}

		/// <summary>
		/// Archives the complete log.
		/// </summary>
		/// <returns></returns>
		public bool ArchiveCompleteLog()
		{
			DataManager.ExecuteCommand("delete tblLog where logFlag & 1 = 1");
			try
			{
				if (DataManager.dbType != DataManager.DatabaseType.Oracle)
					DataManager.ExecuteCommand("execute registerChange delete tblLog where logFlag & 1 = 1");
			}
			catch (Exception)
			{
			}
			return true;
		}
	}
}
