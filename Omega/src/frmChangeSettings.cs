/*
 * Lets the user choose which saved database connection the program uses. The list is filled from
 * SettingManager.GetAvailableConnections, and the entry whose Name equals
 * SettingManager.LastInstance is preselected. New and Edit open frmConnectionSettings, and Delete
 * removes the chosen instance by name after a yes/no prompt; each reloads the list on success. OK
 * closes only when something is selected, and the caller then reads the chosen name from
 * SelectedConnection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Controls.IconImages;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Controls.Core.Configuration;
using Renlabex.Omega.Controls.Core.SecurityManagement;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
    public class frmChangeSettings : OmegaBaseForm
    {
        private IContainer components;
        private Label label1;
        private LifebeltImage lifeBeltImage1;
        private GroupBoxArea groupBoxArea1;
        private Button cmdOK;
        private ImageButton cmdNewConnection;
        private ImageButton cmdDeleteConnection;
        private ListBox lstConnections;
        private ImageButton cmdEditConnection;
        private Button cmdCancel;

        public frmChangeSettings()
        {
            this.InitializeComponent();
            this.LoadAvailableConnections();
        }

        private void LoadAvailableConnections()
        {
            // Clearing before refilling lets this method be called again after a new, edit or
            // delete without duplicating entries.
            this.lstConnections.Items.Clear();
            List<InstanceSettings> availableConnections = SettingManager.GetAvailableConnections();
            foreach (InstanceSettings settings in availableConnections)
            {
                this.lstConnections.Items.Add(settings);
            }
            string lastInstance = SettingManager.LastInstance;
            // Names are compared exactly. If no entry matches LastInstance, nothing is selected,
            // and the Edit and Delete buttons stay hidden until the user picks one.
            foreach (InstanceSettings current in this.lstConnections.Items)
            {
                if (current.Name == lastInstance)
                {
                    this.lstConnections.SelectedItem = current;
                    // Stopping at the first match means that if two connections share a name, the
                    // earlier one in the list is selected.
                    break;
                }
            }
        }

        private void cmdNewConnection_Click(object sender, EventArgs e)
        {
            try
            {
                // The parameterless constructor is used to create a new connection, while
                // cmdEditConnection_Click passes an existing name instead.
                frmConnectionSettings settings = new frmConnectionSettings();
                if (settings.ShowDialog() == DialogResult.OK)
                {
                    this.LoadAvailableConnections();
                }
            }
            catch (LicenseInvalidException)
            {
                // A LicenseInvalidException from opening the connection dialog is reported to the
                // user as the connection-count limit, and the list is left unchanged.
                Prompt.Alert("Sorry, you have already used the maximum number of allowed connections.", "Too Many Connections");
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // cmdOK is also the form's AcceptButton, so pressing Enter goes through this same
            // check. Cancel closes through its own DialogResult and skips the check.
            if (this.lstConnections.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must configure or select a connection in the list above to continue", "No connection selected");
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        private void cmdDeleteConnection_Click(object sender, EventArgs e)
        {
            // The Delete button is visible only while an item is selected, so SelectedItem is
            // expected to be set when the user confirms.
            if (Prompt.YesNo("Are you sure you want to remove these connection settings?", "Remove Connection") == DialogResult.Yes)
            {
                // The removal is by Name, then the list reloads and the selection is reapplied
                // from LastInstance.
                InstanceSettings.RemoveInstance((this.lstConnections.SelectedItem as InstanceSettings).Name);
                this.LoadAvailableConnections();
            }
        }

        private void lstConnections_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means no selection, so Edit and Delete are hidden because both act
            // on the selected connection.
            if (this.lstConnections.SelectedIndex < 0)
            {
                this.cmdDeleteConnection.Visible = false;
                this.cmdEditConnection.Visible = false;
            }
            else
            {
                this.cmdDeleteConnection.Visible = true;
                this.cmdEditConnection.Visible = true;
            }
        }

        private void cmdEditConnection_Click(object sender, EventArgs e)
        {
            if (this.lstConnections.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must first select a connection to edit.", "No connection selected.");
            }
            else
            {
                // The selected connection's Name is passed in so that frmConnectionSettings opens
                // on that instance.
                frmConnectionSettings settings = new frmConnectionSettings((this.lstConnections.SelectedItem as InstanceSettings).Name);
                if (settings.ShowDialog() == DialogResult.OK)
                {
                    this.LoadAvailableConnections();
                }
            }
        }

        /// <summary>
        /// Returns an empty string when nothing is selected; otherwise it returns the Name of the
        /// selected InstanceSettings.
        /// </summary>
        public string SelectedConnection
        {
            get
            {
                if (this.lstConnections.SelectedIndex == -1)
                {
                    return "";
                }
                return (this.lstConnections.SelectedItem as InstanceSettings).Name;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmChangeSettings));
            this.groupBoxArea1 = new GroupBoxArea();
            this.lstConnections = new ListBox();
            this.cmdDeleteConnection = new ImageButton();
            this.cmdEditConnection = new ImageButton();
            this.cmdNewConnection = new ImageButton();
            this.lifeBeltImage1 = new LifebeltImage();
            this.label1 = new Label();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            base.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            base.SuspendLayout();
            base.screenPanel1.Controls.Add(this.label1);
            base.screenPanel1.Controls.Add(this.lifeBeltImage1);
            base.screenPanel1.Controls.Add(this.groupBoxArea1);
            base.screenPanel1.Icon = Properties.Resources.server_client_exchange_24_shadow;
            base.screenPanel1.ScreenName = "Configure or select a database";
            base.screenPanel1.Size = new Size(0x1aa, 0xfa);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Location = new Point(0, 0xfa);
            this.pnlButtonBar.Size = new Size(0x1aa, 50);
            this.groupBoxArea1.BackColor = Color.White;
            this.groupBoxArea1.BarColor = Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.lstConnections);
            this.groupBoxArea1.Controls.Add(this.cmdDeleteConnection);
            this.groupBoxArea1.Controls.Add(this.cmdEditConnection);
            this.groupBoxArea1.Controls.Add(this.cmdNewConnection);
            this.groupBoxArea1.DisabledBarColor = Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new Point(12, 0x5c);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new Size(0x18e, 0x91);
            this.groupBoxArea1.TabIndex = 1;
            this.groupBoxArea1.Title = "Available Databases";
            this.groupBoxArea1.TitleColor = Color.White;
            this.groupBoxArea1.TitleFont = new Font("Tahoma", 8.25f, FontStyle.Bold);
            this.lstConnections.FormattingEnabled = true;
            this.lstConnections.Location = new Point(15, 0x1b);
            this.lstConnections.Name = "lstConnections";
            this.lstConnections.Size = new Size(0xf9, 0x6c);
            this.lstConnections.TabIndex = 2;
            this.lstConnections.SelectedIndexChanged += new EventHandler(this.lstConnections_SelectedIndexChanged);
            this.cmdDeleteConnection.BackColor = Color.Transparent;
            this.cmdDeleteConnection.BorderColor = Color.Transparent;
            this.cmdDeleteConnection.ButtonText = "Delete Connection";
            this.cmdDeleteConnection.ImageOff = Properties.Resources.delete_24_shadow;
            this.cmdDeleteConnection.ImageOn = Properties.Resources.delete_plain_16;
            this.cmdDeleteConnection.Location = new Point(270, 0x4d);
            this.cmdDeleteConnection.Name = "cmdDeleteConnection";
            this.cmdDeleteConnection.RollBorderColor = Color.Transparent;
            this.cmdDeleteConnection.RollOverBackColor = Color.Transparent;
            this.cmdDeleteConnection.Size = new Size(0x7c, 0x10);
            this.cmdDeleteConnection.TabIndex = 1;
            this.cmdDeleteConnection.Tooltip = "";
            this.cmdDeleteConnection.Visible = false;
            this.cmdDeleteConnection.Click += new EventHandler(this.cmdDeleteConnection_Click);
            this.cmdEditConnection.BackColor = Color.Transparent;
            this.cmdEditConnection.BorderColor = Color.Transparent;
            this.cmdEditConnection.ButtonText = "Edit Connection";
            this.cmdEditConnection.ImageOff = Properties.Resources.edit_16_shadow;
            this.cmdEditConnection.ImageOn = Properties.Resources.edit_16_plain;
            this.cmdEditConnection.Location = new Point(270, 0x35);
            this.cmdEditConnection.Name = "cmdEditConnection";
            this.cmdEditConnection.RollBorderColor = Color.Transparent;
            this.cmdEditConnection.RollOverBackColor = Color.Transparent;
            this.cmdEditConnection.Size = new Size(0x7c, 0x10);
            this.cmdEditConnection.TabIndex = 1;
            this.cmdEditConnection.Tooltip = "";
            this.cmdEditConnection.Visible = false;
            this.cmdEditConnection.Click += new EventHandler(this.cmdEditConnection_Click);
            this.cmdNewConnection.BackColor = Color.Transparent;
            this.cmdNewConnection.BorderColor = Color.Transparent;
            this.cmdNewConnection.ButtonText = "New Connection";
            this.cmdNewConnection.ImageOff = Properties.Resources.add2_16_shadow;
            this.cmdNewConnection.ImageOn = Properties.Resources.add2_16_plain;
            this.cmdNewConnection.Location = new Point(270, 0x1b);
            this.cmdNewConnection.Name = "cmdNewConnection";
            this.cmdNewConnection.RollBorderColor = Color.Transparent;
            this.cmdNewConnection.RollOverBackColor = Color.Transparent;
            this.cmdNewConnection.Size = new Size(0x72, 0x10);
            this.cmdNewConnection.TabIndex = 1;
            this.cmdNewConnection.Tooltip = "";
            this.cmdNewConnection.Click += new EventHandler(this.cmdNewConnection_Click);
            this.lifeBeltImage1.BackColor = Color.Transparent;
            this.lifeBeltImage1.Image = (Image) resources.GetObject("lifeBeltImage1.Image");
            this.lifeBeltImage1.Location = new Point(12, 50);
            this.lifeBeltImage1.Name = "lifeBeltImage1";
            this.lifeBeltImage1.Size = new Size(0x10, 0x10);
            this.lifeBeltImage1.TabIndex = 2;
            this.lifeBeltImage1.Tooltip = "";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x22, 50);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x128, 0x1a);
            this.label1.TabIndex = 3;
            this.label1.Text = "You can connect your Omega system to different databases.\r\nUse this screen to configure the different connection settings.";
            this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdOK.Image = Properties.Resources.check_16_plain;
            this.cmdOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new Point(0xe8, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(0x58, 0x1c);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "   &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Image = Properties.Resources.delete_plain_16;
            this.cmdCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new Point(0x146, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(0x58, 0x1c);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "   &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            base.AcceptButton = this.cmdOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.cmdCancel;
            base.ClientSize = new Size(0x1aa, 300);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmChangeSettings";
            this.Text = "Configure or select a database";
            base.screenPanel1.ResumeLayout(false);
            base.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    #endregion
    }
}
