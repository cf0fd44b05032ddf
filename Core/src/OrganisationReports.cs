/*
 * Shows a dialog where the user picks an enrolments or a consents report for organisations. OK
 * opens the chosen report as a modal dialog and then closes this form; Close or Escape closes it
 * without running anything, and Enter triggers OK.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

#endregion Using Directives

namespace Renlabex.Omega
{
	/// <summary>
	/// Lets the user choose which organisation report to run
	/// </summary>
	public class OrganisationReports : Renlabex.Omega.Controls.OmegaBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private RadioButton rbConsents;
		private RadioButton rbEnrolments;
		private System.ComponentModel.IContainer components = null;
		#region constructor and destructor

		public OrganisationReports()
		{
			InitializeComponent();
		}

		#endregion

		#region private methods

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
				this.Close();
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			OrganisationEnrolmentsReport organisationEnrolmentReport;
			OrganisationsConsentsReportcs organiationConsentsReport;

			organisationEnrolmentReport = new OrganisationEnrolmentsReport();
			// Both report forms are built before the check, so the unselected one is created but
			// not shown.
			organiationConsentsReport = new OrganisationsConsentsReportcs();

			// Both radio buttons sit in groupBoxArea1, so checking one clears the other;
			// enrolments starts checked.
			if (rbEnrolments.Checked)
				organisationEnrolmentReport.ShowDialog();
			if (rbConsents.Checked)
				organiationConsentsReport.ShowDialog();

			// ShowDialog blocks, so this form closes only after the report dialog is dismissed.
			this.Close();

		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.rbConsents = new System.Windows.Forms.RadioButton();
			this.rbEnrolments = new System.Windows.Forms.RadioButton();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.groupBoxArea1);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.ScreenName = "Organisation Reports";
			this.screenPanel1.Size = new System.Drawing.Size(452, 216);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdOk);
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 216);
			this.pnlButtonBar.Size = new System.Drawing.Size(452, 44);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 49);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(435, 31);
			this.label1.TabIndex = 0;
			this.label1.Text = "You can choose to run reports on enrolments of an organisation or on consents. Alt" +
	"hough similar data is available through both, each one has specific options.";
			// 
			// cmdOk
			// 
			this.cmdOk.BackColor = System.Drawing.Color.Transparent;
			this.cmdOk.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOk.Location = new System.Drawing.Point(246, 10);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(94, 28);
			this.cmdOk.TabIndex = 14;
			this.cmdOk.Text = "  &OK";
			this.cmdOk.UseVisualStyleBackColor = false;
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.BackColor = System.Drawing.Color.Transparent;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(346, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(94, 28);
			this.cmdCancel.TabIndex = 13;
			this.cmdCancel.Text = "  &Close";
			this.cmdCancel.UseVisualStyleBackColor = false;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.pictureBox2);
			this.groupBoxArea1.Controls.Add(this.pictureBox1);
			this.groupBoxArea1.Controls.Add(this.rbConsents);
			this.groupBoxArea1.Controls.Add(this.rbEnrolments);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(18, 88);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(422, 118);
			this.groupBoxArea1.TabIndex = 1;
			this.groupBoxArea1.Title = "Select which report to run";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::Renlabex.Omega.Properties.Resources.users_family_32;
			this.pictureBox2.Location = new System.Drawing.Point(17, 35);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(34, 34);
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Renlabex.Omega.Properties.Resources.user1_preferences_32_plain;
			this.pictureBox1.Location = new System.Drawing.Point(17, 71);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(34, 32);
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// rbConsents
			// 
			this.rbConsents.AutoSize = true;
			this.rbConsents.Location = new System.Drawing.Point(70, 77);
			this.rbConsents.Name = "rbConsents";
			this.rbConsents.Size = new System.Drawing.Size(130, 17);
			this.rbConsents.TabIndex = 6;
			this.rbConsents.Text = "Run a consents report";
			this.rbConsents.UseVisualStyleBackColor = true;
			// 
			// rbEnrolments
			// 
			this.rbEnrolments.AutoSize = true;
			this.rbEnrolments.Checked = true;
			this.rbEnrolments.Location = new System.Drawing.Point(70, 46);
			this.rbEnrolments.Name = "rbEnrolments";
			this.rbEnrolments.Size = new System.Drawing.Size(139, 17);
			this.rbEnrolments.TabIndex = 5;
			this.rbEnrolments.TabStop = true;
			this.rbEnrolments.Text = "Run an enrolment report";
			this.rbEnrolments.UseVisualStyleBackColor = true;
			// 
			// OrganisationReports
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(452, 260);
			this.Name = "OrganisationReports";
			this.Text = "Organisation Reports";
			this.screenPanel1.ResumeLayout(false);
			this.pnlButtonBar.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
