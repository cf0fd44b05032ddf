using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections;

namespace Renlabex.Controls
{
	/// <summary>
	/// A grid behaviour in which each row expands to the height
	/// needed to show all of its data.
	/// </summary>
	/// <seealso cref="RenlabexGrid"></seealso>
	/// <seealso cref="IRenlabexGridBehaviour"></seealso> 
	public class RenlabexGridBehaviourExpandable : IRenlabexGridBehaviour
	{
		#region "Private Members"

		/// <summary>
		/// The owner.
		/// </summary>
		private RenlabexGrid Owner;

		private RenlabexGridRow mouseDownRow; // the row under the mouse when the button went down

		private int i_activeRow; // the active row
		private int i_activeColumn; // the active column

		private bool b_drawColumns = true;
		private bool b_systemKeyboardControl = false; // whether the control
		// is being used by system code
		private bool b_systemMouseControl = false; // whether the mouse
		// is being used by system code
		private bool b_systemUserControl = false; // whether the user
		// is being used by system code

		private RenlabexGridRowStyle rowStyle = RenlabexGridRowStyle.StandardRowStyle;
		private RenlabexGridRowStyle alternateRowStyle = RenlabexGridRowStyle.StandardRowStyle;
		private RenlabexGridRowStyle highlightStyle = RenlabexGridRowStyle.HighlightRowStyle;

		private bool b_bothScrollBarsDisplayed = false;
		private bool b_testScrollBars = true;

		private bool b_showVertical = false;
		private bool b_showHorizontal = false;

		private int i_lastRowClicked = -1; //the row that was last clicked.
		private int i_editRow = -1; //the row that was last clicked to edit.
		private int i_editColumn = -1; //the column that was last clicked to edit.

		private bool b_editOnDoubleClick = false; //whether the control edits on single click or double click.

		private Hashtable columnEditsAllowed = new Hashtable(); //a hashtable of the columns that are editable

		private Hashtable selection = new Hashtable(); // the selected row indicies
		private bool b_multipleSelection = false; // whether multiple selection is allowed

		private bool b_trackActive = true; // whether active row and column
		// are tracked

		private int i_letterSearchColumnIndex = 0; // the column that is used 
		// to do the letter search

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Owner">The data grid that is the owner</param>
		public RenlabexGridBehaviourExpandable( RenlabexGrid Owner )
		{
			this.Owner = Owner;
			
			// The previous behaviour is detached first so that its grid event handlers stop firing
			// alongside this one's.
			if(Owner.Behaviour != null)
				Owner.Behaviour.Detach();

			Owner.RowHandlerAttached = false;

			// set the behaviour to this
			Owner.Behaviour = this;
			// add the first column
			Owner.Columns.NewColumn("");


			// This assigns to the shared StandardRowStyle instance that alternateRowStyle refers
			// to, so rowStyle, which holds the same instance, changes colour as well.
			alternateRowStyle.BackColor = Color.WhiteSmoke;
			//add the handlers

			Owner.Columns.ColumnsResized += new EventHandler( Columns_ColumnsResized );
			Owner.Columns.ColumnEditFinished += new EventHandler( Columns_ColumnEditFinished );
			Owner.Columns.BehaviourHeightChanged += new EventHandler( Columns_BehaviourHeightChanged );

			Owner.DoubleClick += new EventHandler( Owner_DoubleClick );
		}

		/// <summary>
		/// Removes the attachments the behaviour has to the grid.
		/// </summary>
		public void Detach()
		{
			Owner.Columns.ColumnsResized -= new EventHandler( Columns_ColumnsResized );
			Owner.Columns.ColumnEditFinished -= new EventHandler( Columns_ColumnEditFinished );
			Owner.Columns.BehaviourHeightChanged -= new EventHandler( Columns_BehaviourHeightChanged );

			Owner.DoubleClick -= new EventHandler( Owner_DoubleClick );
		}


		/// <summary>
		/// Prefixes the width of the first column to the column widths.
		/// </summary>
		/// <param name="widthString">Comma separated column widths</param>
		/// <returns>The widths including the first column</returns>
		public string ColumnWidths(string widthString)
		{
			// modify entry for use by item
			return "60," + widthString;
		}

		/// <summary>
		/// Recalculates the height of the row when the value of a cell changes.
		/// </summary>
		/// <param name="Cell">The cell whose value changed</param>
		public void ItemValueChanged( RenlabexGridCell Cell )
		{
			// A row never shrinks below its defined Height; MaxHeight grows only when the content
			// needs more room.
			RenlabexGridRowStyle rowStyle = ReturnRowStyle( Cell.Row.Index );
			int calcHeight = CalculateRowHeight( Cell.Row.Index, Cell.Row.Height, rowStyle );

			if( calcHeight > Cell.Row.Height )
				Cell.Row.MaxHeight = calcHeight;
			else
				Cell.Row.MaxHeight = Cell.Row.Height;

			if( !Cell.Column.FixedHeight )
			{
				// Zero is assigned to TotalHeight whenever the column does not have a fixed
				// height.
				Owner.DataControl.TotalHeight = 0;
			}

			TestScrollBars();
		}

		#region "Attributes"
		/// <summary>
		/// Whether the columns are drawn to give a grid impression.
		/// </summary>
		/// <value>The set value.</value>
		public bool DrawColumns
		{
			get{ return b_drawColumns; }
			set{ b_drawColumns = value; }
		}

		/// <summary>
		/// Whether the control is currently being used by the
		/// WinForm engine.
		/// </summary>
		/// <value>The current value.</value>
		public bool SystemKeyboardControl
		{
			get{ return b_systemKeyboardControl; }
			set{ b_systemKeyboardControl = value; }
		}

		/// <summary>
		/// Whether the control is currently being used by the WinForm
		/// engine.
		/// </summary>
		public bool SystemMouseControl
		{
			get{ return b_systemMouseControl; }
			set{ b_systemMouseControl = value; }
		}

		/// <summary>
		/// Whether the control is currently being used by a UI control for a system.
		/// </summary>
		public bool SystemUserControl
		{
			get{ return b_systemUserControl; }
			set{ b_systemUserControl = value; }
		}

		/// <summary>
		/// Style of rows.
		/// </summary>
		public RenlabexGridRowStyle RowStyle
		{
			get{ return rowStyle; }
			set{ rowStyle = value; }
		}

		/// <summary>
		/// The alternative style of rows.
		/// </summary>
		public RenlabexGridRowStyle AlternateRowStyle
		{
			get{ return alternateRowStyle; }
			set{ alternateRowStyle = value; }
		}

