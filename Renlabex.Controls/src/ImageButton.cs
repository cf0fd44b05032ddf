/*
 * A WinForms button that paints one of two images, depending on whether the mouse pointer is over
 * it, with optional text and a one-pixel border. MouseEnter and MouseLeave flip rollOver and
 * invalidate. OnPaint then picks either imageOn, RollOverBackColor and RollBorderColor, or
 * imageOff and BorderColor. Setting either image calls SetSize, but only imageOff and the text
 * settings decide the size. Click is a separately declared event backed by its own delegate and
 * raised on mouse-up.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Renlabex.Controls
{
	/// <summary>
	/// Summary description for ImageButton.
	/// </summary>
	[DefaultEvent ("Click")]
	public class ImageButton: UserControl
	{
		/// <summary>
		/// True while the pointer is inside the control; written only by the enter and leave
		/// handlers and read by OnPaint.
		/// </summary>
		private bool rollOver=false;
		private System.ComponentModel.IContainer components;
		private Image	imageOn;
		private Image imageOff;
		private string toolTip="";
		private System.Windows.Forms.ToolTip Tooltip1;
		private Color rollOverBackColor=Color.Transparent;
		private Color rollBorderColor=Color.Transparent;
		private string buttonText="";
		public Color RollOverBackColor
		{
			get{ return rollOverBackColor; }
			set	{rollOverBackColor=value;}
		}
		public Color RollBorderColor
		{
			set{ rollBorderColor=value;}
			get	{return rollBorderColor;}
		}
		#region Public Events
		/// <summary>
		/// Backing delegate for Click; add and remove are synchronized on the instance, and the
		/// MouseUp handler invokes it.
		/// </summary>
		private EventHandler bt;
		public event EventHandler Click {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    add {
			bt = (EventHandler)Delegate.Combine(bt, value);
		    }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    remove {
			bt = (EventHandler)Delegate.Remove(bt, value);
		    }
		}
		#endregion
		public ImageButton()
		{
			// Must run first, because it creates Tooltip1, which the Tooltip setter uses.
			InitializeComponent();
			//Disabling flicker by setting control styles
			this.SetStyle(ControlStyles.UserPaint, true);
			//The control has been doubled buffered to reduce the flickering that occurs 
			//when drawing the display of the button controls
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			//Supports Transparency 
			this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.MouseEnter+=new EventHandler(ImageButton_MouseEnter);
			this.MouseLeave+=new EventHandler(ImageButton_MouseLeave);
			this.MouseUp+=new MouseEventHandler(ImageButton_MouseUp);
			// Allowed only because SupportsTransparentBackColor was set above; without that style
			// WinForms rejects a transparent BackColor.
			this.BackColor=Color.Transparent;

		}
		public string Tooltip
		{
			get	{	return toolTip;	}
			set	
			{	
				toolTip=value;				
				Tooltip1.SetToolTip (this,toolTip);
			}
		}

		public string ButtonText
		{
			set	{	buttonText=value;	}
			get	{	return buttonText;	}
		}
		
		public Image ImageOn
		{
			get		{return imageOn;	}
			set
			{
				imageOn=value;
				// A null image leaves the size unchanged and triggers no repaint.
				if(value !=null)
				{
					SetSize();
					this.Invalidate();
				}
			}			
		}
		public Image ImageOff
		{
			get		{return imageOff;	}
			set
			{
				imageOff=value;
				if(value!=null)
				{
					SetSize();
					this.Invalidate();
				}
			}			
		}
		private Color borderColor=Color.Transparent;
		public Color BorderColor
		{
			get{ return borderColor;}
			set{borderColor=value;}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			int left=0;
			int mleft=0;
			int ytop=0;
			if(rollOver)
			{
				if(RollOverBackColor!=Color .Transparent)
				{
					e.Graphics.Clear(rollOverBackColor);
				}
				if(imageOn!=null)
				{
					// Centers the image vertically and reuses the same offset as the left margin.
					// Example: Height 24 and a 16-pixel image give ytop = 4, mleft = 4, and text
					// starting at 16+4+2 = 22. With text and a border, both are clamped to at
					// least 2 so the image clears the border.
					ytop=(this.Height-imageOn.Height - ytop)/2;
					mleft=ytop;
					if(buttonText!="" && 
						(RollBorderColor!=Color.Transparent || BorderColor!=Color.Transparent))
					{
						mleft=Math.Max(2,mleft);
						ytop=Math.Max (2,ytop);
					}
					e.Graphics.DrawImage(imageOn,mleft,ytop ,imageOn.Width,imageOn.Height);
					left=imageOn.Width+mleft+2;
				}
				if(RollBorderColor!=Color.Transparent)
				{
					// Drawn after the image so it stays on top. Width-1 and Height-1 keep the
					// right and bottom edges inside the client area.
					e.Graphics.DrawRectangle (
						new Pen(new SolidBrush(RollBorderColor),1),
						new Rectangle(
						0,0,
						this.Width-1,
						this.Height-1
						));
				}
			}									
			else
			{
				if(imageOff!=null)
				{
					ytop=(this.Height-imageOff.Height - ytop)/2;
					mleft=ytop;
					if(buttonText!="" && 
						(RollBorderColor!=Color.Transparent || BorderColor!=Color.Transparent))
					{
						mleft=Math.Max(2,mleft);
						ytop=Math.Max (2,ytop);
					}
					e.Graphics.DrawImage(imageOff,mleft,ytop,imageOff.Width,imageOff.Height);
					left=imageOff.Width+mleft+2;
				}
				if(BorderColor!=Color.Transparent)
				{
					e.Graphics.DrawRectangle (
						new Pen(new SolidBrush(BorderColor),1),
						new Rectangle(
						0,0,
						this.Width-1,
						this.Height-1
						));

				}
			}
			// Text is vertically centered and starts after the current image plus 2 pixels, or at
			// 0 when that state has no image.
			if(buttonText!="")
			{
				SizeF size;
				size=e.Graphics.MeasureString (buttonText,this.Font);
				e.Graphics.DrawString(buttonText,this.Font,new SolidBrush(this.ForeColor),new Point (left,(this.Height-(int)size.Height)/2));
			}
		}
		/// <summary>
		/// Example: with text, a RollBorderColor and a 16x16 imageOff, h = max(18, 20) = 20 and w =
		/// max(70, 20) = 70. Without text or that border, the size equals imageOff, or 0x0 when
		/// imageOff is null. ButtonText does not call this, so text set after the images does not
		/// affect the size.
		/// </summary>
		private void SetSize()
		{
			int w=0,h=0;
			if(buttonText!="" && RollBorderColor!=Color.Transparent)
			{
				h=Math.Max (h,18);
				w=Math.Max(w,70);
			}
			if(imageOff!=null)
			{
				if(buttonText!="" && RollBorderColor!=Color.Transparent)
				{
					h=Math.Max (h,imageOff.Height+4);
					w=Math.Max(w,imageOff.Width+4);
				}
				else
				{
					h=Math.Max (h,imageOff.Height);
					w=Math.Max(w,imageOff.Width);
				}
			}
			this.Width=w;
			this.Height=h;
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Tooltip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// ImageButton
			// 
			this.Name = "ImageButton";
			this.Size = new System.Drawing.Size(32, 24);
			this.ResumeLayout(false);

		}
		#endregion			
		
		private void ImageButton_MouseEnter(object sender, EventArgs e)
		{
			// Invalidating makes the next paint switch to the rollover look.
			rollOver=true;
			this.Invalidate();
		}

		private void ImageButton_MouseLeave(object sender, EventArgs e)
		{
			rollOver=false;
			this.Invalidate();
		}

		private void ImageButton_MouseUp(object sender, MouseEventArgs e)
		{
			// Raised for any mouse button, passing the MouseEventArgs as the EventArgs.
			bt?.Invoke(sender, e);
		}		
	}
}
