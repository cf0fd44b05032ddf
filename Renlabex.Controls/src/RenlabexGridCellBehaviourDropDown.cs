/*
 * Shows a grid cell's stored value as the matching display text from a lookup table, and edits it
 * with a drop-down list that is created on the owning grid and reused. Edit remembers the old
 * value, puts the list over the cell and selects the current value. Committing a choice or leaving
 * the list calls FinishEdit, which hides the list, raises EditFinished, and raises
 * UserChangedValue when the chosen value differs from the old one.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Cell holding a value of ValueMember from DataSource: shows its DisplayMember and is edited with a drop-down list
	/// </summary>
	public class RenlabexGridCellBehaviourDropDown : RenlabexGridCellBehaviourText, IRenlabexGridCellBehaviour
	{
		private RenlabexGrid Owner;
		private RenlabexGridColumn Column;
		private DataTable dataSource;
		private string displayMember = "";
		private string valueMember = "";
		private ComboBox cboEdit;
		private object OldData;

		public override event RenlabexGridColumnDataHandler BeforeDraw;
		public new event EventHandler EditFinished;
		public new event EventHandler UserChangedValue;

		public RenlabexGridCellBehaviourDropDown(RenlabexGrid Owner, RenlabexGridColumn Column)
			: base(Owner, Column)
		{
			this.Owner = Owner;
			this.Column = Column;
		}
		public DataTable DataSource { get { return dataSource; } set { dataSource = value; } }
		public string DisplayMember { get { return displayMember; } set { displayMember = value; } }
		public string ValueMember { get { return valueMember; } set { valueMember = value; } }

		/// <summary>
		/// The DisplayMember text of the DataSource row whose ValueMember equals Data; Data itself when none does
		/// </summary>
		private string ReturnDisplayText(object Data)
		{
			if (Data == null) return "";
			// Values are compared as text, so a stored 3 matches a ValueMember of "3" and shows
			// that row's DisplayMember; if either column is missing, the raw value is shown.
			if (dataSource != null && dataSource.Columns.Contains(valueMember) && dataSource.Columns.Contains(displayMember)) {
				foreach (DataRow row in dataSource.Rows)
					if (row[valueMember].ToString() == Data.ToString()) return row[displayMember].ToString();
			}
			return Data.ToString();
		}
		public override void Draw(object Data, RectangleF LayoutRect, Graphics G, RenlabexGridRowStyle Style, RenlabexGridRow Row)
		{
			if (BeforeDraw != null)
				BeforeDraw(Column, Row, ref Data, ref Style);
			// BeforeDraw may have replaced Data, so the null check comes after it.
			if (Data == null) return;
			// Insets the text 2 pixels from the left and top, and 2 pixels from the right.
			LayoutRect = new RectangleF(LayoutRect.Left + 2, LayoutRect.Top + 2, LayoutRect.Width - 4, LayoutRect.Height - 2);
			G.DrawString(ReturnDisplayText(Data), Style.Font, new SolidBrush(Style.TextColor), LayoutRect, StringFormat.GenericDefault);
		}
		public new void Edit(object Data, RectangleF LayoutRect)
		{
			OldData = Data;
			// The list is built on the first edit only, so its handlers are hooked once.
			if (cboEdit == null) {
				cboEdit = new ComboBox();
				cboEdit.DropDownStyle = ComboBoxStyle.DropDownList;
				cboEdit.Visible = false;
				Owner.Controls.Add(cboEdit);
				cboEdit.SelectionChangeCommitted += new EventHandler(cboEdit_SelectionChangeCommitted);
				cboEdit.Leave += new EventHandler(cboEdit_Leave);
			}
			cboEdit.DataSource = dataSource;
			cboEdit.DisplayMember = displayMember;
			cboEdit.ValueMember = valueMember;
			cboEdit.Left = (int)LayoutRect.Left + 1;
			cboEdit.Top = (int)LayoutRect.Top + 1;
			cboEdit.Width = (int)LayoutRect.Width - 2;
			cboEdit.Visible = true;
			// A null or DBNull value is not pushed into the list.
			if (Data != null && Data != DBNull.Value) cboEdit.SelectedValue = Data;
			cboEdit.Focus();
		}
		public new void FinishEdit()
		{
			// Commit and Leave both call this; once the list is hidden, later calls return here
			// and raise no events.
			if (cboEdit == null || !cboEdit.Visible) return;
			cboEdit.Visible = false;
			if (EditFinished != null)
				EditFinished(this, new EventArgs());
			// A null on either side counts as a change.
			if (OldData == null || Value == null || OldData.ToString() != Value.ToString()) {
				if (UserChangedValue != null)
					UserChangedValue(this, new EventArgs());
			}
			Owner.Focus();
		}
		/// <summary>
		/// The ValueMember value chosen in the editor
		/// </summary>
		public new object Value {
			get { return cboEdit == null ? null : cboEdit.SelectedValue; }
		}
		private void cboEdit_SelectionChangeCommitted(object sender, EventArgs e)
		{
			FinishEdit();
		}
		private void cboEdit_Leave(object sender, EventArgs e)
		{
			FinishEdit();
		}
	}
}
