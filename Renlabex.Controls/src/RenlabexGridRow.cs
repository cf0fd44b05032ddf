using System;
using System.Collections;
using System.Drawing;

namespace Renlabex.Controls
{
	/// <summary>
	/// A row of the grid. Rows of the Rows collection hold their own cell values; the data controls build rows on demand for their data
	/// </summary>
	public class RenlabexGridRow
	{
		private RenlabexGrid owner;
		private int i_index;
		private object o_value;
		private Hashtable cells = new Hashtable();
		private int i_top = 0;
		private int i_height;
		private int i_maxHeight;
		private RenlabexGridRowStyle rowStyle;
		private RenlabexGridRowStyle alternateRowStyle;
		private RenlabexGridRowStyle highlightStyle;
		/// <summary>
		/// Set on the rows of the grid's Rows collection: a change to one of their cells changes the grid
		/// </summary>
		internal bool Listed;
		public object Data1;
		public object Data2;
		public object Data3;

		public RenlabexGridRow(RenlabexGrid Owner, int Index)
		{
			owner = Owner;
			i_index = Index;
			i_height = i_maxHeight = Owner.DefaultRowHeight;
		}
		internal RenlabexGrid Owner { get { return owner; } }
		public int Index { get { return i_index; } set { i_index = value; } }
		/// <summary>
		/// The row's own value (an id), returned by the grid's SelectedValue
		/// </summary>
		public object Value { get { return o_value; } set { o_value = value; } }
		public RenlabexGridCell this[int ColumnIndex] {
			get {
				RenlabexGridCell cell = cells[ColumnIndex] as RenlabexGridCell;
				if (cell == null) {
					cell = new RenlabexGridCell(this, owner.Columns[ColumnIndex]);
					cells[ColumnIndex] = cell;
				}
				return cell;
			}
		}
		public RenlabexGridCell this[string ColumnName] {
			get { return this[owner.Columns[ColumnName].Index]; }
		}
		/// <summary>
		/// Top of the row in the drawing area, set by the data control
		/// </summary>
		public int Top { get { return i_top; } set { i_top = value; } }
		public int Height { get { return i_height; } set { i_height = value; } }
		/// <summary>
		/// Height the row is drawn with: Height, or more when the content needs it
		/// </summary>
		public int MaxHeight { get { return i_maxHeight; } set { i_maxHeight = value; } }
		public RenlabexGridRowStyle RowStyle { get { return rowStyle; } set { rowStyle = value; } }
		public RenlabexGridRowStyle AlternateRowStyle { get { return alternateRowStyle; } set { alternateRowStyle = value; } }
		public RenlabexGridRowStyle HighlightStyle { get { return highlightStyle; } set { highlightStyle = value; } }
		public bool Selected {
			get { return owner.Behaviour.IsRowSelected(i_index); }
			set {
				if (value) owner.Behaviour.SelectRow(i_index);
				else owner.Behaviour.DeselectRow(i_index);
			}
		}
		/// <summary>
		/// Draws each column's cell through the column behaviour
		/// </summary>
		public void Draw(Graphics G, RenlabexGridRowStyle Style)
		{
			foreach (RenlabexGridColumn col in owner.Columns) {
				if (col.Width <= 0) continue;
				RectangleF rect = new RectangleF(col.Left - owner.HScrollPosition + owner.BorderWidth, owner.BorderWidth + owner.HeadingHeight + i_top, col.Width, i_maxHeight);
				object data = null;
				if (i_index < owner.DataControl.RowCount) {
					try {
						data = owner.DataControl.ReturnRowData(i_index, col.Index);
					} catch (RenlabexGridException) { }
				}
				col.ColumnBehaviour.Draw(data, rect, G, Style, this);
			}
		}
	}

	/// <summary>
	/// The value of one column in one row
	/// </summary>
	public class RenlabexGridCell
	{
		private RenlabexGridRow row;
		private RenlabexGridColumn column;
		private object o_value;

		public RenlabexGridCell(RenlabexGridRow Row, RenlabexGridColumn Column)
		{
			row = Row;
			column = Column;
		}
		public RenlabexGridRow Row { get { return row; } }
		public RenlabexGridColumn Column { get { return column; } }
		public object Value {
			get { return o_value; }
			set {
				o_value = value;
				if (row.Listed && row.Owner.CanLayout) {
					row.Owner.Behaviour.ItemValueChanged(this);
					row.Owner.Invalidate();
				}
			}
		}
		public override string ToString()
		{
			return o_value == null ? "" : o_value.ToString();
		}
	}

	/// <summary>
	/// Rows held by the grid itself (shown through RenlabexGridDataControlRowCollection)
	/// </summary>
	public class RenlabexGridRowCollection
	{
		private RenlabexGrid Owner;
		private ArrayList rows = new ArrayList();

		public RenlabexGridRowCollection(RenlabexGrid Owner)
		{
			this.Owner = Owner;
		}
		public ArrayList Rows { get { return rows; } }
		public int Count { get { return rows.Count; } }
		public RenlabexGridRow this[int Index] { get { return (RenlabexGridRow)rows[Index]; } }
		/// <summary>
		/// Adds an empty row at the end and returns it
		/// </summary>
		public RenlabexGridRow NewRow()
		{
			RenlabexGridRow row = new RenlabexGridRow(Owner, rows.Count);
			row.Listed = true;
			rows.Add(row);
			Owner.Relayout(false);
			return row;
		}
		/// <summary>
		/// Removes the row; the rows below move up one index
		/// </summary>
		public void Remove(RenlabexGridRow Row)
		{
			rows.Remove(Row);
			for (int i = 0; i < rows.Count; i++) this[i].Index = i;
			Owner.Behaviour.TestValidity();
			Owner.Relayout(false);
		}
		public void Clear()
		{
			rows.Clear();
			Owner.Behaviour.TestValidity();
			Owner.Relayout(false);
		}
	}
}
