/*
 * Shows the communion menu: a MenuScreenPanel holding two LargeMenuItem entries, one for recording
 * attendance and one for printing tokens. The attendance item carries a ScreenName while the token
 * item has none. Only the token item has a Click handler, which opens the CommunionLabels form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	/// <summary>
	/// Summary description for frmCommunion.
	/// </summary>
	public class frmCommunion : System.Windows.Forms.Form
	{
        /// <summary>
        /// Public, so code outside the form can reach the panel.
        /// </summary>
        public Renlabex.Omega.Controls.MenuScreenPanel pnlScreen;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem1;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem2;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCommunion()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCommunion));
            this.pnlScreen = new Renlabex.Omega.Controls.MenuScreenPanel();
            this.largeMenuItem2 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.largeMenuItem1 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.pnlScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.largeMenuItem2);
            this.pnlScreen.Controls.Add(this.largeMenuItem1);
            this.pnlScreen.HelpTopic = "Communion";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.drink_red_shadow_24;
            this.pnlScreen.Location = new System.Drawing.Point(12, 12);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Communion";
            this.pnlScreen.SecurityCode = "";
            this.pnlScreen.Size = new System.Drawing.Size(716, 420);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 1;
            // 
            // largeMenuItem2
            // 
            this.largeMenuItem2.BackColor = System.Drawing.Color.White;
            this.largeMenuItem2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem2.Description = "Print communion tokens on perforated sheets.";
            this.largeMenuItem2.ImageOffset = 60;
            this.largeMenuItem2.LargeIcon = global::Renlabex.Omega.Properties.Resources.table_edit_plain_128;
            this.largeMenuItem2.Location = new System.Drawing.Point(26, 165);
            this.largeMenuItem2.Name = "largeMenuItem2";
            this.largeMenuItem2.ScreenName = "";
            this.largeMenuItem2.SecurityCode = "Communion\\View";
            this.largeMenuItem2.Size = new System.Drawing.Size(595, 91);
            this.largeMenuItem2.TabIndex = 10;
            this.largeMenuItem2.Title = "Print Communion Tokens";
            this.largeMenuItem2.Load += new System.EventHandler(this.largeMenuItem2_Load);
            this.largeMenuItem2.Click += new System.EventHandler(this.largeMenuItem2_Click);
            // 
            // largeMenuItem1
            // 
            this.largeMenuItem1.BackColor = System.Drawing.Color.White;
            this.largeMenuItem1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem1.Description = "Record attendance at communion services.";
            this.largeMenuItem1.ImageOffset = 40;
            this.largeMenuItem1.LargeIcon = global::Renlabex.Omega.Properties.Resources.drink_red_plain_128;
            this.largeMenuItem1.Location = new System.Drawing.Point(26, 56);
            this.largeMenuItem1.Name = "largeMenuItem1";
            this.largeMenuItem1.ScreenName = "RecordCommunionAttendance";
            this.largeMenuItem1.SecurityCode = "Communion";
            this.largeMenuItem1.Size = new System.Drawing.Size(595, 91);
            this.largeMenuItem1.TabIndex = 10;
            this.largeMenuItem1.Title = "Record Communion Attendance";
            this.largeMenuItem1.Load += new System.EventHandler(this.largeMenuItem1_Load);
            // 
            // frmCommunion
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(736, 437);
            this.Controls.Add(this.pnlScreen);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCommunion";
            this.Text = "frm";
            this.pnlScreen.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

        private void cmdRecordAttendance_Click(object sender, System.EventArgs e)
        {
            Managers.ModuleManager.LaunchScreen("RecordAttendanceScreen");
        }

        private void largeMenuItem1_Load(object sender, EventArgs e)
        {

        }

        private void largeMenuItem2_Load(object sender, EventArgs e)
        {

        }

        private void largeMenuItem2_Click(object sender, EventArgs e)
        {
            // ShowDialog opens the labels form modally, so this screen waits until that form
            // closes.
            CommunionLabels f = new CommunionLabels();
            f.ShowDialog();
        }
	}
}
