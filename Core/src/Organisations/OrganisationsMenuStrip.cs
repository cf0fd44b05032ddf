/*
 * Builds a context menu of five organisation items and exposes it through MenuStrip, using the
 * form only as the owner of the strip and its Click handlers. Four items open named screens
 * through ModuleManager.LaunchScreen and cast the returned object to the expected form type. The
 * reports item first asks SecurityManager about the "Organisations\View" privilege and opens its
 * dialog modally only when that check passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Organisations
{
	using static Renlabex.Omega.Core.Managers;
    public class OrganisationsMenuStrip : Form
    {
        #region Construction

        /// <summary>
        /// InitializeComponent creates the strip and wires every item's Click handler, so MenuStrip
        /// returns a populated strip as soon as construction finishes.
        /// </summary>
        public OrganisationsMenuStrip()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // This also disposes contextMenuStrip1, which was created inside components, so
            // MenuStrip is unusable afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Stays null until InitializeComponent assigns it, which is why Dispose checks for null
        /// before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		#region Display Methods

		#region Menu Items

		private void listingReportsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string requiredPrivilege = "Organisations\\View";
			// Only the result code "1000" lets the user through; any other code shows the message
			// and returns before the reports dialog is created.
			if (Renlabex.Omega.Core.Managers.SecurityManager.TestPrivilege(requiredPrivilege, CurrentUser, 0).Code != "1000")
			{
                MessageBox.Show("Sorry you don't have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            OrganisationReports or = new OrganisationReports();
			// ShowDialog blocks until the reports form closes, unlike the other items, which open
			// through ModuleManager.LaunchScreen.
			or.ShowDialog();
		}

        private void consentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the launched screen is of another type.
            OrganisationConsents consents = (OrganisationConsents)ModuleManager.LaunchScreen("OrganisationConsents");
        }

        private void organisationsSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// The screen name passed to LaunchScreen is not the class name: "OrganisationsList" is
			// expected to come back as frmInvolvements, and any other type throws at the cast.
			frmInvolvements involvements = (frmInvolvements)ModuleManager.LaunchScreen("OrganisationsList");
        }

        private void enrolmentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
			frmRenewEnrollment renew = (frmRenewEnrollment)ModuleManager.LaunchScreen("EnrolmentsScreen");
        }

        private void enrolmentsByPersonToolStripMenuItem_Click(object sender, EventArgs e)
        {
			frmEnrolmentsByPerson enrollments = (frmEnrolmentsByPerson)ModuleManager.LaunchScreen("EnrolmentsByPersonScreen");
        }

		/// <summary>
		/// Callers get the strip built in InitializeComponent; its items' Click handlers run on
		/// this form, so the form must outlive the strip's use.
		/// </summary>
		public ContextMenuStrip MenuStrip
		{
			get
			{
				return this.contextMenuStrip1;
			}
		}

		#endregion

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.organisationsSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enrolmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enrolmentsByPersonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.consentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listingReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// contextMenuStrip1
			//
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.organisationsSetupToolStripMenuItem,
            this.enrolmentsToolStripMenuItem,
            this.enrolmentsByPersonToolStripMenuItem,
            this.consentsToolStripMenuItem,
            this.listingReportsToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(217, 136);
			//
			// organisationsSetupToolStripMenuItem
			//
			this.organisationsSetupToolStripMenuItem.Image = global::Renlabex.Omega.Properties.Resources.index_edit_24_plain;
			this.organisationsSetupToolStripMenuItem.Name = "organisationsSetupToolStripMenuItem";
			this.organisationsSetupToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.organisationsSetupToolStripMenuItem.Text = "Organisations Setup";
			this.organisationsSetupToolStripMenuItem.Click += new System.EventHandler(this.organisationsSetupToolStripMenuItem_Click);
			//
			// enrolmentsToolStripMenuItem
			//
			this.enrolmentsToolStripMenuItem.Image = global::Renlabex.Omega.Properties.Resources.users_into_16_plain;
			this.enrolmentsToolStripMenuItem.Name = "enrolmentsToolStripMenuItem";
			this.enrolmentsToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.enrolmentsToolStripMenuItem.Text = "Enrolment by Organisation";
			this.enrolmentsToolStripMenuItem.Click += new System.EventHandler(this.enrolmentsToolStripMenuItem_Click);
			//
			// enrolmentsByPersonToolStripMenuItem
			//
			this.enrolmentsByPersonToolStripMenuItem.Image = global::Renlabex.Omega.Properties.Resources.user1_refresh_plain_16;
			this.enrolmentsByPersonToolStripMenuItem.Name = "enrolmentsByPersonToolStripMenuItem";
			this.enrolmentsByPersonToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.enrolmentsByPersonToolStripMenuItem.Text = "Enrolment by Person";
			this.enrolmentsByPersonToolStripMenuItem.Click += new System.EventHandler(this.enrolmentsByPersonToolStripMenuItem_Click);
			//
			// consentsToolStripMenuItem
			//
			this.consentsToolStripMenuItem.Image = global::Renlabex.Omega.Properties.Resources.user1_preferences_shadow_24;
			this.consentsToolStripMenuItem.Name = "consentsToolStripMenuItem";
			this.consentsToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.consentsToolStripMenuItem.Text = "Organisation Consents";
			this.consentsToolStripMenuItem.Click += new System.EventHandler(this.consentsToolStripMenuItem_Click);
			//
			// listingReportsToolStripMenuItem
			//
			this.listingReportsToolStripMenuItem.Image = global::Renlabex.Omega.Properties.Resources.involvements_shadow_24;
			this.listingReportsToolStripMenuItem.Name = "listingReportsToolStripMenuItem";
			this.listingReportsToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.listingReportsToolStripMenuItem.Text = "Organisation Reports";
			this.listingReportsToolStripMenuItem.Click += new System.EventHandler(this.listingReportsToolStripMenuItem_Click);
			//
			// OrganisationsMenuStrip
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(809, 536);
			this.Name = "OrganisationsMenuStrip";
			this.Text = "OrganisationsMenuStrip";
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Assigned only in InitializeComponent; the menu shows items in the AddRange order there,
		/// not in this declaration order, so Organisation Reports appears last.
		/// </summary>
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem organisationsSetupToolStripMenuItem;
		private ToolStripMenuItem enrolmentsToolStripMenuItem;
		private ToolStripMenuItem consentsToolStripMenuItem;
		private ToolStripMenuItem listingReportsToolStripMenuItem;
        private ToolStripMenuItem enrolmentsByPersonToolStripMenuItem;
	}
}
