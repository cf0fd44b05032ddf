/*
 * Shows a topmost, borderless-control dialog with a progress bar and a status label. Callers set
 * Max first, then push Position updates: the form appears on the first update and closes once
 * Position reaches Max.
 */
using System;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	public class ProgressDialog : Form
	{
		private System.Windows.Forms.ProgressBar pgProgress;
		private System.Windows.Forms.Label lblInformation;
		private System.ComponentModel.IContainer components = null;

		public ProgressDialog()
		{
			InitializeComponent();
		}

		public int Max
		{
			set {pgProgress.Maximum =value;}
		}

		public int Position
		{
			get {return pgProgress.Value;}
			set {
				// A value at or above Maximum closes the form instead of being assigned, so the
				// bar never gets a value past its range.
				if (value>= pgProgress.Maximum)
					this.Close();
				else
				{
					pgProgress.Value=value;
					if (!this.Visible)
						base.Show();
					// Pumps pending messages so the bar and label repaint while the caller's loop
					// holds the UI thread.
					Application.DoEvents();
				}
			}
		}

		public string ProgressText
		{
			set {lblInformation.Text = value;}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pgProgress = new System.Windows.Forms.ProgressBar();
			this.lblInformation = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pgProgress
			// 
			this.pgProgress.Location = new System.Drawing.Point(24, 27);
			this.pgProgress.Name = "pgProgress";
			this.pgProgress.Size = new System.Drawing.Size(376, 23);
			this.pgProgress.TabIndex = 0;
			// 
			// lblInformation
			// 
			this.lblInformation.AutoSize = true;
			this.lblInformation.Location = new System.Drawing.Point(21, 64);
			this.lblInformation.Name = "lblInformation";
			this.lblInformation.Size = new System.Drawing.Size(103, 13);
			this.lblInformation.TabIndex = 1;
			this.lblInformation.Text = "Progress Information";
			// 
			// ProgressDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(427, 100);
			this.ControlBox = false;
			this.Controls.Add(this.lblInformation);
			this.Controls.Add(this.pgProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Progress Information";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
