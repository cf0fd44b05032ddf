/*
 * Holds the four page margins as floats in hundredths of an inch, serializable with the settings.
 * It also declares the page aspect-ratio choices.
 */
using System;

namespace Renlabex.Reports.Layout.Configuration
{
	public enum AspectRatio { Portrait, Landscape, PortraitA4, A4_HalfParsed_Landscape }

	/// <summary>
	/// Page margins in hundredths of an inch.
	/// </summary>
	[Serializable]
	public class PageMargins
	{
		private float left, top, right, bottom;

		/// <summary>
		/// Right and bottom come in as whole numbers here; the properties accept fractions for all
		/// four sides.
		/// </summary>
		public PageMargins(float left, float top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public static PageMargins DefaultMargins
		{
			// A new object is built on every read, so a caller may change it without changing
			// anyone else's defaults.
			get { return new PageMargins(50, 50, 50, 50); }
		}

		public float Left { get { return left; } set { left = value; } }
		public float Top { get { return top; } set { top = value; } }
		public float Right { get { return right; } set { right = value; } }
		public float Bottom { get { return bottom; } set { bottom = value; } }
	}
}
