/*
 * Home screen of the accounts module. It has a header with the registered organisation name and a
 * panel that holds either the setup checklist or the launch pad. The constructor picks the page
 * from the accountsSetupComplete database setting. Afterwards, module signals swap the page, so
 * the setup flow can switch the screen without a new Home.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using apc = Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Tools;
namespace Renlabex.Omega.Accounts.Home
{
	using static Renlabex.Omega.Core.Managers;
    public class Home : OmegaAccountsLibrary.Controls.AccountsBase
    {
        #region Replaceable Code
        private Label label1;
        private Panel panel1;
        private System.ComponentModel.IContainer components = null;

        public Home()
        {
            InitializeComponent();
            // Shows "Registered to: " followed by the RegTo setting, with "" passed as the default
            // when it is read.
            lblOrganisation.Text = "Registered to: " + SettingManager.ReturnDbSetting("RegTo","");
            
            // Work out wether this organisation has been setup or not
            string accountsSetupComplete = SettingManager.ReturnDbSetting("accountsSetupComplete" , "False");

            // If its not already setup
            if (accountsSetupComplete == "False")
            {
                // Go to initial setup screen
                StarterChecklist page = new StarterChecklist();
                page.Dock = DockStyle.Fill;
                pnlAccounts.Controls.Add(page);
                // The signal is raised before this instance subscribes below, so only other
                // listeners receive it; this Home already shows the checklist.
                ModuleManager.Signal("AccountsNotSetup", null);
            }
            else
            {
                // Otherwise stay at the launch pad
                LaunchPad page = new LaunchPad();
                // Reached for any setting value other than the exact text "False", including
                // "false" or an empty string.
                page.Dock = DockStyle.Fill;
                pnlAccounts.Controls.Add(page); 
            }

            // The handler is attached to a static event and is detached in Dispose, so the
            // event does not keep this control reachable after disposal.
            ModuleManager.Signalled += new Core.Interfaces.ModuleSignalEventHandler(ModuleManager_Signalled);
        }

        /// <summary>
        /// Constant help topic identifier for this screen.
        /// </summary>
        public string TopicID
        {
            get { return "The_Home_Screen"; }
        }

        /// <summary>
        /// Returns null for every signal; codes other than the two handled below are ignored.
        /// </summary>
        private object ModuleManager_Signalled(string SignalCode, object SignalData)
        {
            if (SignalCode == "AccountsNotSetup")
            {
                 StarterChecklist page = new StarterChecklist();
                 page.Dock = DockStyle.Fill;
                 // The current page is removed first, so the panel holds one fill-docked page at a
                 // time.
                 pnlAccounts.Controls.Clear();
                 pnlAccounts.Controls.Add(page); 
            }
            if (SignalCode == "AccountsSetup")
            {
                // Otherwise stay at the launch pad
                LaunchPad page = new LaunchPad();
                page.Dock = DockStyle.Fill;
                pnlAccounts.Controls.Clear();
                pnlAccounts.Controls.Add(page); 
            }
            return null;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate instance removes the handler because delegates compare equal by
                // target and method.
                ModuleManager.Signalled -= new Core.Interfaces.ModuleSignalEventHandler(ModuleManager_Signalled);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlAccounts = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.lblOrganisation = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlAccounts.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 20.25F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(74, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(225, 35);
            this.label1.TabIndex = 0;
            this.label1.Text = "Omega Accounts";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(825, 535);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DimGray;
            this.panel2.Controls.Add(this.pnlAccounts);
            this.panel2.Controls.Add(this.lblOrganisation);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.ForeColor = System.Drawing.Color.White;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(825, 535);
            this.panel2.TabIndex = 3;
            // 
            // pnlAccounts
            // 
            this.pnlAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAccounts.AutoScroll = true;
            this.pnlAccounts.Controls.Add(this.label4);
            this.pnlAccounts.Location = new System.Drawing.Point(14, 68);
            this.pnlAccounts.Name = "pnlAccounts";
            this.pnlAccounts.Size = new System.Drawing.Size(798, 457);
            this.pnlAccounts.TabIndex = 27;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.label4.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label4.Location = new System.Drawing.Point(0, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 18);
            this.label4.TabIndex = 2;
            // 
            // lblOrganisation
            // 
            this.lblOrganisation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrganisation.AutoSize = true;
            this.lblOrganisation.ForeColor = System.Drawing.Color.White;
            this.lblOrganisation.Location = new System.Drawing.Point(530, 22);
            this.lblOrganisation.Name = "lblOrganisation";
            this.lblOrganisation.Size = new System.Drawing.Size(205, 13);
            this.lblOrganisation.TabIndex = 26;
            this.lblOrganisation.Text = "Registered to: Example Organisation";
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel4.Location = new System.Drawing.Point(18, 53);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(775, 2);
            this.panel4.TabIndex = 21;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Trebuchet MS", 15.75F);
            this.label13.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label13.Location = new System.Drawing.Point(13, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(278, 27);
            this.label13.TabIndex = 17;
            this.label13.Text = "Welcome to Omega Accounts";
            // 
            // Home
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "Home";
            this.Size = new System.Drawing.Size(825, 535);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlAccounts.ResumeLayout(false);
            this.pnlAccounts.PerformLayout();
            this.ResumeLayout(false);

        }
        private Panel panel2;
        private Label label4;
        private Label label13;
        private Panel panel4;
        private Label lblOrganisation;
        private Panel pnlAccounts;
        #endregion
    }
}
