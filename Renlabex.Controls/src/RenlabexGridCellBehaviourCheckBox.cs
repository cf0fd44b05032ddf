using System;

using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Cell behavior which allows the user to toggle a check box with data being either
	/// a:
	/// * sbyte - non-zero equals True.
	/// * int - > 0 equals True.
	/// * bool - std
	/// * string - "True" or "1" equals True.
	/// </summary>
#if !EXC_PUBLIC
    public class RenlabexGridCellBehaviourCheckBox
#else
    public class RenlabexGridCellBehaviourCheckBox
#endif
        : IRenlabexGridCellBehaviour
    {


        /// <summary>
        /// Occurs when editing the cell causes the height of the cell to be changed (such as when
        /// pressing enter in a multi-line cell).
        /// </summary>
        public event EventHandler HeightChanged;

        public event EventHandler UserChangedValue;
        public virtual event RenlabexGridColumnDataHandler BeforeDraw;

        public event RenlabexGridCellValidatingHandler CellValidating;

        private RenlabexGrid Owner;
        private RenlabexGridColumn Column;

        /// <summary>
        /// Initiates a new cell behaviour driver for a check box cell.
        /// </summary>
        /// <param name="Owner">The grid which the cell belongs to.</param>
        /// <param name="Column">The column which the cell belongs to.</param>
        public RenlabexGridCellBehaviourCheckBox(RenlabexGrid Owner, RenlabexGridColumn Column)
        {
			this.Owner = Owner;
            this.Column = Column;
        }

        public void Move(int X, int Y)
        {
        }

        /// <summary>
        /// Called to get a recommended height for the cell.
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Width"></param>
        /// <param name="Style"></param>
        /// <returns></returns>
        public int RecommendedHeight(object Data, int Width, RenlabexGridRowStyle Style)
        {
			if(Data == null) return 0;

            return 14;
        }

        /// <summary>
        /// Draws the cell using the data specified.
        /// </summary>
        /// <param name="Data">The data of the cell to draw.</param>
        /// <param name="LayoutRect">The layout area to draw in.</param>
        /// <param name="G"></param>
        /// <param name="Style"></param>
        public void Draw(object Data, RectangleF LayoutRect, Graphics G, RenlabexGridRowStyle Style, RenlabexGridRow Row)
        {
            if(Data == null) Data = false;

			int TextHeight;

            try
            {
                TextHeight = (int)LayoutRect.Top;

                b_Value = convertData(Data);

                if (b_Value)
                {
                    Pen P = new Pen(new SolidBrush(Style.TextColor), 2);
                    G.DrawLine(P, new Point((int)LayoutRect.Left + 4, TextHeight + 8), new Point((int)LayoutRect.Left + 7, TextHeight + 11));
                    G.DrawLine(P, new Point((int)LayoutRect.Left + 7, TextHeight + 11), new Point((int)LayoutRect.Left + 12, TextHeight + 6));
                    G.DrawLine(P, new Point((int)LayoutRect.Left + 7, TextHeight + 12), new Point((int)LayoutRect.Left + 7, TextHeight + 11));

                    G.DrawRectangle(new Pen(new SolidBrush(Style.BackColor), 2), LayoutRect.Left + 4, TextHeight + 5, 8, 8);
                }

                G.DrawRectangle(new Pen(new SolidBrush(Style.TextColor), 1), LayoutRect.Left + 3, TextHeight + 4, 10, 10);

            }
            catch (Exception)
            {
                TextHeight = (int)LayoutRect.Top;

                G.DrawRectangle(new Pen(new SolidBrush(Style.TextColor), 1), LayoutRect.Left + 3, TextHeight + 4, 10, 10);

            }
        }

        private bool convertData(object Data)
        {
            if (Data is bool)
                return (bool)Data;
            else if (Data is string)
            {
                if (Data.ToString() == "True")
                    return true;
                else if (Data.ToString() == "1")
                    return true;
                else
                    return false;
            }
            else if (Data is int)
            {
                return (int)Data > 0;
            }
            else if (Data is sbyte)
            {
                int i = int.Parse(Data.ToString());

                return i != 0;
            }
            else
            {
                try
                {
                    return bool.Parse(Data.ToString());
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public void MouseUp(object Data, MouseEventArgs e)
        {
            if (!(Owner.Behaviour as RenlabexGridBehaviourStandard).IsEditingAllowed(Column.Name)) return;

			bool Value = convertData(Data);

            if (CellValidating != null)
			{
				System.ComponentModel.CancelEventArgs ec = new System.ComponentModel.CancelEventArgs();
				CellValidating(Owner.DataControl.ReturnRenlabexGridRow(Owner.Behaviour.ActiveRow)[Column.Index], !Value, ec);

				if(ec.Cancel )
				{
					return;
				}

            }

            
            
            b_Value = !Value;

			if(EditFinished != null)
				EditFinished(this,new EventArgs());
        }

        public event EventHandler EditFinished;

        /// <summary>
        /// Called to generate an editor.
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="LayoutRect"></param>
        public void Edit(object Data, RectangleF LayoutRect)
        {
		    Data = OldData;
        }

        public void FinishEdit()
        {
            if (OldData != Value)
            {
                if (UserChangedValue != null)
                {
                    UserChangedValue(this, new EventArgs());
                }
            }		
        }

        public object Value
        {
            get
            {
                return b_Value;
            }
        }

        private bool b_Value = false;

        private object OldData = null;
	}
}
