/*
 * Draws a task as a small card each time the control paints: the title in bold Tahoma 10, then
 * "Assigned By" and "Deadline" lines in Tahoma 9. Moving the mouse in or out sets a flag and
 * invalidates the control, so the next paint adds or drops a thin coloured border. A mouse-up
 * opens frmTask as a modal dialog and raises ReloadTasks after it closes. MeasureHeight estimates
 * the card height without painting, from fixed line heights plus the measured title.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Renlabex.Omega.BlockControls
{
    public class ctlTask : UserControl
    {
        #region Fields (3)

        private Task task;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only by the mouse enter and leave handlers; OnPaint reads it to decide whether to
        /// draw the border.
        /// </summary>
        private bool b_drawBorder = false;

        #endregion Fields

        #region Properties (1)

        public Task Task
        {
            get { return task; }
            set { task = value; }
        }

        #endregion Properties

        #region Constructors (1)

        public ctlTask()
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            // The bold face is used for the title only; the other lines use a separate 9 point
            // font made in OnPaint.
            this.Font = new Font("Tahoma", 10, FontStyle.Bold);

            this.MouseEnter += new EventHandler(ctlTask_MouseEnter);
            this.MouseLeave += new EventHandler(ctlTask_MouseLeave);
        }

        #endregion Constructors

        #region Methods (5)

        // Protected Methods (2) 

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The rectangle is one pixel smaller than the control in each direction, so its right
            // and bottom edges stay inside the client area.
            if (b_drawBorder)
            {
                e.Graphics.DrawRectangle(
                    new Pen(new SolidBrush(Color.FromArgb(155, 188, 205)), 1),
                    0, 0,
                    this.Width - 1, this.Height - 1
                    );
            }

            // With no task set, only the border (if any) is drawn, and the height is left as it
            // is.
            if (task == null)
                return;

            Graphics grfx = e.Graphics;

            Font smallFont = new Font("Tahoma", 9);

            int startY = 2;

            // Task title 
            SizeF titleSize = grfx.MeasureString("Title: " + task.TaskTitle, this.Font, this.Width, StringFormat.GenericDefault);
            RectangleF titleRect = new RectangleF(new PointF(2, startY), titleSize);
            grfx.DrawString(task.TaskTitle, this.Font, new SolidBrush(this.ForeColor), titleRect, StringFormat.GenericDefault);
            // startY runs down the card: with a title measured at 17 pixels it goes 2, then 19,
            // then 23 after the gap, and 38 after the Assigned By line.
            startY += (Convert.ToInt32(titleRect.Height));

            startY += 4;

            // Task assigned by
            RectangleF byRect = new RectangleF(new PointF(2, startY), new SizeF(this.Width, 15));
            grfx.DrawString("Assigned By: " + task.AssignedByName, smallFont, new SolidBrush(this.ForeColor), byRect, StringFormat.GenericDefault);
            startY += 15;

            // Task deadline
            RectangleF deadlineRect = new RectangleF(new PointF(2, startY), new SizeF(this.Width, 15));
            String deadlineString = "None";
            // DateTime.MinValue marks a task without a deadline, which is shown as None.
            if (task.TaskDeadlineTime != DateTime.MinValue)
                deadlineString = task.TaskDeadlineTime.ToShortDateString();

            grfx.DrawString("Deadline: " + deadlineString, smallFont, new SolidBrush(this.ForeColor), deadlineRect, StringFormat.GenericDefault);

            // The control resizes itself to its content on each paint; in the example above the
            // height becomes 38 + 17 = 55.
            this.Height = startY + 17;
        }

        /// <summary>
        /// Returns 0 without a task. Otherwise it adds two 15 pixel lines, 10 of padding, the title
        /// height measured at the width less 60, and 4 more, so a 17 pixel title gives 61.
        /// </summary>
        public int MeasureHeight()
        {
            if (task == null)
                return 0;

            int height = 0;

            height += 15;
            height += 15;
            height += 10;

            SizeF strSize = CreateGraphics().MeasureString(
                task.TaskTitle, this.Font, this.Width - 60, StringFormat.GenericDefault);

            height += Convert.ToInt32(strSize.Height);

            height += 4;

            return height;
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "ctlTask";
            this.Size = new System.Drawing.Size(240, 48);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlTask_MouseUp);
        }

        #endregion Component Designer generated code

        // Private Methods (3) 

        private void ctlTask_MouseEnter(object sender, EventArgs e)
        {
            b_drawBorder = true;
            Invalidate();
        }

        private void ctlTask_MouseLeave(object sender, EventArgs e)
        {
            b_drawBorder = false;
            Invalidate();
        }

        // Internal Methods (1) 

        internal event EventHandler ReloadTasks;

        #endregion Methods

        private void ctlTask_MouseUp(object sender, MouseEventArgs e)
        {
            frmTask tk = new frmTask();
            tk.Task = this;
            tk.ShowDialog();

            ReloadTasks(this, new EventArgs());
        }
    }
}
