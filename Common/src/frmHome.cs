/*
 * Builds the home screen: a ScreenPanel holding a BlockManager, into which the constructor adds
 * the messages, tasks, search, support and recent actions blocks in that order. When no connection
 * is established, the constructor stops after layout, leaving the blocks and the signal handler
 * unset. Once connected, it listens for module signals and, when this form's panel is launched,
 * asks for the "Home" navigation button to be shown.
 */
using System.Drawing;
using System.ComponentModel;

using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.BlockControls;
using static Renlabex.Omega.Core.Managers;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega
{
	public class frmHome : System.Windows.Forms.Form
	{
        private BlockManager BlockManager;
        public Renlabex.Omega.Controls.ScreenPanel pnlScreen;
		
		private System.ComponentModel.Container components = null;
		
		public frmHome()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            if( !Renlabex.Omega.Core.Managers.Connected )
                return;

            // Overrides the designer's column width of 220 before any blocks are added.
            BlockManager.ColumnWidth = 250;

            //Messages
			ctlMessages ctlMessages = new ctlMessages();
			BlockManager.AddBlockControl(ctlMessages);

            //Active Tasks
            ctlTasks ctlTask = new ctlTasks();
            BlockManager.AddBlockControl(ctlTask);

            //Search box
            ctlSearch ctlSearch = new ctlSearch();
            BlockManager.AddBlockControl(ctlSearch);

            //Support
            ctlSupport ctlSupport = new ctlSupport();
            BlockManager.AddBlockControl(ctlSupport);

            // RecentActions
            ctlRecentActions ctlRecentActions = new ctlRecentActions();
            BlockManager.AddBlockControl(ctlRecentActions);

            ModuleManager.Signalled += new ModuleSignalEventHandler(ModuleManager_Signalled);
        }

        private object ModuleManager_Signalled( string SignalCode, object SignalData )
        {
            // The data names the launched panel by its path string; SignalData is only read once
            // the code matches.
            if( SignalCode == "afterScreenLaunchedRef"
                && SignalData.ToString() == "Common.frmHome.pnlScreen" )
            {
                ModuleManager.Signal( "showNavigationButton", "Home" );
            }
            // No result is passed back to the signaller.
            return null;
        }

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows.NET Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmHome ) );
            this.BlockManager = new Renlabex.Omega.Controls.BlockManager();
            this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
            this.pnlScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // BlockManager
            // 
            this.BlockManager.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.BlockManager.AutoScroll = true;
            this.BlockManager.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BlockManager.ColumnCount = 2;
            this.BlockManager.ColumnMargin = 8;
            this.BlockManager.ColumnWidth = 220;
            this.BlockManager.Location = new System.Drawing.Point( 3, 37 );
            this.BlockManager.Name = "BlockManager";
            this.BlockManager.PositionMargin = 8;
            this.BlockManager.Size = new System.Drawing.Size( 658, 429 );
            this.BlockManager.TabIndex = 0;
            // 
            // pnlScreen
            // 
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add( this.BlockManager );
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.HelpTopic = "Home_Screen";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.history2_shadow_24;
            this.pnlScreen.Location = new System.Drawing.Point( 0, 0 );
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Home";
            this.pnlScreen.SecurityCode = "";
            this.pnlScreen.Size = new System.Drawing.Size( 664, 469 );
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 1;
            this.pnlScreen.Tag = "";
            // 
            // frmHome
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 664, 469 );
            this.Controls.Add( this.pnlScreen );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "frmHome";
            this.Text = "frm";
            this.pnlScreen.ResumeLayout( false );
            this.ResumeLayout( false );

		}


		#endregion


	}
}
