/*
 * A Panel with double buffering turned on, plus ReturnGraphics, which creates a new Graphics
 * object for the panel's window handle on each call; callers own that object and should dispose
 * it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	public class UserDrawSurface : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components = null;

		public UserDrawSurface()
		{
			InitializeComponent();
			this.DoubleBuffered = true;
		}

		public Graphics ReturnGraphics()
		{
			return Graphics.FromHwnd(this.Handle);
		}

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
			this.components = new System.ComponentModel.Container();
		}
	}
}
