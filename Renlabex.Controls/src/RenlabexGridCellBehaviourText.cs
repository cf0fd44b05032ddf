using System;

using System.Windows.Forms;
using System.Drawing;

namespace Renlabex.Controls
{
	/// <summary>
	/// Standard text driver for a row.
	/// </summary>
#if !EXC_PUBLIC
    public class RenlabexGridCellBehaviourText
#else
    public class RenlabexGridCellBehaviourText
#endif
        : IRenlabexGridCellBehaviour
    {

        /// <summary>
        /// Occurs when editing the cell causes the height of the cell to be changed (such as when
        /// pressing enter in a multi-line cell).
        /// </summary>
        public event EventHandler HeightChanged;

        /// <summary>
        /// Occurs only when the user has changed the value in the cell editor. Any automated changes
        /// in the value will not cause this event to be triggered.
        /// </summary>
        public event EventHandler UserChangedValue;

        /// <summary>
        /// Occurs before the control is drawn. Gives access to the data before formatting is performed.
        /// </summary>
        public virtual event RenlabexGridColumnDataHandler BeforeDraw;

        public event RenlabexGridCellValidatingHandler CellValidating;

        private RenlabexGrid Owner;
        private RenlabexGridColumn Column;

        /// <summary>
        /// Initializes a new cell driver.
        /// </summary>
        /// <param name="Owner">The grid which owns the driver.</param>
        /// <param name="Column">The column in which the cell belongs.</param>
        public RenlabexGridCellBehaviourText(RenlabexGrid Owner, RenlabexGridColumn Column)
        {
            this.Owner = Owner;
            this.Column = Column;
        }

        /// <summary>
        /// Called when the grids contents move, such as when it is horizontally scrolled
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public void Move(int X, int Y)
        {
            if (txtEdit != null && txtEdit.Visible)
            {
                txtEdit.Left += X;
                txtEdit.Top += Y;
            }
        }

        /// <summary>
        /// Called to recommend a new height based on the data contents of the cell.
        /// </summary>
        /// <param name="Data">The data in the cell.</param>
        /// <param name="Width"></param>
        /// <param name="Style">The current style.</param>
        /// <returns></returns>
        public int RecommendedHeight(object Data, int Width, RenlabexGridRowStyle Style)
        {
            if(Data == null) return 0;

            Graphics G = Graphics.FromHwnd(Owner.Handle);

            return Convert.ToInt32(G.MeasureString(Data.ToString(), Style.Font, Width - 4).Height) + 4;
        }

        /// <summary>
        /// Called when the specified data needs to be drawn in the cell.
        /// </summary>
        /// <param name="Data">The data to draw.</param>
        /// <param name="LayoutRect">The rectangle which the data can be drawn in. This includes padding.</param>
        /// <param name="G">The graphics engine.</param>
        /// <param name="Style">The currently applicable style.</param>
        public virtual void Draw(object Data, RectangleF LayoutRect, Graphics G, RenlabexGridRowStyle Style, RenlabexGridRow Row)
        {
            if (BeforeDraw != null)
				BeforeDraw(Column, Row, ref Data, ref Style);

            if(Data == null) return;

			lastFont = Style.Font;

            LayoutRect = new RectangleF(LayoutRect.Left + 2, LayoutRect.Top + 2, LayoutRect.Width - 4, LayoutRect.Height - 2);
			G.DrawString(Data.ToString(), Style.Font, new SolidBrush(Style.TextColor), LayoutRect, StringFormat.GenericDefault);
        }

        public event EventHandler EditFinished;

        /// <summary>
        /// Called to generate editing controls for the cell.
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="LayoutRect"></param>
        public void Edit(object Data, RectangleF LayoutRect)
        {

            if (Data == null)
                OldData = "";
            else
                OldData = Data;


            if (txtEdit == null)
            {
                txtEdit = new TextBox();

                txtEdit.Visible = false;
                Owner.Controls.Add(txtEdit);

                txtEdit.KeyPress += new KeyPressEventHandler(txtEdit_KeyPress);
                txtEdit.KeyUp += new KeyEventHandler(txtEdit_KeyUp);
                txtEdit.Leave += new EventHandler(txtEdit_Leave);
                txtEdit.KeyDown += new KeyEventHandler(txtEdit_KeyDown);
            }

            if (Data != null)
                txtEdit.Text = Data.ToString();
            
            txtEdit.Left = (int)LayoutRect.Left + 2;
            txtEdit.Top = (int)LayoutRect.Top + 2;
            txtEdit.Width = (int)LayoutRect.Width - 4;
            txtEdit.Height = (int)LayoutRect.Height - 4;
            txtEdit.BorderStyle = BorderStyle.None;

            txtEdit.Font = lastFont;

            if (!Column.FixedHeight)
            {
                txtEdit.Multiline = true;
                txtEdit.AcceptsReturn = true;
            }

            txtEdit.Visible = true;
            txtEdit.Focus();
        }

        internal Font lastFont;

        public void FinishEdit()
        {
            if (EditFinished != null)
                EditFinished(this, new EventArgs() );

            if (OldData.ToString() != Value.ToString())
            {
                if (UserChangedValue != null)
                {
                    UserChangedValue(this, new EventArgs());
                }          
            }

			txtEdit.Visible = false;
			Owner.Focus();
        }

        /// <summary>
        /// Handle key presses. Carriage returns toggle <seealso cref="RenlabexGridCell.MultiLine"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Column.FixedHeight)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    FinishEdit();
                }
            }
        }

        private void txtEdit_KeyUp(object sender, KeyEventArgs e)
        {
            if (!Column.FixedHeight)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Graphics G = System.Drawing.Graphics.FromHwnd(Owner.Handle);
                    SizeF NewSize = G.MeasureString(txtEdit.Text + "\r\n", txtEdit.Font, txtEdit.Width, StringFormat.GenericDefault);

                    if (HeightChanged != null)
                        HeightChanged(this, new EventArgs());

                    txtEdit.Height = (int)NewSize.Height;
                }
            }
        }

        /// <summary>
        /// Gets the current value of the cell.
        /// </summary>
        public object Value
        {
            get
            {
                if (txtEdit == null) return null;
                else return txtEdit.Text;
            }
        }

        private void txtEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Down)
            {
                e.Handled = true;
                FinishEdit();
                Owner.Behaviour.KeyDown(e.KeyData);
            }

            if (e.KeyData == Keys.Up)
            {
                e.Handled = true;
                FinishEdit();
                Owner.Behaviour.KeyDown(e.KeyData);
            }
        }

        private void txtEdit_Leave(object sender, EventArgs e)
        {
            if(txtEdit.Visible)
                FinishEdit();
        }

        public void MouseUp(object Data, MouseEventArgs e)
        {

        }

		private TextBox txtEdit;

        private object OldData;
	}
}
