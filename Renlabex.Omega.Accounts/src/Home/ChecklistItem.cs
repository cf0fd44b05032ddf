/*
 * Paints one checklist entry itself: a 16x16 tick or cross icon chosen by Complete, followed by
 * the Title text, repainting whenever either property changes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renlabex.Omega.Accounts.Home
{
	public class ChecklistItem : System.Windows.Forms.UserControl
	{
		private Image notReady;
		private Image ready;
		private string title = "";
		private bool complete = false;

		private System.ComponentModel.IContainer components = null;
		
		public ChecklistItem()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Icons are loaded once here and reused by every OnPaint call.
			notReady = Properties.Resources.delete_16_plain;
			ready = Properties.Resources.check_16_plain;
		}

		public string Title
		{
			get{ return title; }
			set
			{
				title = value;
				// Invalidate queues a repaint so OnPaint picks up the new text.
				this.Invalidate();
			}
		}

		public bool Complete
		{
			get { return complete; }
			set
			{
				complete = value;
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int x=5;
			// Both icons are drawn into the same 16x16 box at (5,2).
			if ( complete )
				e.Graphics.DrawImage( ready, new Rectangle(x,2,16,16));
			else 
				e.Graphics.DrawImage( notReady, new Rectangle(x,2,16,16));

			// Text starts at x = 25, leaving a 4 px gap after the icon's right edge at 21.
			x+=20;
			// At the default width of 153 the text box is 153 - 25 - 4 = 124 px wide.
			e.Graphics.DrawString(title, this.Font, new SolidBrush(this.ForeColor), new Rectangle(x, 3, this.Width-x-4, this.Height));

			base.OnPaint (e);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ChecklistItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "ChecklistItem";
			this.Size = new System.Drawing.Size(153, 19);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
