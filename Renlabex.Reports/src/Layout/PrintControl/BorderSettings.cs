using System;

namespace Renlabex.Reports.Layout.PrintControl
{
	public enum BorderType { None, Single, Double }

	/// <summary>
	/// The lines drawn above and below a report object.
	/// </summary>
	[Serializable]
	public class BorderSettings
	{
		private BorderType top = BorderType.None;
		private BorderType bottom = BorderType.None;

		public BorderType Top { get { return top; } set { top = value; } }
		public BorderType Bottom { get { return bottom; } set { bottom = value; } }
	}
}
