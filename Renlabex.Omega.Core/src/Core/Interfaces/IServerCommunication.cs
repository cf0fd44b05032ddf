/*
 * Contract for client-to-server calls, grouped as updates and module inventory, database backup
 * and restore with progress counters, document, label and report template files, and
 * concurrent-user tracking with licensing. Files cross the boundary as SerialFile values, and
 * every report file call also takes a user code. MessageReceived passes no data, so a handler has
 * to read anything it needs back through this interface.
 */
using Renlabex.Omega.Controls.Core.SecurityManagement;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for IServerComunication.
	/// </summary>
	public interface IServerCommunication
	{
        // Update methods
        bool QueryUpdate(Renlabex.Omega.Core.General.VersionList childVersionList);
        /// <summary>
        /// QueryRemoteUpdate returns an UpdateInfo, while the progress of a remote update is read
        /// separately through QueryRemoteUpdateStatus as a RemoteUpdateStatus.
        /// </summary>
        Renlabex.Omega.Core.General.UpdateInfo QueryRemoteUpdate();
        Renlabex.Omega.Core.General.RemoteUpdateStatus QueryRemoteUpdateStatus();
        string BackupErrors{get;}

        bool RemoteUpdate(string updateId);
		ModuleTransport[] ModuleInventory(ModuleCollection Modules);
        ModuleTransport[] QueryModuleInventory(ModuleCollection Modules);
		SerialFile[] GetUpdate();


        /// <summary>
        /// A backup can be fetched either as a transferred SerialFile or as a location string, and
        /// RestoreDatabaseBackup has one overload for each form.
        /// </summary>
        SerialFile ReturnDatabaseBackup();
        string ReturnDatabaseBackupLocation();
        bool RestoreDatabaseBackup(SerialFile bakFile);
        bool RestoreDatabaseBackup(string bakFile);

        
        // Updaete Parameters to Server

        int BackupProgress { get; }
        int RestoreProgress { get; }


        // Document templates method
        void CreateDocumentTemplateCategory(string categoryName);
        string[] GetDocumentTemplateCategories();
        string[] GetDocumentTemplates(string category);
        string[] GetReportFolders();
        SerialFile GetDocumentTemplate(string filePath);
        void SetDocumentTemplate(string categoryName, SerialFile file);
        void DeleteDocumentTemplate(string categoryName, string filePath);
        
        string[] GetLabelTemplates();
        SerialFile GetLabelTemplate(string filePath);
        void SetLabelTemplate(SerialFile file);

        bool CreateReportFolder(string folderPath);

        SerialFile GetReportFile(string filePath, string userCode);
        void SaveReportFile( SerialFile report, string storagePath, string userCode);
        void DeleteReportFile(string filePath, string userCode);
        bool WouldOverwriteReport(string storagePath, string userCode);

        string[] GetReportFiles(string userCode);

        // Concurrent user system
        event NotificationHandler MessageReceived;

        bool CheckConcurrentUsers();
        void UserPing(SecurityUser user);
        void UserLogOff(SecurityUser user);

        int ConcurrentUsers { get; }

        LicenseInformation CurrentLicense { get; }

        int InstallLicense(string licenseCode);

	}
}
