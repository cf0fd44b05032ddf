using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Grid control. It owns the Columns, the Rows, a DataControl (where the rows come from) and a Behaviour,
	/// which it delegates drawing, input, selection and editing to. It draws the headings and the border itself.
	/// A new grid shows its Rows collection with the standard behaviour.
	/// </summary>
	public class RenlabexGrid : UserControl
	{
		internal VScrollBar vScroll;
		internal HScrollBar hScroll;
		internal Panel pnlVScroll;
		/// <summary>
		/// Cleared by a new behaviour, so the grid hooks its RowSelected event
		/// </summary>
		internal bool RowHandlerAttached = false;

		private RenlabexGridColumnCollection columns;
		private RenlabexGridRowCollection rows;
		private IRenlabexGridDataControl dataControl;
		private IRenlabexGridBehaviour behaviour;
		private DataTable dataSource;
		private int i_borderWidth = 1;
		private int i_headingHeight = 18;
		private int i_defaultRowHeight = 18;
		private int i_defaultColumnWidth = 100;
		private int i_lastVPosition = 0;
		private Point backgroundImageOffset = new Point(0, 0);
		private bool b_fireEvents = true;
		private RenlabexGridColumn sortColumn;
		private bool b_sortDirection = false;
		private string s_columnWidths = "";
		private string s_printColumnWidths = "";
		private string s_printTitle = "";
		private bool b_printLandscape = false;
		private string s_emptyMessage = "";

		/// <summary>
		/// Occurs when a row is selected (by the user or by code while FireEvents is on)
		/// </summary>
		public event RenlabexGridRowHandler RowSelected;

		public RenlabexGrid()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.White;
			vScroll = new VScrollBar();
			vScroll.Dock = DockStyle.Fill;
			pnlVScroll = new Panel();
			pnlVScroll.Width = vScroll.Width;
			pnlVScroll.Visible = false;
			pnlVScroll.Controls.Add(vScroll);
			hScroll = new HScrollBar();
			hScroll.Visible = false;
			Controls.Add(pnlVScroll);
			Controls.Add(hScroll);
			vScroll.ValueChanged += new EventHandler(vScroll_ValueChanged);
			hScroll.ValueChanged += new EventHandler(hScroll_ValueChanged);
			columns = new RenlabexGridColumnCollection(this);
			rows = new RenlabexGridRowCollection(this);
			dataControl = new RenlabexGridDataControlRowCollection(this);
			new RenlabexGridBehaviourStandard(this);
		}

		#region Parts
		public RenlabexGridColumnCollection Columns { get { return columns; } }
		public RenlabexGridRowCollection Rows { get { return rows; } }
		public IRenlabexGridDataControl DataControl {
			get { return dataControl; }
			set {
				dataControl = value;
				if (CanLayout) {
					dataControl.DataSourceChanged();
					behaviour.TestValidity();
				}
				Relayout(false);
			}
		}
		public IRenlabexGridBehaviour Behaviour {
			get { return behaviour; }
			set {
				behaviour = value;
				if (value != null && !RowHandlerAttached) {
					value.RowSelected += new RenlabexGridRowHandler(Behaviour_RowSelected);
					RowHandlerAttached = true;
				}
				Invalidate();
			}
		}
		/// <summary>
		/// The behaviour, as the designer sets it: null keeps the current one
		/// </summary>
		public IRenlabexGridBehaviour GridBehaviour {
			get { return behaviour; }
			set { if (value != null) Behaviour = value; }
		}
		/// <summary>
		/// Table shown by the DataTable and DataTree data controls (through its DefaultView)
		/// </summary>
		public DataTable DataSource {
			get { return dataSource; }
			set {
				dataSource = value;
				if (sortColumn != null && value != null && value.Columns.Contains(sortColumn.Name))
					value.DefaultView.Sort = sortColumn.Name + (b_sortDirection ? " DESC" : " ASC");
				if (CanLayout) {
					dataControl.DataSourceChanged();
					behaviour.TestValidity();
				}
				Relayout(false);
			}
		}
		/// <summary>
		/// True when the data control has something to show from (the Rows collection, or a DataSource)
		/// </summary>
		internal bool CanLayout {
			get { return dataSource != null || dataControl is RenlabexGridDataControlRowCollection; }
		}
		/// <summary>
		/// Works the scroll bars out again (once the data control has data), after fitting the columns to the width when Fit is set.
		/// The columns are fitted again when the vertical scroll bar came or went, as it takes width from them
		/// </summary>
		internal void Relayout(bool Fit)
		{
			if (CanLayout) {
				bool vertical = behaviour.ShowVerticalScroll;
				if (Fit) FitColumns();
				else behaviour.TestScrollBars();
				if (vertical != behaviour.ShowVerticalScroll) FitColumns();
			} else if (Fit) behaviour.FitColumns();
			Invalidate();
		}
		private void FitColumns()
		{
			behaviour.FitColumns();
			columns.OnColumnsResized();
		}
		private void Behaviour_RowSelected(RenlabexGridRow Row)
		{
			if (RowSelected != null) RowSelected(Row);
		}
		#endregion

		#region Selection
		public int SelectedIndex {
			get { return behaviour.SelectedIndex; }
			set { behaviour.SelectedIndex = value; }
		}
		public object SelectedValue {
			get { return behaviour.SelectedValue; }
			set { behaviour.SelectedValue = value; }
		}
		public RenlabexGridRow SelectedRow { get { return behaviour.SelectedRow; } }
		public ArrayList SelectedRows { get { return behaviour.SelectedRows; } }
		/// <summary>
		/// When false, selecting rows raises no RowSelected
		/// </summary>
		public bool FireEvents { get { return b_fireEvents; } set { b_fireEvents = value; } }
		#endregion

		#region Layout
		public int BorderWidth { get { return i_borderWidth; } set { i_borderWidth = value; Invalidate(); } }
		public int HeadingHeight { get { return i_headingHeight; } set { i_headingHeight = value; Invalidate(); } }
		public int DefaultRowHeight { get { return i_defaultRowHeight; } set { i_defaultRowHeight = value; Invalidate(); } }
		public int DefaultColumnWidth { get { return i_defaultColumnWidth; } set { i_defaultColumnWidth = value; } }
		public Point BackgroundImageOffset { get { return backgroundImageOffset; } set { backgroundImageOffset = value; Invalidate(); } }
		public string EmptyMessage { get { return s_emptyMessage; } set { s_emptyMessage = value; Invalidate(); } }
		public int VScrollPosition {
			get { return vScroll.Value; }
			set { vScroll.Value = Math.Max(0, Math.Min(value, Math.Max(0, vScroll.Maximum - vScroll.LargeChange + 1))); }
		}
		public int HScrollPosition {
			get { return hScroll.Value; }
			set { hScroll.Value = Math.Max(0, Math.Min(value, Math.Max(0, hScroll.Maximum - hScroll.LargeChange + 1))); }
		}
		/// <summary>
		/// Width the rows are drawn in (inside the border, less the vertical scroll bar)
		/// </summary>
		public int DrawingWidth {
			get { return Width - i_borderWidth * 2 - (behaviour != null && behaviour.ShowVerticalScroll ? vScroll.Width : 0); }
		}
		/// <summary>
		/// Height the rows are drawn in (inside the border and below the heading, less the horizontal scroll bar)
		/// </summary>
		public int DrawingHeight {
			get { return Height - i_borderWidth * 2 - i_headingHeight - (behaviour != null && behaviour.ShowHorizontalScroll ? hScroll.Height : 0); }
		}
		/// <summary>
		/// Comma separated widths, one a column in order: a number of pixels, or "n%" for a share of the width the fixed columns leave
		/// </summary>
		public string ColumnWidths {
			get { return s_columnWidths; }
			set {
				s_columnWidths = value;
				if (ApplyWidths(behaviour.ColumnWidths(value), false)) Relayout(true);
			}
		}
		/// <summary>
		/// Column widths for printing, in the form of ColumnWidths
		/// </summary>
		public string PrintColumnWidths {
			get { return s_printColumnWidths; }
			set {
				s_printColumnWidths = value;
				if (ApplyWidths(value, true)) behaviour.FitPrintColumns();
			}
		}
		private bool ApplyWidths(string widths, bool print)
		{
			if (widths == null || widths.Trim() == "" || columns.Count == 0) return false;
			string[] parts = widths.Split(',');
			for (int i = 0; i < parts.Length && i < columns.Count; i++) {
				string part = parts[i].Trim();
				int percent = part.EndsWith("%") ? int.Parse(part.TrimEnd('%')) : 0;
				if (print) {
					columns[i].PrintWidthPercentage = percent;
					if (percent == 0) columns[i].PrintWidth = int.Parse(part);
				} else {
					columns[i].WidthPercentage = percent;
					if (percent == 0) columns[i].Width = int.Parse(part);
				}
			}
			return true;
		}
		public string PrintTitle { get { return s_printTitle; } set { s_printTitle = value; } }
		public bool PrintLandscape { get { return b_printLandscape; } set { b_printLandscape = value; } }
		#endregion

		#region Sorting
		/// <summary>
		/// Column the DataSource is sorted by (clicking a heading sorts by that column, again reverses)
		/// </summary>
		public RenlabexGridColumn SortColumn {
			get { return sortColumn; }
			set {
				sortColumn = value;
				if (value != null && dataSource != null && dataSource.Columns.Contains(value.Name)) {
					dataSource.DefaultView.Sort = value.Name + (b_sortDirection ? " DESC" : " ASC");
					Relayout(false);
				}
			}
		}
		/// <summary>
		/// True sorts descending
		/// </summary>
		public bool SortDirection { get { return b_sortDirection; } set { b_sortDirection = value; } }
		#endregion

		#region Scrolling
		private void vScroll_ValueChanged(object sender, EventArgs e)
		{
			int diff = i_lastVPosition - vScroll.Value;
			i_lastVPosition = vScroll.Value;
			behaviour.VerticalScrolled(diff);
		}
		private void hScroll_ValueChanged(object sender, EventArgs e)
		{
			behaviour.HorizontalScrolled();
		}
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (behaviour.ShowVerticalScroll) VScrollPosition -= e.Delta / 120 * vScroll.SmallChange;
		}
		#endregion

		#region Drawing
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if (BackgroundImage != null) e.Graphics.DrawImage(BackgroundImage, backgroundImageOffset);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics G = e.Graphics;
			if (CanLayout) behaviour.Draw(G);
			if (i_headingHeight > 0) {
				G.SetClip(new Rectangle(i_borderWidth, i_borderWidth, Width - i_borderWidth * 2, i_headingHeight));
				G.FillRectangle(SystemBrushes.Control, i_borderWidth, i_borderWidth, Width - i_borderWidth * 2, i_headingHeight);
				StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.LineAlignment = StringAlignment.Center;
				foreach (RenlabexGridColumn col in columns) {
					if (col.Width <= 0) continue;
					Rectangle r = new Rectangle(col.Left - HScrollPosition + i_borderWidth, i_borderWidth, col.Width, i_headingHeight);
					ControlPaint.DrawButton(G, r, ButtonState.Normal);
					string caption = col.Caption + (col == sortColumn ? (b_sortDirection ? " \u25BC" : " \u25B2") : "");
					G.DrawString(caption, Font, new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText), new RectangleF(r.Left + 3, r.Top, r.Width - 6, r.Height), format);
				}
				G.ResetClip();
			}
			if (i_borderWidth > 0)
				ControlPaint.DrawBorder(G, ClientRectangle, Color.DarkGray, i_borderWidth, ButtonBorderStyle.Solid, Color.DarkGray, i_borderWidth, ButtonBorderStyle.Solid, Color.DarkGray, i_borderWidth, ButtonBorderStyle.Solid, Color.DarkGray, i_borderWidth, ButtonBorderStyle.Solid);
			base.OnPaint(e);
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (behaviour != null) Relayout(true);
		}
		#endregion

		#region Input
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			base.OnMouseDown(e);
			if (e.Y < i_borderWidth + i_headingHeight) {
				RenlabexGridColumn col = columns.ReturnColumnAtPoint(new Point(e.X, e.Y));
				if (col != null && e.Button == MouseButtons.Left && dataSource != null && dataSource.Columns.Contains(col.Name)) {
					b_sortDirection = col == sortColumn ? !b_sortDirection : false;
					SortColumn = col;
				}
				return;
			}
			if (CanLayout) behaviour.MouseDown(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (CanLayout) behaviour.MouseUp(e);
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			behaviour.MouseMove(e);
		}
		protected override bool IsInputKey(Keys keyData)
		{
			return behaviour.HandlesKey(keyData) || base.IsInputKey(keyData);
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (CanLayout && behaviour.HandlesKey(e.KeyData)) behaviour.KeyDown(e.KeyData);
		}
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (CanLayout) behaviour.KeyUp(e);
		}
		#endregion
	}
}
