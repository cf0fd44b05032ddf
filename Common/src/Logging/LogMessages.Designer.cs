namespace Renlabex.Omega.Logging
{
	partial class LogMessages
	{
		private Renlabex.Controls.RenlabexGrid lstLogMessages;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogMessages));
			this.cmdOK = new System.Windows.Forms.Button();
			this.lstLogMessages = new Renlabex.Controls.RenlabexGrid();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.label1 = new System.Windows.Forms.Label();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Controls.Add(this.infoImage1);
			this.screenPanel1.Controls.Add(this.lstLogMessages);
			this.screenPanel1.Icon = Renlabex.Omega.Properties.Resources.history2_shadow_24;
			this.screenPanel1.ScreenName = "Log Messages";
			this.screenPanel1.Size = new System.Drawing.Size(631, 366);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdOK);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 366);
			this.pnlButtonBar.Size = new System.Drawing.Size(631, 50);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Image = Renlabex.Omega.Properties.Resources.check;
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(518, 10);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(101, 28);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "   &OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			// 
			// lstLogMessages
			// 
			this.lstLogMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstLogMessages.BackColor = System.Drawing.Color.White;
			this.lstLogMessages.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstLogMessages.BorderWidth = 1;
			this.lstLogMessages.DefaultColumnWidth = 100;
			this.lstLogMessages.DefaultRowHeight = 18;
			this.lstLogMessages.EmptyMessage = "";
			this.lstLogMessages.FireEvents = true;
			this.lstLogMessages.GridBehaviour = null;
			this.lstLogMessages.HeadingHeight = 18;
			this.lstLogMessages.Location = new System.Drawing.Point(22, 82);
			this.lstLogMessages.Name = "lstLogMessages";
			this.lstLogMessages.PrintColumnWidths = "";
			this.lstLogMessages.PrintLandscape = false;
			this.lstLogMessages.PrintTitle = "Untitled";
			this.lstLogMessages.SelectedIndex = -1;
			this.lstLogMessages.SelectedValue = null;
			this.lstLogMessages.Size = new System.Drawing.Size(587, 264);
			this.lstLogMessages.SortColumn = null;
			this.lstLogMessages.SortDirection = true;
			this.lstLogMessages.TabIndex = 0;
			this.lstLogMessages.VScrollPosition = 0;
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(21, 51);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 1;
			this.infoImage1.Tooltip = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(52, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(306, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "The grid below lists all of the log information retained by Omega.";
			// 
			// LogMessages
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(631, 416);
			this.Name = "LogMessages";
			this.Text = "Log Messages";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
