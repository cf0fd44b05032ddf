/*
 * Arranges BlockControls in fixed-width side-by-side columns, each block identified by a Column
 * index and a zero-based Position within it, and lets the user move blocks by drag and drop. New
 * or orphaned blocks go to the end of the column with the least total height, and
 * positionColumnControls stacks a column top-down by Position. The column count follows the
 * control's width, and lowering it re-homes blocks from columns that no longer exist. During a
 * drag each DragMoved from a block recomputes an insert column, position and bar height, OnPaint
 * draws an insertion bar there, and DragFinished renumbers positions and restacks the affected
 * columns.
 */
namespace Renlabex.Omega.Controls {
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Renlabex.Omega.Core;
    using Renlabex.Reports.Controls;

    public class BlockManager : System.Windows.Forms.UserControl {

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Every managed block; column membership and order come from each block's Column and
        /// Position, not from list order.
        /// </summary>
        private System.Collections.ArrayList blockControls = new ArrayList();

        /// <summary>
        /// The default of 3 is replaced in the constructor by the count that fits the initial
        /// width.
        /// </summary>
        private int i_columnCount = 3;
        private int i_columnWidth = 220;
        private int i_columnMargin = 8;
        private int i_positionMargin = 8;

        // dragging a control to a column

        private BlockControl dragControl;
        /// <summary>
        /// True between a block's DragStarted and DragFinished; OnPaint draws the insertion bar
        /// only while it is set.
        /// </summary>
        private bool b_dragging = false;
        private Rectangle dragRect;
        private Point dragPoint;
        /// <summary>
        /// Drag target set by calculateInsertPoint: the column, the insertion index, and the y
        /// coordinate where OnPaint draws the insertion bar.
        /// </summary>
        private int i_dragToColumn = 0;
        private int i_dragToPosition = 0;
        private int i_dragToHeight = 0;

        /// <summary>
        /// InitializeComponent sets the 656-pixel width before getColumnCount runs, so a 220 column
        /// width gives floor(656/220) = 2 columns and replaces the default 3.
        /// </summary>
        public BlockManager() {
            this.SetStyle( ControlStyles.UserPaint, true);
            this.SetStyle( ControlStyles.DoubleBuffer, true);
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true);
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.Resize += new EventHandler(ctlBlockManager_Resize);
            getColumnCount();
        }

        /// <summary>
        /// Fills a -1 Column with the shortest column and a -1 Position with the last slot. The
        /// block must already be in blockControls with its Column set, because lastPosition then
        /// counts the block itself: with two blocks already in the column the count is 3 and the
        /// new position is 2.
        /// </summary>
        private void ReHomeBlockControl(BlockControl BlockControl) {
            if (BlockControl.Column == -1) {
                BlockControl.Column = shortestColumn();
            }
            if (BlockControl.Position == -1) {
                BlockControl.Position = lastPosition(BlockControl.Column) - 1;
            }
        }

        /// <summary>
        /// Adds to the list before re-homing so the position count includes the new block, then
        /// lays out only its column.
        /// </summary>
        public void AddBlockControl(BlockControl BlockControl) {
            BlockControl.HeightChanged += new EventHandler(BlockControl_HeightChanged);
            blockControls.Add(BlockControl);
            ReHomeBlockControl(BlockControl);
            positionColumnControls(BlockControl.Column);

            BlockControl.DragStarted += new EventHandler(BlockControl_DragStarted);
            BlockControl.DragMoved += new EventHandler(BlockControl_DragMoved);
            BlockControl.DragFinished += new EventHandler(BlockControl_DragFinished);

            BlockControl.Paint += new PaintEventHandler(BlockControl_Paint);

            this.Controls.Add(BlockControl);
        }

        /// <summary>
        /// Setting the count re-homes blocks whose column is beyond it and restacks every column.
        /// </summary>
        public int ColumnCount {
            get { return i_columnCount; }
            set {
                i_columnCount = value;
                forceControlsToColumns();
            }
        }

        /// <summary>
        /// A new width may change the column count, re-homing blocks, and then every column is
        /// restacked at the new width.
        /// </summary>
        public int ColumnWidth {
            get { return i_columnWidth; }
            set {
                i_columnWidth = value;
                getColumnCount();
                for (int i = 0; i < i_columnCount; i++) {
                    positionColumnControls(i);
                }
            }
        }

        /// <summary>
        /// The margin setters only store the value; layout picks it up at the next restack.
        /// </summary>
        public int ColumnMargin {
            get { return i_columnMargin; }
            set { i_columnMargin = value; }
        }

        public int PositionMargin {
            get { return i_positionMargin; }
            set { i_positionMargin = value; }
        }

