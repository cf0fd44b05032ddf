using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Delegates, interfaces, enums and the exception shared by the grid, its behaviours, cell behaviours and data controls
	/// </summary>
	public delegate void RenlabexGridRowHandler(RenlabexGridRow Row);
	public delegate void RenlabexGridCellHandler(RenlabexGridCell Cell);
	public delegate void RenlabexGridColumnDataHandler(RenlabexGridColumn Column, RenlabexGridRow Row, ref object Data, ref RenlabexGridRowStyle Style);
	public delegate void RenlabexGridCellValidatingHandler(RenlabexGridCell Cell, object CellData, CancelEventArgs e);

	/// <summary>
	/// Cell behaviour created by RenlabexGridColumnCollection.NewColumn. Several names stand for one behaviour, as callers use them.
	/// cellStandardText is the text column of a tree grid (RenlabexGridDataControlDataTree): it is a Node cell, which draws and toggles the branches
	/// </summary>
	public enum RenlabexGridCellBehaviourType
	{
		Text, None,
		Integer,
		Decimal, cellDecimal, Numeric,
		Currency, Money, Post, Color,
		CheckBox, Checkbox, Check, TickBox, Boolean,
		DateTime, Date, ShortDate, DateShort, SmartDate,
		DropDown, DropDownList,
		Image,
		Node, cellStandardText
	}

	/// <summary>
	/// How RenlabexGridCellBehaviourDateTime shows its value. Date and AsDate both show the short date
	/// </summary>
	public enum RenlabexGridDateTimeFormat
	{
		DateTime, Date, AsDate, LongDate, DateLongTime, Custom
	}

	public enum RenlabexGridRowBorderStyle
	{
		None, Top, Bottom
	}

	public class RenlabexGridException : Exception
	{
		public RenlabexGridException(string Message) : base(Message) { }
	}

	/// <summary>
	/// Behaviour the grid delegates drawing, input, selection and editing to
	/// </summary>
	public interface IRenlabexGridBehaviour
	{
		void Draw(Graphics G);
		void KeyDown(Keys e);
		void KeyUp(KeyEventArgs e);
		void MouseDown(MouseEventArgs e);
		void MouseMove(MouseEventArgs e);
		void MouseUp(MouseEventArgs e);
		void Detach();
		string ColumnWidths(string widthString);
		void ItemValueChanged(RenlabexGridCell Cell);
		int CalculateRowHeight(int Row, int RowHeight, RenlabexGridRowStyle Style);
		RenlabexGridRowStyle ReturnRowStyle(int RowIndex);
		RenlabexGridRowStyle RowStyle { get; set; }
		RenlabexGridRowStyle AlternateRowStyle { get; set; }
		RenlabexGridRowStyle HighlightStyle { get; set; }
		void HorizontalScrolled();
		void VerticalScrolled(int Diff);
		bool ShowVerticalScroll { get; }
		bool ShowHorizontalScroll { get; }
		void TestScrollBars();
		bool EditOnDoubleClick { get; set; }
		bool EditAllowed(int ColumnIndex);
		void FinishEditActiveCell();
		void EditActiveCell();
		void AllowColumnEdit();
		void AllowColumnEdit(int ColumnIndex);
		void AllowColumnEdit(string ColumnName);
		Hashtable SelectionHash { get; }
		bool MultipleSelection { get; set; }
		object SelectedValue { get; set; }
		ArrayList SelectedRows { get; }
		RenlabexGridRow SelectedRow { get; }
		int SelectedIndex { get; set; }
		void ToggleRow(int RowIndex);
		void SelectRow(int RowIndex);
		void DeselectRow(int RowIndex);
		bool IsRowSelected(int Index);
		bool TrackActive { get; set; }
		int ActiveColumn { get; set; }
		int ActiveRow { get; set; }
		RenlabexGridCell ActiveCell { get; }
		bool HandlesKey(Keys Key);
		void ScrollToShowRow(int RowIndex);
		void SelectRowAbove();
		void SelectRowBelow();
		int LetterSearchColumnIndex { get; set; }
		void LetterSearch(string Letter);
		void FitColumns();
		void FitPrintColumns();
		void TestValidity();
		bool SystemUserControl { get; set; }
		event RenlabexGridRowHandler RowSelected;
		event RenlabexGridCellHandler CellValueChanged;
	}

	/// <summary>
	/// Draws and edits the cells of one column
	/// </summary>
	public interface IRenlabexGridCellBehaviour
	{
		event EventHandler HeightChanged;
		event EventHandler UserChangedValue;
		event EventHandler EditFinished;
		event RenlabexGridColumnDataHandler BeforeDraw;
		event RenlabexGridCellValidatingHandler CellValidating;
		void Move(int X, int Y);
		int RecommendedHeight(object Data, int Width, RenlabexGridRowStyle Style);
		void Draw(object Data, RectangleF LayoutRect, Graphics G, RenlabexGridRowStyle Style, RenlabexGridRow Row);
		void Edit(object Data, RectangleF LayoutRect);
		void FinishEdit();
		object Value { get; }
		void MouseUp(object Data, MouseEventArgs e);
	}

	/// <summary>
	/// Supplies the grid's rows from its data (row collection, DataTable or tree)
	/// </summary>
	public interface IRenlabexGridDataControl
	{
		int RowCount { get; }
		int TotalHeight { get; set; }
		ArrayList ReturnVisibleRows();
		RenlabexGridRow ReturnRenlabexGridRow(int RowIndex);
		RenlabexGridRow ReturnRenlabexGridRow(int RowIndex, bool noTop);
		RenlabexGridRow ReturnRowAtPoint(Point P);
		RenlabexGridRow ReturnRowWithValue(object Data);
		int ReturnRowTop(int RowIndex);
		object ReturnRowData(int Row, int Column);
		void SetRowData(int Row, int Column, object Data);
		void DataSourceChanged();
	}

	/// <summary>
	/// Colours, font and border used to draw a row. The static styles hand out a new copy on each call, so a caller may change the one it gets
	/// </summary>
	public class RenlabexGridRowStyle
	{
		private Font font = Control.DefaultFont;
		private Color textColor = Color.Black;
		private Color backColor = Color.White;
		private Color borderColor = Color.LightGray;
		private RenlabexGridRowBorderStyle borderStyle = RenlabexGridRowBorderStyle.None;

		public Font Font { get { return font; } set { font = value; } }
		public Color TextColor { get { return textColor; } set { textColor = value; } }
		public Color BackColor { get { return backColor; } set { backColor = value; } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; } }
		public RenlabexGridRowBorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; } }

		public static RenlabexGridRowStyle StandardRowStyle {
			get { return new RenlabexGridRowStyle(); }
		}
		public static RenlabexGridRowStyle HighlightRowStyle {
			get {
				RenlabexGridRowStyle s = new RenlabexGridRowStyle();
				s.BackColor = SystemColors.Highlight;
				s.TextColor = SystemColors.HighlightText;
				return s;
			}
		}
		public RenlabexGridRowStyle Clone()
		{
			return (RenlabexGridRowStyle)MemberwiseClone();
		}
	}
}
