/*
 * Describes one header column of a ColumnLayout, holding its text, position, sizes and colours,
 * and draws it as a raised button. The Width, WidthPercentage and Left setters raise WidthChanged
 * or LeftChanged, while SetWidth changes the width silently. Draw reads the owner's border width,
 * horizontal scroll position, Enabled state and ForeColor to place the header and colour its text.
 */
using System;

namespace Renlabex.Reports.Layout.SimpleDesigner.Controls {
	public class Column {
		#region Private
		private int i_index=0;
        private string s_name;
        private string s_description;
		private int i_pwidthPercentage=0;
		private int i_widthPercentage=0;
		private int i_width=150;
		private int i_pwidth=0;
		private int i_height=18;
		private int i_left=0;
		/// <summary>
		/// These delegates back the events. Their add and remove accessors are marked Synchronized,
		/// so subscription changes are serialized on this instance.
		/// </summary>
		private EventHandler widthChanged;
		private EventHandler leftChanged;
		private ColumnLayout owner;
		#endregion

		#region Public
		public int Index { get { return i_index; } set { i_index=value; } }
        public string Name { get { return s_name; } set { s_name = value; } }
        public string Description { get { return s_description; } set { s_description = value; } }
        public event EventHandler WidthChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { widthChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { widthChanged -= value; }
        }

        public int PrintWidthPercentage { get { return i_pwidthPercentage; } set { i_pwidthPercentage=value; } }
		/// <summary>
		/// WidthChanged is raised only for a positive percentage; zero or negative values are
		/// stored without notifying.
		/// </summary>
		public int WidthPercentage { get { return i_widthPercentage; } set { i_widthPercentage=value; if (value>0 && widthChanged!=null) widthChanged(this,new EventArgs()); } }
		/// <summary>
		/// WidthChanged is raised on every assignment, even when the value is unchanged.
		/// </summary>
		public int Width { get { return i_width; } set { i_width=value; if (widthChanged!=null) widthChanged(this,new EventArgs()); } }
		public int PrintWidth { get { return i_pwidth; } set { i_pwidth=value; } }
		public int Height { get { return i_height; } set { i_height=value; } }
        public event EventHandler LeftChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { leftChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { leftChanged -= value; }
        }
		public int Left { get { return i_left; } set { i_left=value; if (leftChanged!=null) leftChanged(this,new EventArgs()); } }
		#endregion

		/// <summary>
		/// With a single text argument, the same string becomes both Name and Description.
		/// </summary>
		public Column(ColumnLayout owner,string Description) {
			this.owner=owner;
            this.s_name = Description;
            this.s_description = Description;
		}
		public Column(ColumnLayout owner, string Name, string Description)
		{
			this.owner = owner;
            this.s_name = Name;
            this.s_description = Description;
		}
		/// <summary>
		/// Changes the width without raising WidthChanged, unlike the Width setter.
		/// </summary>
		internal void SetWidth(int Width) {
			i_width=Width;
		}
		private System.Drawing.Color backColor=System.Drawing.SystemColors.Control;
		private System.Drawing.Color foreColor=System.Drawing.Color.Black;
		public System.Drawing.Color BackColor {
			get { return backColor; }
			set { backColor=value; }
		}
		public System.Drawing.Color ForeColor {
			get { return foreColor; }
			set { foreColor=value; }
		}
		public void Draw(System.Drawing.Graphics G) {
			// A column with zero or negative width is not drawn at all.
			if (Width>0) {
				// Shifts the column by the border minus the horizontal scroll. With BorderWidth 2,
				// scroll 40 and Left 100, the button is drawn at x=62.
				int hp=owner.BorderWidth-owner.HScrollPosition;
				int vp=owner.BorderWidth;

				System.Windows.Forms.ControlPaint.DrawButton(G,
					Left+hp,
					vp,
					Width,
					Height,
					System.Windows.Forms.ButtonState.Normal
					);
				System.Drawing.Brush backBrush=new System.Drawing.SolidBrush(backColor);
                System.Drawing.Font fntCol = new System.Drawing.Font("Tahoma", 8.25f);
				// The text box is 12 pixels tall, starts 15 pixels above the bottom edge and is
				// inset 3 pixels on each side.
				System.Drawing.RectangleF textRect=new System.Drawing.RectangleF(
					new System.Drawing.Point(3+Left+hp,Height-15+vp),
					new System.Drawing.Size(Width-6,12)
					);
				// Fills inside the 2-pixel button edge with the column's back colour.
				G.FillRectangle(backBrush,Left+hp+2,vp+2,Width-4,Height-4);
				// Text colour comes from the owner's ForeColor, or GrayText when the owner is
				// disabled.
				System.Drawing.Color textColor=owner.Enabled?owner.ForeColor:System.Drawing.SystemColors.GrayText;
                // Draws Description, not Name, as the header caption.
                G.DrawString(s_description, fntCol,
					new System.Drawing.SolidBrush(textColor),
					textRect,
					new System.Drawing.StringFormat()
					);
			}
		}
	}
}
