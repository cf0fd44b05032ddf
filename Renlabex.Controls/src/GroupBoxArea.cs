using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Panel with a titled caption bar. Of the areas in one parent, Highlight() marks one (the step the user is on)
	/// with a frame in its bar colour; a disabled area draws its bar in DisabledBarColor
	/// </summary>
	public class GroupBoxArea : Panel, ISupportInitialize
	{
		private string title = "";
		private Font titleFont = new Font("Tahoma", 8.25f, FontStyle.Bold);
		private Color titleColor = Color.White;
		private Color barColor = Color.Teal;
		private Color disabledBarColor = Color.Transparent;
		private bool highlighted = false;
		private int captionHeight = 20;

		public GroupBoxArea()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
			DoubleBuffered = true;
			Padding = new Padding(0, captionHeight, 0, 0);
		}
		public string Title { get { return title; } set { title = value; Invalidate(); } }
		public Font TitleFont { get { return titleFont; } set { titleFont = value; Invalidate(); } }
		public Color TitleColor { get { return titleColor; } set { titleColor = value; Invalidate(); } }
		public Color BarColor { get { return barColor; } set { barColor = value; Invalidate(); } }
		public Color DisabledBarColor { get { return disabledBarColor; } set { disabledBarColor = value; Invalidate(); } }
		/// <summary>
		/// Height of the caption bar; docked children sit below it
		/// </summary>
		public int CaptionHeight {
			get { return captionHeight; }
			set { captionHeight = value; Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); Invalidate(); }
		}
		/// <summary>
		/// The designer code brackets its settings with these: layout waits until they are all made
		/// </summary>
		public void BeginInit() { SuspendLayout(); }
		public void EndInit() { ResumeLayout(); }
		public bool Highlighted { get { return highlighted; } set { highlighted = value; Invalidate(); } }
		/// <summary>
		/// Highlights this area and clears the highlight of the other areas in the same parent
		/// </summary>
		public void Highlight()
		{
			if (Parent != null) {
				foreach (Control c in Parent.Controls)
					if (c is GroupBoxArea) (c as GroupBoxArea).Highlighted = c == this;
			}
			Highlighted = true;
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Color bar = Enabled ? barColor : disabledBarColor;
			e.Graphics.FillRectangle(new SolidBrush(bar), 0, 0, Width, captionHeight);
			Color text = Enabled || disabledBarColor != Color.Transparent ? titleColor : SystemColors.GrayText;
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
			e.Graphics.DrawString(title, titleFont, new SolidBrush(text), new RectangleF(4, 0, Width - 8, captionHeight), format);
			if (highlighted)
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, barColor, 2, ButtonBorderStyle.Solid, barColor, 2, ButtonBorderStyle.Solid, barColor, 2, ButtonBorderStyle.Solid, barColor, 2, ButtonBorderStyle.Solid);
		}
	}
}
