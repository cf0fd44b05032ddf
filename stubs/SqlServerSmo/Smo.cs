// Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Management.Smo / .Common):
// only the members that Renlabex.Omega.Core's DataManagerMSSQL calls for backup and restore. The SMO served by NuGet
// takes another connection type than the code's System.Data.SqlClient one; this one runs the
// BACKUP / RESTORE statements itself on the given SqlConnection.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Microsoft.SqlServer.Management.Common
{
	public delegate void ServerMessageEventHandler(object sender, ServerMessageEventArgs e);
	public class ServerMessageEventArgs : EventArgs { }

	public class ServerConnection
	{
		public readonly SqlConnection SqlConnectionObject;
		public ServerConnection(SqlConnection connection) { SqlConnectionObject = connection; }
	}
}

namespace Microsoft.SqlServer.Management.Smo
{
	using Microsoft.SqlServer.Management.Common;

	public enum DeviceType { LogicalDevice, Tape, File, Pipe, VirtualDevice }
	public enum RestoreActionType { Database, Files, Log }

	public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);
	public class PercentCompleteEventArgs : EventArgs
	{
		public readonly int Percent;
		public PercentCompleteEventArgs(int percent) { Percent = percent; }
	}

	public class FailedOperationException : Exception
	{
		public FailedOperationException(string message, Exception inner) : base(message, inner) { }
	}

	public class Server
	{
		public readonly ServerConnection ConnectionContext;
		public Server(ServerConnection connection) { ConnectionContext = connection; }
	}

	public class BackupDeviceItem
	{
		public readonly string Name;
		public readonly DeviceType DeviceType;
		public BackupDeviceItem(string name, DeviceType deviceType) { Name = name; DeviceType = deviceType; }
	}

	/// <summary>Common part of Backup and Restore: database, devices, progress.</summary>
	public abstract class BackupRestoreBase
	{
		public string Database;
		public readonly List<BackupDeviceItem> Devices = new List<BackupDeviceItem>();
		public event PercentCompleteEventHandler PercentComplete;
		public event ServerMessageEventHandler Complete;

		/// <summary>Runs "verb DATABASE [db] direction DISK = @d0, ... options" on the server's connection.</summary>
		protected void Run(Server server, string verb, string direction, string options)
		{
			SqlCommand cmd = new SqlCommand("", server.ConnectionContext.SqlConnectionObject);
			cmd.CommandTimeout = 0;
			string disks = "";
			for (int i = 0; i < Devices.Count; i++)
			{
				disks += (i > 0 ? ", " : "") + (Devices[i].DeviceType == DeviceType.File ? "DISK" : "TAPE") + " = @d" + i;
				cmd.Parameters.AddWithValue("@d" + i, Devices[i].Name);
			}
			cmd.CommandText = verb + " DATABASE [" + Database.Replace("]", "]]") + "] " + direction + " " + disks + options;
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{
				throw new FailedOperationException(verb + " failed for database '" + Database + "'.", ex);
			}
			if (PercentComplete != null) PercentComplete(this, new PercentCompleteEventArgs(100));
			if (Complete != null) Complete(this, new ServerMessageEventArgs());
		}
	}

	public class Backup : BackupRestoreBase
	{
		public bool Initialize;
		public void SqlBackup(Server server) { Run(server, "BACKUP", "TO", Initialize ? " WITH INIT" : ""); }
	}

	public class Restore : BackupRestoreBase
	{
		public RestoreActionType Action = RestoreActionType.Database;
		public bool ReplaceDatabase;
		public void SqlRestore(Server server) { Run(server, "RESTORE", "FROM", ReplaceDatabase ? " WITH REPLACE" : ""); }
	}
}
