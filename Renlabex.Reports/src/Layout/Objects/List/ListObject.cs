using System;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Primitives;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Data;

namespace Renlabex.Reports.Layout.Objects.List
{
	/// <summary>
	/// A ListBox is an object that holds a set of rows (Row objects).
	/// </summary>
	public class ListObject : ObjectBase, IDataProvider
	{
		public event EventHandler DataFiltered;

		private List<SuppressIfNoChange> supressFieldsIfNoChange = new List<SuppressIfNoChange>();
		public List<SuppressIfNoChange> SupressFieldsIfNoChange { get { return supressFieldsIfNoChange; } }

		private System.Collections.ArrayList columns;
		private RowCollection rows;
		private string tableName = null;
		private DataView dataView;
		
		private ListObject subList = null;
		private int startingIndex = 0;
		private int rowIndex = 0;
		private int marginBeneathColumns = 0;

		public int MarginBeneathColumns
		{
			get
			{
				return this.marginBeneathColumns;
			}
			set
			{
				this.marginBeneathColumns = value;
			}
		}

		private System.Collections.Hashtable pageStates;

		private bool showColumnHeadings = true;

		private bool showColumnsEveryTime = true;
		
		private bool underlineColumnHeadings = true;
		
		private bool columnsShown = false;

		private bool endOfList = false;
		
		private bool moveToTopOnAdditionalPages = true;

		private ListPageState currentPageState = null;


		public ListObject()
		{

			this.columns = new System.Collections.ArrayList();
			this.pageStates = new System.Collections.Hashtable();
			this.rows = new RowCollection(this);
			Row row1 = new Row(this);
			this.rows.Add(row1);
			
			this.PageSet += new EventHandler(ListObject_PageSet);


		}

		public bool EndOfList
		{
			get
			{
				return this.endOfList;
			}
		}

		public bool UnderlineColumnHeadings
		{
			get
			{
				return this.underlineColumnHeadings;
			}
			set
			{
				this.underlineColumnHeadings = value;
			}
		}

		public RowCollection Rows
		{
			get
			{
				return this.rows;
			}
		}

		public bool ShowColumnsEveryTime
		{
			get
			{
				return this.showColumnsEveryTime;
			}
			set
			{
				this.showColumnsEveryTime = value;
			}
		}


		public bool ShowColumnHeadings
		{
			get
			{
				return this.showColumnHeadings;
			}
			set
			{
				this.showColumnHeadings = value;
			}
		}


		public DataRow CurrentRow
		{
			get
			{
				return GetCurrentRow(this.tableName);
			}
		}

		public Column this[int x]
		{
			get
			{
				return this.columns[x] as Column;
			}
			set
			{
				this.columns[x] = value;
			}
		}

		public string TableName
		{
			get
			{
				return this.tableName;
			}
			set
			{
				this.tableName = value;
			}
		}
		
		public System.Collections.ArrayList Columns
		{
			get
			{
				return this.columns;
			}
		}

		public ListObject SubList
		{
			get
			{
				return this.subList;
			}
			set
			{
				this.subList = value;
				this.subList.Parent = this;
			}
		}

		public override void GoToPage(int pageNumber)
		{
			
			base.GoToPage(pageNumber);

			// A page with no saved state starts at the first row. A stored -1 is also turned into
			// 0 below.
			if (!pageStates.ContainsKey(pageNumber))
			{
				this.currentPageState = new ListPageState();
				this.currentPageState.startingIndex = 0;
			}
			else
			{
				this.currentPageState = pageStates[pageNumber] as ListPageState ;
			}

			this.columnsShown = false;

			this.startingIndex = this.currentPageState.startingIndex;
			if (this.startingIndex == -1) this.startingIndex = 0;
		}

		private class ListPageState
		{
			internal int startingIndex = -1;
		}

