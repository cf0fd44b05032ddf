/*
 * Shows one recent action as a small clickable tile. OnPaint draws the action's description in
 * bold above its short date, and MeasureHeight reports the height a tile needs. A mouse-up looks
 * up the action's mapped method through ModuleManager and runs it with the action's log data.
 * Mouse enter and leave set and clear a border flag and repaint, so the border shows only while
 * the pointer is over the control. Until Action is set, painting draws at most the border and
 * clicks do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for ctlRecentAction.
	/// </summary>
	public class ctlRecentAction : System.Windows.Forms.UserControl
	{
		#region Properties

		private RecentAction action;
		/// <summary>
		/// The setter does not call Invalidate, so a new action appears only on the next repaint.
		/// </summary>
		public RecentAction Action
		{
			set { action = value; }
			get { return action; }
		}

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by MouseEnter, cleared by MouseLeave and read by OnPaint.
		/// </summary>
		private bool b_drawBorder = false;
		
		public ctlRecentAction()
		{		
			InitializeComponent();

			// set up overrall font parameters for all labels
			this.Font = new Font ("Tahoma", 10, FontStyle.Bold);
			
			this.MouseEnter += new EventHandler(ctlRecentAction_MouseEnter);
			this.MouseLeave += new EventHandler(ctlRecentAction_MouseLeave);
		}

		protected override void OnPaint (PaintEventArgs e)
		{
			base.OnPaint (e);

			if (b_drawBorder)
			{
				// Width and height are reduced by one so the right and bottom edges of the 1-pixel
				// pen stay inside the control.
				e.Graphics.DrawRectangle (new Pen (new SolidBrush (Color.FromArgb (155,188,205)), 1),
					0,0, this.Width - 1, this.Height - 1);
			}

			// The border is drawn before this check, so an empty tile still shows the hover
			// border.
			if (action == null)
				return;

			Graphics g = e.Graphics;

			int pos = 0;

			// The description fills a 15-pixel band from y 0 to 15, and the date goes in the band
			// starting at y 15.
			RectangleF rect = new RectangleF (new PointF (0,pos), 
				new SizeF (this.Width, 15));

			g.DrawString (Action.ActionDesc, 
				new Font ("Tahoma", 8, FontStyle.Bold),
				new SolidBrush (this.ForeColor), 
				rect, 
				StringFormat.GenericDefault);
			
			pos += 15;

			rect = new RectangleF (new PointF (0,pos), 
				new SizeF (this.Width, 15));

			g.DrawString (Action.LogDate.ToShortDateString(), 
				new Font ("Tahoma", 7),
				new SolidBrush (this.ForeColor), 
				rect, 
				StringFormat.GenericDefault);
			
			pos += 7;

		}

		/// <summary>
		/// Returns 0 when there is no action, otherwise a fixed 15 + 15 + 7 = 37 pixels whatever
		/// the width or text length.
		/// </summary>
		public int MeasureHeight ()
		{
			if (action == null)
				return 0;

			int h = 0;

			// start height
			h += 15;

			// title line
			h+=15;

			// date line
			h+=7;

			return h;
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
			this.Name = "ctlRecentAction";
			this.Size = new System.Drawing.Size(240, 32);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlRecentAction_MouseUp);
		}
		#endregion

		#region Event Handling

		private void ctlRecentAction_MouseEnter(object sender, System.EventArgs e)
		{
			b_drawBorder = true;
			this.Invalidate ();
		}

		private void ctlRecentAction_MouseLeave(object sender, System.EventArgs e)
		{
			b_drawBorder = false;
			this.Invalidate ();
		}

		#endregion

		private void ctlRecentAction_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A null action or an empty MappedMethod skips the lookup, so clicking such a tile
			// does nothing.
			if (Action != null && Action.MappedMethod != "")
			{
				IMethod method = ModuleManager.ReturnMethod (Action.MappedMethod);
			
				// LogData is passed as the only element of the argument array.
				method.Invoke (new object[] { Action.LogData });
			}
		}

	}
}
