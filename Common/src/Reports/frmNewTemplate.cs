/*
 * Fills a drop-down with template folder names fetched from the server, lets the user browse for a
 * Word template, and uploads that file to the server under the chosen folder. The chosen path
 * lives only in the label's text, which stays empty until a file is picked. OK checks that a file
 * and a folder are chosen, reads the file into a SerialFile and passes it with the folder name to
 * the server. If reading fails with an IOException other than file-not-found, the user is asked to
 * close the file and retry until it loads or they cancel.
 */
using System.Windows.Forms;
using Renlabex.Omega.Core;
using System;
using System.IO;

namespace Renlabex.Omega.Reports
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Dialog for uploading a Word template into a template folder.
    /// </summary>
    public class frmNewTemplate : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private Button cmdBrowse;
        private ComboBox cmbCategory;
        private Label lblTemplate;
        private Label label2;
        private Label label1;
        private Button cmdCancel;
        private Button cmdOK;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Folder names are added to the list in the order the server returns them; the list's
        /// drop-down style only allows picking one of them.
        /// </summary>
        public frmNewTemplate()
        {
            InitializeComponent();

            string[] templates = ServerCommunication.GetDocumentTemplateCategories();

            foreach( string t in templates )
            {
                cmbCategory.Items.Add( t );
            }
        }

        private void cmdBrowse_Click(object sender, System.EventArgs e)
        {
            var op = new OpenFileDialog();
            op.Title = "Select a Word Template";
            op.Filter = "Microsoft Word Templates (*.doc;*.dot)|*.doc;*.dot";
            op.ValidateNames = true;

            // The label is written only on OK, so cancelling the browse keeps any earlier choice.
            if ( op.ShowDialog() == DialogResult.OK )
            {
                lblTemplate.Text = op.FileName;
            }
        }

        private void cmdOK_Click( object sender, System.EventArgs e )
        {
            // An empty label means Browse has not yet completed with a file.
            if ( lblTemplate.Text == "" )
            {
                Renlabex.Controls.Prompt.Alert( "Sorry, you must first browse and select a valid Word template before continuing.", "No Template Specified" );
                return;
            }
            
            if ( cmbCategory.SelectedItem == null )
            {
                Renlabex.Controls.Prompt.Alert( "Sorry, you must first select a category before continuing.", "No Category Selected" );
                return;
            }
            
            SerialFile sf = null;
            
            // FileNotFoundException derives from IOException, so its handler must come first: a
            // missing file ends the attempt, while other IO errors, such as the file being held
            // open, lead into the retry loop below.
            try
            {
                sf = SerialFile.FromFile( lblTemplate.Text );
            }
            catch( FileNotFoundException )
            {
                Renlabex.Controls.Prompt.Error( "Sorry, an error occured while opening your template. Please contact support.", "Error Saving Template" );
                return;
            }
            catch( IOException )
            {
                bool problem = true;
                
                // Each pass asks the user to close the file. Cancel returns without uploading.
                // Another IOException leaves problem set, so the prompt repeats.
                while( problem )
                {
                    if( Renlabex.Controls.Prompt.OkCancel( "Sorry, it appears the template is currently open. Please close the template and press OK to continue.", "Error Saving Template" ) != DialogResult.OK )
                        return;
                
                    try
                    {
                        sf = SerialFile.FromFile( lblTemplate.Text );
                        problem = false;
                    }
                    catch( IOException )
                    {
                    }
            
                }
            }
            
            ServerCommunication.SetDocumentTemplate( cmbCategory.SelectedItem.ToString(), sf );
            // The result is set to OK only after the upload call returns; the Cancel button's own
            // result covers the other exit.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add( this.cmdBrowse );
            this.screenPanel1.Controls.Add( this.cmbCategory );
            this.screenPanel1.Controls.Add( this.lblTemplate );
            this.screenPanel1.Controls.Add( this.label2 );
            this.screenPanel1.Controls.Add( this.label1 );
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.document_new_24_shadow;
            this.screenPanel1.ScreenName = "New Template";
            this.screenPanel1.Size = new System.Drawing.Size( 490, 164 );
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add( this.cmdCancel );
            this.pnlButtonBar.Controls.Add( this.cmdOK );
            this.pnlButtonBar.Location = new System.Drawing.Point( 0, 164 );
            this.pnlButtonBar.Size = new System.Drawing.Size( 490, 50 );
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point( 388, 10 );
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size( 90, 28 );
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point( 293, 10 );
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size( 89, 28 );
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "   &Ok";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler( this.cmdOK_Click );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 23, 62 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 39, 13 );
            this.label1.TabIndex = 0;
            this.label1.Text = "Folder:";
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point( 105, 59 );
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size( 205, 21 );
            this.cmbCategory.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 23, 95 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 73, 13 );
            this.label2.TabIndex = 0;
            this.label2.Text = "Template File:";
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point( 102, 95 );
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size( 251, 50 );
            this.lblTemplate.TabIndex = 0;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Image = global::Renlabex.Omega.Properties.Resources.folder_16_plain;
            this.cmdBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdBrowse.Location = new System.Drawing.Point( 359, 90 );
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size( 96, 23 );
            this.cmdBrowse.TabIndex = 2;
            this.cmdBrowse.Text = "   &Browse";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler( this.cmdBrowse_Click );
            // 
            // frmNewTemplate
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size( 490, 214 );
            this.Name = "frmNewTemplate";
            this.Text = "New Template";
            this.screenPanel1.ResumeLayout( false );
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout( false );
            this.ResumeLayout( false );

        }
    }
}
