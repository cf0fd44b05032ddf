using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// The panel a screen is shown in: it draws the screen's icon and name in a header above its
	/// controls. ModuleManager reads SecurityCode and frmMain reads HelpTopic by reflection.
	/// </summary>
	public class ScreenPanel : Panel
	{
		/// <summary>
		/// Height of the header the icon and name are drawn in; designers place controls below it.
		/// </summary>
		private const int HeaderHeight = 38;

		private string screenName = "";
		private string helpTopic = "";
		private string securityCode = "";
		private Image icon;
		private bool splitPanelBorders = true;

		public ScreenPanel()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			this.BackColor = Color.WhiteSmoke;
		}

		public string ScreenName
		{
			get { return screenName; }
			set { screenName = value; this.Invalidate(); }
		}

		public Image Icon
		{
			get { return icon; }
			set { icon = value; this.Invalidate(); }
		}

		/// <summary>
		/// Topic opened in the help file when the user asks for help on this screen.
		/// </summary>
		public string HelpTopic
		{
			get { return helpTopic; }
			set { helpTopic = value; }
		}

		/// <summary>
		/// Privilege a user needs to open the screen; empty lets everyone in.
		/// </summary>
		public string SecurityCode
		{
			get { return securityCode; }
			set { securityCode = value; }
		}

		/// <summary>
		/// Draws a rule splitting the header from the screen's controls.
		/// </summary>
		[DefaultValue(true)]
		public bool SplitPanelBorders
		{
			get { return splitPanelBorders; }
			set { splitPanelBorders = value; this.Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int left = 8;
			if (icon != null)
			{
				e.Graphics.DrawImage(icon, new Rectangle(8, (HeaderHeight - icon.Height) / 2, icon.Width, icon.Height));
				left += icon.Width + 6;
			}
			using (Font font = new Font("Tahoma", 11f, FontStyle.Bold))
				TextRenderer.DrawText(e.Graphics, screenName, font, new Point(left, 10), Color.FromArgb(64, 64, 64));
			if (splitPanelBorders)
				e.Graphics.DrawLine(Pens.Silver, 6, HeaderHeight - 2, this.Width - 7, HeaderHeight - 2);
		}
	}

	/// <summary>
	/// Screen panel of a menu screen: the same header over a scrolling list of LargeMenuItems.
	/// </summary>
	public class MenuScreenPanel : ScreenPanel
	{
		public MenuScreenPanel()
		{
			this.AutoScroll = true;
			this.BackColor = Color.White;
		}
	}
}
