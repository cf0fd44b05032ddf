/*
 * Holds a primitive's bounds and, while ReportPrinter.ShowBounds is set, outlines them, taking
 * pens in turn from a shared counter so that neighbouring outlines differ in colour.
 */
using System.Drawing;

using Renlabex.Reports.Data;
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Layout.Primitives
{
	public class PrimitiveBase
	{
		RectangleF bounds;

		public RectangleF Bounds
		{
			get
			{
				return bounds;
			}
			set
			{
				bounds = value;
			}
		}

		public virtual void Draw(Graphics g, ReportPrintedPage printedPage, ReportPage page)
		{
			if (ReportPrinter.ShowBounds)
			{
				float height = bounds.Height;
				// A flat primitive such as a horizontal line has near-zero height, so heights
				// under 1 are outlined 2 high to stay visible.
				if (height < 1)
					height = 2;

				// The shared counter wraps around the four pens, so with the counter at 5 the pen
				// is Red.
				Pen boundsPen = boundsPens[ReportPrinter.BoundsPrintIndex % boundsPens.Length];
				ReportPrinter.BoundsPrintIndex ++;

				g.DrawRectangle(boundsPen, bounds.Left, bounds.Top, bounds.Width, height);
			}
		}

		Pen[] boundsPens = {Pens.Black, Pens.Red, Pens.Blue, Pens.Green};

	}
}
