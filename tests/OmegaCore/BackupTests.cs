using System;
using System.IO;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.OmegaCore
{
	/// <summary>
	/// Tools > Backup and Restore through the server a Local File connection runs in-process, on the
	/// shipped manifests' database.
	/// </summary>
	[Collection("Modules")]
	public class BackupTests
	{
		[Fact]
		public void ARestoreByPathLeavesABackupKeptOutsideTheTempFolder()
		{
			// Tools > Backup saves the server's backup to a folder of the user's own
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Omega Backups " + Guid.NewGuid());
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "Omega.zip");
			try
			{
				Managers.ServerCommunication.ReturnDatabaseBackup().WriteFile(file);
				// the server restores by path, then deletes, only a file of its temp folder
				Assert.False(Managers.ServerCommunication.RestoreDatabaseBackup(file));
				Assert.True(File.Exists(file));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
