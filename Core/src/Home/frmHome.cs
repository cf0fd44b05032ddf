/*
 * Home screen form made of one docked ScreenPanel that holds five block controls at fixed
 * positions: registration, common tasks, support, messages and recent actions. Apart from designer
 * setup in the constructor, it has no behaviour of its own.
 */
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Home.BlockControls;

namespace Renlabex.Omega.Home
{
	public class frmHome : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
        private Renlabex.Omega.Home.BlockControls.ctlRegisteredTo ctlRegisteredTo1;
        private Renlabex.Omega.BlockControls.ctlCommonTasks ctlCommonTasks1;
        private Renlabex.Omega.BlockControls.ctlSupport ctlSupport1;
        /// <summary>
        /// Public, unlike the block fields, so code outside the form can reach the panel.
        /// </summary>
        public Renlabex.Omega.Controls.ScreenPanel pnlScreen;
        private Renlabex.Omega.BlockControls.ctlMessages ctlMessages1;
        private Renlabex.Omega.BlockControls.ctlRecentActions ctlRecentActions1;
		
		public frmHome()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
	
			if(!Managers.Connected)
				return;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only components is disposed here; the child controls are disposed by the base Form
			// through its control collection.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHome));
            this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
            this.ctlRecentActions1 = new Renlabex.Omega.BlockControls.ctlRecentActions();
            this.ctlMessages1 = new Renlabex.Omega.BlockControls.ctlMessages();
            this.ctlSupport1 = new Renlabex.Omega.BlockControls.ctlSupport();
            this.ctlCommonTasks1 = new Renlabex.Omega.BlockControls.ctlCommonTasks();
            this.ctlRegisteredTo1 = new Renlabex.Omega.Home.BlockControls.ctlRegisteredTo();
            this.pnlScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.ctlRecentActions1);
            this.pnlScreen.Controls.Add(this.ctlMessages1);
            this.pnlScreen.Controls.Add(this.ctlSupport1);
            this.pnlScreen.Controls.Add(this.ctlCommonTasks1);
            this.pnlScreen.Controls.Add(this.ctlRegisteredTo1);
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.HelpTopic = "Home_Screen";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.omega2;
            this.pnlScreen.Location = new System.Drawing.Point(0, 0);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Welcome to The Omega System";
            this.pnlScreen.SecurityCode = "";
            this.pnlScreen.Size = new System.Drawing.Size(774, 555);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 0;
            // 
            // ctlRecentActions1
            // 
            this.ctlRecentActions1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlRecentActions1.Column = -1;
            this.ctlRecentActions1.Dragging = false;
            this.ctlRecentActions1.Icon = ((System.Drawing.Image)(resources.GetObject("ctlRecentActions1.Icon")));
            this.ctlRecentActions1.Location = new System.Drawing.Point(323, 241);
            this.ctlRecentActions1.Name = "ctlRecentActions1";
            this.ctlRecentActions1.Position = -1;
            this.ctlRecentActions1.Size = new System.Drawing.Size(423, 244);
            this.ctlRecentActions1.TabIndex = 5;
            this.ctlRecentActions1.Title = "Recent Actions";
            // 
            // ctlMessages1
            // 
            this.ctlMessages1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlMessages1.Column = -1;
            this.ctlMessages1.Dragging = false;
            this.ctlMessages1.Icon = ((System.Drawing.Image)(resources.GetObject("ctlMessages1.Icon")));
            this.ctlMessages1.Location = new System.Drawing.Point(3, 241);
            this.ctlMessages1.Name = "ctlMessages1";
            this.ctlMessages1.Position = -1;
            this.ctlMessages1.Size = new System.Drawing.Size(304, 244);
            this.ctlMessages1.TabIndex = 4;
            this.ctlMessages1.Title = "Messages";
            // 
            // ctlSupport1
            // 
            this.ctlSupport1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlSupport1.Column = -1;
            this.ctlSupport1.Dragging = false;
            this.ctlSupport1.Icon = ((System.Drawing.Image)(resources.GetObject("ctlSupport1.Icon")));
            this.ctlSupport1.Location = new System.Drawing.Point(541, 39);
            this.ctlSupport1.Name = "ctlSupport1";
            this.ctlSupport1.Position = -1;
            this.ctlSupport1.Size = new System.Drawing.Size(205, 196);
            this.ctlSupport1.TabIndex = 3;
            this.ctlSupport1.Title = "Support";
            // 
            // ctlCommonTasks1
            // 
            this.ctlCommonTasks1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlCommonTasks1.Column = -1;
            this.ctlCommonTasks1.Dragging = false;
            this.ctlCommonTasks1.Icon = ((System.Drawing.Image)(resources.GetObject("ctlCommonTasks1.Icon")));
            this.ctlCommonTasks1.Location = new System.Drawing.Point(323, 39);
            this.ctlCommonTasks1.Name = "ctlCommonTasks1";
            this.ctlCommonTasks1.Position = -1;
            this.ctlCommonTasks1.Size = new System.Drawing.Size(205, 196);
            this.ctlCommonTasks1.TabIndex = 2;
            this.ctlCommonTasks1.Title = "Common Tasks";
            // 
            // ctlRegisteredTo1
            // 
            this.ctlRegisteredTo1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlRegisteredTo1.Column = -1;
            this.ctlRegisteredTo1.Dragging = false;
            this.ctlRegisteredTo1.Icon = ((System.Drawing.Image)(resources.GetObject("ctlRegisteredTo1.Icon")));
            this.ctlRegisteredTo1.Location = new System.Drawing.Point(3, 39);
            this.ctlRegisteredTo1.Name = "ctlRegisteredTo1";
            this.ctlRegisteredTo1.Position = -1;
            this.ctlRegisteredTo1.Size = new System.Drawing.Size(304, 196);
            this.ctlRegisteredTo1.TabIndex = 0;
            this.ctlRegisteredTo1.Title = "Registered To";
            // 
            // frmHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 555);
            this.Controls.Add(this.pnlScreen);
            this.Name = "frmHome";
            this.Text = "frmHome";
            this.pnlScreen.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
