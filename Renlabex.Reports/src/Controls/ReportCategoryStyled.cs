/*
 * Draws a report category as a panel with a 22-pixel gradient header, and lets the user fold the
 * panel down to just that header. OnPaint paints the body and the header with an optional icon and
 * the name. It also draws a centred notice when reportItems is empty, and a black border. The
 * top-right image button flips Expanded, which stores or restores the height and swaps the arrow
 * images. ArrangeItems adds the button back after the base layout runs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Renlabex.Reports.Controls {
	/// <summary>
	/// This is a custom drawn control which gives it all the styles goodies
	/// like expanding and contracting, and normal colours and what not!
	/// </summary>
	public class ReportCategoryStyled: ReportCategory
	{
		/// <summary>
		/// Clicking flips Expanded, and the setter swaps the button's up and down images to match.
		/// </summary>
		private Renlabex.Controls.ImageButton cmdToggleState;
		private System.ComponentModel.IContainer components = null;
		private string categoryName = null;
		private bool expanded = true;
		/// <summary>
		/// Height saved on collapse and restored on expand; it starts at 0, but expanded starts
		/// true, so a collapse always sets it before it is read.
		/// </summary>
		private int lastHeight = 0;

		#region Construction and Destruction

		/// <summary>
		/// Need to instantiate this class.
		/// </summary>
		public ReportCategoryStyled() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Overriden Methods

		/// <summary>
		/// Later steps paint over earlier ones, so the border is drawn last to stay on top of the
		/// header and the notice.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			// Draw the background color.
			e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);

			if (this.BackgroundImage != null) {
				// Pins the image to the right edge just below the header: a 100-pixel-wide image
				// on a 286-pixel control starts at x 186.
				e.Graphics.DrawImage(this.BackgroundImage, this.Width - this.BackgroundImage.Width, 22, this.BackgroundImage.Width, this.BackgroundImage.Height);
			}

			Color topColour = Color.FromArgb(226, 241, 255);
			Color bottomColour = Color.FromArgb(206, 220, 236);

			LinearGradientBrush gradient = new LinearGradientBrush( new Point(0, 0), new Point(0, 22), topColour, bottomColour);
			e.Graphics.FillRectangle(gradient, new Rectangle(0, 0, this.Width, 22));

			// Draw the category name.
			int startPos = 4;
			if (IconImage != null) {
				e.Graphics.DrawImage(IconImage, 2, 2, 16, 16);
				startPos += 16;
			}
			e.Graphics.DrawString(categoryName, new Font("Tahoma", 10, FontStyle.Bold), new SolidBrush(this.ForeColor), new Point(startPos, 4));

			if (reportItems.Count == 0) {
				StringFormat format = new StringFormat(StringFormat.GenericDefault);
				format.Alignment = StringAlignment.Center;

				// The notice box is inset 4 pixels at each side and starts at y 34; at the default
				// 286 by 236 size it is 278 by 198.
				e.Graphics.DrawString("There are no reports in this category yet.", new Font("Tahoma", 10), new SolidBrush(Color.Black), new RectangleF(4, 34, this.Width - 8, this.Height - 38), format);
			}

			e.Graphics.DrawLine(new Pen(new SolidBrush(Color.Black), 1), new Point(0, 22), new Point(this.Width, 22));

			// Width minus one and height minus one keep the right and bottom edges of the 1-pixel
			// outline inside the client area.
			e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.Black), 1), new Rectangle(0, 0, this.Width - 1, this.Height - 1));
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent() {
			this.cmdToggleState = new Renlabex.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// cmdToggleState
			// 
			this.cmdToggleState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdToggleState.BackColor = System.Drawing.Color.Transparent;
			this.cmdToggleState.ImageOff = global::Renlabex.Reports.Properties.Resources.nav_up_red1;
			this.cmdToggleState.ImageOn = global::Renlabex.Reports.Properties.Resources.nav_up_red;
			this.cmdToggleState.Location = new System.Drawing.Point(267, 3);
			this.cmdToggleState.Name = "cmdToggleState";
			this.cmdToggleState.Size = new System.Drawing.Size(16, 16);
			this.cmdToggleState.TabIndex = 1;
			this.cmdToggleState.Tooltip = "";
			this.cmdToggleState.Click += new System.EventHandler(this.cmdToggleState_Click);
			// 
			// ReportCategory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmdToggleState);
			this.ForeColor = System.Drawing.Color.CadetBlue;
			this.Name = "ReportCategory";
			this.Size = new System.Drawing.Size(286, 236);
			this.ResumeLayout(false);

		}
		#endregion
		private void cmdToggleState_Click(object sender, EventArgs e) {
			Expanded = !Expanded;
		}

		/// <summary>
		/// Collapsing saves the current height and shrinks to 23, the 22-pixel header plus its
		/// line. Expanding restores the saved height. Setting the state it already has changes
		/// nothing.
		/// </summary>
		public bool Expanded {
			get {
				return expanded;
			}
			set {
				// Without this check, a second collapse would store 23 as the saved height, and
				// expanding could not return to the full size.
				if (expanded == value) return;
				expanded = value;
				if (expanded) {
					this.Height = lastHeight;
					cmdToggleState.ImageOff = Renlabex.Reports.Properties.Resources.nav_up_red1;
					cmdToggleState.ImageOn = Renlabex.Reports.Properties.Resources.nav_up_red;
				}
				else {
					lastHeight = this.Height;
					this.Height = 23;
					cmdToggleState.ImageOff = Renlabex.Reports.Properties.Resources.nav_down_red1;
					cmdToggleState.ImageOn = Renlabex.Reports.Properties.Resources.nav_down_red;
				}
			}
		}

		protected override void ArrangeItems() {
			base.ArrangeItems ();

			// Re-add the toggle button, and bring it to the front.
			this.Controls.Add(this.cmdToggleState);

		}
	}
}
