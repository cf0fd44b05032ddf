using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Renlabex.Controls.IconList
{
	/// <summary>
	/// Owner-drawn list box whose items are IconListItem, each with its own measured height.
	/// </summary>
	public class IconList : ListBox
	{
		[DllImport("user32.dll", EntryPoint="SendMessageA")]
		public static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
		private const int LB_SETITEMHEIGHT = 0x01a0;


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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		public IconList()
		{
			InitializeComponent();
			this.DrawMode = DrawMode.OwnerDrawVariable;
			this.MeasureItem +=new MeasureItemEventHandler(IconList_MeasureItem);
			this.DrawItem +=new DrawItemEventHandler(IconList_DrawItem);
			this.Resize +=new EventHandler(IconList_Resize);
		}

		/// <summary>
		/// In variable-height mode heights are only measured when items are added, so a resize
		/// re-measures every item and pushes the new height through LB_SETITEMHEIGHT. Text wrapping
		/// depends on the width. Mono ignores that message: it keeps the heights it measured until
		/// RefreshItems and pages and scrolls by ItemHeight, so ItemHeight becomes the tallest item.
		/// </summary>
		private void IconList_Resize(object sender, EventArgs e)
		{
			ListBox lb = sender as ListBox;
			int tallest = 0;
			for(int i = 0; i < lb.Items.Count; i++)
			{
				// A 1x1 bitmap supplies a Graphics object for measuring outside a paint event.
				MeasureItemEventArgs me = new MeasureItemEventArgs(Graphics.FromImage(new Bitmap(1,1)), i, lb.ItemHeight);
				this.IconList_MeasureItem(sender, me);
				SendMessage(lb.Handle, LB_SETITEMHEIGHT, i, me.ItemHeight);
				tallest = Math.Max(tallest, me.ItemHeight);
			}
			if(tallest > 0) lb.ItemHeight = tallest;
			this.RefreshItems();

			this.Invalidate();
		}

		private void IconList_DrawItem(object sender, DrawItemEventArgs e)
		{
			Color backColor =((e.State & DrawItemState.Selected) == DrawItemState.Selected)? Color.Lavender: BackColor;
			e.Graphics.FillRectangle(new SolidBrush(backColor), e.Bounds);
			if(this.Items.Count > 0)
			{
				// When the items are taller than the control, 20 pixels are kept for the vertical
				// scrollbar.
				bool vertScroll = this.ItemHeight * this.Items.Count > Height;
				int left = this.Bounds.Width;
				if(vertScroll) left -= 20;
				Rectangle rect = new Rectangle(e.Bounds.Left, e.Bounds.Top, left, e.Bounds.Height);
				IconListItem comboBoxItem = this.Items[e.Index] as IconListItem;
				comboBoxItem.Draw(e.Graphics, rect);
			}
			e.DrawFocusRectangle();
		}

		private void IconList_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			// Out-of-range indexes keep the default height rather than throwing.
			if(this.Items.Count <= e.Index) return;
			IconListItem comboBoxItem = this.Items[e.Index] as IconListItem;
			bool vertScroll = this.ItemHeight * this.Items.Count > Height;
			int left = this.Bounds.Width;
			if(vertScroll) left -= 20;
			Rectangle bounds = new Rectangle(0, 0, left, this.Bounds.Height);		
			Size textSize = comboBoxItem.Measure(e.Graphics, bounds);
			e.ItemWidth = textSize.Width;
			// Adds 4 pixels of padding, so a 16-pixel text measure gives a 20-pixel row.
			e.ItemHeight = textSize.Height + 4;
		}
	}
}
