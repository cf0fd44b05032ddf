/*
 * Serves grid rows straight from the owner's Rows collection, so row objects and their cell values
 * live in that collection and are returned as they are stored. Heights come from each row's
 * MaxHeight. ReturnVisibleRows lays out rows from row 0 on every call, sets each shown row's Top
 * relative to the viewport, and keeps the list that ReturnRowAtPoint later hit-tests.
 */
namespace Renlabex.Controls {
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Design;

    public class RenlabexGridDataControlRowCollection : IRenlabexGridDataControl {
		private RenlabexGrid Owner;

        /// <summary>
        /// Variables to store last visible rows exculing bordlines and headings, i.e
        /// values in the RenlabexGrid client area
        /// </summary>
		ArrayList lastShownRows;
		int i_fractionOffset;
		int i_totalHeight = 0;

        public RenlabexGridDataControlRowCollection(RenlabexGrid Owner)
        {
			this.Owner = Owner;
		}

		public void DataSourceChanged() {}

		public int RowCount 
        {
			get { return Owner.Rows.Count; }
		}

		/// <summary>
		/// Call back function to get row value data from the rows[].
		/// Used for painting displayed rows in the viewer
		/// </summary>
		/// <param name="Row">Row number to retrieve</param>
		/// <param name="Column">Column number to retrieve</param>
		/// <returns>Row data as an object</returns>
		public object ReturnRowData(int Row, int Column) {
			return Owner.Rows[Row][Column].Value;
        }

        public void SetRowData(int Row, int Column, object Data) {
            Owner.Rows[Row][Column].Value = Data;
        }

		public int I_fractionOffset {
			get {return i_fractionOffset;}
			set {i_fractionOffset = value;}
		}

		public RenlabexGridRow ReturnRowWithValue(object Data) {

			for(int i = 0; i < Owner.Rows.Count; i++) 
            {
				RenlabexGridRow tmpRow = Owner.Rows[i];
				// Uses object Equals, so a boxed 5 matches 5 but not the string "5", and a null
				// Data matches a row whose Value is null.
				if(Equals(tmpRow.Value, Data)) 
                {
					return tmpRow;
				}
			}
			return null;
		}

		//	Returns the top position of a RenlabexGridRow relative to the view port
		//	given the vertical scroll position. The top position is zero
		//	based (0)
		public int ReturnRowTop(int RowTop) {
            
			// Adds the MaxHeight of every row before the given index, giving the offset from the
			// top of row 0, e.g. three 20-pixel rows give 60 for index 3.
			int iTop = 0;
			for(int i = 0; i < RowTop; i++ ) {
				RenlabexGridRow tmpRow = Owner.Rows[i];
				iTop += tmpRow.MaxHeight;
			}
			return iTop;
		}

		public ArrayList ReturnVisibleRows() {
			int vpos = Owner.VScrollPosition;
			int currY = 0;
			bool startTop = false;
			lastShownRows = new ArrayList();
			i_fractionOffset = 0;
			int rH = 0;
			for(int i = 0; i < Owner.Rows.Count; i++)
            {
                RenlabexGridRow row = Owner.Rows[i];

                //Use the row's MaxHeight property, instead of calculating it in bits and pieces here
				rH = row.MaxHeight;
                
				// Strict comparison: a row ending exactly at the scroll offset is treated as
				// hidden.
				if(currY + row.MaxHeight > vpos && !startTop) 
                {
					//Top fractional position
					startTop = true;
				}
				
				if(startTop) 
                {
					// Viewport-relative: with scroll 50 and 20-pixel rows, row 2 gets Top -10 and
					// row 3 gets Top 10.
					row.Top = currY - vpos;
					lastShownRows.Add(row);
				}

                //check for client height
				if(currY > (vpos + Owner.DisplayRectangle.Height)) 
                {
					//Partially shown row
					break;
				}
				// The bottom test follows the add, so the first row starting below the display
				// area is in the list too.
				currY += rH;
			}

			return lastShownRows;
		}

		/// <summary>
		/// noTop is ignored and the stored row is returned.
		/// </summary>
		public RenlabexGridRow ReturnRenlabexGridRow(int RowIndex, bool noTop) {				
			return Owner.Rows[RowIndex];
		}

		public RenlabexGridRow ReturnRenlabexGridRow(int RowIndex) {				
			return Owner.Rows[RowIndex];
		}

		public RenlabexGridRow ReturnRowAtPoint(Point P) {
			//Returns a RenlabexGrid Row at the specified cursor point.
			//This function only works for point vertical positions.
			//The vertical scroll position must be added to the point
			//being tested to produce a valid test point
			if(lastShownRows == null) return null;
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


		public int TotalHeight 
		{ 
			// Recomputed from MaxHeight on every read, so a value set through the setter is
			// replaced on the next read.
			get { 
				i_totalHeight = 0;
                for (int i = 0; i < Owner.Rows.Count; i++)
                {
                    i_totalHeight += Owner.Rows[i].MaxHeight;
                }
				return i_totalHeight;
			}
			set { i_totalHeight = value; }
		}

    }
}
