/*
 * Draws one string inside its Bounds with a chosen font, colour, alignment and tab stops, and can
 * rule one or two black lines under it. Measure asks the report's shared measuring Graphics for
 * the wrapped height, and Draw uses that height both for the text rectangle and for placing the
 * underlines before handing on to PrimitiveBase.Draw.
 */
using System;
using System.Drawing;

using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Layout.Primitives
{
	public class Text : PrimitiveBase
	{
		#region Private Fields

		private string textToPrint = "";
		private StringAlignment horizontalAlignment = StringAlignment.Near;
		private Color color = Color.Black;
		private bool noWrap = true;
		private UnderlineType underline = UnderlineType.None;
		private float[] tabStops;
		private Font font;

		#endregion

		#region Public Propeties

		public float[] TabStops
		{
			get { return this.tabStops; }
			set { this.tabStops = value; }
		}

		public string TextToPrint
		{
			get { return textToPrint; }
			set { textToPrint = value; }
		}

		public StringAlignment HorizontalAlignment
		{
			get { return horizontalAlignment; }
			set { horizontalAlignment = value; }
		}

		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		public bool NoWrap
		{
			get { return noWrap; }
			set { noWrap = value; }
		}

		public UnderlineType Underline
		{
			get { return underline; }
			set { underline = value; }
		}

		/// <summary>
		/// A new StringFormat is built on each read from a copy of GenericDefault, so changes to
		/// the alignment or tab stops apply at the next Measure or Draw.
		/// </summary>
		private StringFormat StringFormat
		{
			get 
			{
				StringFormat sf = new StringFormat(StringFormat.GenericDefault);
				sf.Alignment = this.horizontalAlignment;
				// Under Mono, libgdiplus draws no text in a layout rectangle in the report's inch page
				// units unless the text is left unclipped.
				if (Type.GetType("Mono.Runtime") != null)
					sf.FormatFlags |= StringFormatFlags.NoClip;
				// With a first offset of 0, each tab value is the distance from the stop before
				// it.
				if (this.tabStops != null && this.tabStops.Length > 0)
					sf.SetTabStops(0,this.tabStops);
				return sf;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the height in the units of the report's shared measuring Graphics of the text
		/// wrapped to the width of Bounds.
		/// </summary>
		public float Measure()
		{
			Graphics g = ReportDocument.TempGraphics;
			// The width is cut to a whole number before measuring.
			SizeF sz = g.MeasureString(this.textToPrint, this.font, (int)this.Bounds.Width, StringFormat);

			return sz.Height;
		}

		#endregion

		#region PrimitiveBase Implementation

		
		public override void Draw(Graphics g, ReportPrintedPage printedPage, ReportPage page)
		{
			float width = Bounds.Width;
			// A width of -1 is treated as no set width and drawn 3000 units wide.
			if (width == -1)
				width = 3000;

			RectangleF r;
			// NoWrap only changes how much is added to the width: a Bounds 200 wide gives 206.8
			// with NoWrap and 201.8 without.
			if (noWrap)
				r = new RectangleF(Bounds.Left, Bounds.Top, width + 6.8F, this.Measure());
			else
				r = new RectangleF(Bounds.Left, Bounds.Top, width + 1.8F, this.Measure());

			g.DrawString(textToPrint, font, new SolidBrush(this.color), r, StringFormat);

			// Underlines sit 4 and 8 units below the measured text height, black and 1 unit thick
			// whatever Color is, and span the NoWrap width in both modes.
			switch (this.underline)
			{
				case UnderlineType.Double:
				{
					float height = this.Measure();
					Pen line = new Pen(new SolidBrush(Color.Black), 1);
					g.DrawLine(line, this.Bounds.Left, this.Bounds.Top + height + 4, this.Bounds.Left + width + 6.8F, this.Bounds.Top + height + 4);
					g.DrawLine(line, this.Bounds.Left, this.Bounds.Top + height + 8, this.Bounds.Left + width + 6.8F, this.Bounds.Top + height + 8);
					break;
				}
				case UnderlineType.Single:
				{
					float height = this.Measure();
					Pen line = new Pen(new SolidBrush(Color.Black), 1);
					g.DrawLine(line, this.Bounds.Left, this.Bounds.Top + height + 4, this.Bounds.Left + width + 6.8F, this.Bounds.Top + height + 4);
					break;
				}
				default:
					break;
			}

			base.Draw(g, printedPage, page);
		}

		#endregion
	}

}
