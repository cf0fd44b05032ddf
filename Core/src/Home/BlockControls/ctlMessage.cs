/*
 * Shows one message as a small block: a "From:" line, the send time in a 60-pixel left column, and
 * the short body wrapped in the space to its right. Mouse enter and leave toggle a flag that makes
 * OnPaint draw a one-pixel border. MeasureHeight repeats the paint layout so a container can size
 * the control. Clicking opens the message in a modal dialog and, after it closes, raises
 * ReloadMessages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Core;


namespace Renlabex.Omega.Home.BlockControls
{
    public partial class ctlMessage : UserControl
    {

        #region Class Variables
        private Message message;
        /// <summary>
        /// Set by the mouse handlers and read only by OnPaint.
        /// </summary>
        private bool b_drawBorder = false;
        #endregion

        #region Class Properties
        public Message Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
        #endregion

        #region Constructors
        public ctlMessage()
        {
            InitializeComponent();

            // When not connected, the constructor leaves the default font and adds no hover
            // handlers, so the border never appears.
            if (!Managers.Connected) return;

            //set properties
            this.Font = new Font("Tahoma", 10.0F, FontStyle.Bold);

            //add event handlers
            this.MouseEnter += new System.EventHandler(this.ctlMessage_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ctlMessage_MouseLeave);
            
        }
        #endregion


        #region Overrides
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (b_drawBorder)
            {
                SolidBrush borderBrush = new SolidBrush(Color.FromArgb(155, 188, 205));
                // Width-1 and Height-1 keep the right and bottom edges of the one-pixel rectangle
                // inside the control.
                e.Graphics.DrawRectangle(new Pen(borderBrush, 1), 0, 0, this.Width - 1, this.Height - 1);
            }

            // The border is drawn before this check, so an empty control still shows it on hover.
            if (message == null) return;

            Graphics g = e.Graphics;
            Font f = new Font("Tahoma", 9.0F);
            RectangleF r;
            SizeF s;

            // Running vertical offset: 15 pixels for the sender line, then the body's measured
            // height plus 4 pixels.
            int yIndex = 0;

            //Draw From
            r = new RectangleF(new PointF(0F, (float)yIndex), new SizeF((float)this.Width, 15F));
            g.DrawString("From: " + this.Message.UserCodeFromName, f, new SolidBrush(this.ForeColor), r, System.Drawing.StringFormat.GenericDefault);
            yIndex += 15;

            //Draw Time
            r = new RectangleF(new PointF(0F, (float)yIndex), new SizeF(60F, 30F));
            g.DrawString(Message.MessageTime.ToShortTimeString(), this.Font, new SolidBrush(this.ForeColor), r, System.Drawing.StringFormat.GenericDefault);
            
            //Draw Text
            s = g.MeasureString(this.Message.MessageBodyShort, this.Font, this.Width - 60, System.Drawing.StringFormat.GenericDefault);
            r = new RectangleF(new PointF(60F, (float)yIndex), s);
            g.DrawString(this.Message.MessageBodyShort, this.Font, new SolidBrush(this.ForeColor), r, System.Drawing.StringFormat.GenericDefault);
            yIndex += Convert.ToInt32(r.Height);
            yIndex += 4;

        }

        /// <summary>
        /// Height = 15 + measured body height + 4; a body 30 pixels tall gives 49. The time box is
        /// not counted.
        /// </summary>
        public int MeasureHeight()
        {
            if (message == null) return 0;
            int yIndex = 0;

            //From
            yIndex += 15;

            //Text
            SizeF s = this.CreateGraphics().MeasureString(this.Message.MessageBodyShort, this.Font, this.Width - 60, System.Drawing.StringFormat.GenericDefault);
            yIndex += Convert.ToInt32(s.Height);
            yIndex += 4;

            return yIndex;
        }
        #endregion

        #region Event Handlers
        private void ctlMessage_MouseEnter(object sender, EventArgs e)
        {
            b_drawBorder = true;
            // Invalidate queues a repaint so OnPaint picks up the new border state.
            this.Invalidate();
        }

        private void ctlMessage_MouseLeave(object sender, EventArgs e)
        {
            b_drawBorder = false;
            this.Invalidate();
        }
        #endregion

        internal event EventHandler ReloadMessages;

        /// <summary>
        /// Wired to MouseUp in InitializeComponent. ShowDialog blocks until the dialog closes, so
        /// ReloadMessages fires afterwards.
        /// </summary>
        private void ctlMessage_MouseUp(object sender, MouseEventArgs e)
        {
            frmMessage frm = new frmMessage();
            frm.MessageControl = this;
            frm.ShowDialog();
            ReloadMessages(this, new EventArgs());
        }





    }
}
