/*
 * Dialog that creates a new named connection or edits an existing one. The parameterless
 * constructor is for new connections and refuses to open once the license's connection limit is
 * reached. The string constructor loads a stored instance, locks its name and preselects its type.
 * Picking a type builds the matching settings control by reflection inside pnlConnectionSettings
 * and resizes the form around it; OK then has that control store itself. The instanceName field,
 * empty for a new connection, decides both which settings-control constructor runs and the name
 * the settings are stored under.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Controls.ConnectionSettings;
using Renlabex.Omega.Controls.Core.Configuration;
using Renlabex.Omega.Controls.Core.SecurityManagement;
using Renlabex.Omega.Core.SecurityManagement;

namespace Renlabex.Omega
{
    public partial class frmConnectionSettings : OmegaBaseForm
    {
        public frmConnectionSettings()
        {
            LicenseManagement manage = new LicenseManagement();
            // The check is greater-or-equal, so with a limit of 3 and 3 connections already
            // available, opening the dialog throws before any control is built.
            if (Omega.Core.SettingManager.GetAvailableConnections().Count >= manage.CurrentLicense.MaxConnections)
            {
                throw new LicenseInvalidException();
            }
            InitializeComponent();
            this.Setup();
        }

        public frmConnectionSettings(string instanceName)
        {
            // Set before Setup, so that a type selected below builds its settings control with the
            // string constructor that loads this instance.
            this.instanceName = instanceName;
            InitializeComponent();
            this.Setup();

            InstanceSettings i = InstanceSettings.GetInstanceSettings(instanceName);

            txtName.Text = i.FriendlyName;
            txtName.Enabled = false;

            // Setup has already hooked SelectedIndexChanged, so a selection made here builds the
            // matching settings control. A source matching none of the cases leaves the
            // placeholder selected and no panel shown.
            switch (i.DbSource.ToLower())
            {
                case "omegaserver": Renlabex.Controls.Toolkit.SelectItemInCombo(this.cmbConnectionTypes, "Omega Server"); break;
                case "mssql" : Renlabex.Controls.Toolkit.SelectItemInCombo(this.cmbConnectionTypes, "Database Server"); break;
                case "mssqlmobile": Renlabex.Controls.Toolkit.SelectItemInCombo(this.cmbConnectionTypes, "Local File"); break;
            }
        }

        private void Setup()
        {
            // The placeholder must stay at index 0, because the change handler and cmdOK_Click
            // both treat index 0 as "no type chosen".
            this.cmbConnectionTypes.Items.Add("Please Select");

            ConnectionTypeInfo info = new ConnectionTypeInfo();
            info.description = "Local File";
            info.type = typeof(Omega.Controls.ConnectionSettings.LocalFile);
            this.cmbConnectionTypes.Items.Add(info);

            info = new ConnectionTypeInfo();
            info.description = "Database Server";
            info.type = typeof(Omega.Controls.ConnectionSettings.DatabaseServer);
            this.cmbConnectionTypes.Items.Add(info);

            info = new ConnectionTypeInfo();
            info.description = "Omega Server";
            info.type = typeof(Omega.Controls.ConnectionSettings.OmegaServer);
            this.cmbConnectionTypes.Items.Add(info);
            // On a DropDownList this selects the placeholder. The handler is attached only
            // afterwards, so this initial selection builds no panel.
            this.cmbConnectionTypes.Text = "Please Select";
            this.cmbConnectionTypes.SelectedIndexChanged+=new EventHandler(cmbConnectionTypes_SelectedIndexChanged);
        }

        private void cmbConnectionTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first means choosing the placeholder again removes the previous settings
            // control.
            this.pnlConnectionSettings.Controls.Clear();
            if (this.cmbConnectionTypes.SelectedIndex > 0)
            {
                ConnectionTypeInfo info = this.cmbConnectionTypes.SelectedItem as ConnectionTypeInfo;
                Type type = info.type;

                ConstructorInfo ctor = null;
                if (!string.IsNullOrEmpty(instanceName))
                {
                    ctor = type.GetConstructor(new Type[] { typeof(string) });
                    conBase = ctor.Invoke(new object[] { instanceName }) as ConnectionSettingsBase;
                }
                else
                {
                    ctor = type.GetConstructor(Type.EmptyTypes);
                    conBase = ctor.Invoke(new object[] {}) as ConnectionSettingsBase;
                }
                // The control sits below the panel's title bar. Example: a control 100 high gives
                // a panel 124 high and a form 356 high.
                conBase.Left = 1;
                conBase.Width = pnlConnectionSettings.Width - 2;
                conBase.Top = 20;
                pnlConnectionSettings.Height = conBase.Height + 24;
                pnlConnectionSettings.Controls.Add(conBase);
                pnlConnectionSettings.Visible = true;
                this.Height = pnlConnectionSettings.Height + 232;
            }
        }

        /// <summary>
        /// Combo item pairing a display text with the settings control type to create. ToString
        /// supplies the text the combo shows.
        /// </summary>
        public class ConnectionTypeInfo
        {
            public override string ToString()
            {
                return this.description;
            }

            public string description = "";

            public Type type;
        }
    

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Any index other than the placeholder means a settings control has been created in
            // conBase. An edit is stored under the name of the instance being edited.
            if (cmbConnectionTypes.SelectedIndex != 0)
            {
                conBase.Store(string.IsNullOrEmpty(instanceName) ? ConnectionName : instanceName, FriendlyName);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must choose a connection type to continue.", "No connection type specified.");
            }
        }

        public string FriendlyName
        {
            get
            {
                return this.txtName.Text;
            }
        }

        public string ConnectionName
        {
            get
            {
                // \W strips everything but letters, digits and underscores, so "My Server 2" is
                // stored as "MyServer2".
                System.Text.RegularExpressions.Regex safe = new System.Text.RegularExpressions.Regex(@"\W");

                return safe.Replace(this.txtName.Text, "");
            }
        }

        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            // Matches any character other than ASCII letters, digits, underscore or space; an
            // empty name passes. Setting Cancel keeps focus in the box until the name is changed.
            System.Text.RegularExpressions.Regex spaces = new System.Text.RegularExpressions.Regex(@"[^a-zA-Z_0-9 ]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            if (spaces.IsMatch(txtName.Text))
            {
                Renlabex.Controls.Prompt.Alert("Sorry, connection names must only contain letters, digits and spaces. No spaces or punctuation characters are allowed.", "Invalid Connection Name");
                e.Cancel = true;
            }

        }

    }
}
