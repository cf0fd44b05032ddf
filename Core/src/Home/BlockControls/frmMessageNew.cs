/*
 * Dialog for composing a message to a user. The constructor binds the type combo to allowed
 * message types and the recipient combo to all users, each ordered by name. OK writes one new
 * tblMessage row through the relationship manager. OK leaves the dialog open when either combo has
 * no selection, while Cancel and a completed save close it.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Home.BlockControls
{
	public class frmMessageNew : Renlabex.Omega.Controls.OmegaBaseForm
	{
		private System.Windows.Forms.TextBox message_body;
		private System.Windows.Forms.ComboBox user_code;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox message_type;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		private System.ComponentModel.Container components = null;

		public frmMessageNew()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Add Users to combos
			//
			
			DataTable tab = Managers.DataManager.Query("SELECT message_type, message_type_name FROM tblMessageType WHERE message_allowed = 1 ORDER BY message_type_name");
			// Display and value members are set before binding, so SelectedValue gives
			// message_type as soon as the table is attached.
			this.message_type.DisplayMember = "message_type_name";
			this.message_type.ValueMember = "message_type";
			this.message_type.DataSource = tab;

			// Lists every user, and user_code is the value saved as the recipient.
			DataTable ref_table = Managers.DataManager.Query("SELECT user_code, user_name FROM tblUser ORDER BY user_name");
			this.user_code.DisplayMember = "user_name";
			this.user_code.ValueMember = "user_code";
			this.user_code.DataSource = ref_table;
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
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdOK = new System.Windows.Forms.Button();
            this.message_body = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.user_code = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.message_type = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.message_body);
            this.screenPanel1.Controls.Add(this.user_code);
            this.screenPanel1.Controls.Add(this.label4);
            this.screenPanel1.Controls.Add(this.message_type);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.ScreenName = "New Message";
            this.screenPanel1.Size = new System.Drawing.Size(243, 237);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 237);
            this.pnlButtonBar.Size = new System.Drawing.Size(243, 50);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(49, 14);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 28);
            this.cmdOK.TabIndex = 24;
            this.cmdOK.Text = "    OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // message_body
            // 
            this.message_body.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.message_body.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.message_body.Location = new System.Drawing.Point(15, 128);
            this.message_body.Multiline = true;
            this.message_body.Name = "message_body";
            this.message_body.Size = new System.Drawing.Size(216, 101);
            this.message_body.TabIndex = 23;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(143, 14);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 25;
            this.cmdCancel.Text = "    Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // user_code
            // 
            this.user_code.Location = new System.Drawing.Point(15, 99);
            this.user_code.Name = "user_code";
            this.user_code.Size = new System.Drawing.Size(216, 21);
            this.user_code.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(15, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 16);
            this.label4.TabIndex = 26;
            this.label4.Text = "Who is the message for:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // message_type
            // 
            this.message_type.Location = new System.Drawing.Point(15, 58);
            this.message_type.Name = "message_type";
            this.message_type.Size = new System.Drawing.Size(216, 21);
            this.message_type.TabIndex = 21;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 16);
            this.label2.TabIndex = 27;
            this.label2.Text = "Type:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMessageNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(243, 287);
            this.Name = "frmMessageNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Message";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Add message to database
			Renlabex.Omega.Core.Table message = (Renlabex.Omega.Core.Table)Managers.RelationshipManager.Tables["tblMessage"];
			// cmdOK carries DialogResult.OK, which would close the form, so setting None here
			// keeps it open when a type or recipient is missing, such as when a query returned no
			// rows.
			if (this.message_type.SelectedValue == null || this.user_code.SelectedValue == null)
			{
				this.DialogResult = DialogResult.None;
				return;
			}
			// NewRecord makes CurrentRow the new row, so the assignments below go to it and not to
			// a record that was current before.
			message.NewRecord();
			message.CurrentRow["message_type"] = this.message_type.SelectedValue.ToString();
			message.CurrentRow["user_code"] = this.user_code.SelectedValue.ToString();
			message.CurrentRow["message_body"] = this.message_body.Text;
			// The sender is the logged-in user and the time comes from the local clock at the
			// moment of the click.
			message.CurrentRow["user_code_from"] = Managers.CurrentUser.Code;
			message.CurrentRow["message_time"] = DateTime.Now;
            
            // Save runs before Close, so if Save throws, the exception leaves the handler and the
            // form stays open.
            message.Save();
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e) {
			this.Close();
		}
	}
}
