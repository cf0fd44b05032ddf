using System;
using Renlabex.Omega.Controls.Core.Configuration;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls.ConnectionSettings
{
    /// <summary>
    /// Represents a local database file setting
    /// </summary>
    public partial class LocalFile : ConnectionSettingsBase
    {
        /// <summary>
        /// The parameterless constructor sets this to true, and the connection-name constructor
        /// leaves it false. Store chooses between creating and updating based on it.
        /// </summary>
        private bool isNew = false;
        private string path = "";

        /// <summary>
        /// Whether the setting is a new connection
        /// </summary>
        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }


        /// <summary>
        /// Path to the local database
        /// </summary>
        public string Path
        {
            // The setter pushes the value to the text box, but typing in the box does not update
            // this field. Store therefore reads txtPath.Text.
            get { return path; }
            set { 
                path = value;
                txtPath.Text = value;
            }
        }

        /// <summary>
        /// Represents a local database file setting
        /// </summary>
        public LocalFile()
        {
            InitializeComponent();
            isNew = true;
        }
        
        /// <summary>
        /// Loads the setting of the given connection name
        /// </summary>
        /// <param name="connectionName">The name of the a connection to load the data from</param>
        public LocalFile(string connectionName) : base(connectionName)
        {
            InitializeComponent();
            // The setting is loaded from an existing connection. isNew stays false, so Store will
            // update it rather than create it.
            InstanceSettings settings = InstanceSettings.GetInstanceSettings(connectionName);
            this.Path = settings.DbPath;
        }


        /// <summary>
        /// Pops up the file dialog to allow the user to select the .odf file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            // A save dialog allows a file that does not yet exist to be named, as well as an
            // existing one.
            SaveFileDialog fDialog = new SaveFileDialog();
            fDialog.Title = "Select the location of your Omega Database";
            fDialog.Filter = "Omega Data Files (*.odf)|*.odf";
            // Cancelling leaves Path and the text box unchanged.
            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                this.Path = fDialog.FileName;
            }
        }

        #region ConnectionSettingsBase Members

        /// <summary>
        /// Stores the setting for this object to the configuration database using the given connection name and friendly name. Should also
        /// handle the signaling that the connection should be registered.
        /// </summary>
        /// <param name="connectionName"></param>
        /// <param name="friendlyName"></param>
        public override void Store(string connectionName, string friendlyName)
        {
            // Both branches write the same four fields and always set DbSource to "MSSQLMobile". A
            // new setting is registered through NewInstance. An existing one is edited in place
            // and then saved.
            if (this.IsNew)
            {
                InstanceSettings setting = new InstanceSettings();
                setting.DbPath = txtPath.Text;
                setting.Name = connectionName;
                setting.FriendlyName = friendlyName;
                setting.DbSource = "MSSQLMobile";
                InstanceSettings.NewInstance(connectionName,setting);
            }
            else
            {
                // The object returned for connectionName is edited, then all settings are saved.
                InstanceSettings setting = InstanceSettings.GetInstanceSettings(connectionName);
                setting.DbPath = txtPath.Text;
                setting.Name = connectionName;
                setting.FriendlyName = friendlyName;
                setting.DbSource = "MSSQLMobile";
                Renlabex.Omega.Core.SettingManager.SaveSettings();
            }
        }

        #endregion
    }
}
