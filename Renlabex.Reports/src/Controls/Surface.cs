using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Reports.Controls
{
	/// <summary>
	/// Summary description for Surface.
	/// </summary>
	public class Surface : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The surface always fills its parent's client area.
		/// </summary>
		public Surface()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Creates a new Graphics for the control's window on each call. The caller owns it and
		/// must dispose it. Reading Handle creates the window if it does not exist yet.
		/// </summary>
		public Graphics ReturnGraphics()
		{
			return Graphics.FromHwnd(this.Handle);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
