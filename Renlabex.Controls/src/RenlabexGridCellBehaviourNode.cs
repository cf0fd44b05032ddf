namespace Renlabex.Controls
{
#if !EXC_PUBLIC
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

	/// <summary>
	/// Cell driver which creates treeview connections and handles nodes.
	/// </summary>
    public class RenlabexGridCellBehaviourNode
#else
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

	/// <summary>
	/// Cell driver which creates treeview connections and handles nodes.
	/// </summary>
    public class RenlabexGridCellBehaviourNode
#endif
    : IRenlabexGridCellBehaviour
    {
        private RenlabexGrid Owner;
        private RenlabexGridColumn Column;

        /// <summary>
        /// Occurs when editing the cell causes the height of the cell to be changed (such as when
        /// pressing enter in a multi-line cell).
        /// </summary>
        public event EventHandler HeightChanged;

        public event EventHandler UserChangedValue;
        public event RenlabexGridColumnDataHandler BeforeDraw;

        public event RenlabexGridCellValidatingHandler CellValidating;

        /// <summary>
        /// Creates a new tree node cell driver.
        /// </summary>
        /// <param name="Owner">The grid which owns the cell.</param>
        /// <param name="Column">The column in which the cell resides.</param>
        public RenlabexGridCellBehaviourNode(RenlabexGrid Owner, RenlabexGridColumn Column)
        {
            this.Owner = Owner;
            this.Column = Column;
        }

        public int RecommendedHeight(object Data, int Width, RenlabexGridRowStyle Style)
        {
            return 20;
        }

        public void Draw(object Data, RectangleF LayoutRect, Graphics G, RenlabexGridRowStyle Style, RenlabexGridRow Row)
        {
            if (BeforeDraw != null)
				BeforeDraw(Column, Row, ref Data, ref Style);

            if(Data == null) return;

            RenlabexGridNode Node = (Owner.DataControl as RenlabexGridDataControlDataTree).TreeRows[Row.Index];

            if (stopLines.Contains(Node.Level - 1))
                stopLines.Remove(Node.Level - 1);

            int TreeOffset = 4;
            int RightOffset = TreeOffset;
            
            Pen DashLine = new Pen(new SolidBrush(Style.TextColor),1);
	        DashLine.DashStyle = DashStyle.Dot;

            int BoxSize = 8;

	        for (int i = 0; i < Node.Level; i++)
	        {
                if ((!stopLines.Contains(i) && i < Node.Level - 1) )
                {
                    if (Node.LastNode && i == Node.Level - 1)
                    {
                        G.DrawLine(DashLine,
                            LayoutRect.Left + 4 + 16 * i + BoxSize / 2,
                            LayoutRect.Top,
                            LayoutRect.Left + 4 + 16 * i + BoxSize / 2,
                            LayoutRect.Top + RightOffset + BoxSize / 2);
                    }
                    else
                    {
                        G.DrawLine(DashLine,
                            LayoutRect.Left + 4 + 16 * i + BoxSize / 2,
                            LayoutRect.Top,
                            LayoutRect.Left + 4 + 16 * i + BoxSize / 2,
                            LayoutRect.Top + LayoutRect.Height);
                    }
                }

                if (i == Node.Level - 1)
                {
                    if (Node.LastNode && i == Node.Level - 1)
                    {
                        G.DrawLine(DashLine,
                            LayoutRect.Left + 4 + 16 * i + BoxSize / 2,
                            LayoutRect.Top,
                            LayoutRect.Left + 4 + 16 * i + BoxSize / 2,
                            LayoutRect.Top + RightOffset + BoxSize / 2);
                    }
                    else
                    {
                        G.DrawLine(DashLine,
                            LayoutRect.Left + 4 + 16 * i + BoxSize / 2,
                            LayoutRect.Top,
                            LayoutRect.Left + 4 + 16 * i + BoxSize / 2,
                            LayoutRect.Top + LayoutRect.Height);
                    }

                    G.DrawLine(DashLine,
                        LayoutRect.Left + 4 + 16 * i + BoxSize / 2,
                        LayoutRect.Top + RightOffset + BoxSize / 2,
                        LayoutRect.Left + 4 + 16 * i + 10 + BoxSize / 2,
                        LayoutRect.Top + RightOffset + BoxSize / 2);
                }
                TreeOffset += 16;
	        }

            if (Node.LastNode)
            {
                stopLines.Add(Node.Level - 1);
            }

            //Draw the node its self.

            if (Node.HasChildren)
            {
                Pen P = new Pen(new SolidBrush(Color.FromArgb(70,70,70)), 1);
                Rectangle Box = new Rectangle((int)LayoutRect.Left + TreeOffset,(int) LayoutRect.Top + RightOffset,BoxSize,BoxSize);
                LinearGradientBrush LG = new LinearGradientBrush(Box, Color.White, Color.FromArgb(200,200,200), 45, true);

                G.FillRectangle(LG,Box);
                G.DrawRectangle(P, Box);
                G.DrawLine(P, LayoutRect.Left + TreeOffset + 2, LayoutRect.Top + RightOffset + BoxSize / 2, LayoutRect.Left + TreeOffset + BoxSize - 2, LayoutRect.Top + RightOffset + BoxSize / 2);
                if (!Node.Expanded)
                    G.DrawLine(P, LayoutRect.Left + TreeOffset + BoxSize / 2, LayoutRect.Top + RightOffset + 2, LayoutRect.Left + TreeOffset + BoxSize / 2, LayoutRect.Top + RightOffset + BoxSize - 2);
            }
            else
            {
                TreeOffset -= 16;
                {
                    if (!Node.HasParent)
                    {
                        TreeOffset = 4;
                    }
                }
            }
            
            TreeOffset+= 2;
            LayoutRect = new RectangleF(LayoutRect.Left + TreeOffset + 2 + BoxSize, LayoutRect.Top + 2, LayoutRect.Width - 4, LayoutRect.Height - 2);
            G.DrawString(Data.ToString(), Style.Font, new SolidBrush(Style.TextColor), LayoutRect, StringFormat.GenericDefault);		
        }

        public void Edit(object Data, RectangleF LayoutRect)
        {
        }

        public void FinishEdit()
        {
        }

        /// <summary>
        /// Handles mouse up events on the node's expansion box.
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="e"></param>
        public void MouseUp(object Data, MouseEventArgs e)
        {
            RenlabexGridNode Node = (Owner.DataControl as RenlabexGridDataControlDataTree).TreeRows[Owner.SelectedIndex];
            if (e.X < 4 + (Node.Level + 1) * 16) (Owner.DataControl as RenlabexGridDataControlDataTree).ToggleExpansion(Owner.SelectedIndex, Owner.SelectedValue.ToString());
        }

        public object Value 
		{
			get { return ""; }
		}

        public void Move(int X, int Y)
        {
        }

        public event EventHandler EditFinished;

        private static List<int> stopLines = new List<int>();

    }
}
