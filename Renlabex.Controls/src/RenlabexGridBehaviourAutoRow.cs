/*
 * Adds a trailing "auto row" to a RenlabexGrid. When the grid is empty, or when a user value
 * change has been flagged while the auto row is active, a new row is appended and NewRowAdded is
 * raised. The constructor detaches the grid's current behaviour, installs this one and subscribes
 * to column and grid events, which Detach removes again. Around that it paints rows and
 * scrollbars, and tracks the active cell, the open editor cell and a Hashtable of selected row
 * indices. Mouse, key, letter-search and paging input all flow through this shared state. Editing
 * is passed to each column's ColumnBehaviour only for columns registered as editable.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Implements IRenlabexGridBehaviour, so the grid hands drawing, scrolling, mouse and key
	/// handling to this object once the constructor has made it Owner.Behaviour.
	/// </summary>
	public class RenlabexGridBehaviourAutoRow : IRenlabexGridBehaviour
	{
		/// <summary>
		/// Grid whose rows, columns, scrollbars and data this behaviour drives; set once in the
		/// constructor.
		/// </summary>
		private RenlabexGrid Owner;

		//SystemUserControl
		private bool b_systemUserControl=false;

		//RowStyle
		private RenlabexGridRowStyle rowStyle=RenlabexGridRowStyle.StandardRowStyle;
		private RenlabexGridRowStyle alternateRowStyle=RenlabexGridRowStyle.StandardRowStyle;
		private RenlabexGridRowStyle highlightStyle=RenlabexGridRowStyle.HighlightRowStyle;

		//ScrollBars
		private bool b_bothScrollBarsDisplayed=false;
		/// <summary>
		/// Guard against nested runs: TestScrollBars clears this while it works, so any call made
		/// during that time returns at once.
		/// </summary>
		private bool b_testScrollBars=true;
		private bool b_showVertical=false;
		private bool b_showHorizontal=false;

		/// <summary>
		/// Row under the pointer at the last MouseDown, or null if there was none; MouseUp does
		/// nothing for the left button while this is null.
		/// </summary>
		private RenlabexGridRow mouseDownRow;
		/// <summary>
		/// Cell whose editor is open, or -1 when no editor is open; cleared again in
		/// Columns_ColumnEditFinished.
		/// </summary>
		private int i_editRow=-1;
		private int i_editColumn=-1;
		public event RenlabexGridRowHandler NewRowAdded;
		/// <summary>
		/// Index of the trailing auto row; starts at 0 and is set to RowCount-1 each time
		/// testAutoRow appends a row.
		/// </summary>
		private int i_autoRowIndex;
		/// <summary>
		/// Set by any user value change; testAutoRow appends a row only when this is set and the
		/// active row is the auto row.
		/// </summary>
		private bool b_autoRowChanged=false;

		//Edit
		private bool b_editOnDoubleClick=false;
		/// <summary>
		/// Keys are column indices that may be edited; only the presence of a key matters, and the
		/// stored value is always true.
		/// </summary>
		private Hashtable columnEditsAllowed=new Hashtable();

		//Selection
		private Hashtable selection=new Hashtable();
		private bool b_multipleSelection=false;
		public event RenlabexGridRowHandler RowSelected;

		//Active
		private int i_activeRow=-1;
		private int i_activeColumn=-1;
		private bool b_trackActive=true;

		//Letter Search
		private int i_letterSearchColumnIndex=0;

		//constructor
		public RenlabexGridBehaviourAutoRow(RenlabexGrid Owner)
		{
			this.Owner=Owner;
			// ReturnRowStyle gives even row indices the alternate style, so rows 0, 2, 4 and so on
			// are painted WhiteSmoke.
			alternateRowStyle.BackColor = Color.WhiteSmoke;

			//get Owner's old behaviour to detach and attach new behaviour
			Owner.Behaviour.Detach();
			Owner.RowHandlerAttached=false;
			Owner.Behaviour=this;
			// These five subscriptions are mirrored one for one in Detach.
			Owner.Columns.ColumnsResized+=new EventHandler(Columns_ColumnsResized);
			Owner.Columns.ColumnEditFinished+=new EventHandler(Columns_ColumnEditFinished);
			Owner.Columns.BehaviourHeightChanged+=new EventHandler(Columns_BehaviourHeightChanged);
			Owner.DoubleClick+=new EventHandler(Owner_DoubleClick);
			Owner.Columns.UserChangedValue +=new EventHandler(Columns_UserChangedValue);

			// On an empty grid this appends the first row straight away.
			testAutoRow();
		}

		public void Detach()
		{
			// Removal works with new delegate instances, because delegates compare equal by target
			// and method.
			Owner.Columns.ColumnsResized-=new EventHandler(Columns_ColumnsResized);
			Owner.Columns.ColumnEditFinished-=new EventHandler(Columns_ColumnEditFinished);
			Owner.Columns.BehaviourHeightChanged-=new EventHandler(Columns_BehaviourHeightChanged);
			Owner.DoubleClick-=new EventHandler(Owner_DoubleClick);
			Owner.Columns.UserChangedValue-=new EventHandler(Columns_UserChangedValue);
		}
		public string ColumnWidths(string widthString)
		{
			return widthString;
		}
		/// <summary>
		/// The row's MaxHeight becomes the larger of its Height and the recommended height. For
		/// example, Height 18 with 40 recommended gives 40, and 12 recommended keeps 18.
		/// </summary>
		public void ItemValueChanged(RenlabexGridCell Cell)
		{
			//Handle change of RowHeight
			RenlabexGridRowStyle style=ReturnRowStyle(Cell.Row.Index);
			int i_tempHeight=CalculateRowHeight(Cell.Row.Index,Cell.Row.Height,style);
			if(i_tempHeight>Cell.Row.Height)
				Cell.Row.MaxHeight=i_tempHeight;
			else
				Cell.Row.MaxHeight=Cell.Row.Height;

			//Invalidate totalheight
			if(!Cell.Column.FixedHeight)
			{
				// The stored total height is reset only when the changed column is not
				// FixedHeight; TestScrollBars reads this total next.
				Owner.DataControl.TotalHeight=0;
			}
			//Test Scrollbars
			TestScrollBars();
		}
		//SystemUserControl
		public bool SystemUserControl
		{
			get
			{
				return b_systemUserControl;
			}
			set
			{
				b_systemUserControl=value;
			}
		}

		//RowStyle
		public RenlabexGridRowStyle RowStyle
		{
			get
			{
				return rowStyle;
			}
			set
			{
				rowStyle=value;
			}
		}
		public RenlabexGridRowStyle AlternateRowStyle
		{
			get
			{
				return alternateRowStyle;
			}
			set
			{
				alternateRowStyle=value;
			}
		}
		public RenlabexGridRowStyle HighlightStyle
		{
			get
			{
				return highlightStyle;
			}
			set
			{
				highlightStyle=value;
			}	
		}
		/// <summary>
		/// For each visible row, fills its background across DrawingWidth at y = BorderWidth +
		/// HeadingHeight + row.Top. The row then draws itself, and the bottom border and active
		/// markers are added. With BorderWidth 1, HeadingHeight 20, Top 36 and MaxHeight 18, the
		/// fill starts at y 57 and the line lies at y 74.
		/// </summary>
		public void Draw(System.Drawing.Graphics G)
		{
			//Draw Rows
			ArrayList rows=Owner.DataControl.ReturnVisibleRows();
			RenlabexGridRowStyle style;
			int	x,y,width,height;
			foreach(RenlabexGridRow row in rows)
			{
				style=ReturnRowStyle(row.Index);
				G.FillRectangle(new SolidBrush(style.BackColor),Owner.BorderWidth,Owner.BorderWidth+Owner.HeadingHeight+row.Top,Owner.DrawingWidth,row.MaxHeight);
				row.Draw(G,style);
				
				//Draw line
				if(style.BorderStyle==RenlabexGridRowBorderStyle.Bottom)
				{
					G.DrawLine(new Pen(new SolidBrush(Color.DarkGray)),Owner.BorderWidth,Owner.BorderWidth+Owner.HeadingHeight+row.Top+row.MaxHeight-1,Owner.Width-Owner.BorderWidth,Owner.BorderWidth+Owner.HeadingHeight+row.Top+row.MaxHeight-1);
				}

				if(b_trackActive)
				{
					if(i_activeRow==row.Index)
					{
						// The whole active row gets a light dotted frame, and the active cell
						// inside it gets a dashed frame shifted by the horizontal scroll and inset
						// by one pixel.
						ControlPaint.DrawBorder(G,new Rectangle(Owner.BorderWidth-1,Owner.BorderWidth+Owner.HeadingHeight+row.Top,Owner.Width-Owner.BorderWidth+1,row.MaxHeight-1),Color.FromArgb(230,230,230),ButtonBorderStyle.Dotted);
						// The bounds check skips the cell frame when the active column is -1 or no
						// longer exists.
						if(i_activeColumn>-1 && i_activeColumn<Owner.Columns.Count)
						{
							x=Owner.Columns[i_activeColumn].Left-Owner.HScrollPosition+Owner.BorderWidth+1;
							y=row.Top+Owner.BorderWidth+Owner.HeadingHeight;
							width=Owner.Columns[i_activeColumn].Width-2;
							height=row.MaxHeight-1;
							ControlPaint.DrawBorder(G,new Rectangle(x,y,width,height),Color.DarkGray,ButtonBorderStyle.Dashed);
						}
					}
				}
			}

			//Fill Seam of two scrollbars
			if(b_bothScrollBarsDisplayed)
				G.FillRectangle(new SolidBrush(SystemColors.Control),Owner.Width-Owner.BorderWidth-Owner.vScroll.Width,Owner.Height-Owner.BorderWidth-Owner.hScroll.Height,Owner.vScroll.Width,Owner.hScroll.Height);
		}
		//RowHeight
		public int CalculateRowHeight(int Row, int RowHeight, RenlabexGridRowStyle Style)
		{
			return Owner.Columns.RecommendedHeight(Row,RowHeight,Style);
		}

		//ScrollBars

		public void HorizontalScrolled()
		{
			Owner.Invalidate();
		}
		
		public void VerticalScrolled(int Diff)
		{
			Owner.Invalidate();
		}
		public bool ShowVerticalScroll
		{
			get
			{
				return b_showVertical;
			}
		}
		
		public bool ShowHorizontalScroll
		{
			get
			{
				return b_showHorizontal;
			}
		}
		
		/// <summary>
		/// Works in three passes. A vertical bar narrows the width, and a horizontal bar then
		/// lowers the height, so vertical is tested again. With height 100, content 95, width 400,
		/// content 500 and hScroll height 17, vertical is first off, horizontal turns on, the
		/// height drops to 83, and vertical turns on.
		/// </summary>
		public void TestScrollBars()
		{
			if(!b_testScrollBars)
				return;

			b_testScrollBars=false;

			//Test to see if scrollbars are neccessary

			//start with size of grid
			//available width of drawing area
			//available height of drawing area
			int availableWidth=Owner.Width-(Owner.BorderWidth*2);
			int availableHeight=Owner.Height-(Owner.BorderWidth*2)-Owner.HeadingHeight;

			// A zero or negative drawing area gives nothing to lay out, so the guard is re-armed
			// and the method returns.
			if(availableWidth<=0 || availableHeight <=0 )
			{
				b_testScrollBars=true;
				return;
			}

			int totalHeight=Owner.DataControl.TotalHeight;
			int totalWidth=Owner.Columns.TotalFixedWidth;

			b_showVertical=false;
			b_showHorizontal=false;
			

			if(totalHeight>availableHeight)
			{
				b_showVertical=true;
				availableWidth-=Owner.vScroll.Width;
			}

			if(totalWidth>availableWidth)
			{
				b_showHorizontal=true;
				availableHeight-=Owner.hScroll.Height;
			}

			if(totalHeight>availableHeight)
			{
				b_showVertical=true;
			}
			
			if(b_showVertical)
			{
				//Set (vertical) ScrollbarLargeChange and SmallChange and Maximum
				Owner.vScroll.LargeChange=availableHeight;
				Owner.vScroll.SmallChange=18;
				Owner.vScroll.Maximum=totalHeight-1;
				SizeVerticalScrollBar();
			}
			else
			{
				// When no bar is needed, the scroll offset goes back to 0 so no content stays
				// hidden above.
				if(Owner.vScroll.Value>0)
				{
					Owner.vScroll.Value=0;
				}
			}
			if(b_showHorizontal)
			{
				//Set (horisontal) ScrollHorisontal maximum
				Owner.hScroll.Maximum=totalWidth-availableWidth+Owner.hScroll.LargeChange-1;
				SizeHorizontalScrollBar();
			}
			else
			{
				if(Owner.hScroll.Value>0)
				{
					Owner.hScroll.Value=0;
				}
			}

			ShowScrollBars(b_showVertical,b_showHorizontal);
			b_testScrollBars=true;
		}

		//ScrollBar display layout
		private void SizeVerticalScrollBar()
		{
			// The vertical bar sits in the panel pnlVScroll, against the right border and at full
			// inner height; ShowScrollBars shortens it when both bars are shown.
			Owner.pnlVScroll.Left=Owner.Width-Owner.pnlVScroll.Width-Owner.BorderWidth;
			Owner.pnlVScroll.Height=Owner.Height-(Owner.BorderWidth*2);
			Owner.pnlVScroll.Top=Owner.BorderWidth;
		}
		
		private void SizeHorizontalScrollBar()
		{
			Owner.hScroll.Top=Owner.Height-Owner.hScroll.Height-Owner.BorderWidth;
			Owner.hScroll.Width=Owner.Width-(Owner.BorderWidth*2);
			Owner.hScroll.Left=Owner.BorderWidth;
		}
		
		private void ShowScrollBars(bool Vertical,bool Horizontal)
		{
			if(Vertical && Horizontal)
			{
				// Each bar is shortened by the other's thickness, which leaves the corner square
				// that Draw fills.
				Owner.pnlVScroll.Height-=Owner.hScroll.Height;
				Owner.hScroll.Width-=Owner.pnlVScroll.Width;
				b_bothScrollBarsDisplayed=true;
			}
			else
				b_bothScrollBarsDisplayed=false;
			
			if(Vertical)
				Owner.pnlVScroll.Visible=true;
			else
				Owner.pnlVScroll.Visible=false;
			
			if(Horizontal)
				Owner.hScroll.Visible=true;
			else
				Owner.hScroll.Visible=false;
		}

		//Mouse
		public void MouseMove(MouseEventArgs e)
		{
			// Moving the pointer always restores the default cursor and releases mouse capture.
			Owner.Cursor=Cursors.Default;
			Owner.Capture=false;
		}
		/// <summary>
		/// A right click does nothing. For the left button, the row from MouseDown becomes active
		/// and the column under the pointer becomes the active column. b_systemUserControl is true
		/// while this runs.
		/// </summary>
		public virtual void MouseUp(MouseEventArgs e)
		{
			b_systemUserControl=true;
			if(e.Button==MouseButtons.Right)
			{
				
			}
			else
			{
				if(mouseDownRow==null)
					return;

				RenlabexGridRow mousedownrow=mouseDownRow;

				// A release outside any column clears the active column and stops before any
				// selection or editing.
				RenlabexGridColumn column=Owner.Columns.ReturnColumnAtPoint(new System.Drawing.Point(e.X,e.Y));
				i_activeRow=mousedownrow.Index;
				if(column!=null)
					i_activeColumn=column.Index;
				else
				{
					i_activeColumn=-1;
					b_systemUserControl=false;
					return;
				}

				//send on to IRenlabexGridColumnBehaviour of column 
				//Only do this if column is a system edit column
				if(EditAllowed(column.Index))
				{
					if(i_activeRow<Owner.DataControl.RowCount)
						column.ColumnBehaviour.MouseUp(Owner.DataControl.ReturnRowData(i_activeRow,i_activeColumn),e);
				}
				else
				{
					if(b_multipleSelection)
						ToggleRow(mousedownrow.Index);
					else
						SelectRow(mousedownrow.Index);
				}
				
				
				// Without double-click editing, a click opens the editor at once; EditActiveCell
				// does nothing for a column that is not editable.
				if(!b_editOnDoubleClick)
					EditActiveCell();
				b_systemUserControl=false;
			}
		}

		/// <summary>
		/// Finds the row under the pointer, closes any open editor, and makes that row active and
		/// selected.
		/// </summary>
		public virtual void MouseDown(MouseEventArgs e)
		{
			b_systemUserControl=false;

			RenlabexGridRow mousedownrow=Owner.DataControl.ReturnRowAtPoint(new System.Drawing.Point(e.X,e.Y));

			if(mousedownrow==null)
			{
				mouseDownRow=null;
				return;
			}

			mouseDownRow=mousedownrow;

			// Columns_ColumnEditFinished stores the editor value into the current active cell, so
			// the open edit is finished before ActiveRow moves.
			FinishEditActiveCell();
			if(mousedownrow!=null)
				ActiveRow=mousedownrow.Index;

			SelectRow(i_activeRow);
		}
		
		#region Edit
		private void Owner_DoubleClick(object sender, EventArgs e)
		{
			if(!b_editOnDoubleClick)
				return;

			b_systemUserControl=true;
			EditActiveCell();
			b_systemUserControl=false;
		}
		public bool EditOnDoubleClick
		{
			get
			{
				return b_editOnDoubleClick;
			}
			set
			{
				b_editOnDoubleClick=value;
			}
		}

		public bool EditAllowed(int ColumnIndex)
		{
			if(columnEditsAllowed.ContainsKey(ColumnIndex))
			{
				return true;
			}
			else
				return false;
		}
		public void FinishEditActiveCell()
		{
			// Closes the editor only when one is open and its row still exists.
			if(i_editRow!=-1 && i_editColumn!=-1 && i_editRow<Owner.DataControl.RowCount)
				Owner.Columns[i_editColumn].ColumnBehaviour.FinishEdit();
		}
		/// <summary>
		/// Closes any open editor, then opens one on the active cell if its column is editable. It
		/// records the edit cell first and passes the cell data and its on-screen rectangle.
		/// </summary>
		public void EditActiveCell()
		{
			FinishEditActiveCell();
			if(columnEditsAllowed.ContainsKey(i_activeColumn))
			{
				i_editRow=i_activeRow;
				i_editColumn=i_activeColumn;
				Owner.Columns[i_activeColumn].ColumnBehaviour.Edit(Owner.DataControl.ReturnRowData(i_activeRow,i_activeColumn),ReturnCellLayoutRectangle(i_activeRow, i_activeColumn));
			}
		}
		/// <summary>
		/// Marks each column present now as editable; columns added later are not included.
		/// </summary>
		public void AllowColumnEdit()
		{
			foreach(RenlabexGridColumn column in Owner.Columns)
			{
				columnEditsAllowed[column.Index]=true;
			}
		}
		public void AllowColumnEdit(int ColumnIndex)
		{
			// An index at or beyond the column count throws.
			if(Owner.Columns.Count <= ColumnIndex)
			{
				throw new RenlabexGridException("No column at that index.");
			}
			columnEditsAllowed[ColumnIndex]=true;
		}
		/// <summary>
		/// A name lookup that fails with RenlabexGridException is ignored, and nothing changes.
		/// </summary>
		public void AllowColumnEdit(string ColumnName)
		{
			try
			{
				RenlabexGridColumn column=Owner.Columns[ColumnName];
				columnEditsAllowed[column.Index]=true;
			}
			catch(RenlabexGridException)
			{
			}
		}
		public void DisallowColumnEdit()
		{
			// Swapping in an empty table makes every column read-only.
			columnEditsAllowed=new Hashtable();
		}
		public void DisallowColumnEdit(int ColumnIndex)
		{
			if(Owner.Columns.Count <= ColumnIndex)
			{
				throw new RenlabexGridException("No column at that index.");
			}
			if(columnEditsAllowed.ContainsKey(ColumnIndex))
				columnEditsAllowed.Remove(ColumnIndex);
		}
		public void DisallowColumnEdit(string ColumnName)
		{
			try
			{
				RenlabexGridColumn column=Owner.Columns[ColumnName];
				if(columnEditsAllowed.ContainsKey(column.Index))
					columnEditsAllowed.Remove(column.Index);
			}
			catch(RenlabexGridException)
			{
			}
		}
		/// <summary>
		/// Appends a row in two cases: the grid is empty, or a flagged user change exists while the
		/// auto row is active. Each time it raises NewRowAdded and then refits row heights and
		/// scrollbars.
		/// </summary>
		private void testAutoRow()
		{
			if(Owner.DataControl.RowCount==0)
			{
				RenlabexGridRow row=Owner.Rows.NewRow();

				if(NewRowAdded!=null)
					NewRowAdded(row);

				Columns_ColumnsResized(this,new EventArgs());
			}
			else if(i_activeRow==i_autoRowIndex && b_autoRowChanged)
			{
				RenlabexGridRow row=Owner.Rows.NewRow();
				if(NewRowAdded!=null)
					NewRowAdded(row);
				b_autoRowChanged=false;
				// The row just appended becomes the new auto row, and the change flag is cleared
				// so one edit adds only one row.
				i_autoRowIndex=Owner.DataControl.RowCount-1;
				Columns_ColumnsResized(this,new EventArgs());
				ScrollToShowRow(Owner.DataControl.RowCount-1);
			}
		}

		/// <summary>
		/// x is the column's left edge minus the horizontal scroll plus the border; y is the row
		/// top below the heading. Left 120, scroll 40 and border 1 give x 81.
		/// </summary>
		private RectangleF ReturnCellLayoutRectangle(int Row, int Column)
		{
			RenlabexGridRow row=Owner.DataControl.ReturnRenlabexGridRow(Row);
			int x=Owner.Columns[Column].Left-Owner.HScrollPosition+Owner.BorderWidth;
			int y=row.Top +Owner.BorderWidth+Owner.HeadingHeight;
			int width=Owner.Columns[i_activeColumn].Width;
			int height=row.MaxHeight;

			return new RectangleF(x,y,width,height);
			

		}
		#endregion
		#region Selected
		/// <summary>
		/// Returns the live table itself, so changes made by callers affect the selection directly.
		/// </summary>
		public Hashtable SelectionHash
		{
			get
			{
				return selection;
			}
		}
		public bool MultipleSelection
		{
			get
			{
				return b_multipleSelection;
			}
			set
			{
				b_multipleSelection=value;
			}
		}
		/// <summary>
		/// The setter selects and scrolls to the row holding the given value; if no row holds it,
		/// the selection stays as it was.
		/// </summary>
		public object SelectedValue
		{
			get
			{
				if(SelectedIndex==-1)
					return null;
				else
					return SelectedRow.Value;
			}
			set
			{
				RenlabexGridRow row=Owner.DataControl.ReturnRowWithValue(value);
				if(row!=null)
				{
					SelectRow(row.Index);
					ScrollToShowRow(row.Index);
				}
			}
		}
		/// <summary>
		/// Rows come back in Hashtable enumeration order, which need not be index order.
		/// </summary>
		public ArrayList SelectedRows
		{
			get
			{
				ArrayList aL=new ArrayList();
				IDictionaryEnumerator enumerator=selection.GetEnumerator();
				while(enumerator.MoveNext())
				{
					aL.Add(Owner.DataControl.ReturnRenlabexGridRow((int)enumerator.Key));
				}
				return aL;
			}
		}
		public RenlabexGridRow SelectedRow
		{
			get
			{
				if(SelectedIndex==-1)
					return null;
				else
					return Owner.DataControl.ReturnRenlabexGridRow(SelectedIndex);
			}
		}
		/// <summary>
		/// The getter returns the first key in enumeration order, or -1 when nothing is selected.
		/// The setter ignores out-of-range indices; otherwise it selects, scrolls and makes the row
		/// active, which may append an auto row.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				if(selection.Count==0)
					return -1;
				else
				{
					IDictionaryEnumerator enumerator=selection.GetEnumerator();
					enumerator.MoveNext();
					return (int)enumerator.Key;
				}
			}
			set
			{
				if(value<0)
					return;

				if(value>=Owner.DataControl.RowCount)
					return;

				SelectRow(value);
				ScrollToShowRow(value);
				ActiveRow=value;
			}
		}

		public void ToggleRow(int RowIndex)
		{
			if(selection.ContainsKey(RowIndex))
				DeselectRow(RowIndex);
			else
				SelectRow(RowIndex);
		}
		/// <summary>
		/// Out-of-range indices are ignored. In single-selection mode the table is replaced first.
		/// RowSelected is raised on every call, even for a row that is already selected.
		/// </summary>
		public void SelectRow(int RowIndex)
		{
			if(RowIndex==-1)
				return;

			if(RowIndex<0 || RowIndex>=Owner.DataControl.RowCount)
				return;

			if(!b_multipleSelection)
			{
				selection=new Hashtable();
			}
			selection[RowIndex]=true;

			if(RowSelected!=null)
				RowSelected(Owner.DataControl.ReturnRenlabexGridRow(RowIndex));

			Owner.Invalidate();
		}
		/// <summary>
		/// Unlike SelectRow, this raises no event.
		/// </summary>
		public void DeselectRow(int RowIndex)
		{
			if(RowIndex<0 || RowIndex>=Owner.DataControl.RowCount)
				return;

			selection.Remove(RowIndex);
			
			Owner.Invalidate();
		}
		public bool IsRowSelected(int Index)
		{
			if(selection.ContainsKey(Index))
				return true;
			else
				return false;
		}
		#endregion
		#region Active
		//TrackActive
		public bool TrackActive
		{
			get
			{
				return b_trackActive;
			}
			set
			{
				b_trackActive=value;
			}
		}

		public int ActiveColumn
		{
			get
			{
				return i_activeColumn;
			}
			set
			{
				i_activeColumn=value;
			}
		}

		/// <summary>
		/// Every assignment runs testAutoRow, so moving onto the auto row after a flagged change
		/// appends a row.
		/// </summary>
		public int ActiveRow
		{
			get
			{
				return i_activeRow;
			}
			set
			{
				i_activeRow=value;
				testAutoRow();
			}
		}

		/// <summary>
		/// Needs a valid active row and column.
		/// </summary>
		public RenlabexGridCell ActiveCell
		{
			get
			{
				RenlabexGridRow row=Owner.DataControl.ReturnRenlabexGridRow(i_activeRow);
				return row[i_activeColumn];
			}
		}
		#endregion

		//internal method
		public RenlabexGridRowStyle ReturnRowStyle(int RowIndex)
		{
			// Selection wins over parity. A selected row 3 gets highlightStyle, an unselected row
			// 4 gets alternateRowStyle, and an unselected row 3 gets rowStyle.
			RenlabexGridRowStyle parentStyle=(RowIndex%2==0)?alternateRowStyle:rowStyle;
			RenlabexGridRowStyle style=(selection.ContainsKey(RowIndex))?highlightStyle:parentStyle;

			return style;
		}

		//Column Events
		private void Columns_ColumnsResized(object sender, EventArgs e)
		{
			//Fit all rows
			int totalHeight=0;
			// Refits every row and sums the MaxHeights. Heights of 18 and 18 with 30 and 10
			// recommended give 30 + 18 = 48.
			for(int i=0;i<Owner.Rows.Count;i++)
			{
				RenlabexGridRowStyle style=ReturnRowStyle(i);
				int i_tempHeight=CalculateRowHeight(i,Owner.Rows[i].Height,style);
				if(i_tempHeight>Owner.Rows[i].Height)
					Owner.Rows[i].MaxHeight=i_tempHeight;
				else
					Owner.Rows[i].MaxHeight=Owner.Rows[i].Height;
				totalHeight+=Owner.Rows[i].MaxHeight;
			}
			Owner.DataControl.TotalHeight=totalHeight;
			// The total width is recalculated before TestScrollBars, which reads TotalFixedWidth.
			Owner.Columns.RecalculateTotalWidth();
			TestScrollBars();
		}

		//Keys
		public bool HandlesKey(Keys Key)
		{
			// Up, Down, Tab, PageDown (Next) and PageUp (Prior) are claimed; Right and every other
			// key return false.
			switch (Key)
			{
				case Keys.Up:
					return true;
				case Keys.Down:
					return true;
				case Keys.Tab:
					return true;
				case Keys.Next:
					return true;
				case Keys.Prior:
					return true;
				case Keys.Right:
					break;
			}
			return false;
		}

		//Scroll to show row
		public void ScrollToShowRow(int RowIndex)
		{
			if(RowIndex==-1)
				return;

			RenlabexGridRow row=Owner.DataControl.ReturnRenlabexGridRow(RowIndex);
			int rowTop=Owner.DataControl.ReturnRowTop(RowIndex);
			if(rowTop+row.MaxHeight>Owner.VScrollPosition+Owner.DrawingHeight)
			{
				Owner.vScroll.Value=rowTop+row.MaxHeight-Owner.DrawingHeight+Owner.BorderWidth;
			}

			if(rowTop<Owner.vScroll.Value)
			{
				Owner.vScroll.Value=rowTop;
			}
			Owner.Invalidate();
		}

		/// <summary>
		/// Works only with exactly one row selected. The old key is removed before SelectRow, so
		/// multiple-selection mode still ends with one key.
		/// </summary>
		public void SelectRowAbove()
		{
			if(selection.Count!=1)
				return;
		
			IDictionaryEnumerator enumerator=selection.GetEnumerator();
			enumerator.MoveNext();
			int selectedRow=(int)enumerator.Key;
			selectedRow--;

			if(selectedRow<0)
				return;
			selection.Remove(selectedRow+1);

			SelectRow(selectedRow);
			ScrollToShowRow(selectedRow);
			Owner.Invalidate();
		}
		
		/// <summary>
		/// Mirror of SelectRowAbove; nothing happens on the last row.
		/// </summary>
		public void SelectRowBelow()
		{
			if(selection.Count!=1)
				return;
		
			IDictionaryEnumerator enumerator=selection.GetEnumerator();
			enumerator.MoveNext();
			int selectedRow=(int)enumerator.Key;
			selectedRow++;

			if(selectedRow>=Owner.DataControl.RowCount)
				return;

			selection.Remove(selectedRow-1);

			SelectRow(selectedRow);
			ScrollToShowRow(selectedRow);
			Owner.Invalidate();
		}

		/// <summary>
		/// Searches left for an editable column. If none is found, it wraps to the last editable
		/// column and moves up a row. With editable columns 1 and 3 and column 1 active, column 3
		/// of the row above is edited. On row 0 the row stays, but the active column still changes.
		/// </summary>
		private void EditPreviousCell()
		{
			if(i_editRow!=-1 && i_editColumn!=-1)
				FinishEditActiveCell();

			bool foundColumn=false;
			int i_tempColumnIndex;
			for(i_tempColumnIndex=i_activeColumn-1;i_tempColumnIndex>=0;i_tempColumnIndex--)
			{
				if(EditAllowed(i_tempColumnIndex))
				{
					foundColumn=true;
					i_activeColumn=i_tempColumnIndex;
					Owner.Invalidate();
					EditActiveCell();
					break;
				}
			}
			if(!foundColumn)
			{
				for(i_tempColumnIndex=Owner.Columns.Count-1;i_tempColumnIndex>=0;i_tempColumnIndex--)
				{
					if(EditAllowed(i_tempColumnIndex))
					{
						foundColumn=true;
						i_activeColumn=i_tempColumnIndex;
						break;
					}
				}
				i_activeRow--;
				if(i_activeRow<0)
				{
					i_activeRow++;
				}
				else
				{
					selection=new Hashtable();
					SelectRow(i_activeRow);
					ScrollToShowRow(i_activeRow);
					Owner.Invalidate();
					EditActiveCell();
				}
			}
		}

		/// <summary>
		/// Mirror of EditPreviousCell, moving right and then down. On the last row the row stays,
		/// and no editor opens after a wrap.
		/// </summary>
		private void EditNextCell()
		{
			if(Owner.DataControl.RowCount==0)
				return;

			if(i_editRow!=-1 && i_editColumn!=-1)
				FinishEditActiveCell();

			bool foundColumn=false;
			int i_tempColumnIndex;
			for(i_tempColumnIndex=i_activeColumn+1;i_tempColumnIndex<Owner.Columns.Count;i_tempColumnIndex++)
			{
				if(EditAllowed(i_tempColumnIndex))
				{
					foundColumn=true;
					if(i_activeRow==-1)
						i_activeRow=0;
					i_activeColumn=i_tempColumnIndex;
					Owner.Invalidate();
					EditActiveCell();
					break;
				}
			}
			if(!foundColumn)
			{
				for(i_tempColumnIndex=0;i_tempColumnIndex<Owner.Columns.Count;i_tempColumnIndex++)
				{
					if(EditAllowed(i_tempColumnIndex))
					{
						foundColumn=true;
						i_activeColumn=i_tempColumnIndex;
						break;
					}
				}
				i_activeRow++;
				if(i_activeRow>=Owner.DataControl.RowCount)
				{
					i_activeRow--;
				}
				else
				{
					selection=new Hashtable();
					SelectRow(i_activeRow);
					ScrollToShowRow(i_activeRow);
					Owner.Invalidate();
					EditActiveCell();
				}
			}
		}

		/// <summary>
		/// Letter keys give uppercase characters, because their Keys values equal uppercase
		/// character codes.
		/// </summary>
		public void KeyUp(KeyEventArgs e)
		{
			if(Char.IsLetterOrDigit((char)e.KeyValue))
			{
				string letter=((char)e.KeyValue).ToString();
				LetterSearch(letter);
			}
		}
		/// <summary>
		/// Down and Tab both move to the next editable cell; Up moves back.
		/// </summary>
		public void KeyDown(System.Windows.Forms.Keys e)
		{
			if(e==Keys.Down)
			{
				EditNextCell();
			}
			if(e==Keys.Up)
			{
				EditPreviousCell();
			}
			
			if(e==Keys.Tab)
			{
				EditNextCell();
			}

			if(e==Keys.Next)
			{
				pageDown();
			}
			if(e==Keys.Prior)
			{
				pageUp();
			}
		}

		/// <summary>
		/// Scrolls up one page, stopping at 0, then makes the first visible row active and
		/// selected; at least one row must be visible.
		/// </summary>
		private void pageUp()
		{
			//scroll up
			if(Owner.VScrollPosition-Owner.vScroll.LargeChange>0)
			{
				Owner.VScrollPosition-=(Owner.vScroll.LargeChange);
			}
			else
				Owner.VScrollPosition=0;

			//get first row and set active
			ArrayList rows=Owner.DataControl.ReturnVisibleRows();
			RenlabexGridRow firstRow=rows[0] as RenlabexGridRow;
			ActiveRow=firstRow.Index;
			SelectRow(firstRow.Index);
			ScrollToShowRow(firstRow.Index);
		
		}
		/// <summary>
		/// With Maximum 999 and LargeChange 200, position 500 moves to 700 because 700 is less than
		/// 799, and the first visible row is taken. Position 650 jumps to 799, and the last visible
		/// row is taken.
		/// </summary>
		private void pageDown()
		{
			//Scroll down
			if((Owner.VScrollPosition+Owner.vScroll.LargeChange<Owner.vScroll.Maximum-Owner.vScroll.LargeChange))
			{
				Owner.VScrollPosition+=Owner.vScroll.LargeChange;
				//get first row and set active
				ArrayList rows=Owner.DataControl.ReturnVisibleRows();
				RenlabexGridRow firstRow=rows[0] as RenlabexGridRow;
				ActiveRow=firstRow.Index;
				SelectRow(firstRow.Index);
				ScrollToShowRow(firstRow.Index);
			}
			//no more to scroll
			else
			{
				Owner.VScrollPosition=Owner.vScroll.Maximum-Owner.vScroll.LargeChange;
				//get last row and set active
				ArrayList rows=Owner.DataControl.ReturnVisibleRows();
				RenlabexGridRow firstRow=rows[rows.Count-1] as RenlabexGridRow;
				ActiveRow=firstRow.Index;
				SelectRow(firstRow.Index);
				ScrollToShowRow(firstRow.Index);
			}
		Owner.Invalidate();
		}
		
		//Letter Search
		public int LetterSearchColumnIndex
		{
			get
			{
				return i_letterSearchColumnIndex;
			}
			set
			{
				i_letterSearchColumnIndex=value;
			}
		}
		
		/// <summary>
		/// Looks for a value in the search column that starts with the letter, using a
		/// case-sensitive match. It searches the rows below the active row, then wraps to rows from
		/// 0 up to the active row; the active row itself is never tested, and null values are
		/// skipped.
		/// </summary>
		public void LetterSearch(string Letter)
		{
			//'from active row and down'
			int i_tempRow=i_activeRow+1;
			for(;i_tempRow<Owner.DataControl.RowCount;i_tempRow++)
			{
				//Get testvalue
				object value=Owner.DataControl.ReturnRowData(i_tempRow,i_letterSearchColumnIndex);
				if(value !=null)
				{
					string testString=value.ToString();
					if(testString.IndexOf(Letter)==0)
					{
						ActiveRow=i_tempRow;
						SelectRow(i_tempRow);
						ScrollToShowRow(i_tempRow);
						return;
					}
				}
			}
			//'from 0 and down'
			for(i_tempRow=0;i_tempRow<i_activeRow;i_tempRow++)
			{
				//Get testvalue
				object value=Owner.DataControl.ReturnRowData(i_tempRow,i_letterSearchColumnIndex);
				if(value==null)
					continue;
				string testString=value.ToString();
				if(testString.IndexOf(Letter)==0)
				{
					ActiveRow=i_tempRow;
					SelectRow(i_tempRow);
					ScrollToShowRow(i_tempRow);
					return;
				}
			}
		}
		#region Column Layout


		/// <summary>
		/// Columns with WidthPercentage 0 keep their width and use up space; the others share the
		/// remaining DrawingWidth-1 by percentage, without scaling to total 100. DrawingWidth 501
		/// and 100 fixed leave 400, so 25% gives 100. A result of 1 or less leaves the array's 0 as
		/// the width.
		/// </summary>
		public void FitColumns()
		{
			double[] i_tempWidth=new double[Owner.Columns.Count];
			int[] i_newWidth=new int[Owner.Columns.Count];
			int i_unavailableWidth=0;

			foreach(RenlabexGridColumn column in Owner.Columns)
			{				
				if(column.WidthPercentage==0)
				{
					i_unavailableWidth+=column.Width;
					i_newWidth[column.Index]=column.Width;
				}
			}

			int i_tempLastChanged=-1;
			int availableWidth=Owner.DrawingWidth-i_unavailableWidth-1;

			int i_realWidth;
			int i_tempWidthPerc;
			
			
			foreach(RenlabexGridColumn column in Owner.Columns)
			{
				
				//percentages only
				if(column.WidthPercentage>0)
				{
					i_tempWidthPerc=column.WidthPercentage;
					
					i_realWidth=Convert.ToInt32((double)availableWidth*((double)i_tempWidthPerc/100));
					if(i_realWidth>1)
						i_newWidth[column.Index]=i_realWidth;

					i_tempLastChanged=column.Index;

					
				}
			}
			
			foreach(RenlabexGridColumn column in Owner.Columns)
			{
				try
				{
					column.Width=i_newWidth[column.Index];
				}
				catch(System.IndexOutOfRangeException)
				{
					column.Width=0;
				}
			}
				
			Owner.Invalidate();
		}

		/// <summary>
		/// Same fitting as FitColumns, but for print widths. Fixed columns are chosen by
		/// WidthPercentage while shares come from PrintWidthPercentage, and the available width is
		/// still DrawingWidth.
		/// </summary>
		public void FitPrintColumns()
		{
			double[] i_tempWidth=new double[Owner.Columns.Count];
			int[] i_newWidth=new int[Owner.Columns.Count];
			int i_unavailableWidth=0;

			foreach(RenlabexGridColumn column in Owner.Columns)
			{				
				if(column.WidthPercentage==0)
				{
					i_unavailableWidth+=column.PrintWidth;
					i_newWidth[column.Index]=column.PrintWidth;
				}
			}

			int i_tempLastChanged=-1;
			int availableWidth=Owner.DrawingWidth-i_unavailableWidth-1;
			int i_realWidth;
			int i_tempWidthPerc;
			foreach(RenlabexGridColumn column in Owner.Columns)
			{
				
				//percentages only
				if(column.PrintWidthPercentage>0)
				{
					i_tempWidthPerc=column.PrintWidthPercentage;
					
					i_realWidth=Convert.ToInt32((double)availableWidth*((double)i_tempWidthPerc/100));
					if(i_realWidth>1)
						i_newWidth[column.Index]=i_realWidth;

					i_tempLastChanged=column.Index;


				}
			}

			foreach(RenlabexGridColumn column in Owner.Columns)
			{
				try
				{
					column.PrintWidth=i_newWidth[column.Index];
				}
				catch(System.IndexOutOfRangeException)
				{
					column.PrintWidth=0;
				}
			}
				
			Owner.Invalidate();
		}
#endregion


		public event RenlabexGridCellHandler CellValueChanged;
		/// <summary>
		/// Stores the editor's value in the active cell, raises CellValueChanged with that cell,
		/// and marks no editor as open.
		/// </summary>
		private void Columns_ColumnEditFinished(object sender, EventArgs e)
		{
			IRenlabexGridCellBehaviour behaviour=sender as IRenlabexGridCellBehaviour;
			Owner.DataControl.SetRowData(i_activeRow,i_activeColumn,behaviour.Value);
			if(CellValueChanged!=null)
			{
				RenlabexGridRow row=Owner.DataControl.ReturnRenlabexGridRow(i_activeRow);
				CellValueChanged(row[i_activeColumn]);
			}
			Owner.Invalidate();
			i_editRow=-1;
			i_editColumn=-1;
		}
		/// <summary>
		/// Copies the editor's current value into the active cell without closing the editor.
		/// </summary>
		private void Columns_BehaviourHeightChanged(object sender, EventArgs e)
		{
			IRenlabexGridCellBehaviour behaviour=sender as IRenlabexGridCellBehaviour;
			Owner.DataControl.SetRowData(i_activeRow,i_activeColumn,behaviour.Value);
			Owner.Invalidate();
		}

		/// <summary>
		/// Drops selected indices at or beyond the row count; they are gathered first because a
		/// Hashtable cannot change while it is being enumerated. The active row then falls back to
		/// 0 through the property, which may append an auto row.
		/// </summary>
		public void TestValidity()
		{
			//Test SelectionHash
			int i_rowCount=Owner.DataControl.RowCount;
			
			IDictionaryEnumerator enumerator=selection.GetEnumerator();
			ArrayList removeArray=new ArrayList();
			while(enumerator.MoveNext())
			{
				if((int)enumerator.Key>=i_rowCount)
				{
					removeArray.Add(enumerator.Key);
				}
			}
			foreach(int key in removeArray)
			{
				selection.Remove(key);
			}

			if(i_activeRow>=i_rowCount)
				ActiveRow=0;

			if(i_editRow>=i_rowCount)
				i_editRow=-1;
		}

		/// <summary>
		/// Any user value change flags the auto row and rechecks at once, so a change made on the
		/// active auto row appends a new row.
		/// </summary>
		private void Columns_UserChangedValue(object sender, EventArgs e)
		{
			b_autoRowChanged=true;
			testAutoRow();
		}
	}
}