		/// <summary>
		/// The style when highlighted.
		/// </summary>
		public RenlabexGridRowStyle HighlightStyle
		{
			get{ return highlightStyle; }
			set{ highlightStyle = value; }
		}

		/// <summary>
		/// This event is triggered before each row is drawn.
		/// </summary>
		public event RenlabexGridRowHandler BeforeDrawRow;
		

		#endregion

		/// <summary>
		/// Draws the visible rows.
		/// </summary>
		/// <param name="G">The graphics surface to draw on</param>
		public void Draw(Graphics G)
		{
			try
			{
				ArrayList vRows = Owner.DataControl.ReturnVisibleRows();

				RenlabexGridRow lastRow = null;

				RenlabexGridRowStyle CurrentStyle = null;

				foreach( RenlabexGridRow Row in vRows )
				{
					CurrentStyle = null;

					if( BeforeDrawRow != null )
						BeforeDrawRow( Row );

					CurrentStyle = ReturnRowStyle(Row);

					
					// draw rectangle
					
					if( Owner.BackgroundImage == null )
						G.FillRectangle( 
							new SolidBrush( CurrentStyle.BackColor ),
							Owner.BorderWidth,
							Owner.BorderWidth + Owner.HeadingHeight + Row.Top,
							Owner.DrawingWidth,
							Row.MaxHeight
							);

					Row.Draw( G, CurrentStyle );

					// The bottom border is skipped only when the vertical bar is showing and the
					// row index is not below RowCount.
					if( Row.Index < Owner.DataControl.RowCount
						|| !this.ShowVerticalScroll )
					{
						if( CurrentStyle.BorderStyle 
							== RenlabexGridRowBorderStyle.Bottom )
						{
							G.DrawLine( 
								new Pen( new SolidBrush( Color.DarkGray ) ), 
								Owner.BorderWidth, 
								Owner.BorderWidth + Owner.HeadingHeight
								+ Row.Top + Row.MaxHeight  - 1,
								Owner.Width - Owner.BorderWidth,
								Owner.BorderWidth + Owner.HeadingHeight
								+ Row.Top + Row.MaxHeight  - 1
								);
						}
					}

					// The active row is outlined with a dotted border and the active cell with a
					// dashed one; either is drawn only when the active column index is within
					// range.
					if( b_trackActive )
					{
						if( i_activeRow == Row.Index )
						{
							ControlPaint.DrawBorder(
								G,
								new Rectangle( 
								Owner.BorderWidth - 1, 
								Owner.BorderWidth + Owner.HeadingHeight
								+ Row.Top ,
								Owner.Width - Owner.BorderWidth + 1,
								Row.MaxHeight
								),
								Color.FromArgb( 230, 230, 230 ),
								ButtonBorderStyle.Dotted
								);

							if( i_activeColumn > -1 
								&& i_activeColumn < Owner.Columns.Count )
							{
								int x = Owner.Columns[ i_activeColumn ].Left
									- Owner.HScrollPosition + Owner.BorderWidth;
								int y = Row.Top + Owner.BorderWidth
									+ Owner.HeadingHeight ;
								int cx = Owner.Columns[ i_activeColumn ].Width - 1;
								int cy = Row.MaxHeight;

								ControlPaint.DrawBorder(
									G,
									new Rectangle( x,  y, cx, cy ),
									Color.DarkGray,
									ButtonBorderStyle.Dashed
									);
							}

						}
					}

					lastRow = Row;

				}

				// in the interests of speed, we draw the oulines afterwards.

				if( b_drawColumns && lastRow != null )
				{
					Point CTop;
					Point CBottom;

					foreach( RenlabexGridColumn Column in Owner.Columns )
					{
						
						CTop = new Point( 
							Column.Left - Owner.HScrollPosition,
							18
							);

						CBottom = new Point(
							Column.Left - Owner.HScrollPosition,
							lastRow.Top 
							+ lastRow.MaxHeight
							+ 18
							);

						G.DrawLine( 
							new Pen(new SolidBrush( Color.LightGray ), 1),
							CTop,
							CBottom
							);
					}
				}

				if( b_bothScrollBarsDisplayed )
					G.FillRectangle( 
						new SolidBrush( SystemColors.Control ),
						Owner.Width - Owner.BorderWidth - Owner.vScroll.Width,
						Owner.Height - Owner.BorderWidth - Owner.hScroll.Height,
						Owner.vScroll.Width,
						Owner.hScroll.Height
						);
					
			}
			catch( Exception err )
			{
				Console.WriteLine( err.Message );
				Console.WriteLine( err.StackTrace );
			}


		}

		/// <summary>
		/// Calculates the row height.
		/// </summary>
		/// <param name="Row">The row</param>
		/// <param name="RowHeight">The defined height of the row, that is the crude number.</param>
		/// <param name="Style">The style of the row</param>
		/// <returns>The refined height of the row to show all data</returns>
		public int CalculateRowHeight( int Row, int RowHeight, RenlabexGridRowStyle Style )
		{	
			
			int RowHeightResult = Owner.Columns.RecommendedHeight(
				Row,
				RowHeight,
				Style
				);

			return RowHeightResult;
		}

		/// <summary>
		/// Redraws the grid after a horizontal scroll.
		/// </summary>
		public void HorizontalScrolled()
		{
			Owner.Invalidate();
		}

		/// <summary>
		/// Moves the column editors and redraws the grid after a vertical scroll.
		/// </summary>
		/// <param name="Diff">The distance scrolled</param>
		public void VerticalScrolled( int Diff )
		{
			for( int i = 0; i < Owner.Columns.Count; i++ )
			{
				// Open editors are shifted by the scrolled distance so that they stay over the
				// cell they belong to.
				Owner.Columns[i].ColumnBehaviour.Move(0, Diff);
			}

			Owner.Invalidate();
			
		}

		/// <summary>
		/// Whether the vertical scrollbar is currently showing.
		/// </summary>
		public bool ShowVerticalScroll
		{
			get{ return b_showVertical; }
		}

		/// <summary>
		/// Whether the horizontal scrollbar is currently showing
		/// </summary>
		public bool ShowHorizontalScroll
		{
			get{ return b_showHorizontal; }
		}

