using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls.DisplayTable
{
	/// <summary>
	/// A row of a DisplayTable: draws itself in the bounds given and returns the height it took. The width is split
	/// between the label and the value by LabelValueRatio
	/// </summary>
	public abstract class DisplayTableItem
	{
		private double labelValueRatio = 0.5;
		private Font font = Control.DefaultFont;
		private Font boldFont = new Font(Control.DefaultFont, FontStyle.Bold);
		private string checkValue = null;
		private string defaultValue = "";

		public abstract int Draw(Graphics g, Rectangle bounds);

		/// <summary>
		/// Share of the width given to the label
		/// </summary>
		public double LabelValueRatio { get { return labelValueRatio; } set { labelValueRatio = value; } }
		public Font Font { get { return font; } set { font = value; } }
		public Font BoldFont { get { return boldFont; } set { boldFont = value; } }
		/// <summary>
		/// A value equal to CheckValue is shown as DefaultValue
		/// </summary>
		public string CheckValue { get { return checkValue; } set { checkValue = value; } }
		public string DefaultValue { get { return defaultValue; } set { defaultValue = value; } }

		public int CalculateLabelWidth(int width)
		{
			return (int)(width * labelValueRatio);
		}
		public int CalculateValueWidth(int width)
		{
			return width - CalculateLabelWidth(width);
		}
	}

	/// <summary>
	/// Row showing a fixed label and text; with blank text the label alone takes the whole width of the row
	/// </summary>
	public class DisplayTableItemTextPair : DisplayTableItemFieldValue
	{
		private string text;

		public DisplayTableItemTextPair(string label, string text) : base(label, "")
		{
			this.text = text;
		}
		protected override string GetData()
		{
			return text;
		}
		public override int Draw(Graphics g, Rectangle bounds)
		{
			if (text.Trim() != "") return base.Draw(g, bounds);
			g.DrawString(label, CheckFont(), Brushes.Black, bounds);
			return (int)g.MeasureString(label, CheckFont(), bounds.Width).Height;
		}
	}

	/// <summary>
	/// Row showing the value of a field through a lookup table (for codes); a value not in Lookup is shown as it is
	/// </summary>
	public class DisplayTableItemLookup : DisplayTableItemFieldValue
	{
		private System.Collections.Generic.Dictionary<string, string> lookup = new System.Collections.Generic.Dictionary<string, string>();

		public DisplayTableItemLookup(string label, string field) : base(label, field)
		{
		}
		public System.Collections.Generic.Dictionary<string, string> Lookup { get { return lookup; } }
		protected override string GetData()
		{
			string val = base.GetData();
			return lookup.ContainsKey(val) ? lookup[val] : val;
		}
	}
}
