using System;
using System.Drawing;

namespace Renlabex.Controls
{
	/// <summary>
	/// Text cell that shows date values in the chosen Format (edited as text)
	/// </summary>
	public class RenlabexGridCellBehaviourDateTime : RenlabexGridCellBehaviourText
	{
		private RenlabexGridDateTimeFormat format = RenlabexGridDateTimeFormat.DateTime;
		private string customFormat = "";

		public RenlabexGridCellBehaviourDateTime(RenlabexGrid Owner, RenlabexGridColumn Column)
			: base(Owner, Column)
		{
		}
		public RenlabexGridDateTimeFormat Format { get { return format; } set { format = value; } }
		/// <summary>
		/// Format string used when Format is Custom
		/// </summary>
		public string CustomFormat { get { return customFormat; } set { customFormat = value; } }

		/// <summary>
		/// Returns the date as text in the chosen format
		/// </summary>
		private string FormatDate(DateTime Date)
		{
			switch (format) {
				case RenlabexGridDateTimeFormat.Date:
				case RenlabexGridDateTimeFormat.AsDate:
					return Date.ToShortDateString();
				case RenlabexGridDateTimeFormat.LongDate:
					return Date.ToLongDateString();
				case RenlabexGridDateTimeFormat.DateLongTime:
					return Date.ToShortDateString() + " " + Date.ToLongTimeString();
				case RenlabexGridDateTimeFormat.Custom:
					return Date.ToString(customFormat);
				default:
					return Date.ToString("g");
			}
		}
		public override void Draw(object Data, RectangleF LayoutRect, Graphics G, RenlabexGridRowStyle Style, RenlabexGridRow Row)
		{
			DateTime date;
			if (Data is DateTime) Data = FormatDate((DateTime)Data);
			else if (Data != null && DateTime.TryParse(Data.ToString(), out date)) Data = FormatDate(date);
			base.Draw(Data, LayoutRect, G, Style, Row);
		}
	}

	/// <summary>
	/// Decimal cell for amounts of money: two decimal places
	/// </summary>
	public class RenlabexGridCellBehaviourCurrency : RenlabexGridCellBehaviourDecimal
	{
		public RenlabexGridCellBehaviourCurrency(RenlabexGrid Owner, RenlabexGridColumn Column)
			: base(Owner, Column)
		{
			NumberFormat.NumberDecimalDigits = 2;
		}
	}

	/// <summary>
	/// Cell that shows Image when it holds a value, and nothing when empty
	/// </summary>
	public class RenlabexGridCellBehaviourImage : RenlabexGridCellBehaviourText
	{
		private RenlabexGridColumn Column;
		private Image image;
		public override event RenlabexGridColumnDataHandler BeforeDraw;

		public RenlabexGridCellBehaviourImage(RenlabexGrid Owner, RenlabexGridColumn Column)
			: base(Owner, Column)
		{
			this.Column = Column;
		}
		public Image Image { get { return image; } set { image = value; } }
		public override void Draw(object Data, RectangleF LayoutRect, Graphics G, RenlabexGridRowStyle Style, RenlabexGridRow Row)
		{
			if (BeforeDraw != null)
				BeforeDraw(Column, Row, ref Data, ref Style);
			if (image == null || Data == null || Data.ToString() == "") return;
			G.DrawImage(image, LayoutRect.Left + (LayoutRect.Width - image.Width) / 2, LayoutRect.Top + (LayoutRect.Height - image.Height) / 2, image.Width, image.Height);
		}
	}
}
