/*
 * Static drawing helpers for the layout code. It converts millimetres to hundredths of an inch,
 * draws a fading shadow outline as nested one-pixel rectangles, scales rectangles, and computes a
 * width ratio.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Renlabex.Reports.Layout.Drawing
{
	public class ToolKit
	{
    public static float MillimetresToHundredsOfAnInch(float mm)
    {
      // Multiplies by a fixed factor, so 10 mm gives about 39.39 units.
      return (mm * 3.9390078f);
    }

		public static void DrawShadowRectangle(Graphics g, RectangleF rect, float shadowWidth, int steps)
		{
			int sw = (int)shadowWidth;
			int val = 0;
			// shadowWidth is truncated to an int, and each ring's alpha rises by step. A width of
			// 4 gives a step of 51 and alphas 0, 51, 102, 153 and 204, so the outer ring is
			// invisible and the inner rings darken.
			int step = 255 / (sw + 1);

			for (int i = 0; i <= sw; i ++)
			{
				Color color = Color.FromArgb(val, 128, 128, 128);
				Pen pen = new Pen(new SolidBrush(color), 1);

				// Each pass insets the rectangle by i pixels on every side.
				Rectangle r = new Rectangle((int)(rect.Left + i), (int)(rect.Top + i), (int)(rect.Width - (i * 2)), (int)(rect.Height - (i * 2)));

				g.DrawRectangle(pen, r);
				val = val + step;
			}
		}


    /// <summary>
    /// This method scales up or down a rectangle
    /// </summary>
    /// <param name="rect">Rectangle to scale</param>
    /// <param name="scaleFactor">Scale factor</param>
    /// <param name="bounds">Bounds to scale within</param>
    /// <returns>Rectangle within bounds whose coordinates and size have been scaled by the given scale factor</returns>
    public static RectangleF ScaleRectangle(RectangleF rect, float scaleFactor, RectangleF bounds)
    {
      scaleFactor = 1;
      float newX = rect.X * scaleFactor + bounds.Left;
      float newY = rect.Y * scaleFactor + bounds.Top;
      float newWidth = rect.Width * scaleFactor;
      float newHeight = rect.Height * scaleFactor;

      RectangleF scaledRect = new RectangleF(newX, newY, newWidth, newHeight);

      return scaledRect;
    }

    public static RectangleF ScaleRectangle(RectangleF rect, float scaleFactor)
    {
      // Scales position and size about the origin, so (10, 20, 30, 40) at 0.5 becomes (5, 10, 15,
      // 20).
      float newX = rect.X * scaleFactor;
      float newY = rect.Y * scaleFactor;
      float newWidth = rect.Width * scaleFactor;
      float newHeight = rect.Height * scaleFactor;

      RectangleF scaledRect = new RectangleF(newX, newY, newWidth, newHeight);

      return scaledRect;
    }

    public static float CalculateScaleRatio(float width, float pageWidth)
    {
      // Under float division, a zero pageWidth gives infinity or NaN rather than an exception.
      return width / pageWidth;
    }
	}
}