		/// <summary>
		/// Tests whether the scrollbars should be shown or hidden and
		/// scrolls them accordingly.
		/// </summary>
		public void TestScrollBars()
		{
			if( !b_testScrollBars )
				return;

			// Acts as a re-entrancy guard: changing scroll bar values and sizes below can raise
			// events that call back into this method, and those nested calls return at once.
			b_testScrollBars = false;

			int dataWidth = Owner.Width - Owner.BorderWidth * 2;

			int dataHeight = Owner.Height - Owner.BorderWidth * 2
				- Owner.HeadingHeight;

			if( dataWidth <= 0 || dataHeight <= 0 )
			{
				// The guard is released before this early return, because the control has no
				// usable area yet and a later resize has to be able to run the test again.
				b_testScrollBars = true;

				return;
			}

			int totalHeight = Owner.DataControl.TotalHeight;
			int totalWidth = Owner.Columns.TotalFixedWidth;

			b_showVertical = false;
			b_showHorizontal = false;

			// The vertical bar is tested first because it takes width away, which may make the
			// columns too wide and bring in the horizontal bar.
			if( totalHeight > dataHeight )
			{
				b_showVertical = true;
				dataWidth -= Owner.vScroll.Width;
			}

			if( totalWidth > dataWidth )
			{
				b_showHorizontal = true;
				dataHeight -= Owner.hScroll.Height; 

			}

			// Tested again because the horizontal bar takes height away; for example, with 300
			// pixels of rows and 310 of data height, a 17 pixel horizontal bar leaves 293 and the
			// vertical bar is needed after all.
			if( totalHeight > dataHeight )
			{
				b_showVertical = true;
			}

			// size the scroll bars
			if ( b_showVertical )
			{
				// sizing the scrollbar for client height
				if( dataHeight >= 0 )
				{
					// in the scroll bar there are 18 pixels each time the user clicks
					Owner.vScroll.LargeChange = dataHeight;
					Owner.vScroll.SmallChange = 18;
					// Maximum is inclusive, so content 1000 pixels high gives 0 to 999, and with a
					// LargeChange of 300 the highest reachable value is 700.
					Owner.vScroll.Maximum = totalHeight - 1;

					// test whether we need to decrease the current position of the scroll bar
					if(Owner.vScroll.Value > (Owner.vScroll.Maximum - Owner.vScroll.LargeChange))
					{
						Owner.vScroll.Value = Owner.vScroll.Maximum - Owner.vScroll.LargeChange;
					}

					SizeVerticalScrollBar();
				}
			} 
			else 
			{
				if(Owner.vScroll.Value > 0)
				{
					Owner.vScroll.Value = 0;
				}
			}

			if ( b_showHorizontal ) 
			{
				// The reachable range of a scroll bar is Maximum minus LargeChange plus one, so
				// this gives exactly totalWidth minus dataWidth pixels of horizontal travel.
				Owner.hScroll.Maximum = totalWidth - dataWidth + Owner.hScroll.LargeChange - 1; 
				SizeHorizontalScrollBar();

			} 
			else 
			{
				if(Owner.hScroll.Value > 0)
				{
					Owner.hScroll.Value = 0;
				}
			}

			ShowScrollBars( b_showVertical, b_showHorizontal );

			b_testScrollBars = true;
		}

		private void SizeVerticalScrollBar()
		{
			Owner.pnlVScroll.Left = Owner.Width - Owner.pnlVScroll.Width
				- Owner.BorderWidth;
			Owner.pnlVScroll.Height = Owner.Height - Owner.BorderWidth * 2;
			Owner.pnlVScroll.Top = Owner.BorderWidth;
		}

		private void SizeHorizontalScrollBar()
		{
			Owner.hScroll.Top = Owner.Height - Owner.hScroll.Height
				- Owner.BorderWidth; 

			Owner.hScroll.Width = Owner.Width - Owner.BorderWidth * 2;
			Owner.hScroll.Left = Owner.BorderWidth;
		}


		/// <summary>
		/// Shows or hides the scroll bars according to the parameters
		/// </summary>
		/// <param name="Vertical">Whether the vertical scroll bar is showing</param>
		/// <param name="Horizontal">Whether the horizontal scroll bar is showing</param>
		private void ShowScrollBars( bool Vertical, bool Horizontal )
		{
			if( Vertical && Horizontal )
			{
				// Both bars are shortened so they do not overlap in the bottom right corner; Draw
				// fills that corner square when this flag is set.
				Owner.pnlVScroll.Height -= Owner.hScroll.Height;
				Owner.hScroll.Width -= Owner.pnlVScroll.Width;

				b_bothScrollBarsDisplayed = true;
			}
			else
				b_bothScrollBarsDisplayed = false;

			if( Vertical )
				Owner.pnlVScroll.Visible = true;
			else
				Owner.pnlVScroll.Visible = false;

			if( Horizontal )
				Owner.hScroll.Visible = true;
			else
				Owner.hScroll.Visible = false;
		}



		/// <summary>
		/// Behaviour method: dragging the mouse
		/// </summary>
		/// <param name="e"></param>
		public void MouseMove( MouseEventArgs e )
		{
			// This overrides any capture or cursor left by other code; this behaviour has no drag
			// operations.
			Owner.Cursor = Cursors.Default;

			Owner.Capture = false;
		}

		

		/// <summary>
		/// Action when the mouse button has been released.
		/// </summary>
		/// <param name="e"></param>
		public virtual void MouseUp( MouseEventArgs e )
		{
			b_systemUserControl = true;
			b_systemMouseControl = true;
			
			if( e.Button == MouseButtons.Right )
			{
			}
			else
			{
				// A release with no matching row press, for example after pressing on empty space
				// below the last row, neither changes the active cell nor starts editing.
				if( mouseDownRow == null ) // no row was under the mouse when the button went down
					return;

				RenlabexGridRow row = mouseDownRow;
				RenlabexGridColumn Column = Owner.Columns.ReturnColumnAtPoint( new Point( e.X, e.Y ) );
				
				// The active row comes from the row recorded at mouse down, while the column comes
				// from where the button is released.
				i_activeRow = row.Index;

				if( Column != null )
					i_activeColumn = Column.Index;

				else
				{
					i_activeColumn = -1;
					b_systemUserControl = false;
					return;
				}

				if( EditAllowed( Column.Index ) )
				{
					// Extra rows drawn past the data, whose index is at or beyond RowCount, are
					// not handed to the column editor.
					if( i_activeRow < Owner.DataControl.RowCount )
						Column.ColumnBehaviour.MouseUp( Owner.DataControl.ReturnRowData( i_activeRow, i_activeColumn ) , e);
				}

				// edit on single click
				if( !b_editOnDoubleClick && i_activeRow < Owner.DataControl.RowCount )
					EditActiveCell();

				b_systemUserControl = false;
				b_systemMouseControl = false;
			}

		}

