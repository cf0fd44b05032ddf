/*
 * A user control that paints one message as a sender line, then a short time beside a wrapped
 * short body, and outlines itself while the mouse is over it. MeasureHeight repeats the vertical
 * arithmetic of OnPaint, so a caller can size the control to fit before it is painted. A mouse-up
 * opens frmMessage modally with this control attached. After the dialog closes, the control raises
 * ReloadMessages so a subscriber can refresh. While Message is null, only the hover border is
 * drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static Renlabex.Omega.Core.Managers;

namespace Renlabex.Omega.BlockControls
{
	public class ctlMessage : System.Windows.Forms.UserControl
	{
		#region member variables

		#region Message props and Vars
		private Message message;
		public Message Message
		{
			get
			{
				return this.message;
			}
			set
			{
				this.message = value;
			}
		}
		#endregion
		#region var drawBorder
		/// <summary>
		/// Set by MouseEnter and cleared by MouseLeave, each followed by Invalidate; OnPaint reads
		/// it to decide whether to draw the outline.
		/// </summary>
		bool b_drawBorder = false;
		#endregion


		#endregion

		#region Constructors, Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ctlMessage()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			this.Font = new Font("Tahoma", 10, FontStyle.Bold);
			this.MouseEnter +=new EventHandler(ctlMessage_MouseEnter);
			this.MouseLeave +=new EventHandler(ctlMessage_MouseLeave);

		}

		#region InitializeComponent();
		private System.ComponentModel.Container components = null;
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows.NET Form Designer generated code
		private void InitializeComponent()
		{
			this.Name = "ctlMessage";
			this.Size = new System.Drawing.Size( 240, 32 );
			this.MouseUp += new System.Windows.Forms.MouseEventHandler( this.ctlMessage_MouseUp );
		}
		#endregion
		#endregion
		#endregion

		#region Layout

		/// <summary>
		/// Overriden method to prepaint the control with requested body requiedments
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint( PaintEventArgs e)
		{
			base.OnPaint(e);
			//Draw Border
			if(b_drawBorder)
			{
				// Width-1 and Height-1 are used because a one-pixel pen drawing a rectangle of
				// width w covers w+1 pixels, so full Width would put the right and bottom edges
				// outside the control.
				e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(155,188,205)),1),0,0,this.Width-1,this.Height-1);
			}
			if(message == null)
				return;
			
			Graphics g = e.Graphics;
			Font msgFont1 = new Font("Tahoma",9);
			int currentY = 0;
			// The sender line gets a fixed 15-pixel band at the top, so the time and body rows
			// start at y 15.
			RectangleF recFrom = new RectangleF(new PointF(0,currentY), new SizeF(Width,15));
			g.DrawString( "From: "+Message.UserCodeFromName, msgFont1, new SolidBrush(ForeColor), recFrom, StringFormat.GenericDefault );
			currentY += 15;
			// The time takes a 60-pixel column on the left, and the body is measured and drawn in
			// the remaining Width-60 starting at x 60, so they sit side by side; at the designer
			// width of 240 the body wraps within 180 pixels.
			RectangleF recMessageTime = new RectangleF(new PointF(0,currentY), new SizeF(60,30));
			g.DrawString(Message.MessageTime.ToShortTimeString(), Font, new SolidBrush(ForeColor), recMessageTime, StringFormat.GenericDefault );
			SizeF bodySize = g.MeasureString( Message.MessageBodyShort, Font, Width-60 ,StringFormat.GenericDefault);
			RectangleF recMessageBodyShort = new RectangleF(new PointF(60,currentY), bodySize);
			g.DrawString(Message.MessageBodyShort, Font, new SolidBrush(ForeColor), recMessageBodyShort, StringFormat.GenericDefault );
			currentY += System.Convert.ToInt32(recMessageBodyShort.Height);
			currentY += 4;
		}

		#region MeasureHeight()
		/// <summary>
		/// Returns 15 for the sender band, plus the measured body height rounded by
		/// Convert.ToInt32, plus 4 pixels of spacing; a body measured at 28.6 gives 15 + 29 + 4 =
		/// 48. It measures against the current Width, so call it once the width is final; it
		/// returns 0 with no message.
		/// </summary>
		public int MeasureHeight()
		{
			if(message == null)
				return 0;

			int currentY = 0;
			currentY += 15;
			SizeF bodySize = CreateGraphics().MeasureString( Message.MessageBodyShort, Font, Width-60 ,StringFormat.GenericDefault);
			currentY += System.Convert.ToInt32(bodySize.Height);
			currentY += 4;
			return currentY;
		}
		#endregion

		#endregion

		#region Event Handlers
		private void ctlMessage_MouseEnter(object sender, EventArgs e)
		{
			b_drawBorder = true;
			Invalidate();
		}

		private void ctlMessage_MouseLeave(object sender, EventArgs e)
		{
			b_drawBorder = false;
			Invalidate();
		}

        private EventHandler _ReloadMessages;
		/// <summary>
		/// Backed by _ReloadMessages and raised only from the mouse-up handler, after the message
		/// dialog has closed.
		/// </summary>
		internal event EventHandler ReloadMessages
		{
			add
            {
                this._ReloadMessages += value;
            }
			remove
			{
                this._ReloadMessages -= value;
			}
		}

		private void ctlMessage_MouseUp(object sender, MouseEventArgs e)
		{
			frmMessage newFrmMessage = new frmMessage();
			newFrmMessage.MessageControl = this;
			newFrmMessage.ShowDialog();
            // The delegate is invoked without a null check, so a ReloadMessages handler must be
            // attached before the user clicks the control.
            this._ReloadMessages( this, new EventArgs() );
		}

		#endregion

	}
}
