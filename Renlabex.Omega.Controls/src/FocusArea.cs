/*
 * Draws a panel with a header band: a 20-pixel vertical gradient bar, a horizontal fade toward
 * WhiteSmoke over its right part, the Title in white bold text with a one-pixel black shadow, and
 * an optional Icon at the top-left corner. OnPaint does all the drawing in that order, so later
 * layers cover earlier ones. The property setters, as well as resize, enabled and back-colour
 * changes, call Invalidate so the header is repainted with the new state. The control is
 * double-buffered and allows a transparent background, so parent content shows around the band.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// A Panel like control that provides a focus area title
	/// </summary>
	public class FocusArea : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components = null;

		public FocusArea()
		{
			// Created before InitializeComponent, so TitleFont holds a value from construction
			// onward.
			titleFont = new Font("Tahoma", 8.25f, FontStyle.Bold);
			
			InitializeComponent();

			// This style must be on before BackColor is set below; WinForms throws an
			// ArgumentException for a transparent BackColor unless SupportsTransparentBackColor is
			// enabled.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// Paints the gradients off-screen, which avoids flicker on each Invalidate.
			this.DoubleBuffered = true;
			this.BackColor = System.Drawing.Color.Transparent;
		}

		public Image Icon
		{
			get { return icon; }
			// Like the other setters here, this stores the value and then invalidates, so the
			// change appears on the next paint.
			set { icon = value; this.Invalidate(); }
		}
		private Image icon;

		/// <summary>
		/// Repaints so that the transparent regions pick up the new background.
		/// </summary>
		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged (e);
			this.Invalidate ();
		}

		public string Title 
		{
			get { return title; }
			set { title = value; this.Invalidate(); }
		}
		private string title = "Group Box Title";

		public Font TitleFont 
		{
			get { return titleFont; }
			set { titleFont = value; this.Invalidate(); }
		}
		private Font titleFont;

		public Color TitleColor 
		{
			get { return titleColor; }
			set { titleColor = value; this.Invalidate();}
		}
		private Color titleColor = Color.White;

		public Color DisabledBarColor 
		{
			get { return disabledBarColor; }
			set { disabledBarColor = value; this.Invalidate(); }
		}
		private Color disabledBarColor = Color.Transparent;

		public Color BarColor 
		{
			get { return barColor; }
			set { barColor = value; this.Invalidate(); }
		}
		private Color barColor = Color.Teal;

		/// <summary>
		/// Handles the paint event of the FocusArea
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Fixed colours; the end colour has alpha 128, so the bottom of the bar is half
			// transparent over what lies behind it.
			Color startColor = Color.FromArgb(2,118,139);
			Color endColor = Color.FromArgb(128, 3, 173, 190);
		
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// draw the text! and the title bar!
			System.Drawing.Drawing2D.LinearGradientBrush linearBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
				new Point(0, 8),
				new Point(0, 28),
				startColor,
				endColor
				);

			// The rectangle spans y 8 to 28, matching the brush's start and end points, and starts
			// at x 8; for example, a Width of 200 gives a 192×20 bar.
			e.Graphics.FillRectangle(linearBrush, new Rectangle(8, 8, this.Width - 8, 20));
			linearBrush.Dispose();

			// fade rect
			linearBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
				new Point(60, 0),
				new Point(this.Width, 0),
				Color.Transparent,
			   Color.WhiteSmoke
				);

			// Fades left to right, from transparent at x 60 to WhiteSmoke at the right edge, over
			// the bar drawn above.
			e.Graphics.FillRectangle(linearBrush, new Rectangle(61, 8, this.Width - 60, 20));
			linearBrush.Dispose();

			// Uses a fixed Arial 9 bold font. The black copy is drawn one pixel down and right of
			// the white copy, so it shows as a drop shadow.
			using (Font textFont = new Font("Arial", 9, FontStyle.Bold))
			using (SolidBrush shadowBrush = new SolidBrush(Color.Black))
			using (SolidBrush textBrush = new SolidBrush(Color.White))
			{
			e.Graphics.DrawString(title,
				textFont,
				shadowBrush,
				new PointF(31, 11));

			e.Graphics.DrawString(title,
				textFont,
				textBrush,
				new PointF(30, 10));
			}

			// Drawn last at native size and clipped to 24×24, so the icon sits on top of the bar's
			// left end.
			if (icon != null)
				e.Graphics.DrawImageUnscaledAndClipped(icon, new Rectangle(0, 0, 24, 24));

	
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
			this.Invalidate ();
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
		/// <summary>
		/// The bar width and the fade end point both depend on Width, so a resize has to repaint
		/// the whole control.
		/// </summary>
		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize (eventargs);
			this.Invalidate ();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
