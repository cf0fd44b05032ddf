/*
 * Edits the settings of a SQL Server connection. Setup lays out four fields. The editing
 * constructor fills them from the stored InstanceSettings. Store writes them back, registering a
 * new instance or saving the settings of an existing one.
 */
using System;
using Renlabex.Omega.Controls.Core.Configuration;

namespace Renlabex.Omega.Controls.ConnectionSettings
{
    /// <summary>
    /// A connection to a database on a SQL Server (DbSource "MSSQL").
    /// </summary>
    public class DatabaseServer : ConnectionSettingsBase
    {
        private System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.TextBox txtPassword;

        public DatabaseServer()
        {
            Setup();
        }

        public DatabaseServer(string connectionName) : base(connectionName)
        {
            // Setup creates the text boxes, so it must run before they are filled.
            Setup();
            InstanceSettings settings = InstanceSettings.GetInstanceSettings(connectionName);
            txtHost.Text = settings.DbHost;
            txtDatabase.Text = settings.DbDatabase;
            txtUsername.Text = settings.DbUsername;
            txtPassword.Text = settings.DbPassword;
        }

        private void Setup()
        {
            // Rows 0 to 3 stack at 26-pixel steps. The last call leaves the page 44 + 3 × 26 = 122
            // pixels high, and its box masks the password.
            txtHost = AddField("Server:", 0, false);
            txtDatabase = AddField("Database:", 1, false);
            txtUsername = AddField("Username:", 2, false);
            txtPassword = AddField("Password:", 3, true);
        }

        public override void Store(string connectionName, string friendlyName)
        {
            // ConnectionName, set only by the editing constructor, picks the path. A new
            // connection gets a fresh InstanceSettings; an edited one is looked up by the name
            // passed in.
            InstanceSettings setting = ConnectionName == null ? new InstanceSettings() : InstanceSettings.GetInstanceSettings(connectionName);
            setting.Name = connectionName;
            setting.FriendlyName = friendlyName;
            setting.DbSource = "MSSQL";
            setting.DbHost = txtHost.Text;
            setting.DbDatabase = txtDatabase.Text;
            setting.DbUsername = txtUsername.Text;
            setting.DbPassword = txtPassword.Text;
            // A new connection is registered through NewInstance. An edited one was changed in
            // place, so saving the settings persists it.
            if (ConnectionName == null)
                InstanceSettings.NewInstance(connectionName, setting);
            else
                Renlabex.Omega.Core.SettingManager.SaveSettings();
        }
    }
}
