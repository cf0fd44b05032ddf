/*
 * Runs the client start-up sequence: it demands a license with concurrent users, makes sure at
 * least one saved connection exists, then connects and logs in through one of two flows chosen by
 * the license's MaxConnections. When more than one connection is allowed, the login form picks the
 * instance and each attempt connects before checking credentials. Otherwise the last-used instance
 * is connected first, with a chance to change settings on failure, and only then is the login form
 * shown. Connecting initialises the core managers and checks module versions against the server;
 * an offered update is downloaded and handed to a launcher. The steps share state through
 * Managers, chiefly SettingManager.LastInstance and InstanceName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.General;
using Renlabex.Omega.Controls.Core;
using Renlabex.Omega.Controls.Core.Configuration;
using Renlabex.Omega.Controls.Reports;
using Renlabex.Omega.Core.SecurityManagement;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    class ClientConnection
    {
        /// <summary>
        /// Read from the settings on every access, so it reflects any LastInstance saved earlier in
        /// the same start-up.
        /// </summary>
        internal string LastConnectionName
        {
            get { return Core.SettingManager.LastInstance; }
        }

        /// <summary>
        /// Re-evaluated on each access, which lets StartClient count connections again after the
        /// settings dialog may have added one.
        /// </summary>
        internal List<InstanceSettings> AvailableConnections
        {
            get { return InstanceSettings.GetAllInstanceSettings; }
        }

        /// <summary>
        /// Returns true only when a user has logged in and, where a module answers the
        /// beforeLoginPrompt signal with a bool, that bool allows it; every cancel, refusal or
        /// configuration error returns false.
        /// </summary>
        internal bool StartClient()
        {
			LicenseManagement license = new LicenseManagement();
			// Loops until a license with a non-zero ConcurrentUsers count exists or the user
			// cancels.
			while (license.CurrentLicense == null || license.CurrentLicense.ConcurrentUsers == 0) {
				if (MessageBox.Show("Welcome to Omega. Before we can begin you need to enter your license code. Press " +
                    "OK to install one now or Cancel to exit.", "Welcome to Omega!", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
				{
                    frmLicense licensePrompt = new frmLicense();
                    licensePrompt.ShowDialog();
                    // A fresh LicenseManagement is built so the loop condition sees whatever the
                    // license dialog just installed.
                    license = new LicenseManagement();
				} else
					return false;
			}

            //Check to see if there are any existing Omega connections:
            if (AvailableConnections.Count == 0)
            {
                frmChangeSettings connectionSettings = new frmChangeSettings();
                // The choice is saved only if the dialog ends with OK and a connection name was
                // selected.
                if (connectionSettings.ShowDialog() == DialogResult.OK && connectionSettings.SelectedConnection != "")
                {
                    Core.SettingManager.LastInstance = connectionSettings.SelectedConnection;
                }
            }

            // Checked again because the user may have closed the settings dialog without creating
            // a connection.
            if (AvailableConnections.Count == 0)
                return false;
            
            // With MaxConnections above 1 the user chooses the instance in the login form, so
            // connecting waits until credentials are entered.
            if (license.CurrentLicense.MaxConnections > 1) {

                try
                {
                    frmLogin promptForUser = new frmLogin();
                    promptForUser.MultipleConnectionsAllowed = true;
                    promptForUser.InstanceName = LastConnectionName;

                    // Each OK press makes one attempt; a failed login or unreachable server shows
                    // the form again, and Cancel ends start-up with false.
                    while (promptForUser.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // This overload connects to the chosen instance first;
                            // ApplicationShutDownException from it means an update is pending or
                            // the user refused the too-many-users prompt.
                            bool connected = AttemptLogin(promptForUser.InstanceName, promptForUser.UserCode, promptForUser.Password);
                            if (connected)
                            {
                                object resultObj = ModuleManager.Signal("beforeLoginPrompt", null);
                                if (resultObj != null)
                                {
                                    // Here the signal runs after a successful login, and any
                                    // non-null answer must be a bool that becomes the result.
                                    System.Diagnostics.Debug.Assert(resultObj is bool, "resultObj is bool");
                                    return (bool)resultObj;
                                }
                                else
                                    return true;
                            }
                        }
                        catch (ApplicationShutDownException)
                        {
                            return false;
                        }
                    }
                    return false;
                } catch (System.Configuration.ConfigurationErrorsException) {
                    Prompt.Alert("Sorry, we could not start Omega. No connection settings could be determined. Please contact Omega support to resolve this issue.", "No connection");
                    return false;
                }
            }
            else
            {
                try
                {
                    frmLogin loadingPrompt = new frmLogin();
                    loadingPrompt.MultipleConnectionsAllowed = false;            

                    bool connected = false;
                    // Retries the last-used instance until it connects, letting the user pick
                    // other settings after each ServerNotAvailableException.
                    while (!connected)
                    {
                        try
                        {
                            connected = ConnectServer(LastConnectionName);
                        }
                        catch (ApplicationShutDownException)
                        {
                            return false;
                        }
                        catch (ServerNotAvailableException)
                        {
                            if (Prompt.YesNo("Sorry, Omega could not connect to your database at this time. Would you like to review your connection settings and/or choose a different connection?", "Could not connect to database") != DialogResult.Yes)
                                return false;
                            frmChangeSettings connectionSettings = new frmChangeSettings();
                            if (connectionSettings.ShowDialog() == DialogResult.OK)
                            {
                                // The new choice is stored as LastInstance, which the next
                                // ConnectServer call in this loop reads.
                                Core.SettingManager.LastInstance = connectionSettings.SelectedConnection;
                            }
                            else
                                return false;
                        }
                    }

                    // In this flow the signal runs before the login form, and only an explicit
                    // false stops start-up; null or a non-bool answer continues.
                    object resultObj = ModuleManager.Signal("beforeLoginPrompt", null);
                    if (resultObj is bool)
                    {
                        bool status = (bool)resultObj;
                        if (status == false)
                            return false;
                    }

                    loadingPrompt.InstanceName = LastConnectionName;

                    while (loadingPrompt.ShowDialog() == DialogResult.OK)
                    {
                        // Passing true skips ConnectServer, since the connection was made above.
                        bool result = AttemptLogin(loadingPrompt.InstanceName, loadingPrompt.UserCode, loadingPrompt.Password, true);
                        if (result)
                        {
                            return true;
                        }
                    }
                    return false;
                } catch (System.Configuration.ConfigurationErrorsException) {
                    Prompt.Alert("Sorry, we could not start Omega. No connection settings could be determined. Please contact Omega support to resolve this issue.", "No connection");
                    return false;

                }

            }
        }

        /// <summary>
        /// Returns true whenever it completes; all failures are reported by exceptions, so callers
        /// rely on the exception type rather than the return value.
        /// </summary>
        private bool ConnectServer(string instanceName)
        {
            // Must be set before InitializeClient, which works against the current instance.
            Core.SettingManager.InstanceName = instanceName;
            
            frmLoading loadingPrompt = new frmLoading();            
            loadingPrompt.Show();
            // Pumps pending messages so the loading form paints before the blocking
            // initialisation.
            System.Windows.Forms.Application.DoEvents();

            try
            {
                try
                {
                    Managers.InitializeClient();
                }
                catch (ServerNotAvailableException)
                {
                    throw;
                }
                catch (ConnectionException)
                {
                    // Any other connection failure is converted so callers handle a single
                    // unavailable-server exception type.
                    throw new ServerNotAvailableException("Database unavailable");
                }
            }
            finally
            {
                // The loading form closes whether initialisation succeeds or throws.
                loadingPrompt.Close();
            }
            // Check Versions of all modules and exit if there is a mismatch
            if (!CheckModuleVersions())
                throw new ApplicationShutDownException();

            // Ensures you cannot be an older client
            Core.DataManager.SanityCheck();

            // create an expiry date
            if (LicenseManagement.IsDemo && SettingManager.ReturnDbSetting("expires", "") == "") {
                // Only a demo license with no stored expiry gets one, set 60 days ahead; the
                // format does not zero-pad month or day.
                SettingManager.SetDbSetting("expires", DateTime.Now.AddDays(60).ToString("yyyy-M-d"));
            }

            // Loads every module class up front; a module that fails to load is skipped without
            // stopping start-up.
            foreach (ModuleInfo moduleInfo in ModuleInventory.Modules) {
                try {
                    ModuleManager.GetModuleClass(moduleInfo.Name);
                } catch (Exception) {
                }
            }
            return true;
        }

        private bool AttemptLogin(string instanceName, string userCode, string password)
        {
            return AttemptLogin(instanceName, userCode, password, false);
        }

        /*
         * false with exception ApplicationShutDownException -- User refused to shutdown other clients
         * false -- Login on username and password failed
         * true -- Login successful
         */
        private bool AttemptLogin(string instanceName, string userCode, string password, bool connectionEstablished)
        {            
            // When false the instance is connected here; an unreachable server becomes a plain
            // false so the login form can be shown again.
            if (!connectionEstablished)
            {
                try
                {
                    ConnectServer(instanceName);
                }
                catch (ApplicationShutDownException)
                {
                    throw;
                }
                catch (ServerNotAvailableException)
                {
                    return false;
                }
            }
            SecurityMessage securityMessage = Managers.SecurityManager.TestLogin(userCode, password, false);
            // While TestLogin returns 9099 the too-many-users dialog is shown; OK retests the same
            // credentials and cancel ends start-up by exception.
            while (securityMessage.Code == "9099")
            {
                frmTooManyUsers tooManyUsersPrompt = new frmTooManyUsers();
                if (tooManyUsersPrompt.ShowDialog() == DialogResult.OK)
                {
                    securityMessage = Managers.SecurityManager.TestLogin(userCode, password, false);
                }
                else
                {
                    throw new ApplicationShutDownException();
                }
            }

            // Any code other than 9001 is shown to the user as a login failure.
            if (securityMessage.Code != "9001")
            {
                MessageBox.Show(securityMessage.Message, "Login Failure", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                return false;
                
            }

            // The logged-in user is copied into Managers only after a successful test.
            Managers.CurrentUser = Managers.SecurityManager.CurrentUser;            

            return true;
        }


        /// <summary>
        /// Returning false makes ConnectServer throw ApplicationShutDownException, so start-up
        /// stops whenever an update was fetched, even if its launcher is missing.
        /// </summary>
        private bool CheckModuleVersions()
        {
            if (Managers.ClientIsStandalone)
                return true;

            VersionList myVersions = VersionList.FromModules();
            // Files in the executable's folder are added to the module versions so the server can
            // compare both against its own.
            myVersions.AddFiles(Path.GetDirectoryName(Application.ExecutablePath));
            bool update = ServerCommunication.QueryUpdate(myVersions);
            if (update)
            {
                GetUpdate();
                return false;
            }
            else
                return true;
        }

        private void GetUpdate()
        {
            SerialFile[] serialFiles = ServerCommunication.GetUpdate();

            StreamWriter logFile;

            // The log is appended to if it exists and created otherwise; this relative path and
            // the Update folder below resolve against the current working directory.
            if (!File.Exists("UpdateLog.txt"))
            {
                logFile = File.CreateText("UpdateLog.txt");
            }
            else
            {
                logFile = new StreamWriter("UpdateLog.txt", true);
            }
            logFile.WriteLine("Clearing update folder...");
            try
            {
                // Old update contents are removed recursively; if that fails, the new files are
                // written over what remains.
                Directory.Delete(Path.Combine("..", "Update"), true);
            }
            catch (Exception)
            {
                logFile.WriteLine("Update folder could not be cleared - continuing regardless...");
            }
            logFile.Flush();
            Directory.CreateDirectory(Path.Combine("..", "Update"));
            foreach (SerialFile sFile in serialFiles) {
                string targetPath = Path.Combine("..", "Update") + sFile.FilePath;
                // Files whose path resolves outside the Update folder are logged and not written.
                if (!IsInsideFolder(Path.Combine("..", "Update"), targetPath))
                {
                    logFile.WriteLine("{0}: Skipping file outside the update folder: '{1}'", DateTime.Now.ToString(), sFile.FilePath);
                    logFile.Flush();
                    continue;
                }
                sFile.WriteFile(targetPath);
                logFile.WriteLine("{0}: Creating file: '{1}'", DateTime.Now.ToString(), sFile.FilePath);
                logFile.Flush();
            }

            logFile.WriteLine("An update to the Omega system has been received successfully.");
            logFile.Flush();
            logFile.Close();

            MessageBox.Show("An update to the Omega system has been downloaded. Omega must now restart to install the update. Click OK to continue.", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The launcher must arrive as part of the update itself; without it the files stay in
            // the Update folder and nothing is started.
            if (!File.Exists(Path.Combine("..", "Update", "OmegaLauncher.exe")))
            {
                MessageBox.Show("Sorry, Omega cannot be updated as the Omega Updating program could not be found. Please contact Omega Support.",
                    "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // the launcher, named in full (Mono doesn't look for it in the working directory), waits
            // for this process to end, copies the update over this folder and starts Omega again
            System.Diagnostics.ProcessStartInfo updaterInfo = new System.Diagnostics.ProcessStartInfo(
                Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "..", "Update", "OmegaLauncher.exe"),
                System.Diagnostics.Process.GetCurrentProcess().Id + " \"" + Path.GetDirectoryName(Application.ExecutablePath) + "\"");
            // Working directory is set to the Update folder as well, so relative lookups in the
            // launcher resolve there.
            updaterInfo.WorkingDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "..", "Update");
            System.Diagnostics.Process.Start(updaterInfo);
        }

        private static bool IsInsideFolder(string baseFolder, string filePath)
        {
            // A trailing separator is forced so a sibling sharing the prefix does not match: with
            // base /app/Update the prefix is /app/Update/, so /app/Update2/a.dll is rejected while
            // /app/Update/bin/a.dll passes.
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(filePath);
            // The comparison ignores case, so paths differing only in letter case still count as
            // inside the folder.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

    }
}
