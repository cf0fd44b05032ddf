/*
 * Draws one recent action as a small owner-painted control: a bold description line above a
 * smaller date line, both taken from the assigned RecentAction. Entering and leaving with the
 * mouse toggles a flag that OnPaint reads to draw a thin border, and each change calls Invalidate
 * to force a repaint. MeasureHeight reports the height the two text lines need, so a container can
 * size the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Renlabex.Omega.Home.BlockControls
{
    public class ctlRecentAction : System.Windows.Forms.UserControl
    {
        private RecentAction action;
        public RecentAction Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        private System.ComponentModel.Container components = null;
        private bool b_drawBorder = false;
        public ctlRecentAction()
        {
            this.InitializeComponent();
            // When Managers.Connected is false the constructor stops here. The control then keeps
            // its default font and never attaches the hover handlers that show the border.
            if (!Renlabex.Omega.Core.Managers.Connected) return;
            this.Font = new Font("Tahoma", 10.0f, FontStyle.Bold);

            this.MouseEnter += new EventHandler(ctlRecentAction_MouseEnter);
            this.MouseLeave += new EventHandler(ctlRecentAction_MouseLeave);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (b_drawBorder)
            {
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(155, 188, 205))), 0, 0, this.Width-1, this.Height-1);
            }

            // The border is drawn before this check, so a control with no action still shows the
            // hover outline while its text area stays blank.
            if (action == null) return;

            Graphics g = e.Graphics;
            int top = 0;
            RectangleF rf = new RectangleF(new PointF(0f, (float)top), new SizeF(this.Width, (float)15));
            g.DrawString(Action.ActionDesc, new Font("Tahoma", 8, FontStyle.Bold), new SolidBrush(ForeColor), rf, StringFormat.GenericDefault);
            top += 15;

            rf = new RectangleF(new PointF(0f, (float)top), new SizeF(this.Width, (float)15));
            g.DrawString(Action.LogDate.ToShortDateString(), new Font("Tahoma", 7), new SolidBrush(ForeColor), rf, StringFormat.GenericDefault);
            top += 7;
        }

        /// <summary>
        /// Returns 0 when there is no action and 37 otherwise (15 for the description, 15 for the
        /// date, 7 more). The value is fixed and does not depend on Width or on the text.
        /// </summary>
        public int MeasureHeight()
        {
            if (action == null) return 0;

            int height = 0;

            height += 15;
            height += 15;
            height += 7;

            return height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ctlRecentAction
            // 
            this.Name = "ctlRecentAction";
            this.Size = new System.Drawing.Size(218, 32);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlRecentAction_MouseUp);
            this.ResumeLayout(false);

        }

        private void ctlRecentAction_MouseEnter(object sender, EventArgs e)
        {
            b_drawBorder = true;
            Invalidate();
        }

        private void ctlRecentAction_MouseLeave(object sender, EventArgs e)
        {
            b_drawBorder = false;
            Invalidate();
        }

        private void ctlRecentAction_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
    }
}
