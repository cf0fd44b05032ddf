/*
 * Shows ledgers from the database in an owner-drawn combo box, painting each row as its code, a
 * vertical divider, then its title. Assigning LedgerTypes reloads the list with a SQL filter on
 * ledger_type. On each key release the bound table's default view is narrowed by title prefix or
 * by exact numeric code. The draw handler reads rows from that same filtered view, so the painted
 * items follow the filter.
 */
#region using directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Omega.Core;

#endregion

namespace Renlabex.Omega.Accounts.Controls
{
	public class LedgerChoiceDropDown : ComboBox
	{
		#region GENERAL

		public LedgerChoiceDropDown() : base()
		{
			// In owner-draw fixed mode the DrawItem handler does the painting of the rows.
			DrawMode = DrawMode.OwnerDrawFixed;

			DrawItem += new DrawItemEventHandler(this.LedgerChoiceDropDown_DrawItem);
			MeasureItem += new MeasureItemEventHandler(this.LedgerChoiceDropDown_MeasureItem);
			this.KeyDown += new KeyEventHandler(this.LedgerChoiceDropDown_KeyDown);
			this.KeyUp += new KeyEventHandler(this.LedgerChoiceDropDown_KeyUp);
		}

		public enum LedgerChoiceTypes
		{
			All,
			IncomeAndExpense,
			IncomeOnly,
			ExpenseOnly,
			AssetAndLiability,
			AssetOnly,
			LiabilityOnly
		}

		public LedgerChoiceTypes LedgerTypes
		{
			get
			{
				return this.ledgerTypes;
			}
			set
			{
				this.ledgerTypes = value;
				// LoadLedgers is called only from this setter, so no items are bound until
				// LedgerTypes is assigned while connected.
				this.LoadLedgers();
			}
		}

		private LedgerChoiceTypes ledgerTypes = LedgerChoiceTypes.All;

		#endregion

		#region CONTROL_LOADER

		private void LoadLedgers()
		{
			if(Managers.Connected == false)
				return;

			string sqlFilter = "";
			// All matches no case and keeps the empty filter, which selects every ledger; for
			// example, IncomeAndExpense gives "WHERE ledger_type = 1 OR ledger_type = 2".
			switch(this.ledgerTypes)
			{
				case LedgerChoiceTypes.AssetAndLiability:
					sqlFilter = " WHERE ledger_type = 3 OR ledger_type = 4";
					break;
				case LedgerChoiceTypes.AssetOnly:
					sqlFilter = " WHERE ledger_type = 3";
					break;
				case LedgerChoiceTypes.LiabilityOnly:
					sqlFilter = " WHERE ledger_type = 4";
					break;
				case LedgerChoiceTypes.ExpenseOnly:
					sqlFilter = " WHERE ledger_type = 2";
					break;
				case LedgerChoiceTypes.IncomeAndExpense:
					sqlFilter = " WHERE ledger_type = 1 OR ledger_type = 2";
					break;
				case LedgerChoiceTypes.IncomeOnly:
					sqlFilter = " WHERE ledger_type = 1";
					break;
			}

			DataTable ledgers = Managers.DataManager.Query("SELECT ledger_id, ledger_title, ledger_code FROM tblLedger " + sqlFilter + " ORDER BY ledger_code");

			this.DisplayMember = "ledger_title";
			this.ValueMember = "ledger_id";
			this.DataSource = ledgers;
		}
		#endregion

		#region CONTROL_EVENTS

		private void LedgerChoiceDropDown_KeyUp(object sender, KeyEventArgs e)
		{
			// The typed length is recorded before filtering so the selection can be restored
			// afterwards, highlighting any text beyond what was typed.
			int pos = this.Text.Length;

			// Then, filter the rows in the DataTable
			DataTable dt = this.DataSource as DataTable;
			if(dt == null)
				return;
			// Single quotes are doubled so the typed text stays inside the RowFilter string
			// literal; for example, typing O'Br gives ledger_title LIKE 'O''Br%'.
			string filterText = this.Text.Replace("'", "''");
			string rowFilter = "ledger_title LIKE '" + filterText + "%'";

			int intTest = 0;

			// Numeric input also matches an exact code; for example, typing 12 gives "ledger_title
			// LIKE '12%' OR ledger_code = '12'".
			if(int.TryParse(this.Text, out intTest))
				rowFilter += " OR ledger_code = '" + filterText + "'";

			dt.DefaultView.RowFilter = rowFilter;

			SelectionStart = pos;
			SelectionLength = Math.Max(Text.Length - pos, 0);
		}

		private void LedgerChoiceDropDown_KeyDown(object sender, KeyEventArgs e)
		{
			// Opening the list on each key press lets the user watch the filtered rows while
			// typing.
			this.DroppedDown = true;
		}

		private void LedgerChoiceDropDown_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			e.ItemHeight = 16;
			e.ItemWidth = this.Width;
		}

		private void LedgerChoiceDropDown_DrawItem(object sender, DrawItemEventArgs e)
		{
			// The background is painted for every index, but text is drawn only for indexes inside
			// the filtered view, which can hold fewer rows than the combo has items.
			e.DrawBackground();

			// Only Draw if it's supposed to be in our view, ignore if not
			if(e.Index < (this.DataSource as DataTable).DefaultView.Count)
			{
				// Selected rows use the system highlight text brush; all other rows are drawn in
				// black.
				Brush myBrush = ((e.State & DrawItemState.Selected) == DrawItemState.Selected) ? 
					SystemBrushes.HighlightText : new SolidBrush(Color.Black);

				// Draw the ledger code
				e.Graphics.DrawString((DataSource as DataTable).DefaultView[e.Index]["ledger_code"].ToString(), 
					this.Font, myBrush, new PointF(2, e.Bounds.Top + 2)); 
                // The divider at x = 52 separates the code column, drawn from x = 2, from the
                // title column, which starts at x = 54.
                e.Graphics.DrawLine(new Pen(new SolidBrush(Color.Black), 1), 52, e.Bounds.Top, 52, e.Bounds.Bottom);
				// Now draw the text
				e.Graphics.DrawString((DataSource as DataTable).DefaultView[e.Index][this.DisplayMember].ToString(), 
					this.Font, myBrush, new PointF(54, e.Bounds.Top + 2)); 

				e.DrawFocusRectangle();
			}
		}
		#endregion
	}
}
