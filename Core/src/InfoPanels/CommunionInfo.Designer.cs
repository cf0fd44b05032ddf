namespace Renlabex.Omega.InfoPanels
{
	partial class CommunionInfo
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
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
            this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
            this.cmdHistory = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // displayTable1
            // 
            this.displayTable1.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.displayTable1.BackColor = System.Drawing.Color.Transparent;
            this.displayTable1.Cursor = System.Windows.Forms.Cursors.Default;
            this.displayTable1.LabelValueRatio = 0.5D;
            this.displayTable1.Location = new System.Drawing.Point( 16, 38 );
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new System.Drawing.Size( 207, 101 );
            this.displayTable1.TabIndex = 2;
            // 
            // cmdHistory
            // 
            this.cmdHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdHistory.Image = global::Renlabex.Omega.Properties.Resources.line_chart_16_plain;
            this.cmdHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdHistory.Location = new System.Drawing.Point( 144, 116 );
            this.cmdHistory.Name = "cmdHistory";
            this.cmdHistory.Size = new System.Drawing.Size( 75, 23 );
            this.cmdHistory.TabIndex = 4;
            this.cmdHistory.Text = "      History";
            this.cmdHistory.UseVisualStyleBackColor = true;
            this.cmdHistory.Click += new System.EventHandler( this.cmdHistory_Click );
            // 
            // CommunionInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::Renlabex.Omega.Properties.Resources.drink_red_plain_128;
            this.Controls.Add( this.cmdHistory );
            this.Controls.Add( this.displayTable1 );
            this.IconImage = global::Renlabex.Omega.Properties.Resources.drink_red_shadow_16;
			this.Name = "CommunionInfo";
			this.Priority = 120;
			this.SecurityCode = "Communion\\View";
			this.Size = new System.Drawing.Size( 226, 148 );
			this.Title = "Communion";
            this.Controls.SetChildIndex( this.displayTable1, 0 );
            this.Controls.SetChildIndex( this.cmdHistory, 0 );
            this.ResumeLayout( false );

		}

		#endregion

        private Renlabex.Controls.DisplayTable.DisplayTable displayTable1;
        private System.Windows.Forms.Button cmdHistory;
	}
}
