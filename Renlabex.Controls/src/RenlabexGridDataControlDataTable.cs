/*
 * Serves grid rows out of the owner's DataSource table, reading and writing cells through its
 * DefaultView so that sorting and filtering apply to row indices. Row heights come from the
 * owner's Behaviour for each index. ReturnVisibleRows lays rows out for the current vertical
 * scroll and keeps the first visible row's index and content offset, so the next call and
 * ReturnRowTop can walk from there instead of from row 0. The list it builds is what
 * ReturnRowAtPoint hit-tests, so a layout pass must run before mouse lookups find anything. Rows
 * handed out are new objects built on each request.
 */
namespace Renlabex.Controls {
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;
	using System.Drawing.Design;
	
	public class RenlabexGridDataControlDataTable : IRenlabexGridDataControl {
		RenlabexGrid Owner;

		/// <summary>
        /// Variables to store last visible rows exculing bordlines and headings, i.e
        /// values in the RenlabexGrid client area
        /// </summary>
		ArrayList lastShownRows;
		/// <summary>
		/// Offset of the first visible row's top from the viewport top: zero or negative when that
		/// row is partly scrolled out above.
		/// </summary>
		int i_fractionOffset;

		/// <summary>
		/// Column whose value becomes each row's Value; -1 turns that off in ReturnRenlabexGridRow.
		/// </summary>
		int i_rowValueColumnIndex = 0;
		/// <summary>
		/// Scroll position, first visible row index and that row's content offset from the last
		/// ReturnVisibleRows; they let the next layout resume there when scrolling down.
		/// </summary>
		int i_lastVPosition = 0;
		int i_lastStartIdx = 0;
		int i_lastStartHeight = 0;
		
		/// <summary>
		/// Cached sum of all row heights; zero means not yet computed, so TotalHeight recomputes
		/// whenever the stored sum is zero.
		/// </summary>
		int i_totalHeight = 0;

		public RenlabexGridDataControlDataTable(RenlabexGrid Owner)
        {
			this.Owner = Owner;
		}

		public void DataSourceChanged() {
		}

		public int RowCount {
			get 
            {
				if(Owner.DataSource != null)
					return Owner.DataSource.Rows.Count;
				else return 0;
			}
		}

		public int RowValueColumnIndex {
			set {
				i_rowValueColumnIndex = value;
			}
		}

		public string RowValueColumnName {
			set {
				if(Owner.DataSource == null) return;
				// An unknown name, or no data source, leaves the current index as it is.
				if(Owner.DataSource.Columns.Contains(value)) {
					i_rowValueColumnIndex = Owner.DataSource.Columns.IndexOf(value);
				}
			}
		}
		
		public RenlabexGridRow ReturnRowWithValue(object Data) {
			int i = 0;
			// Rows are matched by string form and counted in DefaultView order, so the index
			// passed on matches sorted and filtered positions; the first match wins.
			foreach(System.Data.DataRowView row in Owner.DataSource.DefaultView) 
            {
				if(row[i_rowValueColumnIndex].ToString() == Data.ToString()) 
                {
					//Return the row
					return ReturnRenlabexGridRow(i);
				}
				i++;
			}
			return null;
		}

		//	Returns the top position of a RenlabexGridRow relative to the view port
		//	given the vertical scroll position. The top position is zero
		//	based (0)
		public int ReturnRowTop(int RowIndex) {
			// Sums row heights to give the row's offset from the top of row 0; when the scroll has
			// not moved up since the last layout it starts from the cached first visible row and
			// walks forward or back, e.g. cached row 10 at 200 with 20-pixel rows gives 240 for
			// row 12 and 160 for row 8.
			int iTop = 0;
			int startIdx = 0;

			if(Owner.VScrollPosition >= i_lastVPosition) {
				startIdx = i_lastStartIdx;
				iTop = i_lastStartHeight;
			}

			if(RowIndex < startIdx) {
				for(int i = startIdx - 1; i >= RowIndex; i--) {
					//Get Row style for this row index
					RenlabexGridRowStyle tmpStyle = this.Owner.Behaviour.ReturnRowStyle(i);
					iTop -= Owner.Behaviour.CalculateRowHeight(i, Owner.DefaultRowHeight, tmpStyle);
				}
			} else {
				for(int i = startIdx; i < RowIndex; i++) {
					//Creating a row, so the loop does two things at the same time
					RenlabexGridRow tmpRow = new RenlabexGridRow(Owner, i);
					//That is add the height attributes before calling the 
					//height calc routine...
					tmpRow.Height = Owner.DefaultRowHeight;
					iTop += Owner.Behaviour.CalculateRowHeight(i, tmpRow.Height, Owner.Behaviour.ReturnRowStyle(i));
				}
			}
			return iTop;
		}

