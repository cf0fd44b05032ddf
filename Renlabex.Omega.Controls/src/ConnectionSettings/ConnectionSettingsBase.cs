using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls.ConnectionSettings
{
    /// <summary>
    /// The settings page of one connection type in the connection dialog, which builds it with
    /// the connection name to edit (or none for a new connection) and calls Store on OK.
    /// </summary>
    public abstract class ConnectionSettingsBase : UserControl
    {
        private string connectionName = null;

        protected ConnectionSettingsBase()
        {
        }

        protected ConnectionSettingsBase(string connectionName)
        {
            this.connectionName = connectionName;
        }

        /// <summary>
        /// The connection being edited; null for a new one.
        /// </summary>
        protected string ConnectionName
        {
            get { return connectionName; }
        }

        /// <summary>
        /// Stores the setting for this object under the given connection name and friendly name,
        /// as a new connection or over the one being edited.
        /// </summary>
        public abstract void Store(string connectionName, string friendlyName);

        /// <summary>
        /// Adds a label and text box on the given row of the page and returns the box.
        /// </summary>
        protected TextBox AddField(string caption, int row, bool password)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(13, 13 + row * 26);
            label.Text = caption;
            TextBox box = new TextBox();
            box.Location = new Point(110, 10 + row * 26);
            box.Size = new Size(200, 20);
            box.TabIndex = row;
            box.UseSystemPasswordChar = password;
            this.Controls.Add(label);
            this.Controls.Add(box);
            this.Height = 44 + row * 26;
            return box;
        }
    }
}
