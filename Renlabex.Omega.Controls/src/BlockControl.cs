/*
 * A draggable block panel that paints its own teal title band, shadowed title, left rule, bottom
 * fade and optional corner icon, and turns raw mouse input into drag events. A press records the
 * press point and captures the mouse; the first move while pressed raises DragStarted, later moves
 * update DragPoint and raise DragMoved, and the release raises DragFinished if a drag was started.
 * Column and Position start at -1 and are assigned by whoever arranges the blocks. Subclasses call
 * heightChanged after changing their height so the container can restack, and Title, Icon,
 * BackColor and size changes all invalidate so OnPaint redraws.
 */
namespace Renlabex.Omega.Controls {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using System.Drawing.Drawing2D;
    using System.Drawing.Text;

    using Renlabex.Omega.Core;
    using Renlabex.Reports.Controls;

    # region Class Definition

    public class BlockControl : System.Windows.Forms.UserControl, IBlockControl {

        /// <summary>
        /// This control is touchable surface
        /// </summary>
        public Renlabex.Reports.Controls.Surface Surface {
            get { return surface; }
        }
        private Renlabex.Reports.Controls.Surface surface = null;

        /// <summary>
        /// A -1 in Column or Position means not yet placed; BlockManager picks a column and an end
        /// position for any block it finds at -1.
        /// </summary>
        private int i_column = -1;
        private int i_position = -1;

        private bool b_dragging = false;
        /// <summary>
        /// Per-press flags: b_mouseDown holds from press to release, b_dragSignalled is set once
        /// DragStarted has been raised for this press, and b_mouseMoved records that a move has
        /// been seen since the press, so only the first move of a press can start a drag.
        /// </summary>
        private bool b_mouseDown = false;
        private bool b_dragSignalled = false;
        private bool b_mouseMoved = false;

        /// <summary>
        /// Holds the press point, then the latest pointer point, in this control's client
        /// coordinates; a container must convert it to its own coordinates.
        /// </summary>
        private Point dragPoint = new Point(0, 0);
        private string title = "Block Title";

        /// <summary>
        /// UserPaint with DoubleBuffer and AllPaintingInWmPaint makes OnPaint draw the whole
        /// surface off-screen, avoiding flicker during drags. The 220 width matches BlockManager's
        /// default ColumnWidth, though the manager resets the width when it lays the block out.
        /// </summary>
        public BlockControl() {
            this.SetStyle( ControlStyles.UserPaint, true);
            this.SetStyle( ControlStyles.DoubleBuffer, true);
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true);

            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.MouseDown += new MouseEventHandler(ctlBlockControl_MouseDown);
            this.MouseMove += new MouseEventHandler(ctlBlockControl_MouseMove);
            this.MouseUp += new MouseEventHandler(ctlBlockControl_MouseUp);

            this.Width = 220;
        }

        /// <summary>
        /// Subclasses override to adjust height in response
        /// </summary>
        public virtual void Collapse() {
        }

        /// <summary>
        /// Subclasses override to adjust height in response
        /// </summary>
        public virtual void Expand() {
        }

        /// <summary>
        /// Draw to the Graphics parameter.
        /// </summary>
        public virtual void Draw(Graphics G, Point P) {
        }

        public virtual void DrawOutline() {
        }

        public virtual int Column {
            get { return i_column; }
            set { i_column = value; }
        }

        public virtual int Position {
            get { return i_position; }
            set { i_position = value; }
        }

        /// <summary>
        /// A plain flag for callers; the mouse handlers track drag state separately in
        /// b_dragSignalled.
        /// </summary>
        public virtual bool Dragging {
            get { return b_dragging; }
            set { b_dragging = value; }
        }

        #region event handling

        public virtual event EventHandler DragStarted;
        public virtual event EventHandler DragFinished;
        public virtual event EventHandler DragMoved;

        public event EventHandler HeightChanged;
        /// <summary>
        /// Subclasses call this after changing Height; BlockManager listens and restacks the
        /// block's column.
        /// </summary>
        protected void heightChanged() {
            if (HeightChanged != null) HeightChanged(this, new EventArgs());
        }

        public virtual event EventHandler CollapseChanged;

        #endregion event handling

        /// <summary>
        /// Resets the per-press flags and captures the mouse so MouseMove and MouseUp keep arriving
        /// even if the pointer leaves the control mid-drag.
        /// </summary>
        private void ctlBlockControl_MouseDown(object sender, MouseEventArgs e) {
            b_mouseDown = true;
            b_dragSignalled = false;
            b_mouseMoved = false;
            dragPoint.X = e.X;
            dragPoint.Y = e.Y;
            this.Capture = true;
        }