		/// <summary>
		/// Measures or prints the column headings and then every data row, moving onto the next
		/// printable area when a row does not fit. Returns the height used within this object.
		/// Print(true) is always called first on each row, so its height is known before the space
		/// check.
		/// </summary>
		public override float Print(bool measureOnly)
		{

             // Suppression state carries over from the previous print, so it is cleared here or
             // the first row could be hidden against a value from an earlier run.
             foreach(SuppressIfNoChange s in supressFieldsIfNoChange)
             {
                 s.Reset ( );
             }

			
			DataView dataView = DataProvider.GetDataView (this.TableName );

			// A new DataView over the same table, filter and sort, so that the relation filter
			// below changes only this list's view and not the one the provider shares.
			this.dataView = new DataView(dataView.Table, dataView.RowFilter, dataView.Sort, dataView.RowStateFilter); 

			//Filter results by outer relations:

			//If the objects parent is a list box (meaning that this is a nested
			//list box) then we need to create a Select expression that
			//a) Selects the data for this list box by joining it in the database
			//b) Filters the result set for a single row of the parent

			if (this.Parent is ListObject)
			{
				if (this.page.ReportData.Relations.Contains (this.TableName))
				{
				
					DataRow row = (this.Parent as ListObject).CurrentRow;

					DataRelation rel = this.page.ReportData.Relations[this.TableName];

					// Only the first column of the relation is used, and a text parent value is
					// quoted so this filter parses.
					object parentValue = row[rel.ParentColumns[0].ColumnName];
					string filter = rel.ChildColumns[0].ColumnName + " = " + (parentValue is string ? "'" + ((string)parentValue).Replace("'", "''") + "'" : parentValue.ToString());

					this.dataView.RowFilter = filter;
				}

			}


			//Set the starting X
			float horz = this.X;
			//Track the y within this object
			float localY = 0;
			
			float cumHeight = this.LayoutRectangle .Top ;
			
			float maxHeight = 0;
			
			float columnheight = 0;
			
			//	worked out in first pass through columns
			
				foreach (Column aColumn in this.columns)
			{
								
				aColumn.X = horz;
				aColumn.Width = aColumn.ColumnWidth ;
				aColumn.Height = 40;
				
				aColumn.Y = localY;

				aColumn.Parent = this;

				aColumn.Page = page;

				if (aColumn.LinkedObject != null)
				{
					aColumn.LinkedObject.X = aColumn.X;
					aColumn.LinkedObject.Width = aColumn.Width;
				}


				// Headings are printed on every pass when ShowColumnsEveryTime is set; otherwise
				// only until a real print has set columnsShown.
				if (showColumnHeadings && (showColumnsEveryTime || !columnsShown))
				{
						columnheight = aColumn.Print(measureOnly);
						maxHeight = Math.Max(columnheight, maxHeight);

				}



				horz += aColumn.Width;

			}
			
	
			if (showColumnHeadings && (this.showColumnsEveryTime || !columnsShown))
			{
				cumHeight += maxHeight;
				localY += maxHeight;

				if (underlineColumnHeadings)
				{	
					if (measureOnly == false)
					{
						Line l = new Line ();

						l.Bounds = new RectangleF (this.X, this.LayoutRectangle.Top  + localY, horz - this.X, 0);
						
						l.Thickness = 1;

						page.ReportPrinter.PrintPrimitive (l);
						
					}

					localY += 6;
					cumHeight += 6;


				}
	

				localY += this.marginBeneathColumns;
				
			}

			// Only a real print marks the headings as shown, so a measuring pass leaves them to be
			// printed again.
			if (measureOnly == false) this.columnsShown = true;

			int rowCount = this.dataView.Count;
 
			// rowIndex is a field because GetCurrentRow reads it, and so do the rows and sub lists
			// that use this object as their DataProvider during the loop.
			for (this.rowIndex = 0; this.rowIndex < rowCount; this.rowIndex++)
			{

				DataRow currentRow = GetCurrentRow(this.TableName);

					foreach (Row currentObject in this.rows)
				{
					currentObject.Y = localY;
					
					currentObject.Width = this.page.DrawingWidth;
					currentObject.X = this.X ;

					currentObject.DataProvider = this;

					float currentObjectHeight = currentObject.Print (true);


					if (measureOnly == false)
					{
							// The space check runs only on a real print, so a measuring pass
							// returns one long height with no page breaks.
							if (this.page.ReportPrinter.TestSpaceAvailable (currentObject.LayoutRectangle.Top, currentObjectHeight) == false)
					{
						//If there isn't room on the page for what we want to print...

						//Put the rest of this object at the top of the next printable area
						
						localY = this.page.ReportPrinter.GetPageAfter(currentObject .LayoutRectangle .Top ).StartY;

						//When moving onto the next page, reset any all the things to the top that should be at the top
						//For example, the page header shouldn't really move around the page.... otherwise it looks moronic
						if (this.moveToTopOnAdditionalPages) 
						{
							// Walks up through the parents and sets each Y to 0, except the
							// topmost object whose Parent is null, so the list continues at the
							// top of the next page.
							for (ObjectBase o = this; o != null; o = o.Parent)
							{
								if (o.Parent != null) o.Y = 0;
							}
						}

						//Start measuring the next page
						horz = this.X;
						
						//Reprint the column headings on the next page.
						//do the headings as well as any shrinking
		
						if (showColumnHeadings && this.showColumnsEveryTime)
						{
							
							maxHeight = 0;

							
							foreach (Column aColumn in this.columns)
							{
								aColumn.X = horz;
								aColumn.Width = aColumn.ColumnWidth ;
								aColumn.Height = 40;

								aColumn.Y = localY;

								aColumn.Parent = this;

								aColumn.Page = page;

								// This test always passes here, since the enclosing if already
								// requires ShowColumnsEveryTime.
								if (showColumnHeadings && (this.showColumnsEveryTime || !columnsShown))
								{
										columnheight = aColumn.Print(measureOnly);
										maxHeight = Math.Max(columnheight, maxHeight);

								}

								horz += aColumn.Width;

							}

							cumHeight += maxHeight;
							localY += maxHeight;

							// The headings are not underlined on continuation pages, but the 6
							// units are still added so spacing matches the first page.
							if (underlineColumnHeadings)
							{
								localY += 6;
								cumHeight += 6;

							}

							localY += this.marginBeneathColumns;

						}

						currentObject.Y = localY;
						
						
						
					}

					//Do the actual printing


					
					}
					
						currentObject.Print (measureOnly);
					
					// Each row advances by 1.2 times its measured height, so a row measured at 10
					// takes 12 units.
					localY += currentObjectHeight * 1.2f;
					cumHeight += currentObjectHeight * 1.2f;
					
					

				}

				//If this list has a "sub list" then print it.
				if (this.subList != null)
				{
					// The sub list is printed once per parent row, after that row, and filters
					// itself through CurrentRow.
					this.subList.Y = localY;

					this.subList.page = this.page;

					float subListHeight = this.subList.Print (measureOnly);

					// Advances by what Print returned.
					localY += subListHeight;

				}

			}

			

			return localY;

			
			
		}

