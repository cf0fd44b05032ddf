#region Using

using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Renlabex.Reports.Controls
{
	/// <summary>
	/// Heading item shown in a report.
	/// </summary>
	public class ReportItemHeading : ReportItem
	{
		#region Fields

		private string headingText = "";

		#endregion

		#region Fields

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructor(s)

		/// <summary>
		/// CTor
		/// </summary>
		public ReportItemHeading( string headingText )
		{
			Debug.Assert( !String.IsNullOrEmpty( headingText ), "!string.IsNullOrEmpty( headingText )" );

			this.headingText = headingText;

			InitializeComponent();

			ReportName = headingText;

			// 23 pixels leaves a 5-pixel gap below the 18-pixel band drawn in OnPaint, which
			// separates it from the next item.
			this.Height = 23;

			this.BackColor = Color.Transparent;
			// The control is double buffered because each paint fills the band over a transparent
			// background.
			this.DoubleBuffered = true;

			this.ForeColor = Color.Black;

			// Bold the text
			Font = new Font( Font, FontStyle.Bold );
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Paint the background and resize if needed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint( PaintEventArgs e )
		{
			// The band is 18 pixels high, with an alpha of 50 out of 255, so a faint blue shows
			// over the transparent background. The divider is drawn along its bottom edge.
			e.Graphics.FillRectangle( new SolidBrush( Color.FromArgb( 50, Color.LightBlue ) ), new RectangleF( ClientRectangle.Left, ClientRectangle.Top, ClientRectangle.Width, 18 ) );
			e.Graphics.DrawString( headingText, Font, new SolidBrush( Color.Black ), new PointF( 4, 4 ) );
			e.Graphics.DrawLine( new Pen( new SolidBrush( Color.DarkGray ), 1 ), 0, 18, Width, 18 );
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}
