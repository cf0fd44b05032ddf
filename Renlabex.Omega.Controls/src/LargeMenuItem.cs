using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// A menu screen entry: a large icon beside a title and description. A click raises Click
	/// and launches the screen named by ScreenName, when the user holds SecurityCode.
	/// </summary>
	public class LargeMenuItem : UserControl
	{
		private string title = "";
		private string description = "";
		private string screenName = "";
		private string securityCode = "";
		private Image largeIcon;
		private int imageOffset = 0;
		private bool hover = false;

		public LargeMenuItem()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			this.Size = new Size(595, 63);
			this.Cursor = Cursors.Hand;
		}

		public string Title
		{
			get { return title; }
			set { title = value; this.Invalidate(); }
		}

		public string Description
		{
			get { return description; }
			set { description = value; this.Invalidate(); }
		}

		public Image LargeIcon
		{
			get { return largeIcon; }
			set { largeIcon = value; this.Invalidate(); }
		}

		/// <summary>
		/// Pixels cut from the top of the icon, so the middle of a large icon shows in a short item.
		/// </summary>
		public int ImageOffset
		{
			get { return imageOffset; }
			set { imageOffset = value; this.Invalidate(); }
		}

		/// <summary>
		/// Screen (manifest Screens entry) launched on a click; empty launches nothing.
		/// </summary>
		public string ScreenName
		{
			get { return screenName; }
			set { screenName = value; }
		}

		public string SecurityCode
		{
			get { return securityCode; }
			set { securityCode = value; }
		}

		protected override void OnClick(EventArgs e)
		{
			if (!string.IsNullOrEmpty(securityCode) && SecurityManager.TestPrivilege(securityCode, CurrentUser).Code != "1000")
			{
				MessageBox.Show("Sorry you don't have permission to use this feature. Please contact your System Administrator.",
					"Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			base.OnClick(e);
			if (!string.IsNullOrEmpty(screenName))
				ModuleManager.LaunchScreen(screenName);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			hover = true;
			this.Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hover = false;
			this.Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			if (hover)
				g.FillRectangle(Brushes.AliceBlue, this.ClientRectangle);
			int left = 8;
			if (largeIcon != null)
			{
				g.SetClip(new Rectangle(8, 0, largeIcon.Width, this.Height));
				g.DrawImage(largeIcon, new Rectangle(8, -imageOffset, largeIcon.Width, largeIcon.Height));
				g.ResetClip();
				left += largeIcon.Width + 8;
			}
			using (Font titleFont = new Font("Tahoma", 12f, FontStyle.Bold))
			using (Font textFont = new Font("Tahoma", 8.25f))
			{
				TextRenderer.DrawText(g, title, titleFont, new Point(left, 8), hover ? Color.DarkRed : Color.MidnightBlue, TextFormatFlags.NoPrefix);
				TextRenderer.DrawText(g, description, textFont, new Rectangle(left, 32, Math.Max(0, this.Width - left - 8), Math.Max(0, this.Height - 36)),
					Color.Black, TextFormatFlags.WordBreak);
			}
		}
	}
}