		public bool MoveToTopOnAdditionalPages
		{
			get
			{
				return this.moveToTopOnAdditionalPages;
			}
			set
			{
				this.moveToTopOnAdditionalPages = value;
			}
		}


		public override void Reset ( )
		{
			base.Reset ( );

			this.startingIndex = 0;
		}
		
		
		public override void Reset(int pageNumber)
		{
			base.Reset (pageNumber);

			// Forgets the saved state so GoToPage starts this page again at index 0.
			if (this.pageStates.ContainsKey(pageNumber)) this.pageStates.Remove(pageNumber);
		}

		public override void Scale()
		{
			base.Scale ();

			// Every entry in columns must be a TextObjectBase, or this cast throws.
			foreach (TextObjectBase o in columns)
			{
				o.Page = page;

				o.Scale();
			}

			foreach (Row o in this.rows)
			{
				o.Scale();
			}
		}


		/// <summary>
		/// Each column becomes bound to this list and gets a new FieldObject. Print later sets that
		/// object's X and Width to match the column.
		/// </summary>
		public void AddColumn(Column col)
		{
			col.DataProvider = this;

			this.columns.Add(col);

			FieldObject field = new FieldObject();

			col.LinkedObject = field;
		}

		private void ListObject_PageSet (object sender, EventArgs e)
		{
			foreach (Row r in this.rows)
			{
				r.Page = this.Page;
			}
		}

        #region DataProvider Members

        public override DataView GetDataView(string tableName)
        {
            if (tableName == this.tableName)
            {
                return dataView;
            }
            else
                return DataProvider.GetDataView(tableName);
        }

        public override DataRow GetCurrentRow(string tableName)
        {
            if (tableName == this.tableName)
            {
                // Throws if rowIndex is outside the view. It is only valid inside the row loop of
                // Print, or after it if at least one row was printed.
                return this.GetDataView(tableName)[rowIndex].Row;
            }
            else
                return DataProvider.GetCurrentRow(tableName);
        }


        #endregion
    }
}
