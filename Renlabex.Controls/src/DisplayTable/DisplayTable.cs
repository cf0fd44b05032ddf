/*
 * Paints a vertical stack of items, each drawn below the previous one and reporting its own
 * height, and lets the user drag the stack up or down when it is taller than the control. OnPaint
 * lays the items out from the current scroll offset and decides whether dragging is allowed. The
 * mouse handlers then turn pointer movement into a new offset and repaint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Renlabex.Controls.DisplayTable
{
    public class DisplayTable : UserControl
    {
        List<DisplayTableItem> items = new List<DisplayTableItem>();

        int top = 0;
        bool needsScrolling = false;
        bool dragging = false;
        int currentPosition = 0;
        int offset = 0;
        int oldOffset = 0;
        /// <summary>
        /// Items take this ratio from AddItem when they are added, so setting LabelValueRatio later
        /// does not change items already in the list.
        /// </summary>
        double labelValueRatio = 0.5f;

        public DisplayTable()
        {
            InitializeComponent();
        }

        public List<DisplayTableItem> Items
        {
            get { return this.items; }
        }

        public void AddItem(DisplayTableItem item)
        {
            item.LabelValueRatio = labelValueRatio;
            this.items.Add(item);
        }

        /// <summary>
        /// This is where the last paint ended, which is the scroll offset plus the summed item
        /// heights, not the content height alone.
        /// </summary>
        public int TotalHeight
        {
            get { return top; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int totalHeight = 0;
            top = this.offset;

            foreach (DisplayTableItem item in this.items)
            {
                // The item gets all the space from its top edge to the bottom of the control, e.g.
                // Height 101 and top 40 give a 61-pixel rectangle.
                Rectangle paintRect = new Rectangle(0, top, this.Width, this.Height - top);
                int h = item.Draw(e.Graphics, paintRect);
                top += h;
                totalHeight += h;
            }

            // The comparison uses the summed heights without the offset, so scrolling stays
            // enabled whatever the current drag position is.
            if (totalHeight > this.Height)
            {
                this.Cursor = System.Windows.Forms.Cursors.NoMoveVert;
                this.needsScrolling = true;
            }
            else
            {
                this.needsScrolling = false;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        public void ResetOffsets()
        {
            this.offset = 0;
            this.oldOffset = 0;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (needsScrolling)
            {
                dragging = true;
                oldOffset = this.offset;
                // Screen coordinates are stored here and read again in OnMouseMove, so the drag
                // distance is the pointer's movement on screen.
                currentPosition = Cursor.Position.Y;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                // Pressing at screen Y 300 with offset 0 and moving to 260 gives offset -40, so
                // the items are drawn 40 pixels higher.
                this.offset = oldOffset + (Cursor.Position.Y - currentPosition);
                this.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragging = false;
        }

        protected override void OnResize(EventArgs e)
        {
            this.Invalidate();
        }

        public double LabelValueRatio
        {
            get { return labelValueRatio; }
            set
            {
                labelValueRatio = value;
            }
        }
       
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DisplayTable
            // 
            this.DoubleBuffered = true;
            this.Name = "DisplayTable";
            this.Size = new System.Drawing.Size(207, 101);
            this.ResumeLayout(false);

        }
    }
}
