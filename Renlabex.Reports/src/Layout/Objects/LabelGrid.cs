/*
 * Prints one label per row of a named data table by placing a single label layout object again and
 * again in a grid of Rows by Columns cells on each page. Before each label prints, Print sets the
 * shared dataRowIndex and makes itself the label's data provider. GetCurrentRow for that table
 * therefore returns the label's own row, and other tables go to the outer provider.
 */
using System;
using System.Drawing;
using Renlabex.Reports.Data;
using System.Data;

namespace Renlabex.Reports.Layout.Objects
{
	public class LabelGrid : ObjectBase, IDataProvider
	{
		LabelLayoutObject layoutObject;
		SizeF size;
		string tableName;
		int columns = 3;
		int rows = 7;
		float horizontalMargin = 0F;
		float verticalMargin = 0F;

		/// <summary>
		/// Set by Print and read by GetCurrentRow, so it only has meaning while Print runs.
		/// </summary>
		int dataRowIndex = 0;

		public LabelGrid()
		{}

		public LabelLayoutObject LayoutObject
		{
			get
			{
				return layoutObject;
			}
			set
			{
				layoutObject = value;
			}
		}

		public int Columns
		{
			get
			{
				return columns;
			}
			set
			{
				columns = value;
			}
		}

		public int Rows
		{
			get
			{
				return rows;
			}
			set
			{
				rows = value;
			}
		}

		public SizeF Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}

		public string TableName
		{
			get
			{
				return tableName;
			}
			set
			{
				tableName = value;
			}
		}


		public float HorizontalMargin
		{
			get
			{
				return horizontalMargin;
			}
			set
			{
				horizontalMargin = value;
			}
		}

		public float VerticalMargin
		{
			get
			{
				return verticalMargin;
			}
			set
			{
				verticalMargin = value;
			}
		}

		public override float Print(bool measureOnly)
		{
			DataView dataView = GetDataView(tableName);
			int rowsCount = dataView.Count;

			int totalItems = 0;
			while(totalItems < rowsCount)
			{
				for(int rowIndex = 0; rowIndex < rows; rowIndex++)
				{
					for(int columnIndex = 0; columnIndex < columns; columnIndex++)
					{
						// Cells fill left to right, then top to bottom; with 3 columns and 7 rows,
						// page two starts at 21, and row 1, column 2 gives 21 + 5 = 26.
						dataRowIndex = totalItems + (rowIndex * columns + columnIndex);

						// Stops once the data runs out, leaving any remaining cells empty.
						if(dataRowIndex >= rowsCount)
							return 10F;

						DataView labelView = DataProvider.GetDataView(tableName);

						layoutObject.X = page.PageMargins.Left + columnIndex * (size.Width + horizontalMargin);
						layoutObject.Width = size.Width;
						layoutObject.Y = page.PageMargins.Top + rowIndex * (size.Height + verticalMargin);
						layoutObject.DataProvider = this;
						layoutObject.Parent = this;
						layoutObject.Print(measureOnly);
					}
				}
				totalItems += rows*columns;

				// A new page is taken only while rows remain.
				if(totalItems < rowsCount)
				{
					Y = page.ReportPrinter.GetPageAfter(Y + 10F).StartY;
				}
			}

			return 10F;
		}

		public override DataRow GetCurrentRow(string tableName)
		{
			if (tableName == this.tableName)
				return GetDataView (tableName)[dataRowIndex].Row;

			return DataProvider.GetCurrentRow(tableName);
		}

		#region IDataProvider Members

		public event EventHandler DataFiltered;

		#endregion
	
	}
}