        /// <summary>
        /// Restacks one column from the top margin downward in Position order. It relies on the
        /// column's positions being exactly 0 through count-1, and because the table is keyed by
        /// Position a duplicate overwrites the earlier entry.
        /// </summary>
        private void positionColumnControls(int Column) {
            int i_nextTop = i_positionMargin;

            Hashtable h = new Hashtable();
            int i_maxPosition = -1;
            foreach (BlockControl dc in blockControls) {
                if (dc.Column == Column) {
                    h[dc.Position] = dc;
                    i_maxPosition++;
                }
            }

            if (i_maxPosition == -1) return;

            for (int i = 0; i <= i_maxPosition; i++) {
                BlockControl dc = h[i] as BlockControl;
                if (dc.Column == Column) {
                    // AutoScrollPosition is zero or negative while scrolled, so adding it converts
                    // layout coordinates to client coordinates. With width 220 and margin 8,
                    // column 1 gets Left 228 and Width 204.
                    dc.Top = i_nextTop + this.AutoScrollPosition.Y;
                    dc.Left = (Column) * ColumnWidth + i_columnMargin + this.AutoScrollPosition.X;
                    dc.Width = ColumnWidth - i_columnMargin * 2;
                    i_nextTop += dc.Height + i_positionMargin;
                }
            }
        }

        /// <summary>
        /// The count of blocks in the column, which is one past the last position when positions
        /// are contiguous.
        /// </summary>
        private int lastPosition(int Column) {
            int i_count = 0;
            foreach (IBlockControl ibc in blockControls) {
                if (ibc.Column == Column) {
                    i_count++;
                }
            }
            return i_count;
        }

        /// <summary>
        /// Sums block heights per column, skipping -1 and out-of-range columns, and returns the
        /// first column with the smallest total, so ties go to the lower index and an empty column
        /// wins.
        /// </summary>
        private int shortestColumn() {
            int[] ia_height = new int[i_columnCount];
            foreach (BlockControl dc in blockControls) {
                if (dc.Column > -1 && dc.Column < i_columnCount) ia_height[dc.Column] += dc.Height;
            }

            int i_smallestHeight = 9999999;
            int i_smallestIndex = 0;
            for (int i = 0; i < i_columnCount; i++) {
                if (ia_height[i] < i_smallestHeight) {
                    i_smallestHeight = ia_height[i];
                    i_smallestIndex = i;
                }
            }
            return i_smallestIndex;
        }

        /// <summary>
        /// Blocks in columns that no longer exist are cleared to -1 and appended one by one, each
        /// to the column that is shortest at that moment, so earlier moves count toward later
        /// choices; every column is then restacked.
        /// </summary>
        private void forceControlsToColumns() {
            foreach (BlockControl bc in blockControls) {
                if (bc.Column >= i_columnCount) {
                    bc.Column = -1;
                    bc.Position = -1;
                    ReHomeBlockControl(bc);
                }
            }

            for (int i = 0; i < i_columnCount; i++) {
                positionColumnControls(i);
            }
        }

        /// <summary>
        /// Floors width over column width with a minimum of 1: 656/220 gives 2 and 100/220 gives 1.
        /// ColumnCount is set only on change, so a resize that keeps the same count neither
        /// re-homes nor restacks.
        /// </summary>
        private void getColumnCount() {
            int i_newColumnCount = Convert.ToInt32(Math.Floor((double)this.Width / i_columnWidth));
            if (i_newColumnCount < 1) i_newColumnCount = 1;
            if (i_newColumnCount != ColumnCount) ColumnCount = i_newColumnCount;
        }

