using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Renlabex.Controls;
using Renlabex.Controls.IconImages;

namespace Renlabex.Reports.Generation.Gui
{
    /// <summary>
    /// An image button that highlights on rollover.
    /// </summary>
    public class ClickToAddButton : ImageButton
    {
		#region  Windows Forms Designer generated code 
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose; the finalizer path
			// skips them.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

        /// <summary>
        /// Constructs a new ClickToAddButton
        /// </summary>
        public ClickToAddButton()
        {
            InitializeComponent();
            // An alpha of 200 out of 255 lets the background show through slightly until rollover
            // switches to the opaque colour.
            this.BackColor = Color.FromArgb(200, Color.GhostWhite);
            this.BorderColor = Color.Gray;
            this.RollOverBackColor = Color.GhostWhite;
            this.RollBorderColor = Color.Black;
        }

        /// <summary>
        /// Refresh the control when it is resized
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Repaints the whole control after a resize, not only the newly exposed area, so the
            // border is redrawn at the new size.
            this.Invalidate();
        }
    }
}