		/// <summary>
		/// Action when the mouse button has been depressed.
		/// </summary>
		/// <param name="e"></param>
		public virtual void MouseDown( MouseEventArgs e )
		{
			b_systemUserControl = false;
			b_systemMouseControl = true;
			
			RenlabexGridRow Row = Owner.DataControl.ReturnRowAtPoint( new Point( e.X, e.Y ) );

			if( Row == null )
			{
				mouseDownRow = null;
			}
			else
			{
				mouseDownRow = Row;

				// Any open editor is closed before the active row changes, so its finish event
				// writes the value back to the row that was actually edited.
				FinishEditActiveCell();

				if( Row != null )
					i_activeRow = Row.Index;

				// manage the selections
				if( !MultipleSelection )
					SelectRow( i_activeRow );
				else
				{
					// Control toggles the clicked row and makes it the anchor for later
					// shift-clicks; shift extends from that anchor without moving it; a plain
					// click clears the selection and sets a new anchor.
					if( Control.ModifierKeys == Keys.Control )
					{
						ToggleRow( Row.Index );
						i_lastRowClicked = Row.Index;
					}
					else
					{
						if( Control.ModifierKeys == Keys.Shift )
						{
							int i;
							if( Row.Index > i_lastRowClicked )
							{
								// With no anchor yet, i_lastRowClicked is -1, and SelectRow
								// ignores that index, so the range starts from row 0.
								for( i = i_lastRowClicked; i <= Row.Index; i++ )
								{
									SelectRow( i );
								}
							}
							if( Row.Index < i_lastRowClicked )
							{
								for( i = i_lastRowClicked; i >= Row.Index; i-- )
								{
									SelectRow( i );
								}
							}
						}
						else
						{
							SelectionHash.Clear();
							SelectRow( Row.Index );
							i_lastRowClicked = Row.Index;
						}
					}
				}

				b_systemMouseControl = false;
			}
		}

		private void Owner_DoubleClick(object sender, EventArgs e)
		{
			if( !b_editOnDoubleClick )
				return;

			b_systemUserControl = true;
			EditActiveCell();
			b_systemUserControl = false;
		}

		/// <summary>
		/// Whether a single click or double click on the cell enables it to edit.
		/// </summary>
		public bool EditOnDoubleClick
		{
			get{ return b_editOnDoubleClick; }
			set{ b_editOnDoubleClick = value; }
		}

