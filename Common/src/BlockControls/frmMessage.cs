/*
 * Shows one message in a dialog. Setting MessageControl copies the message's sender, time and body
 * into the labels, applies the control's font and colour, and sizes the body label and the form to
 * fit the measured text. Ticking the check box writes the read flag to tblMessage straight away,
 * and OK closes the form. MessageControl must be set before the box is clicked, because the update
 * reads the message ID from it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
	public class frmMessage : OmegaBaseForm
	{

		private System.Windows.Forms.CheckBox chkMarkRead;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button cmdOK;
		private ctlMessage messageControl;
		public ctlMessage MessageControl
		{
			get { return this.messageControl; }
			set
			{
				this.messageControl = value;
                Message message = this.messageControl.Message;
                lblFrom.Text = message.UserCodeFromName;
                lblDate.Text = message.MessageTime.ToString();
                lblMessage.Text = message.MessageBody;
				lblFrom.Font = messageControl.Font;
				lblFrom.ForeColor = messageControl.ForeColor;

				// Measures the body wrapped to the label's width, so the label becomes tall enough
				// for every wrapped line; the check box is then placed 4 pixels below it.
				System.Drawing.SizeF s = base.CreateGraphics().MeasureString(message.MessageBody, messageControl.Font, lblMessage.Width, System.Drawing.StringFormat.GenericDefault);
				lblMessage.Height = (int)s.Height;
				chkMarkRead.Top = lblMessage.Top + lblMessage.Height + 4;

				// Form height is the body's bottom edge plus the OK button's height plus 80. For
				// example, a top of 90, a measured height of 60 and a button height of 28 give 90
				// + 60 + 28 + 80 = 258.
				base.Height = lblMessage.Top + lblMessage.Height + cmdOK.Height + 80;
				
				lblDate.Font = messageControl.Font;
				lblDate.ForeColor = messageControl.ForeColor;
				lblMessage.Font = messageControl.Font;
				lblMessage.ForeColor = messageControl.ForeColor;
				
				Graphics g = base.CreateGraphics();

				SizeF sz = g.MeasureString(message.MessageBody, messageControl.Font, lblMessage.Width, System.Drawing.StringFormat.GenericDefault);  
			}
		}


		
		private System.ComponentModel.Container components = null;

		public frmMessage()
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkMarkRead = new System.Windows.Forms.CheckBox();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblFrom = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.chkMarkRead);
			this.screenPanel1.Controls.Add(this.lblDate);
			this.screenPanel1.Controls.Add(this.lblFrom);
			this.screenPanel1.Controls.Add(this.lblMessage);
			this.screenPanel1.ScreenName = "Message";
			this.screenPanel1.Size = new System.Drawing.Size(395, 230);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdOK);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 230);
			this.pnlButtonBar.Size = new System.Drawing.Size(395, 50);
			// 
			// chkMarkRead
			// 
			this.chkMarkRead.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.chkMarkRead.Location = new System.Drawing.Point(6, 200);
			this.chkMarkRead.Name = "chkMarkRead";
			this.chkMarkRead.Size = new System.Drawing.Size(192, 24);
			this.chkMarkRead.TabIndex = 30;
			this.chkMarkRead.Text = "Mark as read (removes from list)";
			this.chkMarkRead.Click += new System.EventHandler(this.chkMarkRead_CheckedChanged);
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(3, 64);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(272, 23);
			this.lblDate.TabIndex = 29;
			this.lblDate.Text = "Date: ";
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(3, 42);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(272, 23);
			this.lblFrom.TabIndex = 28;
			this.lblFrom.Text = "From: ";
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMessage.Location = new System.Drawing.Point(3, 90);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(372, 107);
			this.lblMessage.TabIndex = 27;
			this.lblMessage.Text = "label1";
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.check));
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(295, 10);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(88, 28);
			this.cmdOK.TabIndex = 26;
			this.cmdOK.Text = "    &OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmMessage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(395, 280);
			this.Name = "frmMessage";
			this.Text = "Message";
			this.screenPanel1.ResumeLayout(false);
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void chkMarkRead_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			
		}

		private void chkMarkRead_CheckedChanged(object sender, System.EventArgs e)
		{
            // Runs on every click and stores whatever Checked state the box now has, so unticking
            // it writes false back. The bool goes through ReturnValueAsString with SqlType.Bool
            // before it is placed in the statement.
            DataManager.Execute("UPDATE tblMessage SET message_read = " + DataManager.ReturnValueAsString(chkMarkRead.Checked, SqlType.Bool) + " WHERE message_id = " + messageControl.Message.MessageID);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


	}
}
