using System;
using System.Collections;
using System.Drawing;

namespace Renlabex.Controls
{
	/// <summary>
	/// A column of the grid: its data name, heading caption, widths (screen and print) and the behaviour that draws and edits its cells
	/// </summary>
	public class RenlabexGridColumn
	{
		private RenlabexGrid owner;
		private int i_index = 0;
		private string s_name;
		private string s_caption;
		private int i_width = 100;
		private int i_pwidth = 0;
		private int i_widthPercentage = 0;
		private int i_pwidthPercentage = 0;
		private int i_left = 0;
		private bool b_fixedHeight = true;
		private IRenlabexGridCellBehaviour columnBehaviour;

		public RenlabexGridColumn(RenlabexGrid Owner, string Name, string Caption)
		{
			owner = Owner;
			s_name = Name;
			s_caption = Caption;
		}
		public int Index { get { return i_index; } set { i_index = value; } }
		public string Name { get { return s_name; } set { s_name = value; } }
		public string Caption { get { return s_caption; } set { s_caption = value; owner.Invalidate(); } }
		/// <summary>
		/// Width on screen. Setting it moves the columns to its right
		/// </summary>
		public int Width { get { return i_width; } set { i_width = value; owner.Columns.RecalculateTotalWidth(); } }
		public int PrintWidth { get { return i_pwidth; } set { i_pwidth = value; } }
		/// <summary>
		/// Share of the free width (after the fixed columns) the column takes when the grid fits its columns. 0 keeps Width
		/// </summary>
		public int WidthPercentage { get { return i_widthPercentage; } set { i_widthPercentage = value; } }
		public int PrintWidthPercentage { get { return i_pwidthPercentage; } set { i_pwidthPercentage = value; } }
		public int Left { get { return i_left; } set { i_left = value; } }
		/// <summary>
		/// When true the column's content never makes its rows taller (and Enter finishes an edit)
		/// </summary>
		public bool FixedHeight { get { return b_fixedHeight; } set { b_fixedHeight = value; } }
		public IRenlabexGridCellBehaviour ColumnBehaviour {
			get { return columnBehaviour; }
			set {
				if (columnBehaviour != null) owner.Columns.Unhook(columnBehaviour);
				columnBehaviour = value;
				if (value != null) owner.Columns.Hook(value);
				owner.Invalidate();
			}
		}
	}

	/// <summary>
	/// The grid's columns, in display order. Passes on the events of their cell behaviours
	/// </summary>
	public class RenlabexGridColumnCollection : IEnumerable
	{
		private RenlabexGrid Owner;
		private ArrayList columns = new ArrayList();
		private int i_totalWidth = 0;

		public event EventHandler ColumnsResized;
		public event EventHandler ColumnEditFinished;
		public event EventHandler BehaviourHeightChanged;
		public event EventHandler UserChangedValue;

