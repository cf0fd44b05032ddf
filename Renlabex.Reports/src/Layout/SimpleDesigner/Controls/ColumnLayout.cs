/*
 * Draws column headings scaled to their print widths and lets the user resize them by dragging.
 * Every paint recomputes each heading's pixel width from its PrintWidth and the current control
 * width, so a resize, a landscape switch or a changed PrintWidth only needs Invalidate. Mouse down
 * near a heading's right edge picks that column. Mouse moves while it is held turn the pointer
 * position back into PrintWidth units. Mouse up ends the drag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Reports.Layout.SimpleDesigner.Controls
{
	/// <summary>
	/// A row of column headings laid out as they will print across the page: each column's
	/// PrintWidth (hundredths of an inch) is shown to scale, and dragging a heading's right edge
	/// changes it.
	/// </summary>
	public class ColumnLayout : Control
	{
		public class ColumnCollection : IEnumerable
		{
			private ColumnLayout owner;
			private List<Column> columns = new List<Column>();

			internal ColumnCollection(ColumnLayout owner) { this.owner = owner; }

			public int Count { get { return columns.Count; } }
			public Column this[int index] { get { return columns[index]; } }

			/// <summary>
			/// The new column's Index is its position at the end of the list, and its height comes
			/// from the owner's current HeadingHeight.
			/// </summary>
			public Column NewColumn(string name, string description)
			{
				Column column = new Column(owner, name, description);
				column.Index = columns.Count;
				column.Height = owner.HeadingHeight;
				columns.Add(column);
				owner.Invalidate();
				return column;
			}

			public void Clear()
			{
				columns.Clear();
				owner.Invalidate();
			}

			public IEnumerator GetEnumerator() { return columns.GetEnumerator(); }
		}

		private ColumnCollection columns;
		private bool printLandscape = false;
		private int borderWidth = 1;
		private int headingHeight = 18;
		private int hScrollPosition = 0;
		private bool systemUserControl = false;
		private Column sizing;

		public ColumnLayout()
		{
			columns = new ColumnCollection(this);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public ColumnCollection Columns { get { return columns; } }
		public bool PrintLandscape { get { return printLandscape; } set { printLandscape = value; Invalidate(); } }
		public int BorderWidth { get { return borderWidth; } set { borderWidth = value; Invalidate(); } }
		public int HeadingHeight { get { return headingHeight; } set { headingHeight = value; Invalidate(); } }
		public int HScrollPosition { get { return hScrollPosition; } set { hScrollPosition = value; Invalidate(); } }
		public bool SystemUserControl { get { return systemUserControl; } set { systemUserControl = value; } }

		/// <summary>Screen pixels per hundredth of an inch of printable A4 width.</summary>
		private float PixelsPerUnit
		{
			// The Max keeps the numerator at least 1, so a control narrower than its borders still
			// gives a positive scale and the division in OnMouseMove never divides by zero.
			// Example: client width 729 with border 1 gives 727 pixels, so portrait is 1 pixel per
			// unit and a PrintWidth of 150 draws 150 pixels wide.
			get { return Math.Max(1, ClientSize.Width - 2 * borderWidth) / (printLandscape ? 1069f : 727f); }
		}

		private void LayoutColumns()
		{
			// Headings are packed left to right from 0, each starting where the previous one
			// ended.
			int left = 0;
			foreach (Column column in columns)
			{
				column.SetWidth((int)(column.PrintWidth * PixelsPerUnit));
				column.Height = headingHeight;
				column.Left = left;
				left += column.Width;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			LayoutColumns();
			foreach (Column column in columns)
				column.Draw(e.Graphics);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		/// <summary>
		/// Returns the first column whose right edge, shifted by the border and the scroll
		/// position, lies within 3 pixels of x. Example: Left 0, Width 100, border 1, scroll 0 puts
		/// the edge at 101, so x from 98 to 104 matches.
		/// </summary>
		private Column EdgeAt(int x)
		{
			foreach (Column column in columns)
				if (Math.Abs(column.Left + column.Width + borderWidth - hScrollPosition - x) <= 3)
					return column;
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// A disabled control never starts a drag. A press away from any edge leaves sizing
			// null.
			if (Enabled) sizing = EdgeAt(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (sizing != null)
			{
				// The pointer is mapped back into layout coordinates and measured from the
				// column's left edge. Example: scale 1, Left 0, border 1, no scroll, pointer at
				// 201 gives 200. Widths never go below 10 units.
				sizing.PrintWidth = Math.Max(10, (int)((e.X + hScrollPosition - borderWidth - sizing.Left) / PixelsPerUnit));
				Invalidate();
			}
			// The split cursor shows during a drag and whenever the pointer hovers over an edge.
			Cursor = sizing != null || EdgeAt(e.X) != null ? Cursors.VSplit : Cursors.Default;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			sizing = null;
		}
	}
}
