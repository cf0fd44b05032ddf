/*
 * Edits the settings of a connection through an Omega Server. Its editing constructor loads the
 * server and port from the stored InstanceSettings, and Store writes them back as a new instance
 * or over the existing one.
 */
using System;
using Renlabex.Omega.Controls.Core.Configuration;

namespace Renlabex.Omega.Controls.ConnectionSettings
{
    /// <summary>
    /// A connection through an Omega Server (DbSource "OmegaServer"); an empty port means the
    /// default port.
    /// </summary>
    public class OmegaServer : ConnectionSettingsBase
    {
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.TextBox txtPort;

        public OmegaServer()
        {
            Setup();
        }

        public OmegaServer(string connectionName) : base(connectionName)
        {
            // The boxes exist only after Setup, so it runs before they are filled.
            Setup();
            InstanceSettings settings = InstanceSettings.GetInstanceSettings(connectionName);
            txtServer.Text = settings.OmegaServer;
            txtPort.Text = settings.ServerPort;
        }

        private void Setup()
        {
            txtServer = AddField("Omega Server:", 0, false);
            // Two rows leave the page 44 + 26 = 70 pixels high.
            txtPort = AddField("Port:", 1, false);
        }

        public override void Store(string connectionName, string friendlyName)
        {
            // A null ConnectionName means the page was built for a new connection, so a fresh
            // InstanceSettings is filled; otherwise the stored one found by the name passed in is
            // changed in place.
            InstanceSettings setting = ConnectionName == null ? new InstanceSettings() : InstanceSettings.GetInstanceSettings(connectionName);
            setting.Name = connectionName;
            setting.FriendlyName = friendlyName;
            setting.DbSource = "OmegaServer";
            setting.OmegaServer = txtServer.Text;
            // The port is stored as the text typed, empty included.
            setting.ServerPort = txtPort.Text;
            // New connections are registered with NewInstance; edits are persisted by saving the
            // settings.
            if (ConnectionName == null)
                InstanceSettings.NewInstance(connectionName, setting);
            else
                Renlabex.Omega.Core.SettingManager.SaveSettings();
        }
    }
}