		public RenlabexGridColumnCollection(RenlabexGrid Owner)
		{
			this.Owner = Owner;
		}
		public ArrayList Columns { get { return columns; } }
		public int Count { get { return columns.Count; } }
		public RenlabexGridColumn this[int Index] { get { return (RenlabexGridColumn)columns[Index]; } }
		public RenlabexGridColumn this[string Name] {
			get {
				foreach (RenlabexGridColumn col in columns)
					if (col.Name == Name) return col;
				throw new RenlabexGridException("No column named " + Name + ".");
			}
		}
		public IEnumerator GetEnumerator()
		{
			return columns.GetEnumerator();
		}
		public RenlabexGridColumn NewColumn(string Name)
		{
			return NewColumn(Name, Name);
		}
		public RenlabexGridColumn NewColumn(string Name, string Caption)
		{
			return NewColumn(Name, Caption, RenlabexGridCellBehaviourType.Text);
		}
		public RenlabexGridColumn NewColumn(string Name, string Caption, RenlabexGridCellBehaviourType Type)
		{
			RenlabexGridColumn col = new RenlabexGridColumn(Owner, Name, Caption);
			col.Index = columns.Count;
			columns.Add(col);
			col.Width = Owner.DefaultColumnWidth;
			col.ColumnBehaviour = CreateBehaviour(Type, col);
			return col;
		}
		private IRenlabexGridCellBehaviour CreateBehaviour(RenlabexGridCellBehaviourType Type, RenlabexGridColumn Column)
		{
			switch (Type) {
				case RenlabexGridCellBehaviourType.Integer:
					return new RenlabexGridCellBehaviourInteger(Owner, Column);
				case RenlabexGridCellBehaviourType.Decimal:
				case RenlabexGridCellBehaviourType.cellDecimal:
				case RenlabexGridCellBehaviourType.Numeric:
					return new RenlabexGridCellBehaviourDecimal(Owner, Column);
				case RenlabexGridCellBehaviourType.Currency:
				case RenlabexGridCellBehaviourType.Money:
				case RenlabexGridCellBehaviourType.Post:
				case RenlabexGridCellBehaviourType.Color:
					return new RenlabexGridCellBehaviourCurrency(Owner, Column);
				case RenlabexGridCellBehaviourType.CheckBox:
				case RenlabexGridCellBehaviourType.Checkbox:
				case RenlabexGridCellBehaviourType.Check:
				case RenlabexGridCellBehaviourType.TickBox:
				case RenlabexGridCellBehaviourType.Boolean:
					return new RenlabexGridCellBehaviourCheckBox(Owner, Column);
				case RenlabexGridCellBehaviourType.DateTime:
					return new RenlabexGridCellBehaviourDateTime(Owner, Column);
				case RenlabexGridCellBehaviourType.Date:
				case RenlabexGridCellBehaviourType.ShortDate:
				case RenlabexGridCellBehaviourType.DateShort:
				case RenlabexGridCellBehaviourType.SmartDate:
					RenlabexGridCellBehaviourDateTime date = new RenlabexGridCellBehaviourDateTime(Owner, Column);
					date.Format = RenlabexGridDateTimeFormat.Date;
					return date;
				case RenlabexGridCellBehaviourType.DropDown:
				case RenlabexGridCellBehaviourType.DropDownList:
					return new RenlabexGridCellBehaviourDropDown(Owner, Column);
				case RenlabexGridCellBehaviourType.Image:
					return new RenlabexGridCellBehaviourImage(Owner, Column);
				case RenlabexGridCellBehaviourType.Node:
				case RenlabexGridCellBehaviourType.cellStandardText:
					return new RenlabexGridCellBehaviourNode(Owner, Column);
				default:
					return new RenlabexGridCellBehaviourText(Owner, Column);
			}
		}
		internal void Hook(IRenlabexGridCellBehaviour b)
		{
			b.EditFinished += new EventHandler(Behaviour_EditFinished);
			b.HeightChanged += new EventHandler(Behaviour_HeightChanged);
			b.UserChangedValue += new EventHandler(Behaviour_UserChangedValue);
		}
		internal void Unhook(IRenlabexGridCellBehaviour b)
		{
			b.EditFinished -= new EventHandler(Behaviour_EditFinished);
			b.HeightChanged -= new EventHandler(Behaviour_HeightChanged);
			b.UserChangedValue -= new EventHandler(Behaviour_UserChangedValue);
		}
		private void Behaviour_EditFinished(object sender, EventArgs e)
		{
			if (ColumnEditFinished != null) ColumnEditFinished(sender, e);
		}
		private void Behaviour_HeightChanged(object sender, EventArgs e)
		{
			if (BehaviourHeightChanged != null) BehaviourHeightChanged(sender, e);
		}
		private void Behaviour_UserChangedValue(object sender, EventArgs e)
		{
			if (UserChangedValue != null) UserChangedValue(sender, e);
		}
		/// <summary>
		/// Tells the behaviour the column widths changed, so it can work out the row heights and scroll bars again
		/// </summary>
		internal void OnColumnsResized()
		{
			if (ColumnsResized != null) ColumnsResized(this, EventArgs.Empty);
		}
		public void Clear()
		{
			foreach (RenlabexGridColumn col in columns) Unhook(col.ColumnBehaviour);
			columns.Clear();
			RecalculateTotalWidth();
		}
		/// <summary>
		/// Height the row needs: the tallest content of its columns that don't have a fixed height, at least RowHeight
		/// </summary>
		public int RecommendedHeight(int Row, int RowHeight, RenlabexGridRowStyle Style)
		{
			int height = RowHeight;
			if (Row < 0 || Row >= Owner.DataControl.RowCount) return height;
			foreach (RenlabexGridColumn col in columns) {
				if (col.FixedHeight) continue;
				object data;
				try {
					data = Owner.DataControl.ReturnRowData(Row, col.Index);
				} catch (RenlabexGridException) { continue; }
				height = Math.Max(height, col.ColumnBehaviour.RecommendedHeight(data, col.Width, Style));
			}
			return height;
		}
		public int TotalFixedWidth { get { return i_totalWidth; } }
		/// <summary>
		/// Lines the columns up from the left and sums their widths
		/// </summary>
		public void RecalculateTotalWidth()
		{
			int left = 0;
			foreach (RenlabexGridColumn col in columns) {
				col.Left = left;
				left += col.Width;
			}
			i_totalWidth = left;
			Owner.Invalidate();
		}
		/// <summary>
		/// Column under the point (control coordinates), or null
		/// </summary>
		public RenlabexGridColumn ReturnColumnAtPoint(Point P)
		{
			int x = P.X + Owner.HScrollPosition - Owner.BorderWidth;
			foreach (RenlabexGridColumn col in columns)
				if (x >= col.Left && x < col.Left + col.Width) return col;
			return null;
		}
	}
}
