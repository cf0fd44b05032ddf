/*
 * Asks for a folder name and creates a document template category with that name on the server.
 * The text box's Validating handler rejects any name that Path.GetFullPath cannot resolve and
 * lists the invalid path characters. OK sends the text to ServerCommunication and closes the form
 * with an OK result. Cancel closes it with a Cancel result through its DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlabex.Controls;

namespace Renlabex.Omega.Reports
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmNewTemplateFolder.
	/// </summary>
	public class frmNewTemplateFolder : Renlabex.Omega.Controls.OmegaBaseForm
	{
		private System.Windows.Forms.TextBox txtCategoryName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmNewTemplateFolder()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.label1 = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.txtCategoryName = new System.Windows.Forms.TextBox();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.txtCategoryName);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Icon = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.folder_new_24_shadow));
			this.screenPanel1.ScreenName = "New Template Folder";
			this.screenPanel1.Size = new System.Drawing.Size(377, 110);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Controls.Add(this.cmdOK);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 110);
			this.pnlButtonBar.Size = new System.Drawing.Size(377, 50);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(33, 67);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Folder Name";
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.check));
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(180, 10);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(89, 28);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "   &Ok";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.delete));
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(275, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(90, 28);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "    &Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// txtCategoryName
			// 
			this.txtCategoryName.Location = new System.Drawing.Point(106, 64);
			this.txtCategoryName.Name = "txtCategoryName";
			this.txtCategoryName.Size = new System.Drawing.Size(215, 20);
			this.txtCategoryName.TabIndex = 1;
			this.txtCategoryName.Validating += new System.ComponentModel.CancelEventHandler(this.txtCategoryName_Validating);
			// 
			// frmNewTemplateFolder
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(377, 160);
			this.Name = "frmNewTemplateFolder";
			this.Text = "New Template Folder";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			ServerCommunication.CreateDocumentTemplateCategory (txtCategoryName.Text);

			// DialogResult is set only after the create call returns, so the caller sees OK only
			// if that call did not throw.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void txtCategoryName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try 
			{
				// Used only as a check: the result is discarded, and any exception marks the name
				// as invalid.
				System.IO.Path.GetFullPath (txtCategoryName.Text);
			}
			catch (Exception)
			{
				char[] chars = System.IO.Path.GetInvalidPathChars();
				string val = "";
				// Each invalid character is added after a space, which gives a space-separated
				// list for the message.
				foreach (char c in chars)
					val += " " + c;

				Prompt.Error ("Sorry, this is not a valid folder name. The following characters are not allowed: \r\n\r\n" + val, 
					"Invalid Folder");

				// Cancelling keeps focus in the text box until the name is changed.
				e.Cancel = true;

			}
		}
	}
}