        public Point DragPoint {
            get { return dragPoint; }
        }

        private void ctlBlockControl_MouseMove(object sender, MouseEventArgs e) {
            // dragPoint only advances while someone handles DragMoved; with no subscriber it keeps
            // the press point.
            if (b_dragSignalled) {
                if (DragMoved != null) {
                    dragPoint.X = e.X;
                    dragPoint.Y = e.Y;
                    DragMoved(this, new EventArgs());
                }
            }
            // Runs on the first move after a press: DragMoved was skipped above because
            // b_dragSignalled was still false, so this move only starts the drag and later moves
            // report positions.
            if (b_mouseDown  &&  !b_dragSignalled  &&  !b_mouseMoved) {
                if (DragStarted != null) {
                    DragStarted(this, new EventArgs());
                }
                b_dragSignalled = true;
            }
            // prevent false drag-started
            b_mouseMoved = true;
        }

        /// <summary>
        /// DragFinished fires only if a drag was started during this press, so a click without
        /// movement raises nothing; capture is released in either case.
        /// </summary>
        private void ctlBlockControl_MouseUp(object sender, MouseEventArgs e) {
            if (b_dragSignalled) {
                b_dragSignalled = false;
                if (DragFinished != null) {
                    DragFinished(this, new EventArgs());
                }
            }
            b_mouseDown = false;
            this.Capture = false;
        }

        private System.Drawing.Image icon;
        public System.Drawing.Image Icon {
            get { return icon; }
            set { icon = value; this.Invalidate(); }
        }

        protected override void OnBackColorChanged(EventArgs e) {
            base.OnBackColorChanged(e);
            this.Invalidate();
        }

        public string Title {
            get {
                return title;
            }
            set {
                title = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The title band, left rule and bottom fade all depend on Width and Height, so any resize
        /// repaints.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize (e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            // c1 is opaque teal and c2 a lighter teal at alpha 128, so the band fades toward half
            // transparency at its lower edge.
            Color c1 = Color.FromArgb(2, 118, 139);
            Color c2 = Color.FromArgb(128, 3, 173, 190);

            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // Vertical gradient across the 20-pixel band from y 8 to 28, starting 8 pixels in so
            // the corner icon overlaps its left end.
            LinearGradientBrush lgb = new LinearGradientBrush(new Point(0,8),new Point(0,28),c1,c2);
            e.Graphics.FillRectangle(lgb,new Rectangle(8, 8, this.Width-8, 20));
            lgb.Dispose();

            // A second pass over the band from x 61 fades it horizontally into WhiteSmoke toward
            // the right edge.
            lgb = new LinearGradientBrush(new Point(60,0),new Point(this.Width,0),Color.Transparent,Color.WhiteSmoke);
            e.Graphics.FillRectangle(lgb,new Rectangle(61, 8, this.Width-60, 20));
            lgb.Dispose();

            using (Font titleFont = new Font("Arial",9,FontStyle.Bold))
            using (SolidBrush blackBrush = new SolidBrush(Color.Black))
            using (SolidBrush whiteBrush = new SolidBrush(Color.White)) {
                // Drawing black one pixel down and right, then white on top, gives the title a
                // drop shadow.
                e.Graphics.DrawString(title,titleFont,blackBrush,new PointF(31,11));
                e.Graphics.DrawString(title,titleFont,whiteBrush,new PointF(30,10));
            }

            // Teal rule down the left edge at x 8, from the band's top to the bottom of the
            // control.
            using (Pen tealPen = new Pen(Color.Teal,1))
                e.Graphics.DrawLine (tealPen, new Point(8,8), new Point(8,this.Height));

            // The last 40 pixels fade from transparent to BackColor so the contents blend into the
            // background at the bottom edge.
            lgb = new LinearGradientBrush(new Point(0,this.Height-40),new Point(0,this.Height),Color.Transparent,this.BackColor);
            e.Graphics.FillRectangle(lgb,new Rectangle(0, this.Height-39, this.Width, 40));
            lgb.Dispose();

            // Drawn last so the icon sits above the band; it is clipped to 24 by 24 at the
            // top-left corner, not scaled.
            if (icon != null) e.Graphics.DrawImageUnscaledAndClipped(icon, new Rectangle(0, 0, 24, 24));
        }
    }
    #endregion Class Definition
}
