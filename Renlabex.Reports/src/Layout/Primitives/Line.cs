/*
 * Draws a line from the top-left to the bottom-right corner of its bounds in the set colour and
 * thickness, then the base outline.
 */
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Layout.Primitives
{
	public class Line : PrimitiveBase
	{
		float thickness = 1.0f;
		Color color = Color.Black ;

		public float Thickness 
		{
			get 
			{
				return thickness;
			}
			set 
			{
				thickness = value;
			}
		}
		public Color Color 
		{
			get 
			{
				return color;
			}
			set 
			{
				color = value;
			}
		}

		public override void Draw (Graphics g, ReportPrintedPage printedPage, ReportPage page)
		{
			Pen pen = new Pen(new SolidBrush(color), thickness);
			// Bounds with zero height give a horizontal line, and bounds with zero width give a
			// vertical one.
			g.DrawLine(pen, Bounds.Left, Bounds.Top, Bounds.Left + Bounds.Width, Bounds.Top + Bounds.Height);

			base.Draw (g, printedPage, page);
		}
	}
}