        protected override void Dispose(bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint (e);

            if (b_dragging) {
                // The 6-pixel bar starts half a margin left of the target column and spans a
                // column width plus half a margin; for column 1 with width 220 and margin 8 it
                // runs from x 216 and is 224 wide, one pixel below i_dragToHeight.
                e.Graphics.FillRectangle (new SolidBrush(Color.LightSteelBlue), i_dragToColumn * ColumnWidth -i_columnMargin/2, i_dragToHeight + 1, ColumnWidth + i_columnMargin/2, 6);
                Rectangle dest = new Rectangle(i_dragToColumn * ColumnWidth -i_columnMargin/2, i_dragToHeight + 1, ColumnWidth + i_columnMargin/2, 6);
                ControlPaint.DrawBorder(e.Graphics, dest, Color.Yellow, ButtonBorderStyle.Dotted);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.AutoScroll = true;
            this.BackColor = Color.WhiteSmoke;
            this.Name = "ctlBlockManager";
            this.Size = new System.Drawing.Size(656, 328);
        }
        #endregion

        // DRAGGING

        // accept from app that a control is being dragged
        // on form, calc insert point
        // when drop occurs at insert point, do the move

        private void BlockControl_DragStarted(object sender, EventArgs e) {
            BlockControl ctlChild = sender as BlockControl;

            // the dragging does not occur because of the mouse-up/down/up cycle, but a mouse move in a mouse-down state
            b_dragging = true;
            dragControl = ctlChild;

            // Targets reset to column 0, position 0; if the button is released before any
            // DragMoved, DragFinished moves the block there.
            i_dragToColumn = 0;
            i_dragToPosition = 0;
            i_dragToHeight = 0;
        }

        /// <summary>
        /// Picks the column whose band, shifted 8 pixels right, strictly contains the pointer's X:
        /// with width 220, X 300 falls in 228..448 and gives column 1. If no band matches, the
        /// previous column is kept.
        /// </summary>
        private void calculateInsertPoint() {
            for (int i = 0; i < i_columnCount; i++) {
                if (dragPoint.X > i * ColumnWidth + 8  &&  dragPoint.X < (i + 1) * ColumnWidth + 8) {
                    i_dragToColumn = i;
                    break;
                }
            }

            bool b_found = false;

            // A block whose vertical span contains the pointer decides the spot: its upper half
            // inserts before it and its lower half after it, with the bar y set just above its top
            // or at its bottom. The dragged block itself can be the one hit.
            foreach (BlockControl dc in blockControls) {
                if (dc.Column == i_dragToColumn) {
                    if (dragPoint.Y > dc.Top && dragPoint.Y < dc.Top + dc.Height) {
                        // on 1st half or 2nd
                        if (dragPoint.Y < dc.Top + dc.Height/2) {
                            // before
                            i_dragToPosition = dc.Position;
                            i_dragToHeight = dc.Top - 8;
                        }
                        else {
                            // after
                            i_dragToPosition = dc.Position + 1;
                            i_dragToHeight = dc.Top + dc.Height;
                        }
                        b_found = true;
                        break;
                    }
                }
            }
            // this is the last block in the column
            if (!b_found) {
                // A pointer over no block, including the gaps between blocks, appends to the end
                // of the column; the summed heights plus margins equal the bottom of the last
                // block in unscrolled coordinates.
                i_dragToPosition = lastPosition(i_dragToColumn);
                i_dragToHeight = 0;
                foreach (BlockControl dc in blockControls) {
                    if (dc.Column == i_dragToColumn) {
                        i_dragToHeight += dc.Height + i_positionMargin;
                    }
                }
            }
        }

        private void BlockControl_DragMoved(object sender, EventArgs e) {
            // signal from a block control
            dragPoint = dragControl.DragPoint;
            // DragPoint is in the block's own client coordinates, so it is mapped through screen
            // coordinates into this control's.
            dragPoint = this.PointToClient(dragControl.PointToScreen(dragPoint));
            dragRect = new Rectangle(dragPoint.X,dragPoint.Y,ColumnWidth,dragControl.Height);

            calculateInsertPoint();

            // Repaint so OnPaint moves the insertion bar.
            this.Invalidate();

        }

        /// <summary>
        /// Renumbers positions so both columns stay contiguous from 0, then restacks both.
        /// </summary>
        private void moveControlTo(int Column, int Position) {
            int i_fromColumn = dragControl.Column;
            int i_fromPosition = dragControl.Position;

            if (Column != i_fromColumn) {

                // Opens a slot in the target column; moving into position 0 shifts that column's
                // blocks 0 and 1 to 1 and 2.
                foreach (BlockControl dc in blockControls) {
                    if (dc.Column == Column) {
                        if (dc.Position >= Position) dc.Position++;
                    }
                }

                dragControl.Column = Column;
                dragControl.Position = Position;

                // Closes the gap in the source column; the dragged block has already left it, so
                // only its former neighbours shift down.
                foreach (BlockControl dc in blockControls) {
                    if (dc.Column == i_fromColumn) {
                        if (dc.Position >= i_fromPosition) {
                            dc.Position--;
                        }
                    }
                }
            }
            else {
                // column is fine, but is position higher or lower than current?

                // The insertion index counts the dragged block itself, so moving lower lands one
                // slot earlier once the block leaves its old place.
                if (Position > i_fromPosition) Position--;
                // Blocks between the old and new slot shift one step toward the vacated slot. In a
                // column of 0..3, dragging block 1 to insertion index 3 gives Position 2, block 2
                // becomes 1, and the order ends 0, 2, 1, 3. An unchanged position changes nothing.
                foreach (BlockControl dc in blockControls) {
                    if (dc.Column == Column && dc != dragControl) {
                        if (Position > i_fromPosition && dc.Position > i_fromPosition && dc.Position <= Position) {
                            dc.Position--;
                        }
                        else if (Position < i_fromPosition && dc.Position >= Position && dc.Position < i_fromPosition) {
                            dc.Position++;
                        }
                    }
                }
                dragControl.Position = Position;
            }
            // When the column did not change, both calls restack the same column.
            positionColumnControls(i_fromColumn);
            positionColumnControls(Column);
        }

        private void BlockControl_DragFinished(object sender, EventArgs e) {
            // Cleared before the move and repaint so the insertion bar is not drawn again.
            b_dragging = false;

            moveControlTo (i_dragToColumn, i_dragToPosition);

            this.Invalidate();

        }

        private void BlockControl_Paint(object sender, PaintEventArgs e) {

        }

        /// <summary>
        /// Blocks are relaid out here only when the column count changes, through the ColumnCount
        /// setter.
        /// </summary>
        private void ctlBlockManager_Resize(object sender, EventArgs e) {
            getColumnCount();
            this.Invalidate();
        }

        /// <summary>
        /// Restacks the block's column so the blocks below it follow its new height.
        /// </summary>
        private void BlockControl_HeightChanged(object sender, EventArgs e) {
            BlockControl ctlChild = sender as BlockControl;
            positionColumnControls(ctlChild.Column);
        }


    }
}
