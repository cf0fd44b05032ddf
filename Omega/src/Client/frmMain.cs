/*
 * Hosts the main window of a modular desktop client and the process entry point. Main runs a
 * restart loop: it may first replace the data file, then starts the client connection, checks an
 * evaluation licence, builds this form and runs it, and loops again whenever the form asks for a
 * restart, resetting ModuleManager in between. The constructor builds the button bar and the menu
 * from ModuleInventory's node tree and then opens a home screen inside pnlScreen. After that,
 * ModuleManager signals, Ledger events and menu clicks drive the window, and checked menu states
 * persist in per-user roaming configuration.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Permissions;
using Renlabex.Omega;
using System.IO;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core.SecurityManagement;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Core;
using Renlabex.Controls;
using Renlabex.Omega.Core.General;
using Renlabex.Omega.Controls.Core;
using Renlabex.Omega.Controls.Core.General;
using Renlabex.Reports;
using Renlabex.Reports.Output;
using Renlabex.Omega.IncomeRecording;

namespace Renlabex.Omega.Client
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Main window whose pnlScreen is the surface where ModuleManager places every launched screen;
    /// the buttons along the top and the menu items all end in ModuleManager calls.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form 
{
        public frmMain()
        {
            InitializeComponent();
            // The panel must be registered before any screen is launched below, because launched
            // screens are placed into ModuleManager.ApplicationPanel.
            ModuleManager.ApplicationPanel = this.pnlScreen;
            // Subscribed early so that signals raised while buttons, menus and the home screen are
            // built already reach ModuleManager_Signalled.
            ModuleManager.Signalled += new ModuleSignalEventHandler(ModuleManager_Signalled);

            Managers.ClientPreferences["showInactive"] = "False";
            Managers.ClientPreferences["showNonMembers"] = "False";
            Managers.ControlManager = new Omega.Controls.ControlManager();
            // Makes relative file paths used later resolve against the executable's folder rather
            // than whatever folder the process was started from.
            Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            ResolveEventHandler eh = new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            // Hooked before the button bar, menu and home screen are built, since those draw on
            // module assemblies that the runtime may need to locate through this handler.
            AppDomain.CurrentDomain.AssemblyResolve += eh;
            pnlScreen.Click += new EventHandler(TopLevelControl_Click);
            pnlButtonBar.Click += new EventHandler(TopLevelControl_Click);
            UpdateUserPanel();
            LoadInactiveStatus();
            // Order matters here: LoadModuleButtons and LoadMenu both read ModuleInventory, and
            // LoadMenu can already run menu actions for items saved as checked.
            LoadModuleButtons();
            LoadMenu();
            ShortcutManager.LoadShortcuts();
            GetParamData();
    		WizardForm.StandardIcon = this.Icon;
            Ledger.SanityCheck();

			// The home screen depends on which modules are installed: with a "Core" module its
			// home screen opens, otherwise the "Common" one does.
			if (ModuleInventory.Modules.ContainsKey("Core"))
			{
				ModuleManager.LaunchScreenByReference("Core.frmHome.pnlScreen");
			}
			else
			{
				ModuleManager.LaunchScreenByReference("Common.frmHome.pnlScreen");
			}

            // Every tblParameter row is copied into WordAutomatron.StaticData keyed by param_name;
            // a later row with the same name overwrites an earlier one.
            System.Data.DataTable table = DataManager.Query("SELECT param_name, param_value FROM tblParameter");
            foreach (DataRow row in table.Rows)
            {
                WordAutomatron.StaticData[row[0].ToString()] = row[1].ToString();
            }

            lblAccountingPeriod.Text = Ledger.AccountingPeriodString;
            // Removed again in frmMain_Closing, so the static Ledger event does not keep calling
            // into a closed form.
            Ledger.AccountingPeriodChanged += new EventHandler(Ledger_AccountingPeriodChanged);
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string[] bits = args.Name.Split(',');
            string name = bits[0];
            // Any request for Renlabex.Reports gets the already loaded copy, whatever version was
            // asked for.
            if (name == "Renlabex.Reports")
            {
                return Assembly.GetAssembly(typeof(Renlabex.Reports.RenlabexReport));
            }
            
            // Module assemblies are looked up by simple name only, so any version requested is
            // satisfied by the copy ModuleManager already holds.
            if (ModuleManager.ModuleAssemblies.ContainsKey(name))
            {
                return ModuleManager.ModuleAssemblies[name] as Assembly;
            }
            return null;
        }

        /// <summary>
        /// Keeps the status bar in step with the ledger. The Accounts menu is only ever enabled
        /// here, never disabled, and only when accounts are enabled and the accountsSetupComplete
        /// setting reads exactly "True".
        /// </summary>
        private void Ledger_AccountingPeriodChanged(object sender, EventArgs e)
        {
            this.lblAccountingPeriod.Text = Ledger.AccountingPeriodString;
            string accountsSetupComplete = SettingManager.ReturnDbSetting("accountsSetupComplete", Boolean.FalseString);

            // The label text doubles as the test for whether accounts are enabled, so it must be
            // set from Ledger before this comparison.
            if (this.lblAccountingPeriod.Text != "Accounts Not Enabled" &&
                accountsSetupComplete == Boolean.TrueString)
            {
                ToolStripMenuItem mnu = FindTopLevelMenu("Accounts");
                mnu.Enabled = true;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Raised after base.OnLoad so that Load handlers have run before any module reacts to
            // "clientReady".
            ModuleManager.Signal("clientReady", null);
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so keys reach this form before the focused
        /// control; a key consumed by ShortcutManager never goes to the base handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool shortcutProcessed = ShortcutManager.Process(e);
            if (!shortcutProcessed)
                base.OnKeyDown(e);
        }
        
        private void GetParamData()
        {
            try
            {
                DataTable dt = DataManager.Query("SELECT * FROM tblParameter");
                foreach (DataRow dr in dt.Rows)
                {
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Updates the user name and the organisation name on the status bar
        /// </summary>
        private void UpdateUserPanel()
        {
            // Throws if no user has logged in, so the client connection must have been started
            // before this form is created.
            lblUsername.Text = "Username: " + Managers.CurrentUser.Name;
            // Stays "Unregistered" if the RegTo lookup throws for any reason.
            string regTo = "Unregistered";
            try
            {
                regTo = DataManager.ReturnValue("SELECT param_value FROM tblParameter WHERE param_name = 'RegTo'").ToString();
            }
            catch (System.Exception ex)
            {
            }
            LicenseManagement man = new LicenseManagement();
            // Only the prefix depends on the licence: a product of "cy" in any letter case gives
            // "Charity: ", every other product gives "Congregation: ".
            lblCongregation.Text = (man.CurrentLicense.Product.ToLower() == "cy" ? "Charity: " + regTo : "Congregation: " + regTo);
        }

        private void LoadInactiveStatus()
        {
            SettingManager.ReturnUserDbSetting("showInactive", "False");
            Managers.ClientPreferences["showInactive"] = "False";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // Every message goes unchanged to the base form; the override only carries the
            // permission demand.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only into builds
        /// that define RELEASE; in other builds the handler is never attached by it.
        /// </summary>
        [System.Diagnostics.Conditional("RELEASE")]
        static public void InitializeUnhandledExceptionHandler()
        {
            System.AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(DbgExceptionHandler);
        }
        /// <summary>
        /// Logs the exception to Trace, shows it in frmError and then kills the current process, so
        /// nothing runs after the dialog is closed.
        /// </summary>
        public static void DbgExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception ex = (Exception)args.ExceptionObject;
            System.Diagnostics.Trace.WriteLine("Exception: " + ex.Message 
				+ "\n" + ex.GetType() + "\nStack Trace:\n" + ex.StackTrace);
			frmError errorForm = new frmError(ex);
			errorForm.ShowDialog();
            System.Diagnostics.Trace.Close();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Holds every module button created by AddModuleButton, in creation order.
        /// </summary>
        System.Collections.ArrayList moduleButtons = new ArrayList();

		/// <summary>
		/// Read by Main after Application.Run returns; true makes Main reset ModuleManager and
		/// build a fresh form.
		/// </summary>
		private bool restartOmega = false;

		public bool RestartOmega
		{
			get { return restartOmega; }
			set { restartOmega = value; }
		}


        [STAThread]
        static void Main(string[] Args)
        {
            // Must run before any configuration value is read, so the process uses the named
            // config file instead of the default one.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", "omega.config");
            Application.SetCompatibleTextRenderingDefault(false);

            Application.EnableVisualStyles();
            // Under a debugger no handler is attached, so unhandled exceptions reach the debugger
            // instead of the error dialog.
            if (!Debugger.IsAttached)
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(currentDomain_UnhandledException);
            }
            
			// This loop restarts the system from ground zero,
			// so that assemblies can be properly changed.
			bool restart = true;
			// Each pass rebuilds the client from scratch. A pass ends without restarting when
			// StartClient returns false, when the form closes without asking for a restart, or
			// through one of the early returns.
			while (restart)
			{
				restart = false;
				string path = Application.ExecutablePath;
				string dir = Path.GetDirectoryName(path);
				string upgradeFile = dir + "\\upgrade.inf";
				// An upgrade.inf file beside the executable asks for a new data file before
				// connecting; if the user gives up, CloseOmegaException ends Main at once.
				if (File.Exists(upgradeFile))
				{
					try
					{
						UpgradeDataFile();
					}
					catch (CloseOmegaException)
					{
						restart = false;
						// This return, and the one for a declined licence below, leave Main before
						// the log-off call at its end.
						return;
					}
				}
				ClientConnection conn = new ClientConnection();
				try
				{
					if (conn.StartClient())
					{
						LicenseManagement licenceMan = new LicenseManagement();
						if (licenceMan.CurrentLicense.IsDemo)
						{
							string dateString = SettingManager.ReturnDbSetting("expires", "");
							// Defaulting to a year ago means a missing expires setting counts as
							// expired.
							DateTime expiryDate = DateTime.Now.AddYears(-1);
							if (!String.IsNullOrEmpty(dateString))
							{
								// If parsing fails, TryParse sets expiryDate to DateTime.MinValue,
								// which is also treated as expired.
								DateTime.TryParse(dateString, out expiryDate);
							}
							if (expiryDate < DateTime.Now)
							{
								// Loops until a non-demo licence is installed: Yes opens
								// frmLicense and rereads the licence, any other answer ends Main.
								while (licenceMan.CurrentLicense.IsDemo)
								{
									if (Prompt.YesNoCancel("Sorry, this evaluation copy has now expired. To extend your evaluation please contact RENLABEX Technologies. Would you like to enter a new license code?", "Evaluation Expired") == DialogResult.Yes)
									{
										frmLicense expFrm = new frmLicense();
										expFrm.ShowDialog();
										licenceMan = new LicenseManagement();
									}
									else
									{
										return;
									}
								}
							}
							else
							{
								Prompt.Alert("Note that this evaluation copy of Omega will expire on " + expiryDate.ToLongDateString(), "Evaluation Copy");
							}
						}

						UpdateEngine.ProcessUpdates();
						frmMain mainForm = new frmMain();
						// Checked here because the constructor has already run; when shouldClose
						// is true the form is never shown and the loop ends.
						if (!mainForm.shouldClose)
						{
							try
							{
								Application.Run(mainForm);
								// Set by the restore and connection-settings handlers before they
								// close the form; ModuleManager.Reset clears module state so the
								// next pass starts clean.
								if (mainForm.RestartOmega)
								{
									ModuleManager.Reset();
									restart = true;
									continue; //this continues at the top of the while loop
								}
							}
							catch (RestartOmegaException)
							{
								mainForm.Close();
								ModuleManager.Reset();
								restart = true;
							}
						}
					}
				}
				catch (RestartOmegaException)
				{
					restart = true;
				}
			}
			// The log-off runs only when every piece it needs is present.
			if (Managers.Connected && Managers.ServerCommunication != null && Managers.CurrentUser != null)
			    Managers.ServerCommunication.UserLogOff(Managers.CurrentUser);
        }

		/// <summary>
		///  Finds the location of the new data file and actions
		///  upgrade
		/// </summary>
		private static void UpgradeDataFile()
		{
			// Any answer other than No continues to the file dialog.
			if (Prompt.YesNo("With this upgrade, Omega requires a new data file. This data file should have been provided to you by Omega Support. If you have this data file, you will be asked to locate it on the next screen.\r\n\r\nDo you have the new Omega Data File?", "Data File Required") == System.Windows.Forms.DialogResult.No)
			{
				Prompt.Information("Please contact Omega Support to obtain your new data file. Omega will now close.", "Data File Required");
                // Main catches CloseOmegaException and returns, which ends the process without
                // connecting.
                throw new CloseOmegaException();
			}
			System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
			fileDialog.Filter = "odf Files (*.odf)|*.odf";
			fileDialog.Title = "Locate Omega Data File";
			fileDialog.FilterIndex = 1;
			fileDialog.RestoreDirectory = true;
			if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				Prompt.Alert("Sorry, you need to select a new data file before continuing. Omega will now close.", "Locate data file");
				throw new CloseOmegaException();
			}
			string filePath = fileDialog.FileName;
			string path = Application.ExecutablePath;
			string dir = Path.GetDirectoryName(path);
            // The target is OmegaData.odf in a Data folder one level above the executable's
            // folder.
            dir += "\\..\\Data\\OmegaData.odf";
            // The third argument lets the chosen file overwrite any existing data file.
            System.IO.File.Copy(filePath, dir, true);
		}

        /// <summary>
        /// Attached in Main only when no debugger is present. A SocketException shows a message
        /// naming the configured server; any other exception is shown in frmError.
        /// </summary>
        private static void currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is SocketException)
            {
                MessageBox.Show("Could not connect to the Omega Server at " + SettingManager.CurrentSettings.OmegaServer +
                    ". Please contact Omega Support", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            frmError errorForm = new frmError(e.ExceptionObject as Exception);
            errorForm.ShowDialog();
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.pnlButtonBar = new System.Windows.Forms.Panel();
            this.cmdReminders = new Renlabex.Omega.Controls.ctlModuleSelectButton();
            this.getHelpButton = new Renlabex.Omega.Controls.ctlModuleSelectButton();
            this.pnlScreen = new System.Windows.Forms.Panel();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDataConsistancyCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureOmegaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportClientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblUsername = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCongregation = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblAccountingPeriod = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblInActiveVisible = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlButtonBar.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(118)))), ((int)(((byte)(139)))));
            this.pnlButtonBar.Controls.Add(this.cmdReminders);
            this.pnlButtonBar.Controls.Add(this.getHelpButton);
            this.pnlButtonBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 24);
            this.pnlButtonBar.Name = "pnlButtonBar";
            this.pnlButtonBar.Size = new System.Drawing.Size(840, 72);
            this.pnlButtonBar.TabIndex = 9;
            // 
            // cmdReminders
            // 
            this.cmdReminders.AlwaysBold = true;
            this.cmdReminders.Disabled = false;
            this.cmdReminders.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdReminders.ForeColor = System.Drawing.Color.White;
            this.cmdReminders.GreyScale = false;
            this.cmdReminders.ImageOff = global::Renlabex.Omega.Properties.Resources.calendar_warning_32_shadow;
            this.cmdReminders.ImageOn = global::Renlabex.Omega.Properties.Resources.calendar_warning_32_plain;
            this.cmdReminders.LabelText = "Reminders";
            this.cmdReminders.Location = new System.Drawing.Point(678, 3);
            this.cmdReminders.Name = "cmdReminders";
            this.cmdReminders.OverImage = false;
            this.cmdReminders.SelectedColor = System.Drawing.Color.Transparent;
            this.cmdReminders.Size = new System.Drawing.Size(83, 58);
            this.cmdReminders.TabIndex = 5;
            this.cmdReminders.Visible = false;
            this.cmdReminders.NavigationButtonSelected += new Renlabex.Omega.Controls.NavigationButtonSelectedHandler(this.cmdReminders_NavigationButtonSelected);
            // 
            // getHelpButton
            // 
            this.getHelpButton.AlwaysBold = true;
            this.getHelpButton.Disabled = false;
            this.getHelpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.getHelpButton.ForeColor = System.Drawing.Color.White;
            this.getHelpButton.GreyScale = false;
            this.getHelpButton.ImageOff = global::Renlabex.Omega.Properties.Resources.help2_32_shadow;
            this.getHelpButton.ImageOn = global::Renlabex.Omega.Properties.Resources.help2_32_plain;
            this.getHelpButton.LabelText = "Get Help";
            this.getHelpButton.Location = new System.Drawing.Point(767, 2);
            this.getHelpButton.Name = "getHelpButton";
            this.getHelpButton.OverImage = false;
            this.getHelpButton.SelectedColor = System.Drawing.Color.Transparent;
            this.getHelpButton.Size = new System.Drawing.Size(61, 58);
            this.getHelpButton.TabIndex = 4;
            this.getHelpButton.NavigationButtonSelected += new Renlabex.Omega.Controls.NavigationButtonSelectedHandler(this.getHelpButton_NavigationButtonSelected);
            // 
            // pnlScreen
            // 
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.Location = new System.Drawing.Point(0, 96);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.Size = new System.Drawing.Size(840, 503);
            this.pnlScreen.TabIndex = 14;
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.mnuHelp});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(840, 24);
            this.mnuMain.TabIndex = 15;
            this.mnuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // mnuExit
            // 
            this.mnuExit.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit.Image")));
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(92, 22);
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDataConsistancyCheck,
            this.connectionSettingsToolStripMenuItem,
            this.configureOmegaToolStripMenuItem,
            this.restoreToolStripMenuItem,
            this.toolStripSeparator1,
            this.mnuOptions});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // mnuDataConsistancyCheck
            // 
            this.mnuDataConsistancyCheck.Name = "mnuDataConsistancyCheck";
            this.mnuDataConsistancyCheck.Size = new System.Drawing.Size(210, 22);
            this.mnuDataConsistancyCheck.Text = "Data Consistancy Check...";
            this.mnuDataConsistancyCheck.Click += new System.EventHandler(this.mnuDataConsistancyCheck_Click);
            // 
            // connectionSettingsToolStripMenuItem
            // 
            this.connectionSettingsToolStripMenuItem.Name = "connectionSettingsToolStripMenuItem";
            this.connectionSettingsToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.connectionSettingsToolStripMenuItem.Text = "Connection Settings";
            this.connectionSettingsToolStripMenuItem.Click += new System.EventHandler(this.connectionSettingsToolStripMenuItem_Click);
            // 
            // configureOmegaToolStripMenuItem
            // 
            this.configureOmegaToolStripMenuItem.Image = global::Renlabex.Omega.Properties.Resources.data_disk_16_plain;
            this.configureOmegaToolStripMenuItem.Name = "configureOmegaToolStripMenuItem";
            this.configureOmegaToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.configureOmegaToolStripMenuItem.Text = "Backup...";
            this.configureOmegaToolStripMenuItem.Click += new System.EventHandler(this.configureOmegaToolStripMenuItem_Click);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.Image = global::Renlabex.Omega.Properties.Resources.data_previous_plain_16;
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.restoreToolStripMenuItem.Text = "Restore...";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(207, 6);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Image = ((System.Drawing.Image)(resources.GetObject("mnuOptions.Image")));
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(210, 22);
            this.mnuOptions.Text = "Options...";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineSupportToolStripMenuItem,
            this.manualToolStripMenuItem,
            this.supportClientToolStripMenuItem,
            this.toolStripMenuItem1,
            this.mnuAbout,
            this.mnuLicense});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 20);
            this.mnuHelp.Text = "Help";
            // 
            // onlineSupportToolStripMenuItem
            // 
            this.onlineSupportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("onlineSupportToolStripMenuItem.Image")));
            this.onlineSupportToolStripMenuItem.Name = "onlineSupportToolStripMenuItem";
            this.onlineSupportToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.onlineSupportToolStripMenuItem.Text = "Online Support";
            this.onlineSupportToolStripMenuItem.Click += new System.EventHandler(this.onlineSupportToolStripMenuItem_Click);
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("manualToolStripMenuItem.Image")));
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            // 
            // supportClientToolStripMenuItem
            // 
            this.supportClientToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("supportClientToolStripMenuItem.Image")));
            this.supportClientToolStripMenuItem.Name = "supportClientToolStripMenuItem";
            this.supportClientToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.supportClientToolStripMenuItem.Text = "Support Client";
            this.supportClientToolStripMenuItem.Click += new System.EventHandler(this.supportClientToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Image = ((System.Drawing.Image)(resources.GetObject("mnuAbout.Image")));
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(179, 22);
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuLicense
            // 
            this.mnuLicense.Name = "mnuLicense";
            this.mnuLicense.Size = new System.Drawing.Size(179, 22);
            this.mnuLicense.Text = "License Information";
            this.mnuLicense.Click += new System.EventHandler(this.mnuLicense_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.White;
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblUsername,
            this.lblCongregation,
            this.lblAccountingPeriod,
            this.lblInActiveVisible});
            this.statusStrip1.Location = new System.Drawing.Point(0, 599);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(840, 22);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.statusStrip1_Paint);
            // 
            // lblUsername
            // 
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.lblUsername.Size = new System.Drawing.Size(93, 17);
            this.lblUsername.Text = "Username:";
            // 
            // lblCongregation
            // 
            this.lblCongregation.Name = "lblCongregation";
            this.lblCongregation.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.lblCongregation.Size = new System.Drawing.Size(108, 17);
            this.lblCongregation.Text = "Organisation:";
            // 
            // lblAccountingPeriod
            // 
            this.lblAccountingPeriod.Name = "lblAccountingPeriod";
            this.lblAccountingPeriod.Size = new System.Drawing.Size(594, 17);
            this.lblAccountingPeriod.Spring = true;
            this.lblAccountingPeriod.Text = "Accounting Period";
            // 
            // lblInActiveVisible
            // 
            this.lblInActiveVisible.Name = "lblInActiveVisible";
            this.lblInActiveVisible.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.lblInActiveVisible.Size = new System.Drawing.Size(30, 17);
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(840, 621);
            this.Controls.Add(this.pnlScreen);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnlButtonBar);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.Text = "Omega";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.pnlButtonBar.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        

        #endregion

        /// <summary>
        /// Designer container disposed in Dispose; it may be null when the designer added no
        /// components to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel pnlButtonBar;
        /// <summary>
        /// Incremented for each module button added; the help and reminders buttons are not
        /// counted.
        /// </summary>
        int moduleButtonCount = 0;
        /// <summary>
        /// Checked by Main after construction; when true the form is never run.
        /// </summary>
        private bool shouldClose = false;
        public Panel pnlScreen;
        /// <summary>
        /// Running x position for the next button on the bar, advanced by each button's width; it
        /// starts at 0 for a new form.
        /// </summary>
        private int lastLeft;
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem onlineSupportToolStripMenuItem;
        private ToolStripMenuItem manualToolStripMenuItem;
        private ToolStripMenuItem supportClientToolStripMenuItem;
        private ToolStripMenuItem mnuAbout;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem configureOmegaToolStripMenuItem;
        private ToolStripMenuItem mnuOptions;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuLicense;
        private ToolStripMenuItem mnuDataConsistancyCheck;
        private ctlModuleSelectButton getHelpButton;
        /// <summary>
        /// Name of the screen last launched from a module button.
        /// </summary>
        private string currentModuleName;
        /// <summary>
        /// Searched by the "showNavigationButton" signal, which matches buttons by their Name, the
        /// node name.
        /// </summary>
        private List<ctlModuleSelectButton> navigationButtons = new List<ctlModuleSelectButton>();
        /// <summary>
        /// When true, frmMain_Closing skips the confirmation and backup prompts; set by handlers
        /// that close the form to restart it.
        /// </summary>
        private bool systemClosing = false;
        private ctlModuleSelectButton cmdReminders;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblUsername;
        private ToolStripStatusLabel lblCongregation;
        private ToolStripStatusLabel lblAccountingPeriod;
        private ToolStripStatusLabel lblInActiveVisible;
        private ToolStripMenuItem connectionSettingsToolStripMenuItem;
        private ToolStripMenuItem restoreToolStripMenuItem;

        /// <summary>
        /// Builds the top button bar. ModuleButtons child nodes are ordered by their Position
        /// property, a button is added for each, and the help and reminders buttons go last. Clear
        /// also removes the two designer buttons, which is why they are added back at the end.
        /// </summary>
        private void LoadModuleButtons()
        {
            pnlButtonBar.Controls.Clear();
            XmlNode buttons = ModuleInventory.Node.ReturnNodeByType("ModuleButtons");
            SortedList moduleSort = new SortedList();
            for (int i = 0; i < buttons.Nodes.Count; i++)
            {
                XmlNode n = buttons.Nodes[i];
                int pos = 0;
                // A missing or non-numeric Position counts as 0.
                try { pos = int.Parse(n.Properties["Position"].ToString()); }
                catch (Exception) { }
                // SortedList.Add throws on a duplicate key, so each button node needs a distinct
                // Position, and at most one may lack a usable Position.
                moduleSort.Add(pos, n);
            }
            

            //go thoough the screens and add buttons as appropriate
            XmlNode screens = ModuleInventory.Node.ReturnNodeByType("Screens");
           

            foreach (XmlNode n in moduleSort.GetValueList())
            {
                XmlNode screenNode = screens.ReturnNodeByName(n.Properties["Screen"].ToString());
                string text = n.Name;
                if (n.Properties.ContainsKey("Text"))
                {
                    text = n.Properties["Text"].ToString();
                }

                // The Communion button is skipped unless the Denomination setting is exactly
                // "PCI".
                if (text == "Communion" && SettingManager.ReturnDbSetting("Denomination", "") != "PCI")
                {
                    continue;
                }
                AddModuleButton(text, n);
            }
            // Example: three module buttons of width 76 leave lastLeft at 228, so help sits at x
            // 228 and, with its designer width of 61, reminders sits at x 289.
            getHelpButton.Left = lastLeft;
            getHelpButton.Top = 0;
            pnlButtonBar.Controls.Add(getHelpButton);
            lastLeft = lastLeft + getHelpButton.Width;

            cmdReminders.Left = lastLeft;
            cmdReminders.Top = 0;
            pnlButtonBar.Controls.Add(cmdReminders);
        }

        /// <summary>
        /// Creates one module button and places it at lastLeft. The button node's Screen property
        /// names a node under Screens, and that node's Base property names the module whose
        /// assembly supplies the button images.
        /// </summary>
        private ctlModuleSelectButton AddModuleButton(string moduleText, XmlNode moduleNode)
        {
            ctlModuleSelectButton item = new ctlModuleSelectButton();
            item.GreyScale = true;

            string screenName = moduleNode.Properties["Screen"].ToString();
            XmlNode screens = ModuleInventory.Node.ReturnNodeByType("Screens");
            XmlNode screenNode = screens.ReturnNodeByName(screenName);
            string moduleName = screenNode.Properties["Base"].ToString();
            // Only the part before the first dot names the module: a Base of "Common.frmHome"
            // loads images from the "Common" module assembly.
            string[] parts = moduleName.Split('.');
            Assembly moduleAssembly = ModuleManager.GetModuleAssembly(parts[0]);
            // Used when the node has no Icon property, so the module assembly must embed a
            // resource of this name.
            string iconPath = "Renlabex.Omega.nav.gif";
            if (moduleNode.Properties.ContainsKey("Icon"))
            {
                // Slashes become dots because manifest resource names use dots. An Icon of
                // "images/x.gif" gives "Renlabex.Omega.images.x.gif".
                iconPath = "Renlabex.Omega." + moduleNode.Properties["Icon"].ToString().Replace("/", ".");
            }
            // Default for nodes without IconOver; it must likewise be embedded in the module
            // assembly.
            string iconOverPath = "Renlabex.Omega.nav_over.gif";
            if (moduleNode.Properties.ContainsKey("IconOver"))
            {
                iconOverPath = "Renlabex.Omega." + moduleNode.Properties["IconOver"].ToString().Replace("/", ".");
            }

            // The Icon resource becomes ImageOff and the IconOver resource becomes ImageOn.
            // GetManifestResourceStream returns null for a missing name and Image.FromStream then
            // throws, so every named icon must be embedded in the module assembly.
            Image imageOff = Image.FromStream(moduleAssembly.GetManifestResourceStream(iconPath));
            Image imageOn = Image.FromStream(moduleAssembly.GetManifestResourceStream(iconOverPath));
            item.ImageOn = imageOn;
            item.ImageOff = imageOff;
            item.LabelText = moduleText;
            item.Left = lastLeft;
            item.Top = 0;
            // The button fills the bar's height, which is 72 in the designer; the width is fixed,
            // so every module button takes the same 76 pixels.
            item.Height = pnlButtonBar.Height;
            item.Width = 76;
            // The button keeps the screen name, so the selection handler can launch that screen.
            item.ModuleName = screenName;
            item.NavigationButtonSelected += new NavigationButtonSelectedHandler(ModuleButtonSelect);
            // The node name, not the screen name, becomes the control name matched by the
            // "showNavigationButton" signal.
            item.Name = moduleNode.Name;
            pnlButtonBar.Controls.Add(item);
            lastLeft = lastLeft + item.Width;
            navigationButtons.Add(item);
            this.moduleButtonCount += 1;
            this.moduleButtons.Add(item);
            return item;
        }

        private void SizePanels()
        {
        }

        /// <summary>
        /// Remembers the screen and launches it through ModuleManager, which shows it in pnlScreen.
        /// </summary>
        private void ModuleButtonSelect(object sender, string moduleName)
        {
            currentModuleName = moduleName;
            ModuleManager.LaunchScreen(moduleName);
        }

        private void frmMain_Resize(object sender, System.EventArgs e)
        {
            this.SizePanels();
        }

        /// <summary>
        /// Recursively load the menu stip
        /// </summary>
        private void LoadMenu()
        {
            //get the 'Menu' node from the collection of modules and screens
            XmlNode menu = ModuleInventory.Node.ReturnNodeByType("Menu");
            // With no Menu node only the designer menus remain, but the Accounts rules below still
            // apply.
            if (menu != null)
            {
                // The Menu node itself becomes a temporary item; only its children end up in the
                // menu bar.
                ToolStripItem addedItem = CreateMenuItem(menu);
                if (addedItem is ToolStripMenuItem) //choose to ignore toplevel separators - they would look silly
                {
                    ToolStripMenuItem tlitem = (ToolStripMenuItem)addedItem;
					// New top-level menus are inserted from position 1, after File; each pass
					// moves the insert point one place on.
					int index = 1; // skip file items
					// The loop always works on child 0 and undoes its own increment with i--, so
					// it ends once the temporary item has no children left. Inserting a child into
					// mnuMain takes it out of the temporary item's list, and merged children are
					// removed explicitly.
					for(int i=0; i<tlitem.DropDownItems.Count; i++)
					{
						// this loop moves all child items into the existing top level structure
						// for example, Communication is added to File, after the first menu item
						ToolStripMenuItem item = tlitem.DropDownItems[0] as ToolStripMenuItem;
						// A child whose text matches an existing top-level menu, such as File,
						// Tools or Help, has its items merged into that menu instead of becoming a
						// new one.
						ToolStripMenuItem topItem = FindTopLevelMenu(item.Text);
						if (topItem != null)
						{
							// Copied to an array first because inserting an item into another menu
							// takes it out of its current list while the list is being walked.
							ToolStripMenuItem[] items = new ToolStripMenuItem[item.DropDownItems.Count];
							item.DropDownItems.CopyTo(items, 0);
							foreach(ToolStripMenuItem it in items)
							{
								// Each item goes in at position 0, so they end up above the
								// existing items in reverse order: children A, B, C give C, B, A
								// followed by the original items.
								topItem.DropDownItems.Insert(0, it);
							}
							tlitem.DropDownItems.Remove(tlitem.DropDownItems[0]);
						}
						else
						{
							mnuMain.Items.Insert(index, item);
						}
						i--;
						index++;
					}
                }
            }

            LicenseManagement man = new LicenseManagement();
            // With licence product "CN" the Accounts menu always starts disabled; otherwise it
            // starts disabled unless both accounts settings read exactly "True". The
            // "AccountsSetup" signal and the accounting-period event can enable it later.
            if (man.CurrentLicense.Product == "CN")
            {
                ToolStripMenuItem accountMenu = this.FindTopLevelMenu("Accounts");
                if (accountMenu != null)
                {
                    accountMenu.Enabled = false;
                }
            }
            else
            {
                string accountsWizComplete = SettingManager.ReturnDbSetting("accountsWizardComplete", Boolean.FalseString);
                string accountsSetupComplete = SettingManager.ReturnDbSetting("accountsSetupComplete", Boolean.FalseString);
                if (accountsWizComplete != Boolean.TrueString ||
                    accountsSetupComplete != Boolean.TrueString)
                {
                    ToolStripMenuItem accountMenu = this.FindTopLevelMenu("Accounts");
                    if (accountMenu != null)
                        accountMenu.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Matches the exact text of top-level items only and returns null when nothing matches.
        /// The foreach casts every top-level item to ToolStripMenuItem, so the menu bar must hold
        /// no other item types.
        /// </summary>
        private ToolStripMenuItem FindTopLevelMenu(string menuText)
        {
            foreach (ToolStripMenuItem item in this.mnuMain.Items)
            {
                if (item.Text == menuText)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Recursively load items into the menu
        /// </summary>
        /// <param name="MenuNode"></param>
        private ToolStripItem CreateMenuItem(XmlNode MenuNode)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = MenuNode.Name;


            if (MenuNode.Properties.ContainsKey("Seperator"))
            {
                return new ToolStripSeparator();
            }
            if (MenuNode.Properties.ContainsKey("Title"))
            {
                item.Text = MenuNode.Properties["Title"].ToString();
            }
            
            bool closeMenu = false;
            // The item counts as checked when any appSettings key in the per-user roaming
            // configuration equals its text; MenuClick writes these keys.
            Configuration c = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
            string[] keys = c.AppSettings.Settings.AllKeys;
            foreach (string key in keys)
            {
                if (key == item.Text)
                {
                    closeMenu = true;
                    // A saved check state also runs the item's action straight away, through the
                    // MenuClick call below, while the menu is still being built.
                    item.Checked = true;
                    break;
                }
            }
            item.Tag = MenuNode;
            // For CheckBox nodes the toggle handler is attached before MenuClick, so a click flips
            // Checked first and MenuClick then saves the new state.
            if (MenuNode.Properties.ContainsKey("CheckBox"))
            {
                item.Click += new EventHandler(checkedMenuClicked);
            }
            if (MenuNode.Properties.ContainsKey("Icon"))
            {
                try
                {
                    // If the icon resource cannot be created with an ArgumentException, the item
                    // simply has no image; other exceptions are not caught.
                    item.Image = (Image)Renlabex.Reports.Generation.Reflection.CreateResourceByType(MenuNode.Properties["Icon"]);
                }
                catch (ArgumentException e)
                {
                    //no issue
                }
            }
            item.Click += new EventHandler(MenuClick);
            if (closeMenu)
            {
                MenuClick(item, new EventArgs());
            }
            
            SortedList menuSort = new SortedList();

            if (MenuNode.Nodes.Count > 0)
            {
                for (int i = 0; i < MenuNode.Nodes.Count; i++)
                {
                    XmlNode n = MenuNode.Nodes[i];
                    string text = n.Name;
                    // Children without a Position sort at 99. A taken position is bumped upward:
                    // two children at 3 become 3 and 4, and a third at 4 then becomes 5. A
                    // non-numeric Position makes int.Parse throw.
                    int pos = 99;
                    if (n.Properties.ContainsKey("Position"))
                    {
                        pos = int.Parse(n.Properties["Position"].ToString());
                    }
                    while (menuSort.ContainsKey(pos))
                    {
                        pos++;
                    }
                    menuSort.Add(pos, text);
                }
            }
            foreach (string menuname in menuSort.GetValueList())
            {
                // The Communion entry is skipped unless the Denomination setting is exactly "PCI",
                // as on the button bar.
                if(menuname == "Communion" && SettingManager.ReturnDbSetting("Denomination", "") != "PCI")
                {
                    continue;
                }
                ToolStripItem i = CreateMenuItem(MenuNode.ReturnNodeByName(menuname));
                if (i != null)
                    item.DropDownItems.Add(i);
            }
            return item;
        }



        /// <summary>
        /// Persists the item's check state and then runs its actions in the order Screen, Method,
        /// Form. A node may carry several of them and each one present runs; a failed privilege
        /// check returns before the actions that follow it.
        /// </summary>
        void MenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            XmlNode menuNode = menuItem.Tag as XmlNode;
            Configuration c = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
            if (menuItem.Checked)
            {
                // Removing before adding avoids a duplicate key when the item is already saved;
                // the stored value "1" is only ever written, never read here.
                c.AppSettings.Settings.Remove(menuItem.Text);
                c.AppSettings.Settings.Add(menuItem.Text, "1");
            }
            else
            {
                c.AppSettings.Settings.Remove(menuItem.Text);
            }
            c.Save(ConfigurationSaveMode.Modified);

            if (menuNode.Properties.ContainsKey("Screen"))
            {
                string screenName = menuNode.Properties["Screen"].ToString();
                ModuleManager.LaunchScreen(screenName);
            }
            if (menuNode.Properties.ContainsKey("Method"))
            {
                // Any privilege code other than "1000" refuses the action; nodes without a
                // SecurityCode are never checked.
                if (menuNode.Properties.ContainsKey("SecurityCode") &&
                SecurityManager.TestPrivilege(menuNode.Properties["SecurityCode"], SecurityManager.CurrentUser).Code != "1000")
                {
                    MessageBox.Show("Sorry you don't have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                string methodName = menuNode.Properties["Method"].ToString();
                IMethod method = ModuleManager.ReturnMethod(methodName);
                method.Invoke(null);
            }
            if (menuNode.Properties.ContainsKey("Form"))
            {
                if (menuNode.Properties.ContainsKey("SecurityCode") &&
                SecurityManager.TestPrivilege(menuNode.Properties["SecurityCode"], SecurityManager.CurrentUser).Code != "1000")
                {
                    MessageBox.Show("Sorry you don't have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                string formName = menuNode.Properties["Form"].ToString();
                // The form name splits at its first dot only: "Common.frmImports" gives module
                // "Common" and form "frmImports", and "A.B.C" gives "A" and "B.C". A name with no
                // dot has no second part and throws at the next line.
                string[] nameParts = formName.Split(new char[1] { '.' }, 2);
				Form form = ModuleManager.GetModuleForm(nameParts[0], nameParts[1], true);
                form.ShowDialog();
            }
            

        }

        void TopLevelControl_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps names to IconType by exact, case-sensitive match; any other string, including null,
        /// gives ArrowRight.
        /// </summary>
        private IconType StringToIconType(string Value)
        {
            switch (Value)
            {
                case "HandShake":
                    return IconType.HandShake;
                    
                case "ArrowBottomRight":
                    return IconType.ArrowBottomRight;
                    
                case "ArrowRight":
                    return IconType.ArrowRight;
                    
                case "ArrowTopRight":
                    return IconType.ArrowTopRight;
                    
                case "Basket":
                    return IconType.Basket;
                    
                case "DiskDblArrowLeft":
                    return IconType.DiskDblArrowLeft;
                    
                case "DiskDblArrowRight":
                    return IconType.DiskDblArrowRight;
                    
                case "DiskGreen":
                    return IconType.DiskGreen;
                    
                case "DiskX":
                    return IconType.DiskX;
                    
                case "DocumentDblArrowRight":
                    return IconType.DocumentDblArrowRight;
                    
                case "DocumentFast":
                    return IconType.DocumentFast;
                    
                case "DocumentX":
                    return IconType.DocumentX;
                    
                case "Doorbell":
                    return IconType.Doorbell;
                    
                case "PencilDrawing":
                    return IconType.PencilDrawing;
                    
                case "PencilPad":
                    return IconType.PencilPad;
                    
                case "Spanner":
                    return IconType.Spanner;
                    
                case "SunClouds":
                    return IconType.SunClouds;
                    
                default:
                    return IconType.ArrowRight;
            }
        }

		private void item_Select(object sender, EventArgs e)
		{
            MessageBox.Show("hello");

		}

        /// <summary>
        /// Runs before the form closes. The Ledger handler is removed first, even when the close is
        /// later cancelled; a close flagged by systemClosing skips both prompts.
        /// </summary>
        private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Ledger.AccountingPeriodChanged -= new EventHandler(Ledger_AccountingPeriodChanged);
            if (systemClosing)
                return;

            if (MessageBox.Show("Are you sure you want to close the Omega System?", "Omega.NET",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            // A backup is offered only when the "Core" module is installed, and it finishes before
            // the close goes ahead.
            if (ModuleInventory.Modules.ContainsKey("Core"))
            {
                if (MessageBox.Show("Would you like to make a backup of your data?", "Omega.NET",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    frmBackup bkp = new frmBackup();
                    bkp.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Handles ModuleManager signals by code; unknown codes are ignored and the return value is
        /// always null.
        /// </summary>
        private object ModuleManager_Signalled(string SignalCode, object SignalData)
        {
            //check the attributes of the signal and deal with it as appropriate
            if (SignalCode == "showInactiveChanged")
            {
                bool showInactive = false;
                // A missing or unparsable preference counts as false and clears the label.
                try { showInactive = Boolean.Parse(Managers.ClientPreferences["showInactive"]); }
                catch (System.Exception) { }

                lblInActiveVisible.Text = (showInactive ? "Hidden Records Visible"
                    : "");
            }
            if (SignalCode == "showNavigationButton")
            {
                string screenName = SignalData.ToString();
                // Only the first button whose Name matches is selected.
                foreach (ctlModuleSelectButton btn in this.navigationButtons)
                {
                    if (btn.Name == screenName)
                    {
                        btn.Selected = true;
                        break;
                    }
                }
            }
            if (SignalCode == "AccountsSetup")
            {
                ToolStripMenuItem accountMenu = this.FindTopLevelMenu("Accounts");
                if (accountMenu != null)
                {
                    accountMenu.Enabled = true;
                }
            }
            if (SignalCode == "reminderStatus")
            {
                string data = SignalData.ToString();
                // The data is the reminder count as text: "0" hides the button, "1" shows "1
                // Reminder" and, for example, "5" shows "5 Reminders".
                if (data == "0")
                {
                    this.cmdReminders.Visible = false;
                }
                else
                {
                    this.cmdReminders.Visible = true;
                    if (data == "1")
                    {
                        cmdReminders.LabelText = "1 Reminder";
                    }
                    else
                    {
                        cmdReminders.LabelText = data + " Reminders";
                    }
                }
            }
            //otherwise ignore the signal
            return null;
        }
        
        void checkedMenuClicked(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = sender as ToolStripMenuItem;
            // Attached before MenuClick, so MenuClick sees the toggled state.
            clickedItem.Checked = !clickedItem.Checked;
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            frmAbout ab = new frmAbout();
            ab.ShowDialog();
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the support page with the default handler through Process.Start.
        /// </summary>
        private void onlineSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://support.example/");
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file is looked for in a Help folder one level above the executable's
                // folder; any failure to start it shows the same message.
                System.Diagnostics.Process.Start(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\..\\Help\\Church.chm");
            }
            catch (Exception)
            {
                MessageBox.Show("The manual could not be found. Please contact RENLABEX Support", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void supportClientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\renlabex_support.exe");
            }
            catch (Exception)
            {
                MessageBox.Show("The support client could not be found, or could not start. Please contact Renlabex Technologies for further advice.", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuOptions_Click(object sender, EventArgs e)
        {
            frmApplicationConfig frm = new frmApplicationConfig();
            frm.ShowDialog();
        }

        /// <summary>
        /// Requires the "System Setup" privilege; a newly installed licence is only read again when
        /// the client restarts.
        /// </summary>
        private void mnuLicense_Click(object sender, System.EventArgs e)
        {
            string code = @"System Setup";
            SecurityMessage op = Managers.SecurityManager.TestPrivilege(code, Managers.CurrentUser);
            if (op.Code != "1000")
            {
                System.Windows.Forms.MessageBox.Show("Sorry you don\'t have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmLicense frm = new frmLicense();
			frm.ShowDialog();
            // Only reminds the user; nothing in this form reloads the licence.
            if (frm.NewLicenseInstalled)
            {
                Prompt.Information("Note: Your new license information will not take effect until you close and reopen Omega.", "Restart Omega");
            }
        }

        private void changeDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string code = @"System Setup";
            SecurityMessage op = Managers.SecurityManager.TestPrivilege(code, Managers.CurrentUser);
            if (op.Code != "1000")
            {
                System.Windows.Forms.MessageBox.Show("Sorry you don\'t have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            frmChangeSettings settings = new frmChangeSettings();
            if (settings.ShowDialog() == DialogResult.OK)
            {
                Prompt.Information("Omega must now be restarted to use this new connection.", "Restart Omega");
                // Ends the message loop without setting RestartOmega, so Main's loop ends instead
                // of restarting.
                Application.Exit();
            }
        }

        private void mnuDataConsistancyCheck_Click(object sender, EventArgs e)
        {
            string code = @"System Setup";
            SecurityMessage op = Managers.SecurityManager.TestPrivilege(code, Managers.CurrentUser);
            if (op.Code != "1000")
            {
                System.Windows.Forms.MessageBox.Show("Sorry you don\'t have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            frmDataCheck frm = new frmDataCheck();
            frm.ShowDialog();
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string code = @"System Setup";
            SecurityMessage op = Managers.SecurityManager.TestPrivilege(code, Managers.CurrentUser);
            if (op.Code != "1000")
            {
                System.Windows.Forms.MessageBox.Show("Sorry you don\'t have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Requires the "System Setup" privilege, like the other setup items; the download
            // dialog gets the version number the server reported.
            UpdateInfo info = Managers.ServerCommunication.QueryRemoteUpdate();
            if (info.isUpdateAvailable)
            {
                if (Prompt.YesNo("An update is available for the Omega system. Would you like to download it now?", "Update Available") == DialogResult.Yes)
                {
                    frmDownloadProgress frm = new frmDownloadProgress(info.versionNumber);
                    frm.ShowDialog();
                }
            }
            else
            {
                Prompt.Information("Sorry, no updates are currently available.", "No Updates Available");
            }

        }

        private void configureOmegaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmBackup frm = new frmBackup();
            frm.ShowDialog();
        }

        /// <summary>
        /// Asks the screen shown in pnlScreen for a HelpTopic property by reflection. Only the
        /// first control is asked, and every missing case is raised as ArgumentException so that
        /// one catch shows the same message.
        /// </summary>
        private void getHelpButton_NavigationButtonSelected(object sender, string moduleName)
        {
            try
            {
                if (this.pnlScreen.Controls.Count < 1)
                {
                    throw new ArgumentException();
                }
                Control c = this.pnlScreen.Controls[0];
                Type t = c.GetType();
                System.Reflection.PropertyInfo prop = t.GetProperty("HelpTopic");
                if (prop == null)
                {
                    throw new ArgumentException();
                }
                string s = prop.GetValue(c, null).ToString();
                if (String.IsNullOrEmpty(s))
                {
                    throw new ArgumentException();
                }
                ModuleManager.LaunchHelpTopic("Church.chm", s);
            }
            catch (ArgumentException)
            {
                Prompt.Information("Sorry, there is no help topic associated with this screen.", "No Help Topic Available");
            }
        }

        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string code = @"Restore";
            SecurityMessage op = Managers.SecurityManager.TestPrivilege(code, Managers.CurrentUser);
            if (op.Code != "1000")
            {
                System.Windows.Forms.MessageBox.Show("Sorry you don\'t have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            IncomeRecording.frmRestore frm = new IncomeRecording.frmRestore();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Both flags are set before Close: systemClosing skips the closing prompts and
                // RestartOmega makes Main build a fresh client over the restored data.
                RestartOmega = true;
                systemClosing = true;
                this.Close();
            }
        }

        private void importsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form frm = ModuleManager.GetModuleForm("Common", "frmImports");
            frm.ShowDialog();
        }

        private void cmdReminders_NavigationButtonSelected(object sender, string moduleName)
        {
            // Only signals; the reminder check itself runs wherever "testReminders" is handled,
            // which may answer with a "reminderStatus" signal.
            ModuleManager.Signal("testReminders", null);
        }

        private void connectionSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the user whose Code is exactly "admin" may change connections.
            if (Managers.CurrentUser.Code == "admin")
            {
                frmChangeSettings frm = new frmChangeSettings();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The chosen connection is saved before the restart, so the next pass of Main
                    // connects with it.
                    Core.SettingManager.LastInstance = frm.SelectedConnection;
                    Core.SettingManager.SaveSettings();
                    systemClosing = true;
                    RestartOmega = true;
                    this.Close();
                }
            }
            else
            {
                Prompt.Alert("Sorry you don't have permission to use this feature. Contact Omega Support for help.", "Connection Settings");
            }

        }

        private void statusStrip1_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray line along the top edge of the status bar, across its full width.
            e.Graphics.DrawLine(Pens.Gray, new Point(0, 0), new Point(this.statusStrip1.Width, 0));
        }

        private void frmMain_Load(object sender, EventArgs e)
        {

        }

        
    }
}
