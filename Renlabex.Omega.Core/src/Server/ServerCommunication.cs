/*
 * Serves remote clients as the server-side endpoint for licensing, client and module updates,
 * database backup and restore, and shared document templates. Most calls hand straight off to the
 * license manager, the data manager or the module inventory, or work on folders named by the
 * application settings. RemoteUpdate is the one long-running job: it downloads a package, unpacks
 * it into the update folder, copies modules and raises ReloadModules. It records its progress in
 * the shared updateStatus field, which clients poll through QueryRemoteUpdateStatus. Every path
 * built from a client's category or file name goes through GetPathInsideFolder, so it cannot
 * resolve outside its base folder.
 */
using System;
using System.Collections;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Core.General;
using Renlabex.Omega.Core.SecurityManagement;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Server
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Derives from MarshalByRefObject, so remote clients hold a proxy and each call runs on the
    /// server against this one instance's license manager and update status.
    /// </summary>
    [Serializable]
    public class ServerCommunication
        : MarshalByRefObject, IServerCommunication
    {
        /// <summary>
        /// Created once in the constructor and used by every license, user-ping and installation-ID
        /// call, so those calls share one license state.
        /// </summary>
        private Renlabex.Omega.Core.SecurityManagement.LicenseManagement licenseManager;
        /// <summary>
        /// Written only by the constructor and RemoteUpdate and read by QueryRemoteUpdateStatus;
        /// inProgress is what keeps a second RemoteUpdate from starting while one runs.
        /// </summary>
        private Renlabex.Omega.Core.General.RemoteUpdateStatus updateStatus;
        private DateTime lastMessageDate;

        public event NotificationHandler MessageReceived;

        /// <summary>
        /// Raised by RemoteUpdate once a package is unpacked, modules are copied and lastUpdate is
        /// recorded.
        /// </summary>
        public event EventHandler ReloadModules;

        /// <summary>
        /// Fails construction with a LicenseInvalidException when the license manager rejects the
        /// license, so no instance exists without one.
        /// </summary>
        public ServerCommunication()
        {
            try
            {
                licenseManager = new LicenseManagement();
            }
            catch (Renlabex.Omega.Controls.Core.SecurityManagement.LicenseInvalidException)
            {
                throw new Renlabex.Omega.Controls.Core.SecurityManagement.LicenseInvalidException();
            }

            // Starts in the idle state (not in progress, 100 percent, no action), which lets the
            // first RemoteUpdate call proceed.
            this.updateStatus.inProgress = false;
            this.updateStatus.percentComplete = 100;
            this.updateStatus.currentAction = "";

            System.Timers.Timer t = new System.Timers.Timer(15000);
            this.lastMessageDate = DateTime.Now;

            t.Elapsed += new System.Timers.ElapsedEventHandler(t_Elapsed);

            t.Start();
        }

        #region General

        /// <summary>
        /// Checks whether any client users are available. If a value of true is returned the caller should terminate as there are no user licenses available.
        /// </summary>
        public bool CheckConcurrentUsers()
        {
            // Inverts HasFreeUsers, so true means every user slot is taken and the caller should
            // quit.
            return !this.licenseManager.HasFreeUsers();
        }

        public void UserPing(SecurityUser user)
        {
            licenseManager.UserPing(user);
        }

        public void UserLogOff(SecurityUser user)
        {
            licenseManager.LogOffUser(user);
        }

        public bool QueryUpdate(VersionList clientVersionList)
        {
            string updatePath = "";

            try
            {
                // The updatePath setting wins; without it the folder is Update beside the
                // executable's folder, the same rule GetUpdate uses.
                if (Renlabex.Omega.Core.SettingManager.Conf.AppSettings.Settings["updatePath"] != null)
                {
                    updatePath = Renlabex.Omega.Core.SettingManager.Conf.AppSettings.Settings["updatePath"].Value;
                }
                else
                {
                    updatePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "..", "Update");
                }
            }
            catch (Exception)
            {
            }

            // Builds the server's version list from the Client and Modules subfolders of the
            // update folder, leaving out either one that is missing. If reading the setting threw,
            // updatePath stays empty and both are looked up relative to the current directory.
            VersionList vList = new VersionList();
            if (System.IO.Directory.Exists(System.IO.Path.Combine(updatePath, "Client")))
            {
                vList.AddFolder(System.IO.Path.Combine(updatePath, "Client"));
            }
            if (System.IO.Directory.Exists(System.IO.Path.Combine(updatePath, "Modules")))
            {
                vList.AddFolder(System.IO.Path.Combine(updatePath, "Modules"));
            }

            // Any difference from the client's list counts as an update, whichever side is newer.
            return clientVersionList.CompareTo(vList) != 0;
        }

        /// <summary>
        /// Returns an array of ModuleTransport objects which are returned by the host DataModules present on this server.
        /// </summary>
        public ModuleTransport[] ModuleInventory(ModuleCollection Modules)
        {
            // Passes the module collection straight to the module inventory manager and returns
            // what it builds.
            return Renlabex.Omega.Core.Managers.ModuleInventory.GetModuleInventory(Modules);
        }

        /// <summary>
        /// Returns an array of ModuleTransport objects for the requested Modules. The server will search available modules for the requested Module ID and return the 
        /// corresponding ModuleTransport object.
        /// </summary>
        public ModuleTransport[] QueryModuleInventory(ModuleCollection Modules)
        {
            return Renlabex.Omega.Core.Managers.ModuleInventory.QueryModuleInventory(Modules);
        }

        /// <summary>
        /// Returns the status of the current update process (see <see cref="RemoteUpdateStatus"/>class).
        /// </summary>
        public RemoteUpdateStatus QueryRemoteUpdateStatus()
        {
            return updateStatus;
        }

        #endregion

        #region Updates

        public int ConcurrentUsers
        {
            get
            {
                // Without an installed license, reports zero users instead of reading from a
                // missing license.
                if (licenseManager.CurrentLicense == null) return 0;
                return licenseManager.CurrentLicense.ConcurrentUsers;
            }
        }

        public int InstallLicense(string licenseCode)
        {
            // Returns whatever code the license manager gives for the installation.
            return licenseManager.InstallLicense(licenseCode);
        }

        public Renlabex.Omega.Controls.Core.SecurityManagement.LicenseInformation CurrentLicense
        {
            get { return licenseManager.CurrentLicense; }
        }

        /// <summary>
        /// Returns update information from the support server.
        /// </summary>
        public UpdateInfo QueryRemoteUpdate()
        {
            // Starts with an UpdateInfo the method leaves untouched unless a newer package is
            // found.
            UpdateInfo updateData = new UpdateInfo();

            System.Net.WebClient wc = new System.Net.WebClient();
            string installationID = licenseManager.CurrentLicense.InstallationID;

            // Refuses to contact the support server without an installation ID, since the query is
            // keyed on it.
            if (string.IsNullOrEmpty(installationID))
            {
                throw new InvalidOperationException("No installation value available for this server.");
            }

            // lastUpdate holds the ID of the last package installed. RemoteUpdate stores it after
            // a successful install.
            string currentUpdate = System.Configuration.ConfigurationManager.AppSettings["lastUpdate"];

            byte[] result;

            try
            {
                // Any network failure is turned into an InvalidOperationException with a message
                // fit for the user.
                result = wc.DownloadData("http://support.vendor.example/package.php?action=query&i=" + installationID);
            }
            catch (System.Exception)
            {
                throw new InvalidOperationException("The support server could not be contacted at this time. Please try again later.");
            }

            string resultString = System.Text.ASCIIEncoding.ASCII.GetString(result);

            // An empty response means nothing is offered, so updateData goes back with no update
            // marked.
            if (resultString.Length > 0)
            {
                bool isUpdateAvailable = false;

                // With no update recorded, any offered package counts as new; otherwise both
                // values must parse as integers. For example, lastUpdate "41" and a response of
                // "42" mark an update with versionNumber "42", while "41" or "40" mark none.
                if (string.IsNullOrEmpty(currentUpdate))
                    isUpdateAvailable = true;
                else
                {
                    int currentUpdateValue = int.Parse(currentUpdate);
                    int newUpdateValue = int.Parse(resultString);

                    if (newUpdateValue > currentUpdateValue)
                        isUpdateAvailable = true;
                    else
                        isUpdateAvailable = false;
                }

                if (isUpdateAvailable)
                {
                    updateData.isUpdateAvailable = true;
                    updateData.versionNumber = resultString;
                }
            }

            return updateData;
        }

        /// <summary>
        /// Initialises the dynamic update process. This process might take a few minutes so this method should not block the caller for too long.
        /// Query the status of the update process with the <see cref="QueryRemoteUpdateStatus"/> method.
        /// </summary>
        public bool RemoteUpdate(string updateId)
        {
            // Only one update may run at a time; a call made while one is in progress returns
            // false at once and changes nothing.
            if (updateStatus.inProgress)
            {
                return false;
            }

            try
            {
                updateStatus.inProgress = true;
                updateStatus.percentComplete = 0;
                updateStatus.currentAction = "Downloading Package";

                // Unlike QueryUpdate, this reads the updatePath setting with no fallback. If the
                // setting is absent, the exception lands in the outer catch, which marks the
                // status as Error.
                string updatePath = Renlabex.Omega.Core.SettingManager.Conf.AppSettings.Settings["updatePath"].Value;

                if (!System.IO.Directory.Exists(updatePath)) System.IO.Directory.CreateDirectory(updatePath);
                string filePath = updatePath + "\\update.zip";

                // Registers the event log source on first use so the WriteEntry calls below have a
                // source to write to.
                if (!System.Diagnostics.EventLog.SourceExists("OmegaServer"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("OmegaServer", "Application");
                }

                System.Diagnostics.EventLog.WriteEntry("OmegaServer", "Update downloading to: " + System.IO.Path.GetFullPath(filePath));

                string installationID = licenseManager.CurrentLicense.InstallationID;

                // Sets the status back to idle before throwing, so the outer catch finds it
                // already reset and the update can be retried.
                if (installationID == "")
                {
                    this.updateStatus.currentAction = "Error";
                    this.updateStatus.inProgress = false;
                    this.updateStatus.percentComplete = 100;

                    throw new InvalidOperationException("No installation value in registry for this server.");
                }

                string updateURI = "http://support.vendor.example/package.php?action=download&i=" + installationID + "&u=" + updateId;
                System.Diagnostics.EventLog.WriteEntry("OmegaServer", "Update URI: " + updateURI);
                System.Net.WebRequest req = System.Net.WebRequest.Create(updateURI);
                // A 10-second limit; a timeout or any other WebException becomes the Timeout
                // status and a user-facing message.
                req.Timeout = 10000;

                System.Net.WebResponse res;

                try
                {
                    res = req.GetResponse();
                }
                catch (System.Net.WebException)
                {
                    updateStatus.currentAction = "Timeout";
                    updateStatus.inProgress = false;
                    updateStatus.percentComplete = 100;

                    throw new InvalidOperationException("The update process timed out. Please check your internet connectivity and try again.");
                }

                System.Diagnostics.EventLog.WriteEntry("OmegaServer", "Connected to update server ok");

                System.IO.Stream resStream = res.GetResponseStream();
                // The buffer is sized from the Content-Length header, so the response must carry
                // that header for Int64.Parse to succeed.
                long totalLength = Int64.Parse(res.Headers["Content-Length"]);
                System.Diagnostics.EventLog.WriteEntry("OmegaServer", "Server reports update size: " + totalLength);

                byte[] buffer = new byte[totalLength];
                byte[] chunk = new byte[256];

                int bytesRead = resStream.Read(chunk, 0, 256);
                int num = 0;

                // Reads in 256-byte chunks and updates percentComplete after each one. For
                // example, 512 bytes read of a 1024-byte package gives (512 / 1024) × 100 = 50.
                while (bytesRead > 0)
                {
                    Array.Copy(chunk, 0, buffer, num, bytesRead);
                    num += bytesRead;
                    updateStatus.percentComplete = (int)(((double)num / buffer.Length) * 100f);
                    bytesRead = resStream.Read(chunk, 0, 256);
                }

                System.Diagnostics.EventLog.WriteEntry("OmegaServer", "Update Download Complete");

                // The downloaded bytes are turned into a SerialFile and written to update.zip in
                // the update folder, and the zip is read back from that file.
                SerialFile file = SerialFile.FromByteArray(buffer);
                file.WriteFile(filePath);

                System.Diagnostics.EventLog.WriteEntry("OmegaServer", "Update downloaded to: " + System.IO.Path.GetFullPath(filePath));

                ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(filePath));

                String destinationFolder = "";

                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    Console.WriteLine(theEntry.Name);

                    String directoryName = theEntry.Name;

                    // Removes every "update/" from the entry name, so "update/Modules/a.dll"
                    // becomes "Modules/a.dll", with directory "Modules" and file "a.dll". The bare
                    // "update/" folder entry becomes empty and is skipped.
                    directoryName = directoryName.Replace("update/", "");
                    if (directoryName == "") continue;

                    String pathToCreate = System.IO.Path.GetDirectoryName(directoryName);
                    String fileName = System.IO.Path.GetFileName(directoryName);

                    // Resolving through GetPathInsideFolder throws when an entry names a path
                    // outside the update folder. That aborts the update through the outer catch.
                    destinationFolder = GetPathInsideFolder(updatePath, pathToCreate);
                    if (!System.IO.Directory.Exists(destinationFolder)) System.IO.Directory.CreateDirectory(destinationFolder);

                    // Entries that name only a folder get their folder created and no file
                    // written.
                    if (fileName != String.Empty)
                    {
                        System.IO.FileStream streamWriter = System.IO.File.Create(GetPathInsideFolder(updatePath, directoryName));

                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }

                        streamWriter.Close();

                    }
                }
                s.Close();

                // The package zip is removed once it is unpacked; only its extracted contents stay
                // in the update folder.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }

                this.updateStatus.currentAction = "Download Complete";
                this.updateStatus.percentComplete = 100;

                // These relative paths resolve against the process's current directory, not
                // against updatePath.
                if (System.IO.Directory.Exists("..\\update\\modules"))
                {
                    this.CopyFolder("..\\update\\modules", "..\\Modules");

                }
                this.updateStatus.currentAction = "Restarting Server";
                this.updateStatus.percentComplete = 100;

                // Records this package as installed, which is the value QueryRemoteUpdate compares
                // new offers against.
                System.Configuration.ConfigurationManager.AppSettings.Remove("lastUpdate");
                System.Configuration.ConfigurationManager.AppSettings.Add("lastUpdate", updateId);

                // Subscribers reload modules only after the copy and the lastUpdate record are
                // done.
                if (ReloadModules != null) ReloadModules(this, new EventArgs());

                updateStatus.inProgress = false;
                updateStatus.currentAction = "Restart Edge";
                updateStatus.percentComplete = 100;
            }
            catch (Exception ex)
            {
                updateStatus.percentComplete = 100;
                updateStatus.inProgress = false;
                updateStatus.currentAction = "Error";
                System.Diagnostics.EventLog.WriteEntry("OmegaServer", "Download of update failed. Error was: \r\n\r\n"
                    + ex.Message + "\r\n\r\n" + ex.StackTrace);

                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Resolves relativePath under baseFolder to a full path, and throws
        /// UnauthorizedAccessException when the result does not begin with the base folder's full
        /// path plus a separator. For example, base C:\Upd with "..\x" resolves to C:\x, which is
        /// rejected, while "Client\a.dll" gives C:\Upd\Client\a.dll. An empty relativePath yields
        /// the base folder itself. The comparison ignores case.
        /// </summary>
        private static string GetPathInsideFolder(string baseFolder, string relativePath)
        {
            // the callers name the path inside the folder with '\\'; it joins with this system's separator
            string basePath = System.IO.Path.GetFullPath(baseFolder + System.IO.Path.DirectorySeparatorChar);
            string fullPath = System.IO.Path.GetFullPath(baseFolder + System.IO.Path.DirectorySeparatorChar + relativePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("The requested path lies outside its folder.");
            }
            return fullPath;
        }

        /// <summary>
        /// Copies the tree depth-first, handling subfolders before this folder's files. Existing
        /// files are overwritten, and a file that fails to copy is skipped without stopping the
        /// rest.
        /// </summary>
        private void CopyFolder(string source, string dest)
        {
            string[] folders = System.IO.Directory.GetDirectories(source);

            foreach (string f in folders)
            {
                // Strips the source prefix to get the subfolder's own name, which is then appended
                // to dest.
                string folderName = f.Replace(source, "");
                CopyFolder(f, dest + "\\" + folderName);
            }

            string[] files = System.IO.Directory.GetFiles(source);
            foreach (string f in files)
            {
                try
                {
                    if (!System.IO.Directory.Exists(dest))
                    {
                        System.IO.Directory.CreateDirectory(dest);
                    }

                    System.IO.File.Copy(f, dest + "\\" + System.IO.Path.GetFileName(f), true);
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region Database

        public int RestoreProgress
        {
            // Passes through the data manager's restore progress so clients can poll it during
            // RestoreDatabaseBackup.
            get { return DataManager.RestoreProgress; }
        }

        public int BackupProgress
        {
            get { return DataManager.BackupProgress; }
        }

        public SerialFile ReturnDatabaseBackup()
        {
            string tempPath = System.IO.Path.GetTempPath();
            Random r = new Random();
            // A random seven-digit number gives each backup its own temporary name, such as
            // Omega4827163.bak in the temp folder.
            string databaseFile = tempPath + "\\Omega" + r.Next(1000000, 9999999).ToString() + ".bak";

            // On success the .bak is zipped at maximum compression as a single entry. Its CRC and
            // size are set from the bytes read, and it is returned as a SerialFile; both temporary
            // files are deleted first. A failed backup returns null.
            if (DataManager.BackupDatabase(databaseFile))
            {
                ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
                ICSharpCode.SharpZipLib.Zip.ZipOutputStream zs = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(databaseFile + ".zip"));
                zs.SetLevel(9);
                ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(System.IO.Path.GetFileName(databaseFile));

                entry.DateTime = System.DateTime.Now;

                using (System.IO.FileStream fs = System.IO.File.OpenRead(databaseFile))
                {
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    entry.Size = fs.Length;
                    fs.Close();

                    crc.Reset();
                    crc.Update(buffer);

                    entry.Crc = crc.Value;

                    zs.PutNextEntry(entry);
                    zs.Write(buffer, 0, buffer.Length);
                }

                zs.Finish();
                zs.Close();

                // The zip must be loaded into the SerialFile before the deletes below remove it
                // from disk.
                SerialFile file = SerialFile.FromFile(databaseFile + ".zip");

                System.IO.File.Delete(databaseFile);
                System.IO.File.Delete(databaseFile + ".zip");

                return file;
            }
            else
                return null;
        }

        public string BackupErrors
        {
            get { return DataManager.BackupErrors; }
        }

        /// <summary>
        /// Leaves the .bak in the temp folder and returns its path, or an empty string when the
        /// backup fails. The path can be passed straight to RestoreDatabaseBackup(string), which
        /// accepts only temp-folder files.
        /// </summary>
        public string ReturnDatabaseBackupLocation()
        {
            string tempPath = System.IO.Path.GetTempPath();
            Random r = new Random();
            string databaseFile = tempPath + "\\Omega" + r.Next(1000000, 9999999).ToString() + ".bak";

            if (DataManager.BackupDatabase(databaseFile))
            {
                return databaseFile;
            }

            return "";
        }

        public bool RestoreDatabaseBackup(string filePath)
        {
            // the file is deleted once restored: only one in the temp folder, where the other overload and ReturnDatabaseBackupLocation put theirs
            if (System.IO.File.Exists(filePath) && System.IO.Path.GetFullPath(filePath).StartsWith(System.IO.Path.GetFullPath(System.IO.Path.GetTempPath()), StringComparison.OrdinalIgnoreCase))
            {
                // A .zip is unpacked before restoring; any other extension is restored as it
                // stands.
                if (System.IO.Path.GetExtension(filePath).ToLower() == ".zip")
                {
                    string rezipping = filePath;

                    ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(filePath));

                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        Console.WriteLine(theEntry.Name);
                        // Each entry is written to the same Backup.bak, overwriting the one
                        // before, so with several entries the last one is restored.
                        filePath = System.IO.Path.GetTempPath() + "\\Backup.bak";

                        if (System.IO.File.Exists(filePath))
                        {
                            System.IO.File.Delete(filePath);
                        }

                        System.IO.FileStream streamWriter = System.IO.File.Create(filePath);

                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }

                        streamWriter.Close();
                    }

                    s.Close();
                    // The uploaded zip is deleted once unpacked, and filePath now points at the
                    // extracted Backup.bak.
                    System.IO.File.Delete(rezipping);
                }

                // Whether the restore succeeds or not, the file just restored from is deleted
                // before the result is returned.
                bool result = DataManager.RestoreDatabase(filePath);
                System.IO.File.Delete(filePath);

                return result;
            }
            else
            {
                return false;
            }
        }

        public bool RestoreDatabaseBackup(SerialFile bakFile)
        {
            Random r = new Random();
            // Writes the upload into the temp folder under its own file name, which satisfies the
            // temp-folder check in the path overload that does the restore and cleanup.
            string tempLocation = System.IO.Path.GetTempPath() + "\\" + System.IO.Path.GetFileName(bakFile.FilePath);
            bakFile.WriteFile(tempLocation);

            return RestoreDatabaseBackup(tempLocation);
        }

        #endregion

        #region Shared Update

        /// <summary>
        /// Adds every file under path to fileList, first this folder's files and then each
        /// subfolder's, recursively.
        /// </summary>
        private void GetFiles(string path, ArrayList fileList)
        {
            string[] files = System.IO.Directory.GetFiles(path);
            foreach (string f in files)
            {
                fileList.Add(SerialFile.FromFile(f));
            }

            string[] folders = System.IO.Directory.GetDirectories(path);
            foreach (string f in folders)
            {
                string folderName = f.Replace(path, "");
                GetFiles(f, fileList);
            }
        }

        /// <summary>
        /// Returns all files in the update folder, with paths relative to that folder. Used mainly for updates.
        /// </summary>
        public SerialFile[] GetUpdate()
        {
            ArrayList files = new ArrayList();
            // the update folder QueryUpdate looks in: the updatePath setting, or Update beside the server's folder
            System.Configuration.KeyValueConfigurationElement updateSetting = Renlabex.Omega.Core.SettingManager.Conf.AppSettings.Settings["updatePath"];
            string updatePath = (updateSetting != null) ? updateSetting.Value : System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "..", "Update");

            GetFiles(updatePath, files);

            SerialFile[] sendFiles = new SerialFile[files.Count];

            int i = 0;

            foreach (SerialFile file in files)
            {
                // Strips the update folder's path from each FilePath so clients receive paths
                // relative to it. For example, D:\Upd\Client\a.dll becomes \Client\a.dll.
                file.FilePath = file.FilePath.Replace(updatePath, "");
                sendFiles[i] = file;

                i++;
            }

            return sendFiles;
        }
        #endregion

        #region Remote File

        public void DeleteReportFile(string filePath, String userCode)
        { }
        
        public SerialFile GetLabelTemplate(string filePath)
        { return null; }
        
        public void SetLabelTemplate(SerialFile file)
        { }
        /// <summary>
        /// Sets the server's document template to the specified file.
        /// </summary>
        /// <param name="file">The <see cref="Renlabex.Omega.Core.SerialFile"/> object that contains the document template.</param>
        public void SetDocumentTemplate(string categoryName, SerialFile file)
        {
            string templatePath = Renlabex.Omega.Core.SettingManager.CurrentSettings.TemplatePath;

            // Keeps only the file name from the client's path and places it in the named category
            // folder. A category that resolves outside the template folder is rejected before
            // anything is written.
            string destFilePath = GetPathInsideFolder(templatePath, categoryName + "\\" + System.IO.Path.GetFileName(file.FilePath));

            file.WriteFile(destFilePath);

        }

        /// <summary>
        /// Deletes the document template specified by the caller.
        /// </summary>
        /// <param name="fileName">The path to the file to be deleted.</param>
        public void DeleteDocumentTemplate(string categoryName, string fileName)
        {
            string templatePath = Renlabex.Omega.Core.SettingManager.CurrentSettings.TemplatePath;

            // The category and file name are checked to stay inside the template folder before the
            // delete runs.
            string destFilePath = GetPathInsideFolder(templatePath, categoryName + "\\" + (fileName));
            System.IO.File.Delete(destFilePath);
        }

        /// <summary>
        /// Retrieves the requested document template.
        /// </summary>
        /// <param name="filePath">The path of the template file to retrieve.</param>
        /// <returns>The document template file.</returns>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="IOException"/>
        public SerialFile GetDocumentTemplate(string filePath)
        {
            string templatePath = Renlabex.Omega.Core.SettingManager.CurrentSettings.TemplatePath;

            // filePath is taken relative to the template folder, and any path resolving outside it
            // throws before the file is read.
            filePath = GetPathInsideFolder(templatePath, filePath);

            SerialFile file = null;

            try
            {
                // The file-not-found and other I/O exceptions from loading are passed on to the
                // caller.
                file = SerialFile.FromFile(filePath);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                throw ex;
            }
            catch (System.IO.IOException ex)
            {
                throw ex;
            }

            return file;
        }

        public bool CreateReportFolder(string folderPath)
        { return false; }

        public SerialFile GetReportFile(string filePath, String userCode)
        { return null; }

        public bool WouldOverwriteReport(string storagePath, String userCode)
        { return false; }

        public void SaveReportFile(SerialFile report, string storagePath, String userCode)
        { }

        public string[] GetLabelTemplates()
        { return null; }

        /// <summary>
        /// Creates a new document template category.
        /// </summary>
        public void CreateDocumentTemplateCategory(string categoryName)
        {
            string templatePath = Renlabex.Omega.Core.SettingManager.CurrentSettings.TemplatePath;

            // Creates the folder only if missing, so asking for an existing category does nothing.
            // Names that resolve outside the template folder throw.
            string categoryPath = GetPathInsideFolder(templatePath, categoryName);

            if (!System.IO.Directory.Exists(categoryPath))
            {
                System.IO.Directory.CreateDirectory(categoryPath);
            }
        }

        public string[] GetDocumentTemplateCategories()
        {
            string templatePath = Renlabex.Omega.Core.SettingManager.CurrentSettings.TemplatePath;

            ArrayList filePaths = new ArrayList();

            // The folder list gathered for the template folder is copied into the returned array
            // in the order it was collected.
            Renlabex.Omega.Core.General.Service.ReadFolders(templatePath, filePaths, templatePath);

            string[] categories = new string[filePaths.Count];
            filePaths.CopyTo(categories);

            return categories;
        }

        /// <summary>
        /// returns a string array of available document templates, provided that the server has been configured with a shared folder (the client must have access to it also).
        /// </summary>
        /// <returns>Returns an array of strings of available templates.</returns>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="IOException"/>
        public string[] GetDocumentTemplates(string category)
        {
            ArrayList filePaths = new ArrayList();

            string templatePath = Renlabex.Omega.Core.SettingManager.CurrentSettings.TemplatePath;

            // An empty category lists the template folder itself. The GetPathInsideFolder result
            // is discarded; the call is there only to throw when the category resolves outside the
            // folder.
            if (category != "")
            {
                GetPathInsideFolder(templatePath, category);
                templatePath = System.IO.Path.Combine(templatePath, category);
            }

            Renlabex.Omega.Core.General.Service.ReadFolder(templatePath, filePaths, templatePath);

            ArrayList removedPaths = new ArrayList();

            foreach (string file in filePaths)
            {
                // Keeps entries whose extension begins with ".do", such as ".doc", ".docx" or
                // ".dot". Drops those with a shorter extension or none, and those whose string
                // starts with "~".
                if (System.IO.Path.GetExtension(file).Length < 3 ||
                    System.IO.Path.GetExtension(file).ToLower().Substring(0, 3) != ".do" ||
                    file.StartsWith("~"))
                {
                    removedPaths.Add(file);
                }
            }

            // Removal runs in a second pass because the list cannot be changed while the first
            // loop enumerates it.
            foreach (string file in removedPaths)
            {
                filePaths.Remove(file);
            }

            string[] files = new string[filePaths.Count];

            int i = 0;
            foreach (string str in filePaths)
            {
                files[i] = str;
                i++;
            }

            return files;
        }

        public string[] GetReportFiles(String userCode)
        { return null; }

        public string[] GetReportFolders()
        { return null; }

        #endregion

        void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

        }
        /// <summary>
        /// A null lease in .NET remoting gives this object an unlimited lifetime, so clients'
        /// proxies do not expire between calls.
        /// </summary>
        public override object InitializeLifetimeService()
        {

            return null;
        }
    }
}
