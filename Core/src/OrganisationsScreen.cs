/*
 * Builds the Organisations menu form: a MenuScreenPanel holding five LargeMenuItem entries, all
 * set up in InitializeComponent, which the constructor calls. Four entries carry a target
 * ScreenName; the fifth runs a privilege check on click and, if it passes, opens the organisation
 * reports as a modal dialog.
 */
using System;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Properties;


namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Items 1 to 4 name a target screen in ScreenName; item 5 has none and opens its reports from
	/// its click handler.
	/// </summary>
	public class OrganisationsScreen : Form
	{
		#region Fields

			public MenuScreenPanel pnlScreen;
			private LargeMenuItem largeMenuItem3;
			private LargeMenuItem largeMenuItem4;
			private LargeMenuItem largeMenuItem2;
			private LargeMenuItem largeMenuItem1;
			private LargeMenuItem largeMenuItem5;
			/// <summary>
			/// Never assigned in this class, so it stays null and Dispose skips it.
			/// </summary>
			private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructor

			public OrganisationsScreen()
			{
				InitializeComponent();
			}

		#endregion

		#region Control Event Handlers

			private void largeMenuItem5_Click(object sender, EventArgs e)
			{
				// Only the result code "1000" opens the reports; any other code shows the warning.
				// The privilege string matches largeMenuItem5's SecurityCode, so change both
				// together.
				if(Renlabex.Omega.Core.Managers.SecurityManager.TestPrivilege("Organisations\\View", CurrentUser, 0).Code!="1000")
					MessageBox.Show("Sorry you don't have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					OrganisationReports organisationsReport=new OrganisationReports();
					// ShowDialog blocks until the reports form closes.
					organisationsReport.ShowDialog();
				}
			}

		#endregion

		#region Designer

			protected override void Dispose(bool disposing)
			{
				if(disposing && components!=null)
					components.Dispose();
				base.Dispose(disposing);
			}

			/// <summary>
			/// Items sit 97 pixels apart vertically (57, 154, 251, 348, 445) and are 91 pixels
			/// high, which leaves a 6-pixel gap between them; layout stays suspended until every
			/// item is placed.
			/// </summary>
			private void InitializeComponent()
			{
				this.pnlScreen=new MenuScreenPanel();
				this.largeMenuItem5=new LargeMenuItem();
				this.largeMenuItem3=new LargeMenuItem();
				this.largeMenuItem4=new LargeMenuItem();
				this.largeMenuItem2=new LargeMenuItem();
				this.largeMenuItem1=new LargeMenuItem();
				this.pnlScreen.SuspendLayout();
				this.SuspendLayout();
				// 
				// pnlScreen
				// 
				this.pnlScreen.Anchor=((AnchorStyles)((((AnchorStyles.Top|AnchorStyles.Bottom)|AnchorStyles.Left)|AnchorStyles.Right)));
				this.pnlScreen.BackColor=System.Drawing.Color.WhiteSmoke;
				this.pnlScreen.BorderStyle=BorderStyle.FixedSingle;
				this.pnlScreen.Controls.Add(this.largeMenuItem5);
				this.pnlScreen.Controls.Add(this.largeMenuItem3);
				this.pnlScreen.Controls.Add(this.largeMenuItem4);
				this.pnlScreen.Controls.Add(this.largeMenuItem2);
				this.pnlScreen.Controls.Add(this.largeMenuItem1);
				this.pnlScreen.HelpTopic="Organisations";
				this.pnlScreen.Icon=Resources.user1_preferences_shadow_24;
				this.pnlScreen.Location=new System.Drawing.Point(12, 13);
				this.pnlScreen.Name="pnlScreen";
				this.pnlScreen.ScreenName="Organisations";
				this.pnlScreen.SecurityCode="";
				this.pnlScreen.Size=new System.Drawing.Size(742, 554);
				this.pnlScreen.SplitPanelBorders=false;
				this.pnlScreen.TabIndex=1;
				// 
				// largeMenuItem5
				// 
				this.largeMenuItem5.Anchor=((AnchorStyles)(((AnchorStyles.Top|AnchorStyles.Left)|AnchorStyles.Right)));
				this.largeMenuItem5.BackColor=System.Drawing.Color.White;
				this.largeMenuItem5.Cursor=Cursors.Arrow;
				this.largeMenuItem5.Description="View reports on leaders and members  of organisations, including consents (for members) and child protection / police checks (leaders)";
				this.largeMenuItem5.ImageOffset=30;
				this.largeMenuItem5.LargeIcon=Resources.users_family;
				this.largeMenuItem5.Location=new System.Drawing.Point(32, 445);
				this.largeMenuItem5.Name="largeMenuItem5";
				this.largeMenuItem5.ScreenName="";
				this.largeMenuItem5.SecurityCode="Organisations\\View";
				this.largeMenuItem5.Size=new System.Drawing.Size(595, 91);
				this.largeMenuItem5.TabIndex=28;
				this.largeMenuItem5.Title="Organisation Reports";
				this.largeMenuItem5.Click+=new EventHandler(this.largeMenuItem5_Click);
				// 
				// largeMenuItem3
				// 
				this.largeMenuItem3.Anchor=((AnchorStyles)(((AnchorStyles.Top|AnchorStyles.Left)|AnchorStyles.Right)));
				this.largeMenuItem3.BackColor=System.Drawing.Color.White;
				this.largeMenuItem3.Cursor=Cursors.Arrow;
				this.largeMenuItem3.Description="Register person's consent per item and setup consent items.";
				this.largeMenuItem3.ImageOffset=30;
				this.largeMenuItem3.LargeIcon=Resources.noteOK_128_plain;
				this.largeMenuItem3.Location=new System.Drawing.Point(32, 348);
				this.largeMenuItem3.Name="largeMenuItem3";
				this.largeMenuItem3.ScreenName="OrganisationConsents";
				this.largeMenuItem3.SecurityCode="";
				this.largeMenuItem3.Size=new System.Drawing.Size(595, 91);
				this.largeMenuItem3.TabIndex=27;
				this.largeMenuItem3.Title="Organisation Consents";
				// 
				// largeMenuItem4
				// 
				this.largeMenuItem4.Anchor=((AnchorStyles)(((AnchorStyles.Top|AnchorStyles.Left)|AnchorStyles.Right)));
				this.largeMenuItem4.BackColor=System.Drawing.Color.White;
				this.largeMenuItem4.Cursor=Cursors.Arrow;
				this.largeMenuItem4.Description="Choose a person and select the organisations you want to enrol them into";
				this.largeMenuItem4.ImageOffset=30;
				this.largeMenuItem4.LargeIcon=Resources.user1_refresh;
				this.largeMenuItem4.Location=new System.Drawing.Point(32, 251);
				this.largeMenuItem4.Name="largeMenuItem4";
				this.largeMenuItem4.ScreenName="EnrolmentsByPersonScreen";
				this.largeMenuItem4.SecurityCode="";
				this.largeMenuItem4.Size=new System.Drawing.Size(595, 91);
				this.largeMenuItem4.TabIndex=15;
				this.largeMenuItem4.Title="Enrolment by Person";
				// 
				// largeMenuItem2
				// 
				this.largeMenuItem2.Anchor=((AnchorStyles)(((AnchorStyles.Top|AnchorStyles.Left)|AnchorStyles.Right)));
				this.largeMenuItem2.BackColor=System.Drawing.Color.White;
				this.largeMenuItem2.Cursor=Cursors.Arrow;
				this.largeMenuItem2.Description="Select an organisation and enrol or re-enrol people as members or leaders";
				this.largeMenuItem2.ImageOffset=30;
				this.largeMenuItem2.LargeIcon=Resources.users_into;
				this.largeMenuItem2.Location=new System.Drawing.Point(32, 154);
				this.largeMenuItem2.Name="largeMenuItem2";
				this.largeMenuItem2.ScreenName="EnrolmentsScreen";
				this.largeMenuItem2.SecurityCode="";
				this.largeMenuItem2.Size=new System.Drawing.Size(595, 91);
				this.largeMenuItem2.TabIndex=10;
				this.largeMenuItem2.Title="Enrolment by Organisation";
				// 
				// largeMenuItem1
				// 
				this.largeMenuItem1.Anchor=((AnchorStyles)(((AnchorStyles.Top|AnchorStyles.Left)|AnchorStyles.Right)));
				this.largeMenuItem1.BackColor=System.Drawing.Color.White;
				this.largeMenuItem1.Cursor=Cursors.Arrow;
				this.largeMenuItem1.Description="View the organisations you have set up, or add new organisations";
				this.largeMenuItem1.ImageOffset=30;
				this.largeMenuItem1.LargeIcon=Resources.usersPref_128_Plain;
				this.largeMenuItem1.Location=new System.Drawing.Point(32, 57);
				this.largeMenuItem1.Name="largeMenuItem1";
				this.largeMenuItem1.ScreenName="OrganisationsList";
				this.largeMenuItem1.SecurityCode="";
				this.largeMenuItem1.Size=new System.Drawing.Size(595, 91);
				this.largeMenuItem1.TabIndex=5;
				this.largeMenuItem1.Title="Organisations Setup";
				// 
				// OrganisationsScreen
				// 
				this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode=AutoScaleMode.Font;
				this.ClientSize=new System.Drawing.Size(866, 579);
				this.Controls.Add(this.pnlScreen);
				this.Name="OrganisationsScreen";
				this.Text="OrganisationsScreen";
				this.pnlScreen.ResumeLayout(false);
				this.ResumeLayout(false);
			}

		#endregion
    }
}
