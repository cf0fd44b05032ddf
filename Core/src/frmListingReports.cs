/*
 * Dialog for choosing an organisation listing report: Membership or Leadership as the type, and
 * Brief or Detailed as the level of detail. The constructor keeps the involvement id given by the
 * caller. Checking Leadership turns off the detail group. Cancel closes the dialog with
 * DialogResult.Cancel.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


#endregion

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmListingReports.
	/// </summary>
	public class frmListingReports : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbMembership;
		private System.Windows.Forms.RadioButton rbLeadership;
		private System.Windows.Forms.RadioButton rbDetailed;
		private System.Windows.Forms.RadioButton rbBrief;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.GroupBox gbDetail;

		/// <summary>
		/// Starts empty and is replaced by the constructor argument before the dialog is shown.
		/// </summary>
		private string involvementId = "";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The involvement id is kept for the report this dialog chooses. Membership and Brief
		/// start checked.
		/// </summary>
		public frmListingReports(string involvementId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.involvementId = involvementId;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListingReports));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbLeadership = new System.Windows.Forms.RadioButton();
			this.rbMembership = new System.Windows.Forms.RadioButton();
			this.gbDetail = new System.Windows.Forms.GroupBox();
			this.rbDetailed = new System.Windows.Forms.RadioButton();
			this.rbBrief = new System.Windows.Forms.RadioButton();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.gbDetail.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbLeadership);
			this.groupBox1.Controls.Add(this.rbMembership);
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(160, 96);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Report Type";
			// 
			// rbLeadership
			// 
			this.rbLeadership.Location = new System.Drawing.Point(16, 56);
			this.rbLeadership.Name = "rbLeadership";
			this.rbLeadership.Size = new System.Drawing.Size(104, 24);
			this.rbLeadership.TabIndex = 2;
			this.rbLeadership.Text = "Leadership";
			this.rbLeadership.CheckedChanged += new System.EventHandler(this.rbLeadership_CheckedChanged);
			// 
			// rbMembership
			// 
			this.rbMembership.Checked = true;
			this.rbMembership.Location = new System.Drawing.Point(16, 24);
			this.rbMembership.Name = "rbMembership";
			this.rbMembership.Size = new System.Drawing.Size(104, 24);
			this.rbMembership.TabIndex = 1;
			this.rbMembership.TabStop = true;
			this.rbMembership.Text = "Membership";
			// 
			// gbDetail
			// 
			this.gbDetail.Controls.Add(this.rbDetailed);
			this.gbDetail.Controls.Add(this.rbBrief);
			this.gbDetail.Location = new System.Drawing.Point(184, 16);
			this.gbDetail.Name = "gbDetail";
			this.gbDetail.Size = new System.Drawing.Size(185, 96);
			this.gbDetail.TabIndex = 1;
			this.gbDetail.TabStop = false;
			this.gbDetail.Text = "Report Detail";
			// 
			// rbDetailed
			// 
			this.rbDetailed.Location = new System.Drawing.Point(16, 56);
			this.rbDetailed.Name = "rbDetailed";
			this.rbDetailed.Size = new System.Drawing.Size(104, 24);
			this.rbDetailed.TabIndex = 2;
			this.rbDetailed.Text = "Detailed";
			// 
			// rbBrief
			// 
			this.rbBrief.Checked = true;
			this.rbBrief.Location = new System.Drawing.Point(16, 24);
			this.rbBrief.Name = "rbBrief";
			this.rbBrief.Size = new System.Drawing.Size(104, 24);
			this.rbBrief.TabIndex = 1;
			this.rbBrief.TabStop = true;
			this.rbBrief.Text = "Brief";
			// 
			// cmdOK
			// 
			this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(184, 121);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(88, 28);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = " OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(281, 121);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 28);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "  Cancel";
			// 
			// frmListingReports
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(386, 157);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.gbDetail);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmListingReports";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Organisation Listing Reports";
			this.groupBox1.ResumeLayout(false);
			this.gbDetail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOK_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Brief or detailed applies only to membership reports. This fires when Leadership is
		/// checked or unchecked, so picking Membership again re-enables the detail group.
		/// </summary>
		private void rbLeadership_CheckedChanged(object sender, System.EventArgs e)
		{
			// Membership is the only other radio button in groupBox1, so the detail group is
			// enabled exactly when Membership is checked. With the designer defaults (Membership
			// checked), it starts enabled.
			gbDetail.Enabled = !rbLeadership.Checked;
		}


	}
}
