/*
 * A block control with a search box and a find button. Pressing Return in the box or clicking the
 * button runs the same steps. If no module is current, or the current one is not named
 * "Membership", it first calls LaunchScreen("Membership"). It then signals "quickSearch" with the
 * box text. The box shows placeholder text, which is cleared when the box gets focus.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for ctlSearch.
	/// </summary>
	public class ctlSearch : BlockControl
	{
		private System.Windows.Forms.TextBox s;
		private Renlabex.Controls.ImageButton imageButton1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctlSearch()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			s.KeyUp += new KeyEventHandler(s_KeyUp);
			imageButton1.Click += new EventHandler(cmdGo_Click);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.s = new System.Windows.Forms.TextBox();
			this.imageButton1 = new Renlabex.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// s
			// 
			this.s.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.s.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.s.Location = new System.Drawing.Point(20, 40);
			this.s.Name = "s";
			this.s.Size = new System.Drawing.Size(159, 20);
			this.s.TabIndex = 0;
			this.s.Text = "[Enter Search Phrase]";
			this.s.Enter += new System.EventHandler(this.s_Enter);
			// 
			// imageButton1
			// 
			this.imageButton1.BackColor = System.Drawing.Color.Transparent;
			this.imageButton1.BorderColor = System.Drawing.Color.Transparent;
			this.imageButton1.ButtonText = "";
			this.imageButton1.ImageOff = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.find_shadow_16));
			this.imageButton1.ImageOn = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.find_plain_16));
			this.imageButton1.Location = new System.Drawing.Point(193, 41);
			this.imageButton1.Name = "imageButton1";
			this.imageButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.imageButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.imageButton1.Size = new System.Drawing.Size(16, 16);
			this.imageButton1.TabIndex = 1;
			this.imageButton1.Tooltip = "";
			// 
			// ctlSearch
			// 
			this.Controls.Add(this.imageButton1);
			this.Controls.Add(this.s);
			this.Icon = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.find_shadow_24));
			this.Name = "ctlSearch";
			this.Size = new System.Drawing.Size(224, 73);
			this.Title = "Search";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void s_Enter(object sender, System.EventArgs e)
		{
			// Only the exact placeholder is cleared, so text the user has already typed is kept
			// when the box is entered again.
			if (s.Text == "[Enter Search Phrase]")
				s.Text = "";
		}

		private void s_KeyUp(object sender, KeyEventArgs e) 
		{
			// Every key other than Return is ignored, so a search starts only on Return.
			if (e.KeyCode != Keys.Return) 
				return;

			// The null test comes first, and the short-circuit || then never reads Name when no
			// module is current.
			if ((Renlabex.Omega.Core.Managers.ModuleManager.CurrentModule == null) || (Renlabex.Omega.Core.Managers.ModuleManager.CurrentModule.Name != "Membership")) 
			{
				ModuleManager.LaunchScreen("Membership");
			} 
			ModuleManager.Signal("quickSearch", s.Text);
		}

		private void cmdGo_Click(object sender, System.EventArgs e)
		{
			// These are the same steps as on Return, so the button and the key behave alike.
			if ((Renlabex.Omega.Core.Managers.ModuleManager.CurrentModule == null) || (Renlabex.Omega.Core.Managers.ModuleManager.CurrentModule.Name != "Membership")) 
			{
				ModuleManager.LaunchScreen("Membership");
			} 
			ModuleManager.Signal("quickSearch", s.Text);			
		}
	}
}
