/*
 * Checks RenlabexGrid's standard behaviour over three kinds of data. The first is a DataTable read
 * through RenlabexGridDataControlDataTable, the second is rows added through the grid's own Rows
 * collection, and the third is a parent-keyed DataTable shown as a tree. Grid and Table build the
 * shared two-column grid, 300 by 200, and its three-row table. The tests drive the behaviour
 * directly through Draw, EditCell, MouseDown and MouseUp, then read back what reaches the data and
 * the events.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Xunit;

namespace Omega.Tests.Controls
{
	public class RenlabexGridTests
	{
		/// <summary>
		/// Columns and their widths are declared first, then the data control, then the data source
		/// it reads.
		/// </summary>
		static RenlabexGrid Grid(DataTable dt)
		{
			RenlabexGrid grid = new RenlabexGrid();
			grid.Size = new Size(300, 200);
			grid.Columns.NewColumn("name", "Name");
			grid.Columns.NewColumn("amount", "Amount", RenlabexGridCellBehaviourType.Currency);
			// Amount gets 80 and the 100% column takes the rest; in a 300-wide grid the test
			// expects 300 − 2 − 80 − 1 = 217 for Name, and Amount then starts at 217.
			grid.ColumnWidths = "100%,80";
			grid.DataControl = new RenlabexGridDataControlDataTable(grid);
			grid.DataSource = dt;
			return grid;
		}
		/// <summary>
		/// The id column has no grid column, yet the grid's SelectedValue for the third row comes
		/// back as that row's 9.
		/// </summary>
		static DataTable Table()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("id", typeof(int));
			dt.Columns.Add("name", typeof(string));
			dt.Columns.Add("amount", typeof(double));
			dt.Rows.Add(7, "Ann", 1.5);
			dt.Rows.Add(8, "Bob", 2);
			dt.Rows.Add(9, "Cid", 3);
			return dt;
		}

		[Fact]
		public void StandardGridOverDataTableShowsItsRows()
		{
			RenlabexGrid grid = Grid(Table());
			Assert.True(grid.Behaviour is RenlabexGridBehaviourStandard);
			Assert.Equal(3, grid.DataControl.RowCount);
			Assert.Equal(3, grid.DataControl.ReturnVisibleRows().Count);
			Assert.Equal("Bob", grid.DataControl.ReturnRenlabexGridRow(1)["name"].Value);
			// the 100% column takes what the fixed 80 leaves
			Assert.Equal(300 - 2 - 80 - 1, grid.Columns[0].Width);
			Assert.Equal(grid.Columns[0].Width, grid.Columns[1].Left);
			using (Bitmap bmp = new Bitmap(300, 200))
			using (Graphics g = Graphics.FromImage(bmp)) {
				grid.Behaviour.Draw(g);
				// even rows get the alternate (WhiteSmoke) background, odd rows the standard white
				Assert.Equal(Color.WhiteSmoke.ToArgb(), bmp.GetPixel(150, 1 + 18 + 2).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(150, 1 + 18 + 18 + 2).ToArgb());
			}
		}

		[Fact]
		public void CellEditThroughCellBehaviourReachesDataTable()
		{
			DataTable dt = Table();
			RenlabexGrid grid = Grid(dt);
			RenlabexGridBehaviourStandard b = (RenlabexGridBehaviourStandard)grid.Behaviour;
			RenlabexGridCell changed = null;
			b.CellValueChanged += delegate(RenlabexGridCell c) { changed = c; };
			b.AllowColumnEdit("name");
			// EditCell takes the column and then the row: (0, 1) opens Name on the second row,
			// which shows Bob.
			b.EditCell(0, 1);
			TextBox editor = null;
			// The editor is found among the grid's child controls as a TextBox.
			foreach (Control c in grid.Controls) if (c is TextBox) editor = (TextBox)c;
			Assert.Equal("Bob", editor.Text);
			editor.Text = "Bea";
			b.FinishEditActiveCell();
			Assert.Equal("Bea", dt.Rows[1]["name"]);
			Assert.Equal("Bea", changed.Value);
			// an edit left open when another cell is edited is kept in its own row
			b.EditCell(0, 0);
			editor.Text = "Al";
			// Opening another cell commits the edit left open, writing Al into the first row, and
			// leaves the third row's Cid unchanged.
			b.EditCell(0, 2);
			Assert.Equal("Al", dt.Rows[0]["name"]);
			Assert.Equal("Cid", dt.Rows[2]["name"]);
			// a column that is not editable starts no edit
			b.EditCell(1, 2);
			b.FinishEditActiveCell();
			Assert.Equal(3.0, dt.Rows[2]["amount"]);
		}

		[Fact]
		public void SelectingRowRaisesRowSelected()
		{
			RenlabexGrid grid = Grid(Table());
			RenlabexGridRow selected = null;
			grid.RowSelected += delegate(RenlabexGridRow r) { selected = r; };
			grid.SelectedIndex = 2;
			Assert.Equal(2, selected.Index);
			Assert.Equal("Cid", selected["name"].Value);
			// SelectedValue gives the row's id, 9, not its name.
			Assert.Equal(9, grid.SelectedValue);
			// a click on the second row selects it
			grid.DataControl.ReturnVisibleRows();
			// A left press lower down, inside the second row, moves the selection to index 1 and
			// raises RowSelected for that row.
			grid.Behaviour.MouseDown(new MouseEventArgs(MouseButtons.Left, 1, 20, 1 + 18 + 18 + 5, 0));
			Assert.Equal(1, grid.SelectedIndex);
			Assert.Equal(1, selected.Index);
			// With FireEvents off, the selection still moves but RowSelected is not raised, so
			// selected keeps index 1.
			grid.FireEvents = false;
			grid.SelectedIndex = 0;
			Assert.Equal(1, selected.Index);
			grid.SelectedIndex = -1;
			// An index of -1 clears the selection.
			Assert.Null(grid.SelectedRow);
		}

		[Fact]
		public void RowsCollectionGridKeepsIndexesAndSelection()
		{
			RenlabexGrid grid = new RenlabexGrid();
			grid.Size = new Size(300, 200);
			grid.Columns.NewColumn("name", "Name");
			((RenlabexGridBehaviourStandard)grid.Behaviour).MultipleSelection = true;
			foreach (string s in new string[] { "a", "b", "c" }) {
				RenlabexGridRow row = grid.Rows.NewRow();
				row[0].Value = s;
				// Each row shows its letter in its cell and carries the upper-case letter as its
				// value.
				row.Value = s.ToUpper();
			}
			grid.Rows[2].Selected = true;
			// Removing the first row renumbers the rest: c moves from index 2 to 1 and b to 0, so
			// selecting the value B gives index 0.
			grid.Rows.Remove(grid.Rows[0]);
			Assert.Equal(1, grid.Rows[1].Index);
			Assert.Equal("c", grid.DataControl.ReturnRowData(1, 0));
			grid.SelectedValue = "B";
			Assert.Equal(0, grid.SelectedIndex);
			// An unknown column name throws RenlabexGridException.
			Assert.Throws<RenlabexGridException>(() => grid.Columns["missing"]);
		}

		[Fact]
		public void TreeGridExpandsBranchClickedOnItsNode()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("ledger_id", typeof(int));
			dt.Columns.Add("ledger_title", typeof(string));
			dt.Columns.Add("ledger_parent", typeof(int));
			dt.Rows.Add(1, "Income", 0);
			dt.Rows.Add(2, "Donations", 1);
			dt.Rows.Add(3, "Expenses", 0);
			RenlabexGrid grid = new RenlabexGrid();
			grid.Size = new Size(300, 200);
			grid.Columns.NewColumn("ledger_title", "Nominal Code", RenlabexGridCellBehaviourType.cellStandardText);
			grid.ColumnWidths = "100%";
			grid.DataControl = new RenlabexGridDataControlDataTree(grid);
			((RenlabexGridDataControlDataTree)grid.DataControl).GroupField = "ledger_parent";
			grid.DataSource = dt;
			Assert.Equal(2, grid.DataControl.RowCount);
			int y = 1 + 18 + 5;
			// A press and release near the left edge of the first row expands Income. Donations
			// then appears under it and Expenses moves to the third row.
			grid.Behaviour.MouseDown(new MouseEventArgs(MouseButtons.Left, 1, 10, y, 0));
			grid.Behaviour.MouseUp(new MouseEventArgs(MouseButtons.Left, 1, 10, y, 0));
			Assert.Equal(3, grid.DataControl.RowCount);
			Assert.Equal("Donations", grid.DataControl.ReturnRowData(1, 0));
			Assert.Equal("Expenses", grid.DataControl.ReturnRowData(2, 0));
		}
	}
}