		public ArrayList ReturnVisibleRows() {
			// Negated here, so -vpos is the scroll offset in pixels throughout the method.
			int vpos = -Owner.VScrollPosition;
			int currY = 0;
			bool startTop = false;
			lastShownRows = new ArrayList();
			i_fractionOffset = 0;
			int beginAt = 0;
			int calcHeight, rH;

			//		Did the scrolling move down? If it did then we can start
			//		iterating from the last point that prevailed correctly
			if(Owner.VScrollPosition >= i_lastVPosition) {
				beginAt = i_lastStartIdx;
				currY = i_lastStartHeight;
			} else {
				// Scrolling up: walk back from the cached start, subtracting heights, until a
				// row's top lies above the scroll offset, and resume layout from that row.
				rH = i_lastStartHeight;
				for(int i = i_lastStartIdx - 1; i > 0; i--) {
					RenlabexGridRowStyle tmpStyle = this.Owner.Behaviour.ReturnRowStyle(i);
					calcHeight = Owner.Behaviour.CalculateRowHeight(i, Owner.DefaultRowHeight, tmpStyle);
					rH -= calcHeight;

					if(rH < -vpos) {
						beginAt = i;
						currY = rH;
						break;
					}
				}
			}
			//		Use the view variables' current settings (ready for painting now)
			//		to do the calculation for painting.
			for(int i = beginAt; i < Owner.DataSource.DefaultView.Count; i++) {
				RenlabexGridRow row = new RenlabexGridRow(Owner, i);
				row.Height = Owner.DefaultRowHeight;
				row.MaxHeight = Owner.Behaviour.CalculateRowHeight(i, row.Height, Owner.Behaviour.ReturnRowStyle(i));
				rH = row.MaxHeight;
				//First fractional height
				if(currY + row.MaxHeight >= -vpos && !startTop)  {
					i_lastStartIdx = i;
					i_lastStartHeight = currY;
					startTop = true;
					i_fractionOffset = (currY + vpos);
				}

				//Start top will be work in tandem with starting index...
				if(startTop) {
					// Works out to currY minus the scroll offset, so in that example row 2 gets
					// Top -10 and row 3 gets Top 10.
					row.Top = currY - i_lastStartHeight + i_fractionOffset;
					lastShownRows.Add(row);
				}

				//check for fractions at the bottom..
				if(currY > ((-vpos) + Owner.DisplayRectangle.Height)) {
					//Bottom fractional height
					break;
				}
				// Rows are added before the bottom test, so the list also holds the first row that
				// starts below the display area.
				currY += rH;
			}

			//		Record the this view port...
			i_lastVPosition = Owner.VScrollPosition;
			return lastShownRows;
		}


		public void SetRowData(int Row, int Column, object Data) 
        {
			string ColName = this.Owner.Columns[Column].Name;
			if(Owner.DataSource.Columns.Contains(ColName)) 
            {
				// A null for a nullable column is not written, leaving the cell's current value;
				// every other value goes in by column name.
				if(Data == null && Owner.DataSource.Columns[ColName].AllowDBNull == true) 
                {
					//Data is a null...
				} 
                else 
                {
					Owner.DataSource.DefaultView[Row][ColName] = Data;
				}
			} 
            else 
            {
				// A grid column with no same-named table column falls back to the table column at
				// the same position, or throws when the table has too few columns.
				if(Owner.DataSource.Columns.Count>Column)
					Owner.DataSource.DefaultView[Row][Column] = Data;
				else
					throw new RenlabexGridException("No column data found from data source");
			}
		}