		/// <summary>
		/// Whether a particular column allows editing.
		/// </summary>
		/// <param name="ColumnIndex">The column number</param>
		/// <returns></returns>
		public bool EditAllowed( int ColumnIndex )
		{
			if( columnEditsAllowed.ContainsKey( ColumnIndex ) )
			{
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Enables any column that is in edit mode to stop editing.
		/// </summary>
		public void FinishEditActiveCell()
		{
			if( i_editRow != -1 && i_editColumn != -1 
				&& i_editRow < Owner.DataControl.RowCount )
				Owner.Columns[i_editColumn].ColumnBehaviour.FinishEdit();
		}

		/// <summary>
		/// Puts the active cell into edit mode.
		/// </summary>
		public void EditActiveCell()
		{
			FinishEditActiveCell();

			if( i_activeRow == -1 || i_activeColumn == -1 )
				return;

			// find the cell
			if( columnEditsAllowed.ContainsKey( i_activeColumn ) )
			{
				i_editRow = i_activeRow;
				i_editColumn = i_activeColumn;

				Owner.Columns[i_activeColumn].ColumnBehaviour.Edit( 
					Owner.DataControl.ReturnRowData( i_activeRow, i_activeColumn ),
					ReturnCellLayoutRectangle( i_activeRow, i_activeColumn ) );
			}
		}


		/// <summary>
		/// Enables all columns to be edited.
		/// </summary>
		public void AllowColumnEdit()
		{
			foreach( RenlabexGridColumn Column in Owner.Columns )
			{
				columnEditsAllowed[ Column.Index ] = true;
			}
		}

		/// <summary>
		/// Enables the column to be allowed to be edited.
		/// </summary>
		/// <param name="ColumnIndex">The column number</param>
		public void AllowColumnEdit( int ColumnIndex )
		{
			if( Owner.Columns.Count <= ColumnIndex )
			{
				throw new RenlabexGridException("No column at that index.");
			}

			columnEditsAllowed[ ColumnIndex ] = true;
		}

		/// <summary>
		/// Enables the column to be allowed to be edited.
		/// </summary>
		/// <param name="ColumnName">Name of the column</param>
		public void AllowColumnEdit( string ColumnName )
		{
			try
			{
				RenlabexGridColumn Column
					= Owner.Columns[ ColumnName ];

				columnEditsAllowed[ Column.Index ] = true;
			}
			catch( RenlabexGridException )
			{
			}
		}

		/// <summary>
		/// Disallows any column to be edited.
		/// </summary>
		public void DisAllowColumnEdit()
		{
			// A new table replaces the old one, so a reference taken from it earlier is no longer
			// used.
			columnEditsAllowed = new Hashtable();
		}

		/// <summary>
		/// Disallows particular column to be edited.
		/// </summary>
		/// <param name="ColumnIndex">The column number to be disallowed to be edited.</param>
		public void DisAllowColumnEdit( int ColumnIndex )
		{
			if( Owner.Columns.Count <= ColumnIndex )
			{
				throw new RenlabexGridException("No column at that index.");
			}

			if( columnEditsAllowed.ContainsKey( ColumnIndex ) )
				columnEditsAllowed.Remove( ColumnIndex );
		}

		/// <summary>
		/// Disallows the column to be edited.
		/// </summary>
		/// <param name="ColumnName">The column name</param>
		public void DisAllowColumnEdit( string ColumnName )
		{
			try
			{
				RenlabexGridColumn Column
					= Owner.Columns[ ColumnName ];

				if( columnEditsAllowed.ContainsKey( Column.Index ) )
					columnEditsAllowed.Remove( Column.Index );
			}
			catch( RenlabexGridException )
			{
			}
		}

		
		/// <summary>
		/// Returns the cell layout.
		/// </summary>
		/// <param name="Row">The row</param>
		/// <param name="Column">The column</param>
		/// <returns></returns>
		private RectangleF ReturnCellLayoutRectangle( int Row, int Column )
		{
			RenlabexGridRow CalcRow = Owner.DataControl.ReturnRenlabexGridRow( Row );

			int left = Owner.Columns[Column].Left 
				- Owner.HScrollPosition + Owner.BorderWidth;

			// Unlike Draw, which takes Row.Top as already scrolled, this subtracts the scroll
			// offset itself because ReturnRowTop gives the position from the top of the data.
			int top = Owner.DataControl.ReturnRowTop( Row ) + Owner.BorderWidth 
				+ Owner.HeadingHeight - Owner.VScrollPosition;

			// The width is taken from the active column rather than from the Column parameter;
			// every caller shown passes the active column, so the two agree.
			int width = Owner.Columns[ i_activeColumn ].Width;

			int height = CalcRow.MaxHeight;

			return new RectangleF( left, top, width, height );
		}
		
		/// <summary>
		/// A hashtable of the indicies of the selected rows.
		/// </summary>
		public Hashtable SelectionHash
		{
			get{ return selection; }
		}

		/// <summary>
		/// Whether it allows selection of more than one row.
		/// </summary>
		public bool MultipleSelection
		{
			get{ return b_multipleSelection; }
			set{ b_multipleSelection = value; }
		}

		/// <summary>
		/// Selects the row with a particular data value.
		/// </summary>
		public object SelectedValue
		{
			get
			{ 
				// Returns null when nothing is selected; with several rows selected, this is the
				// value of whichever row SelectedIndex returns.
				if( SelectedIndex == -1 )
					return null;
				else				
					return this.SelectedRow.Value;
			}

			set
			{
				RenlabexGridRow Row
					= Owner.DataControl.ReturnRowWithValue( value );

				if( Row != null )
				{
					SelectRow( Row.Index );
					ScrollToShowRow( Row.Index );
				}
			}
		}

		/// <summary>
		/// Returns an array list that are the selected rows.
		/// (As opposed to index.)
		/// </summary>
		public ArrayList SelectedRows
		{
			get
			{
				ArrayList returnArray = new ArrayList();

				IDictionaryEnumerator enumerator
					= selection.GetEnumerator();

				while( enumerator.MoveNext() )
				{
					returnArray.Add(
						Owner.DataControl.ReturnRenlabexGridRow( (int) enumerator.Key )
						);
				}

				return returnArray;
			}
		}

		/// <summary>
		/// Returns a RenlabexGridRow object for the selected row
		/// </summary>
		public RenlabexGridRow SelectedRow
		{
			get
			{	
				if( SelectedIndex == -1 )
					return null;
				
				return Owner.DataControl.ReturnRenlabexGridRow( SelectedIndex );
			}
		}

		/// <summary>
		/// Returns the index of the row where it has been selected.
		/// </summary>
		public int SelectedIndex
		{
			get
			{	
				// Hashtable order is not insertion order, so when several rows are selected this
				// returns any one of them, not necessarily the lowest or the first clicked.
				if( selection.Count == 0 )
					return -1;
				else
				{
					IDictionaryEnumerator enumerator
						= selection.GetEnumerator();

					enumerator.MoveNext();

					return (int) enumerator.Key;
				}
			}

			set
			{
				if( value < 0 )
				{
					SelectionHash.Clear();
					Owner.Invalidate();
				}
				else
				{
					// An index at or beyond the row count is ignored and leaves the selection
					// unchanged, while a negative one clears it.
					if( value >= Owner.DataControl.RowCount )
					{
						return;
					}

				
					SelectRow( value );
					ScrollToShowRow( value );

					i_activeRow = value;
				}
				
			}
		}

		/// <summary>
		/// Toggles a row between selected and
		/// not selected.
		/// </summary>
		/// <param name="RowIndex">The row number</param>
		public void ToggleRow( int RowIndex )
		{
			if( selection.ContainsKey ( RowIndex ) )
				DeselectRow( RowIndex );
			else
				SelectRow( RowIndex );
		}

		/// <summary>
		/// An event that occurs when a row is selected.
		/// </summary>
		public event RenlabexGridRowHandler RowSelected;

		/// <summary>
		/// Selects a particular row
		/// </summary>
		/// <param name="RowIndex">The row index</param>
		public void SelectRow( int RowIndex )
		{	
			// Index -1 is the usual "no row" value, so it is ignored without raising RowSelected.
			if( RowIndex == -1 )
				return;

			if( RowIndex < 0
				|| RowIndex >= Owner.DataControl.RowCount )
				return;

			if( !b_multipleSelection )
			{
				// In single selection mode a new table replaces the old one, so this row becomes
				// the only selection.
				selection = new Hashtable();
			}

			// A Hashtable is used as a set: the key is the row index and the value is always true.
			selection[ RowIndex ] = true;

			// RowSelected is raised for every call, including re-selecting a row that is already
			// selected, unless the owner has events turned off.
			if( Owner.FireEvents && RowSelected != null )
				RowSelected( Owner.DataControl.ReturnRenlabexGridRow( RowIndex ) );

			Owner.Invalidate();
		}

		/// <summary>
		/// Deselects a particular row
		/// </summary>
		/// <param name="RowIndex">Index of the row</param>
		public void DeselectRow( int RowIndex )
		{	
			if( RowIndex < 0
				|| RowIndex >= Owner.DataControl.RowCount )
				return;

			// DeselectRow raises no event, so RowSelected is not matched by a deselect
			// notification.
			selection.Remove( RowIndex );


			Owner.Invalidate();
		}

		/// <summary>
		/// Tests whether a particular row is selected.
		/// </summary>
		/// <param name="Index">Index of the row</param>
		/// <returns></returns>
		public bool IsRowSelected( int Index )
		{
			if( selection.ContainsKey( Index ) )
				return true;
			else
				return false;
		}

		/// <summary>
		/// Whether the active row and column are tracked.
		/// </summary>
		public bool TrackActive
		{
			get{ return b_trackActive; }
			set{ b_trackActive = value; }
		}

		/// <summary>
		/// The active column number
		/// </summary>
		public int ActiveColumn
		{
			get{ return i_activeColumn; }
			set{ i_activeColumn = value; }
		}

		/// <summary>
		/// The active row number
		/// </summary>
		public int ActiveRow
		{
			get{ return i_activeRow; }
			set{ i_activeRow = value; }
		}

		/// <summary>
		/// The active Renlabex Grid Cell
		/// </summary>
		public RenlabexGridCell ActiveCell
		{
			get{
				RenlabexGridRow ActiveRow
					= Owner.DataControl.ReturnRenlabexGridRow( i_activeRow );

				// Throws when there is no active row or column, for example when they are -1.
				return ActiveRow[ i_activeColumn ];
			}
		}

		/// <summary>
		/// Returns the row style of the given row
		/// </summary>
		/// <param name="Row">The row</param>
		/// <returns></returns>
		private RenlabexGridRowStyle ReturnRowStyle( RenlabexGridRow Row )
		{
			// find the style.
			RenlabexGridRowStyle tempAlternate = Row.AlternateRowStyle != null ? 
				Row.AlternateRowStyle : alternateRowStyle;

			RenlabexGridRowStyle tempHighlight = Row.HighlightStyle != null ?
				Row.HighlightStyle : highlightStyle;

			RenlabexGridRowStyle tempRow = Row.RowStyle != null ?
				Row.RowStyle : rowStyle;


			// Even indices take the alternate style, so the first row, index 0, is always drawn in
			// the alternate colour.
			RenlabexGridRowStyle tempCalc = Row.Index % 2 == 0 ? 
				tempAlternate : tempRow;

			// Selection takes precedence over the alternating colours, and the per-row style
			// overrides take precedence over the behaviour-wide styles.
			RenlabexGridRowStyle tempCalc2 = selection.ContainsKey( Row.Index ) ?
				tempHighlight : tempCalc;
	

			return tempCalc2;
		}

		/// <summary>
		/// Returns the row style for the given row
		/// </summary>
		/// <param name="RowIndex">The row number</param>
		/// <returns></returns>
		public RenlabexGridRowStyle ReturnRowStyle( int RowIndex )
		{
			RenlabexGridRow Row;

			// test whether we can use the control to get the data

			if( Owner.DataControl.GetType().Name == 
				"RenlabexGridDataControlRowCollection" )
			{
				Row = Owner.DataControl.ReturnRenlabexGridRow(RowIndex);
			}
			else
			{
				Row = new RenlabexGridRow( Owner, RowIndex );
			}


			RenlabexGridRowStyle result
				= ReturnRowStyle(Row);
			
			return result;
		}

		/// <summary>
		/// Recomputes every row's MaxHeight after a column width change, since wrapped content may
		/// now need more or fewer lines, and stores the sum so the scroll bars are sized from it.
		/// </summary>
		private void Columns_ColumnsResized(object sender, EventArgs e)
		{
			// loop through each row to see what the recommended height should be.
			int TotalHeight = 0;
			for(int i = 0; i< Owner.Rows.Count; i++)
			{
				RenlabexGridRowStyle calculatedStyle = this.ReturnRowStyle(i);

				int calcHeight
					= CalculateRowHeight( i, Owner.Rows[i].Height, calculatedStyle );
			
				if( calcHeight > Owner.Rows[i].Height )
					Owner.Rows[i].MaxHeight = calcHeight;
				else
					Owner.Rows[i].MaxHeight = Owner.Rows[i].Height;

				TotalHeight += Owner.Rows[i].MaxHeight;
			}

			// Must be set before TestScrollBars, which reads TotalHeight to decide whether the
			// vertical bar is needed.
			Owner.DataControl.TotalHeight = TotalHeight;

			Owner.Columns.RecalculateTotalWidth();
			
			TestScrollBars();

		}

		/// <summary>
		/// Whether the dsplay grid handles a key.
		/// </summary>
		/// <param name="Key"></param>
		/// <returns></returns>
		public bool HandlesKey( Keys Key )
		{
			switch( Key )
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
			}
			return false;
		}

		/// <summary>
		/// Scrolling the grid so that it shows the particular row.
		/// </summary>
		/// <param name="RowIndex">The row number.</param>
		public void ScrollToShowRow( int RowIndex )
		{
			if( RowIndex == -1 )
				return;

			RenlabexGridRow MyRow
				= Owner.DataControl.ReturnRenlabexGridRow( RowIndex );

			int TopRow = Owner.DataControl.ReturnRowTop( RowIndex );

			// Scroll down just far enough that the row's bottom edge is inside the drawing area;
			// the extra border width plus one keeps the bottom border line visible.
			if( TopRow + MyRow.MaxHeight > Owner.VScrollPosition + Owner.DrawingHeight )
			{
				Owner.vScroll.Value = TopRow + MyRow.MaxHeight - Owner.DrawingHeight
					+ Owner.BorderWidth + 1;
			}

			// Checked after the downward adjustment so that a row taller than the drawing area
			// ends up with its top shown rather than its bottom.
			if( TopRow < Owner.vScroll.Value )
			{
				Owner.vScroll.Value = TopRow;
			}

			Owner.Invalidate();
		}

		/// <summary>
		/// Selects the row above the current selected one.
		/// </summary>
		public void SelectRowAbove()
		{
			// Arrow navigation works only when exactly one row is selected; with several selected
			// or none it does nothing.
			if( selection.Count != 1 )
				return;

			IDictionaryEnumerator enumerator
				= selection.GetEnumerator();

			enumerator.MoveNext();

			int currentIndex = (int)enumerator.Key;

			currentIndex--;

			if( currentIndex < 0 )
				return;

			// The old row is removed before SelectRow adds the new one, so that in multiple
			// selection mode the selection moves instead of growing.
			selection.Remove( currentIndex + 1 );

			SelectRow( currentIndex );
			ScrollToShowRow( currentIndex );

			Owner.Invalidate();
		}

		/// <summary>
		/// Selects the row below the current selected one.
		/// </summary>
		public void SelectRowBelow()
		{
			if( selection.Count != 1 )
				return;

			IDictionaryEnumerator enumerator
				= selection.GetEnumerator();

			enumerator.MoveNext();

			int currentIndex = (int)enumerator.Key;

			currentIndex++;

			if( currentIndex >= Owner.DataControl.RowCount )
				return;

			selection.Remove( currentIndex - 1 );
			
			SelectRow( currentIndex );
			ScrollToShowRow( currentIndex );

			Owner.Invalidate();
		}

		/// <summary>
		/// Private method that edits the previous cell
		/// </summary>
		private void EditPreviousCell()
		{
			if( i_editRow != -1 && i_editColumn != -1 )
				FinishEditActiveCell();

			bool ColumnSet = false;
			
			// The loop stops at the first match, so editing moves to the nearest editable column
			// to the left.
			for( int i = i_activeColumn - 1; i >= 0; i-- )
			{
				if( EditAllowed( i ) )
				{
					ColumnSet = true;

					i_activeColumn = i;

					Owner.Invalidate();
					EditActiveCell();
					break;
				}
			}

			if( !ColumnSet )
			{

				for( int i = Owner.Columns.Count - 1; i >= 0; i-- )
				{
					if( EditAllowed( i ) )
					{
						ColumnSet = true;

						i_activeColumn = i;

						break;
					}
				}

				
				// When no earlier column can be edited, editing moves to the last editable column
				// of the previous row; at row 0 the row is put back and no editor opens.
				i_activeRow--;

				if( i_activeRow < 0 )
				{
					i_activeRow ++;
				}
				else
				{
					
					selection = new Hashtable();
					SelectRow( i_activeRow );
					ScrollToShowRow( i_activeRow );

					Owner.Invalidate();
					EditActiveCell();
				}
			}
		}

		/// <summary>
		/// Edits the next cell
		/// </summary>
		private void EditNextCell()
		{
			if( i_editRow != -1 && i_editColumn != -1 )
				FinishEditActiveCell();

			bool ColumnSet = false;
			
			// This stops on the nearest editable column after the current one.
			for( int i = i_activeColumn + 1; i < Owner.Columns.Count; i++ )
			{
				if( EditAllowed( i ) )
				{
					ColumnSet = true;

					i_activeColumn = i;

					break;
				}
			}

			if( !ColumnSet )
			{

				for( int i = 0; i < Owner.Columns.Count; i++ )
				{
					if( EditAllowed( i ) )
					{
						ColumnSet = true;

						i_activeColumn = i;

						break;
					}
				}

				
				// When no later column can be edited, editing wraps to the first editable column
				// of the next row; past the last row it stops without opening an editor.
				i_activeRow++;

				if( i_activeRow >= Owner.DataControl.RowCount )
				{
					i_activeRow --;
					return;
				}
			}
			
			selection = new Hashtable();
			SelectRow( i_activeRow );
			ScrollToShowRow( i_activeRow );

			Owner.Invalidate();
				
			EditActiveCell();
		}

		/// <summary>
		/// Implements the behaviour
		/// </summary>
		/// <param name="e"></param>
		public void KeyUp( KeyEventArgs e )
		{
			b_systemKeyboardControl = true;

			// The raw key code is turned into a character, so letters come out upper case; the
			// search ignores case.
			if( ( e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z )
				|| ( e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 ) )
			{
				string letter = ( (char) e.KeyValue ).ToString();

				LetterSearch( letter );
			}

			b_systemKeyboardControl = false;
		}

		/// <summary>
		/// Implements the behaviour
		/// </summary>
		/// <param name="e"></param>
		public void KeyDown( Keys e )
		{
			b_systemKeyboardControl = true;

			if( e == Keys.Down )
			{
				EditNextCell();
			}

			if( e == Keys.Up )
			{
				EditPreviousCell();
			}

			if( e == Keys.Tab )
			{
				// With no editable columns, Tab moves focus to the next control on the parent, in
				// forward order, including nested controls and wrapping around at the end.
				if( columnEditsAllowed.Count > 0 )
					EditNextCell();
				else
				{
					Owner.Parent.SelectNextControl( Owner, true, true, true, true );
				}
			}

			if( e == Keys.Next )
			{
				pageDown();
			}

			if( e == Keys.Prior )
			{
				pageUp();
			}

			b_systemKeyboardControl = false;
		}

		/// <summary>
		/// Private method that emulates a page up
		/// </summary>
		private void pageUp()
		{
			b_systemKeyboardControl = true;

			// just leave at the current active row, nothing else.
			if( Owner.VScrollPosition - Owner.vScroll.LargeChange > 0 )
			{
				Owner.VScrollPosition -= Owner.vScroll.LargeChange;
			}
			else
				Owner.VScrollPosition = 0;

			ArrayList vRows = Owner.DataControl.ReturnVisibleRows();

			// If the data control returns no visible rows, this index throws.
			RenlabexGridRow firstRow = vRows[0] as RenlabexGridRow;
			
			i_activeRow = firstRow.Index;

			SelectRow(firstRow.Index);
			ScrollToShowRow(firstRow.Index);

			b_systemKeyboardControl = false;
		}

		/// <summary>
		/// Private method that emulates a page down
		/// </summary>
		private void pageDown()
		{
			b_systemKeyboardControl = true;

			// When less than a full page of travel is left, the view goes to the bottom and the
			// last visible row is selected instead of the first.
			if( Owner.VScrollPosition +	Owner.vScroll.LargeChange < Owner.vScroll.Maximum - Owner.vScroll.LargeChange )
			{
				Owner.VScrollPosition += Owner.vScroll.LargeChange;

				ArrayList vRows = Owner.DataControl.ReturnVisibleRows();

				RenlabexGridRow firstRow = vRows[0] as RenlabexGridRow;
			
				i_activeRow = firstRow.Index;

				SelectRow(firstRow.Index);
				ScrollToShowRow(firstRow.Index);

			}
			else
			{
				Owner.VScrollPosition = Owner.vScroll.Maximum - Owner.vScroll.LargeChange;

				ArrayList vRows = Owner.DataControl.ReturnVisibleRows();

				RenlabexGridRow lastRow = vRows[ vRows.Count - 1 ] as RenlabexGridRow;
				
				i_activeRow = lastRow.Index;

				SelectRow(lastRow.Index);
				ScrollToShowRow(lastRow.Index);			
			}

			b_systemKeyboardControl = false;

			Owner.Invalidate();
		}

		/// <summary>
		/// The column to use to do a letter search.
		/// </summary>
		public int LetterSearchColumnIndex
		{
			get{ return i_letterSearchColumnIndex; }
			set{ i_letterSearchColumnIndex = value; }
		}

		/// <summary>
		/// A one letter quick search.
		/// </summary>
		/// <param name="Letter"></param>
		public void LetterSearch( string Letter )
		{
			// The search begins on the row after the active one and wraps round to the top, so
			// pressing the same letter again moves on to the next match.
			int currentLoop = i_activeRow + 1;

			for( ; currentLoop < Owner.DataControl.RowCount; currentLoop++ )
			{
				string tempString =
					Owner.DataControl.ReturnRowData( currentLoop, i_letterSearchColumnIndex ).ToString();

				// IndexOf without a comparison type follows the current culture; a result of 0
				// means the text begins with the letter.
				if( tempString.ToLower().IndexOf( Letter.ToLower() ) == 0 )
				{
					i_activeRow = currentLoop;
					SelectRow( currentLoop );
					ScrollToShowRow( currentLoop );
					
					return;
				}
			}

			// The wrapped pass stops before the active row, so the active row itself is never
			// returned as a match.
			for( currentLoop = 0; currentLoop < i_activeRow; currentLoop++ )
			{
				string tempString =
					Owner.DataControl.ReturnRowData( currentLoop, i_letterSearchColumnIndex ).ToString();

				if( tempString.ToLower().IndexOf( Letter.ToLower() ) == 0 )
				{
					i_activeRow = currentLoop;
					
					SelectRow( currentLoop );
					ScrollToShowRow( currentLoop );
					
					return;
				}
			}
		}


		/// <summary>
		/// Distribute the columns along the entire available width.
		/// </summary>
		public void FitPrintColumns()
		{
			// to pass them onto the columns in order
			int[] Widths = new int[ Owner.Columns.Count ];

			int usedWidth = 0;
			int usedPercentages = 0;

			foreach( RenlabexGridColumn Column in Owner.Columns )
			{
				RenlabexGridColumn tempColumn = Column;

				if( tempColumn.PrintWidthPercentage == 0 )
				{
					usedWidth += tempColumn.PrintWidth;

					Widths[ tempColumn.Index ] = tempColumn.PrintWidth;
				}
			}

			// The fixed-width columns are taken off first; the one pixel subtracted keeps the
			// right edge of the last column inside the drawing area.
			int remainder = Owner.DrawingWidth - usedWidth - 1;

			foreach( RenlabexGridColumn Column in Owner.Columns )
			{
				RenlabexGridColumn tempColumn = Column;

				if( tempColumn.PrintWidthPercentage > 0 )
				{
					usedPercentages = tempColumn.PrintWidthPercentage;

					int result
						= System.Convert.ToInt32( remainder *
						( (double) usedPercentages / 100 ) );

					// A percentage column whose share comes to 1 pixel or less keeps the width it
					// had already, which is 0.
					if( result > 1 )
						Widths[ tempColumn.Index ] = result;
				}
			}

			foreach( RenlabexGridColumn Column in Owner.Columns )
			{
				RenlabexGridColumn col = Column;

				// The width array is sized by column count, so a column whose Index lies outside
				// it gets width 0.
				try
				{
					col.PrintWidth = Widths[col.Index];
				}
				catch( IndexOutOfRangeException )
				{
					col.PrintWidth = 0;
				}
			}

			Owner.Invalidate();
			
		}

		/// <summary>
		/// Distribute the columns along the entire available width.
		/// </summary>
		public void FitColumns()
		{
			// to pass them onto the columns in order
			int[] Widths = new int[ Owner.Columns.Count ];

			int usedWidth = 0;
			int usedPercentages = 0;

			foreach( RenlabexGridColumn Column in Owner.Columns )
			{
				RenlabexGridColumn tempColumn = Column as RenlabexGridColumn;

				if( tempColumn.WidthPercentage == 0 )
				{
					usedWidth += tempColumn.Width;

					Widths[ tempColumn.Index ] = tempColumn.Width;
				}
			}

			// The percentages apply to what is left after fixed columns; for example, a drawing
			// width of 801 with 200 pixels fixed leaves 600, so a 25 percent column gets 150.
			int remainder = Owner.DrawingWidth - usedWidth - 1;

			foreach( RenlabexGridColumn Column in Owner.Columns )
			{
				RenlabexGridColumn tempColumn = Column as RenlabexGridColumn;

				if( tempColumn.WidthPercentage > 0 )
				{
					usedPercentages = tempColumn.WidthPercentage;

					int result
						= System.Convert.ToInt32( remainder *
						( (double) usedPercentages / 100 ) );

					if( result > 1 )
						Widths[ tempColumn.Index ] = result;
				}
			}

			foreach( RenlabexGridColumn Column in Owner.Columns )
			{
				RenlabexGridColumn col = Column as RenlabexGridColumn;

				try
				{
					col.Width = Widths[ col.Index ];
				}
				catch( IndexOutOfRangeException )
				{
					col.Width = 0;
				}
			}

			Owner.Invalidate();
			
		}

		/// <summary>
		/// This event is raised when the value in a cell is changed
		/// This will only work for a cell, when edited by the user.
		/// </summary>
		public event RenlabexGridCellHandler CellValueChanged;

		/// <summary>
		/// The edited value is written to the cell recorded when editing began, or to the active
		/// cell when no such cell is recorded.
		/// </summary>
		private void Columns_ColumnEditFinished(object sender, EventArgs e)
		{
			IRenlabexGridCellBehaviour Item =  sender as IRenlabexGridCellBehaviour;

			int row = i_editRow != -1 ? i_editRow : i_activeRow;
			int column = i_editColumn != -1 ? i_editColumn : i_activeColumn;

			Owner.DataControl.SetRowData(
				row,
				column,
				Item.Value );

			if( CellValueChanged != null )
			{
				RenlabexGridRow Row
					= Owner.DataControl.ReturnRenlabexGridRow( row );

				CellValueChanged( Row[column] );
			}

			Owner.Invalidate();

			// Clearing these marks the edit as finished, so FinishEditActiveCell will not finish
			// it a second time.
			i_editRow = -1;
			i_editColumn = -1;
		}

		/// <summary>
		/// The value is written while the user is still editing so that the row can take its new
		/// height before the edit ends.
		/// </summary>
		private void Columns_BehaviourHeightChanged(object sender, EventArgs e)
		{
			IRenlabexGridCellBehaviour Item =  sender as IRenlabexGridCellBehaviour;

			Owner.DataControl.SetRowData(
				i_activeRow,
				i_activeColumn,
				Item.Value );

			Owner.Invalidate();
		}


		/// <summary>
		/// Tests whether the data containers rows and columns have changed.
		/// </summary>
		public void TestValidity()
		{
			// Called after the data changes, this drops selected indices, the active row and the
			// edit row that now point past the last row, so later lookups do not go out of range.
			int countTest = Owner.DataControl.RowCount;

			IDictionaryEnumerator enumerator
				= selection.GetEnumerator();

			ArrayList removeArray = new ArrayList();

			while ( enumerator.MoveNext() )
			{
				if( ( (int) enumerator.Key ) >= countTest )
				{
					removeArray.Add( enumerator.Key );
				}
			}

			foreach( int i in removeArray )
			{
				selection.Remove( i );
			}

			if( i_activeRow >= countTest )
				i_activeRow = -1;

			if( i_editRow >= countTest )
				i_editRow = -1;
		}
	}

}
