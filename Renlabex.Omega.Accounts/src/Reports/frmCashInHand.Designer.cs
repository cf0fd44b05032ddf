using System;
namespace Renlabex.Omega.Accounts.Reports
{
    partial class frmCashInHand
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
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cmdGenerate = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmdExport = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add( this.label1 );
            this.screenPanel1.Controls.Add( this.dataGridView1 );
            this.screenPanel1.Controls.Add( this.cmdGenerate );
            this.screenPanel1.Controls.Add( this.dateTimePicker1 );
            this.screenPanel1.ScreenName = "Cash in Hand";
            this.screenPanel1.Size = new System.Drawing.Size( 708, 373 );
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add( this.cmdExport );
            this.pnlButtonBar.Controls.Add( this.cmdCancel );
            this.pnlButtonBar.Location = new System.Drawing.Point( 0, 373 );
            this.pnlButtonBar.Size = new System.Drawing.Size( 708, 50 );
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point( 71, 59 );
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size( 147, 20 );
            this.dateTimePicker1.TabIndex = 0;
            // 
            // cmdGenerate
            // 
            this.cmdGenerate.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdGenerate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdGenerate.Location = new System.Drawing.Point( 224, 56 );
            this.cmdGenerate.Name = "cmdGenerate";
            this.cmdGenerate.Size = new System.Drawing.Size( 117, 28 );
            this.cmdGenerate.TabIndex = 1;
            this.cmdGenerate.Text = "Generate";
            this.cmdGenerate.UseVisualStyleBackColor = true;
            this.cmdGenerate.Click += new System.EventHandler( this.button1_Click );
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point( 16, 96 );
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size( 680, 260 );
            this.dataGridView1.TabIndex = 2;
            // 
            // cmdExport
            // 
            this.cmdExport.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.cmdExport.Image = global::Renlabex.Omega.Accounts.Properties.Resources.data_disk_plain_16;
            this.cmdExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdExport.Location = new System.Drawing.Point( 12, 10 );
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size( 97, 28 );
            this.cmdExport.TabIndex = 10;
            this.cmdExport.Text = "&Export";
            this.cmdExport.UseVisualStyleBackColor = true;
            this.cmdExport.Click += new System.EventHandler( this.cmdExport_Click );
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point( 609, 10 );
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size( 87, 28 );
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "   &Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 13, 64 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 33, 13 );
            this.label1.TabIndex = 3;
            this.label1.Text = "Date:";
            // 
            // frmCashInHand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size( 708, 423 );
            this.Name = "frmCashInHand";
            this.Text = "Cash in Hand";
            this.screenPanel1.ResumeLayout( false );
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button cmdGenerate;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Button cmdExport;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label label1;


    }
}
