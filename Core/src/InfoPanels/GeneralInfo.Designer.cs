namespace Renlabex.Omega.InfoPanels
{
	partial class GeneralInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( GeneralInfo ) );
            this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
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
            this.displayTable1.Location = new System.Drawing.Point( 14, 34 );
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new System.Drawing.Size( 202, 113 );
            this.displayTable1.TabIndex = 1;
            // 
            // GeneralInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.BackgroundImage = ( ( System.Drawing.Image ) ( resources.GetObject( "$this.BackgroundImage" ) ) );
            this.Controls.Add( this.displayTable1 );
            this.IconImage = global::Renlabex.Omega.Properties.Resources.id_card_shadow_24;
			this.Name = "GeneralInfo";
			this.Priority = 2;
			this.Size = new System.Drawing.Size( 220, 150 );
			this.Title = "General";
            this.Controls.SetChildIndex( this.displayTable1, 0 );
            this.ResumeLayout( false );

		}

		#endregion

        private Renlabex.Controls.DisplayTable.DisplayTable displayTable1;
	}
}
