using Renlabex.Omega.Pastoral;

namespace Renlabex.Omega {
	public class frmPastoral : System.Windows.Forms.Form {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPastoral() {
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPastoral));
            this.pnlScreen = new Renlabex.Omega.Controls.MenuScreenPanel();
            this.largeMenuItem2 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.largeMenuItem3 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.largeMenuItem4 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.largeMenuItem5 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.largeMenuItem6 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.largeMenuItem7 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.pnlScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlScreen.Controls.Add(this.largeMenuItem2);
            this.pnlScreen.Controls.Add(this.largeMenuItem3);
            this.pnlScreen.Controls.Add(this.largeMenuItem4);
            this.pnlScreen.Controls.Add(this.largeMenuItem5);
            this.pnlScreen.Controls.Add(this.largeMenuItem6);
            this.pnlScreen.Controls.Add(this.largeMenuItem7);
            this.pnlScreen.HelpTopic = "Pastoral";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.sun_and_cloud_shadow_24;
            this.pnlScreen.Location = new System.Drawing.Point(8, 8);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Pastoral Schedules and Visits";
            this.pnlScreen.SecurityCode = "";
            this.pnlScreen.Size = new System.Drawing.Size(720, 690);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 0;
            // 
            // largeMenuItem2
            // 
            this.largeMenuItem2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.largeMenuItem2.BackColor = System.Drawing.Color.White;
            this.largeMenuItem2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem2.Description = "Search for people and record a visit for them.";
            this.largeMenuItem2.ImageOffset = 30;
            this.largeMenuItem2.LargeIcon = global::Renlabex.Omega.Properties.Resources.users1;
            this.largeMenuItem2.Location = new System.Drawing.Point(22, 61);
            this.largeMenuItem2.Name = "largeMenuItem2";
            this.largeMenuItem2.ScreenName = "";
            this.largeMenuItem2.SecurityCode = "Pastoral\\Recording";
            this.largeMenuItem2.Size = new System.Drawing.Size(595, 91);
            this.largeMenuItem2.TabIndex = 26;
            this.largeMenuItem2.Title = "Record a single visit";
            this.largeMenuItem2.Click += new System.EventHandler(this.largeMenuItem2_Click);
            // 
            // largeMenuItem3
            // 
            this.largeMenuItem3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.largeMenuItem3.BackColor = System.Drawing.Color.White;
            this.largeMenuItem3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem3.Description = "Search for people by district and record a visit for them.";
            this.largeMenuItem3.ImageOffset = 30;
            this.largeMenuItem3.LargeIcon = global::Renlabex.Omega.Properties.Resources.colors_plain_128;
            this.largeMenuItem3.Location = new System.Drawing.Point(22, 158);
            this.largeMenuItem3.Name = "largeMenuItem3";
            this.largeMenuItem3.ScreenName = "";
            this.largeMenuItem3.SecurityCode = "Pastoral\\Recording";
            this.largeMenuItem3.Size = new System.Drawing.Size(595, 91);
            this.largeMenuItem3.TabIndex = 27;
            this.largeMenuItem3.Title = "Record a visit by district";
            this.largeMenuItem3.Click += new System.EventHandler(this.largeMenuItem3_Click);
            // 
            // largeMenuItem4
            // 
            this.largeMenuItem4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.largeMenuItem4.BackColor = System.Drawing.Color.White;
            this.largeMenuItem4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem4.Description = "Search for people by pastoral type and record a visit for them";
            this.largeMenuItem4.ImageOffset = 30;
            this.largeMenuItem4.LargeIcon = global::Renlabex.Omega.Properties.Resources.sun_and_cloud_plain_128;
            this.largeMenuItem4.Location = new System.Drawing.Point(22, 255);
            this.largeMenuItem4.Name = "largeMenuItem4";
            this.largeMenuItem4.ScreenName = "";
            this.largeMenuItem4.SecurityCode = "Pastoral\\Recording";
            this.largeMenuItem4.Size = new System.Drawing.Size(595, 91);
            this.largeMenuItem4.TabIndex = 28;
            this.largeMenuItem4.Title = "Record a visit by type";
            this.largeMenuItem4.Click += new System.EventHandler(this.largeMenuItem4_Click);
            // 
            // largeMenuItem5
            // 
            this.largeMenuItem5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.largeMenuItem5.BackColor = System.Drawing.Color.White;
            this.largeMenuItem5.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem5.Description = "Maintain the hospital list.";
            this.largeMenuItem5.ImageOffset = 30;
            this.largeMenuItem5.LargeIcon = global::Renlabex.Omega.Properties.Resources.hospital;
            this.largeMenuItem5.Location = new System.Drawing.Point(22, 352);
            this.largeMenuItem5.Name = "largeMenuItem5";
            this.largeMenuItem5.ScreenName = "HospitalPeople";
            this.largeMenuItem5.SecurityCode = "";
            this.largeMenuItem5.Size = new System.Drawing.Size(595, 91);
            this.largeMenuItem5.TabIndex = 29;
            this.largeMenuItem5.Title = "Hospital List";
            this.largeMenuItem5.Click += new System.EventHandler(this.largeMenuItem5_Click);
            // 
            // largeMenuItem6
            // 
            this.largeMenuItem6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.largeMenuItem6.BackColor = System.Drawing.Color.White;
            this.largeMenuItem6.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem6.Description = "Setup the pastoral staff and manage their schedules";
            this.largeMenuItem6.ImageOffset = 30;
            this.largeMenuItem6.LargeIcon = ((System.Drawing.Image)(resources.GetObject("largeMenuItem6.LargeIcon")));
            this.largeMenuItem6.Location = new System.Drawing.Point(22, 449);
            this.largeMenuItem6.Name = "largeMenuItem6";
            this.largeMenuItem6.ScreenName = "PastoralSchedules";
            this.largeMenuItem6.SecurityCode = "";
            this.largeMenuItem6.Size = new System.Drawing.Size(595, 91);
            this.largeMenuItem6.TabIndex = 30;
            this.largeMenuItem6.Title = "Staff & Schedules";
            // 
            // largeMenuItem7
            // 
            this.largeMenuItem7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.largeMenuItem7.BackColor = System.Drawing.Color.White;
            this.largeMenuItem7.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem7.Description = "Review and edit the pastoral type of each person.";
            this.largeMenuItem7.ImageOffset = 30;
            this.largeMenuItem7.LargeIcon = global::Renlabex.Omega.Properties.Resources.user1_refresh;
            this.largeMenuItem7.Location = new System.Drawing.Point(22, 546);
            this.largeMenuItem7.Name = "largeMenuItem7";
            this.largeMenuItem7.ScreenName = "ConfigurePersonType";
            this.largeMenuItem7.SecurityCode = "";
            this.largeMenuItem7.Size = new System.Drawing.Size(595, 91);
            this.largeMenuItem7.TabIndex = 31;
            this.largeMenuItem7.Title = "Configure Pastoral Type Allocations in Batch";
            this.largeMenuItem7.Click += new System.EventHandler(this.largeMenuItem7_Click);
            // 
            // frmPastoral
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(744, 710);
            this.Controls.Add(this.pnlScreen);
            this.Name = "frmPastoral";
            this.Text = "frm";
            this.pnlScreen.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void largeMenuItem2_Click(object sender, System.EventArgs e) {	
			RecordPastoralVisitWizard frm = new RecordPastoralVisitWizard("");
			frm.ShowDialog();
		}

		private void largeMenuItem1_Click(object sender, System.EventArgs e) {
			frmSelectStaff frm = new frmSelectStaff();
			frm.ShowDialog();
		}

		private void largeMenuItem3_Click(object sender, System.EventArgs e) {
			frmDistrictVisits frm = new frmDistrictVisits();
			frm.ShowDialog();
		}

		private void largeMenuItem4_Click(object sender, System.EventArgs e) {
			frmTypeVisit frm = new frmTypeVisit();
			frm.ShowDialog();
		}

		private void largeMenuItem5_Click(object sender, System.EventArgs e) {
			
		}

        private void largeMenuItem7_Click(object sender, System.EventArgs e) {
        }

        public Renlabex.Omega.Controls.MenuScreenPanel pnlScreen;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem2;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem3;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem4;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem5;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem6;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem7;
	
    }
}