		/// <summary>
		/// Call back function to get row value data from the rows[].
		/// Used for painting displayed rows in the viewer
		/// </summary>
		/// <param name="Row">Row number to retrieve</param>
		/// <param name="Column">Column number to retrieve</param>
		/// <returns>Row data as an object</returns>
		public object ReturnRowData(int Row, int Column) {
			string ColName = this.Owner.Columns[Column].Name;
			// Same name-then-position mapping as SetRowData.
			if(Owner.DataSource.Columns.Contains(ColName)) {
				//Return this column
				return Owner.DataSource.DefaultView[Row][ColName];
			} else {
				//Use ordinal positions
				if(Owner.DataSource.Columns.Count>Column)
					return Owner.DataSource.DefaultView[Row][Column];
				else
					throw new RenlabexGridException("No column data found from data source");
			}
		}

		public RenlabexGridRow ReturnRowAtPoint(Point P) {
			//Returns a RenlabexGrid Row at the specified cursor point.
			//This function only works for point vertical positions.
			//The vertical scroll position must be added to the P.Y the point
			//being tested to produce a valid test point...
            
			if(lastShownRows == null) return null;
			// Hit-tests only the rows from the last ReturnVisibleRows; a row covers Y just below
			// its top plus border and heading, down to and including its bottom, e.g. border 1,
			// heading 20, Top 0 and height 20 cover Y 22 to 41.
			foreach(RenlabexGridRow r in lastShownRows) {
				if(P.Y > (r.Top + Owner.BorderWidth + Owner.HeadingHeight) 
					&& 
					P.Y <= (r.Top + r.MaxHeight + Owner.BorderWidth + Owner.HeadingHeight)
					) {
					//The point falls within the row
					return r;
				}	
			}
			return null;
		}

		public RenlabexGridRow ReturnRenlabexGridRow(int RowIndex) {				
			return this.ReturnRenlabexGridRow(RowIndex, false);
		}

		public RenlabexGridRow ReturnRenlabexGridRow(int RowIndex, bool noTop) {
			RenlabexGridRow gRow = new RenlabexGridRow(Owner, RowIndex);
			// Each call builds a fresh row object and fills every cell from the view.
			if(this.i_rowValueColumnIndex != -1 ) {
				gRow.Value = Owner.DataSource.DefaultView[RowIndex][i_rowValueColumnIndex];
			}
			foreach(RenlabexGridColumn colm in Owner.Columns) {
				// Grid columns that map to no table column throw inside ReturnRowData; catching
				// that here leaves those cells unset and the rest filled.
				try {
					gRow[colm.Index].Value = this.ReturnRowData(RowIndex, colm.Index);
				} catch(RenlabexGridException ex) {}
				
			}
			// noTop skips the height walk in ReturnRowTop when the caller does not need the
			// position.
			if(!noTop)
				gRow.Top = ReturnRowTop(RowIndex);
			return gRow;
		}

		public int TotalHeight 
		{ 
			get 
            { 
				if(i_totalHeight == 0) 
                {
					i_totalHeight = 0;
					for(int i = 0; i < Owner.DataSource.DefaultView.Count; i++) 
                    {
						i_totalHeight += Owner.Behaviour.CalculateRowHeight(i, Owner.DefaultRowHeight, Owner.Behaviour.ReturnRowStyle(i));
					}
				}
				return i_totalHeight;
			}
			// Setting rebuilds the visible list, then clears the layout cache so the next
			// ReturnVisibleRows starts from row 0.
			set { 
				i_totalHeight = value;
				lastShownRows = new ArrayList();
				ReturnVisibleRows();
				i_lastVPosition = 0;
				i_lastStartIdx = 0;
				i_lastStartHeight = 0;
			}
		}
	}
}
