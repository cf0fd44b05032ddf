using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Renlabex.Controls
{
    public class RenlabexGridCellBehaviourDecimal : RenlabexGridCellBehaviourText
    {
        /// <summary>
        /// These fields shadow the base class's private fields of the same name, because the base
        /// ones cannot be reached from here.
        /// </summary>
        private RenlabexGrid Owner;
        private RenlabexGridColumn Column;
        /// <summary>
        /// Occurs before the control is drawn. Gives access to the data before formatting is performed.
        /// </summary>
        public override event RenlabexGridColumnDataHandler BeforeDraw;

        public RenlabexGridCellBehaviourDecimal(RenlabexGrid Owner, RenlabexGridColumn Column)
            : base(Owner, Column)
        {
            this.Owner = Owner;
            this.Column = Column;
            // The number format is a private copy (useUserOverride false), so changing its decimal
            // digits does not touch the shared culture.
            numberFormat = new CultureInfo("en-GB", false).NumberFormat;
            numberFormat.NumberDecimalDigits = 1;
        }

        private NumberFormatInfo numberFormat;
        public NumberFormatInfo NumberFormat
        {
            get
            {
                return this.numberFormat;
            }
            set
            {
                this.numberFormat = value;
            }
        }


        /// <summary>
        /// Called when the grids contents move, such as when it is horizontally scrolled
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public void Move(int X, int Y)
        {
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
            if (Data == null) return 0;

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
        public override void Draw(object Data, RectangleF LayoutRect, Graphics G, RenlabexGridRowStyle Style, RenlabexGridRow Row)
        {
            if (BeforeDraw != null)
                BeforeDraw(Column, Row, ref Data, ref Style);

            if (Data == null) return;


            int ivalue = 0;
            double dvalue = 0;
            string sValue = Data.ToString();
            string text = "";
                

            // Integers are tried first with NumberStyles.Any; if that fails, the double parse uses
            // the current culture, and a failed parse leaves dvalue at 0.
            if (!int.TryParse(sValue, NumberStyles.Any, null, out ivalue))
            {
                double.TryParse(sValue, out dvalue);
            }
            else
            {
                dvalue = ivalue;
            }

            if (dvalue != 0)
            {
                // Zero, unparsable and blank values all leave text empty, so the cell draws
                // nothing rather than "0.0". With one decimal digit, 1234.56 shows as "1,234.6".
                text = dvalue.ToString("N", numberFormat);
            }

            //Reduce RectangleF for Last Column in Grid with true vScroll.Visible
            float width = LayoutRect.Width - 4;
            // Only the last column can sit under the vertical scroll bar, so its text area is
            // narrowed by the bar's width to keep right-aligned numbers visible.
            if (Owner.Columns.Columns.IndexOf(Column)== Owner.Columns.Columns.Count-1)
            {
                if (Owner.vScroll.Visible)
                {
                    width -= Owner.vScroll.Width;
                }
            }
            LayoutRect = new RectangleF(LayoutRect.Left + 2, LayoutRect.Top + 2, width, LayoutRect.Height - 4);
            //Align right
            StringFormat sf = new StringFormat(StringFormat.GenericDefault);
            // Far alignment right-aligns the text within LayoutRect.
            sf.Alignment = StringAlignment.Far;
            G.DrawString(text, Style.Font, new SolidBrush(Style.TextColor), LayoutRect, sf);

        }
    }
}
