using System;
using System.Drawing;
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Output.Labels
{
	/// <summary>
	/// One item of a label row: its share of the row width, font and alignment; ReportObject
	/// builds the report object that prints it.
	/// </summary>
	[Serializable]
	public abstract class LabelItem
	{
		private float x, y, width = 10;
		private string fontFamily = "Arial";
		private float fontSize = 10;
		private FontStyle fontStyle = FontStyle.Regular;
		private string horizontalAlignment = "Left";

		public float X { get { return x; } set { x = value; } }
		public float Y { get { return y; } set { y = value; } }
		public float Width { get { return width; } set { width = value; } }
		public string FontFamily { get { return fontFamily; } set { fontFamily = value; } }
		public float FontSize { get { return fontSize; } set { fontSize = value; } }
		public FontStyle FontStyle { get { return fontStyle; } set { fontStyle = value; } }
		/// <summary>"Left", "Centre" or "Right".</summary>
		public string HorizontalAlignment { get { return horizontalAlignment; } set { horizontalAlignment = value; } }

		internal abstract ObjectBase ReportObject { get; }

		public Font CreateFont()
		{
			return new Font(fontFamily, fontSize, fontStyle);
		}

		internal static StringAlignment Alignment(string horizontalAlignment)
		{
			switch (horizontalAlignment)
			{
				case "Centre": return StringAlignment.Center;
				case "Right": return StringAlignment.Far;
			}
			return StringAlignment.Near;
		}
	}

	/// <summary>
	/// A fixed text on a label.
	/// </summary>
	[Serializable]
	public class LabelItemText : LabelItem
	{
		private string text;

		public LabelItemText(string text)
		{
			this.text = text;
		}

		public string Text { get { return text; } set { text = value; } }

		internal override ObjectBase ReportObject
		{
			get
			{
				LabelObject label = new LabelObject();
				label.X = X;
				label.Y = Y;
				label.Width = Width;
				label.Height = 1000;
				label.Text = text;
				label.HorizontalAlignment = Alignment(HorizontalAlignment);
				return label;
			}
		}

		public override string ToString()
		{
			return "\"" + text + "\"";
		}
	}

	/// <summary>
	/// The layout of a sheet of labels, in millimetres.
	/// </summary>
	[Serializable]
	public class LabelSheet
	{
		private static ILabelSheetProvider labelSheetProvider;
		private float labelWidth, labelHeight, pageWidth = 210, pageHeight = 297, leftMargin, topMargin, horizontalSpacing, verticalSpacing;
		private int columns = 3, rows = 7;

		/// <summary>
		/// Where the sheets come from (set by the program that stores them).
		/// </summary>
		public static ILabelSheetProvider LabelSheetProvider { get { return labelSheetProvider; } set { labelSheetProvider = value; } }

		public float LabelWidth { get { return labelWidth; } set { labelWidth = value; } }
		public float LabelHeight { get { return labelHeight; } set { labelHeight = value; } }
		public float PageWidth { get { return pageWidth; } set { pageWidth = value; } }
		public float PageHeight { get { return pageHeight; } set { pageHeight = value; } }
		public float LeftMargin { get { return leftMargin; } set { leftMargin = value; } }
		public float TopMargin { get { return topMargin; } set { topMargin = value; } }
		public float HorizontalSpacing { get { return horizontalSpacing; } set { horizontalSpacing = value; } }
		public float VerticalSpacing { get { return verticalSpacing; } set { verticalSpacing = value; } }
		public int Columns { get { return columns; } set { columns = value; } }
		public int Rows { get { return rows; } set { rows = value; } }
	}

	/// <summary>
	/// Supplies the stored label sheets.
	/// </summary>
	public interface ILabelSheetProvider
	{
		/// <summary>The sheet stored under the key; throws LabelSheetInvalidException when there is none.</summary>
		LabelSheet ReturnSheet(object key);
		/// <summary>Fills the combo with the sheets; SelectedValue gives the key.</summary>
		void PopulateSheetDropDown(System.Windows.Forms.ComboBox comboBox);
		/// <summary>Lets the user create a sheet; returns its key, or null if none was made.</summary>
		object NewSheet();
	}
}
