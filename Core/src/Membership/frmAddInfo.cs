/*
 * A dialog for entering a person's mobile number, email address, employment status, marital status
 * and a non-member flag. The constructor fills both status drop-downs from lookup tables before
 * the caller touches any property. The status properties read and set the hidden status_id value,
 * while the text properties map straight to their text boxes. Save and Cancel are the form's
 * Accept and Cancel buttons and return OK or Cancel, so a caller reads the properties after
 * ShowDialog returns OK. Nothing is written to the database by this form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Properties;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Membership
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmAddInfo.
	/// </summary>
	public class frmAddInfo : Renlabex.Omega.Controls.OmegaBaseForm
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkNonMember;
		private System.Windows.Forms.ComboBox marital_status;
		private System.Windows.Forms.ComboBox employment_status;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TextBox record_email;
		private System.Windows.Forms.TextBox person_phone_mobile;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.ComponentModel.IContainer components = null;

		public frmAddInfo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Load Data
			DataTable ThisData;
			// Both lookups are loaded here and not in InitializeComponent, so the combo boxes have
			// items before any setter tries to select one.
			ThisData = DataManager.Query("SELECT * FROM tblMaritalStatuses");
			this.marital_status.DataSource = ThisData;
			this.marital_status.DisplayMember = "status_description";
			// With ValueMember set, SelectedValue yields the status_id column, which is what the
			// status properties exchange.
			this.marital_status.ValueMember = "status_id";

			//Load Data
			ThisData = DataManager.Query("SELECT * FROM tblEmploymentStatuses");
			this.employment_status.DataSource = ThisData;
			this.employment_status.DisplayMember = "status_description";
			this.employment_status.ValueMember = "status_id";
		}

		// ====================================================================
		// Configurable Properties
		// ====================================================================

		// Marital Status
		public string MaritalStatus
		{
			// Needs a selected item: if the lookup table returned no rows, SelectedValue is null
			// and ToString throws a NullReferenceException.
			get{return this.marital_status.SelectedValue.ToString();}
			// The value passed in is a status_id, matching what the getter returns.
			set{Renlabex.Controls.Toolkit.SelectItemInCombo(this.marital_status, value);}
		}

		// Mobile Number
		public string MobileNumber
		{
			get{return this.person_phone_mobile.Text.ToString();}
			set{person_phone_mobile.Text = value;}
		}

		// Email Address
		public string EmailAddress
		{
			get{return this.record_email.Text.ToString();}
			set{record_email.Text = value;}
		}

		// Employment Status
		public string EmploymentStatus
		{
			get{return this.employment_status.SelectedValue.ToString();}
			set{Renlabex.Controls.Toolkit.SelectItemInCombo(this.employment_status, value);}
		}

		// Is Non Member?
		public bool NonMember
		{
			get{return this.chkNonMember.Checked;}
			set{this.chkNonMember.Checked = value;}
		}

		// ====================================================================
		// Clean Up
		// ====================================================================

		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; the base form then disposes its own
			// controls.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		// ====================================================================
		// Designer
		// ====================================================================

		private void InitializeComponent()
		{
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdSave = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.employment_status = new System.Windows.Forms.ComboBox();
			this.marital_status = new System.Windows.Forms.ComboBox();
			this.chkNonMember = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.person_phone_mobile = new System.Windows.Forms.TextBox();
			this.record_email = new System.Windows.Forms.TextBox();
			screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.record_email);
			this.screenPanel1.Controls.Add(this.person_phone_mobile);
			this.screenPanel1.Controls.Add(this.label6);
			this.screenPanel1.Controls.Add(this.label5);
			this.screenPanel1.Controls.Add(this.label4);
			this.screenPanel1.Controls.Add(this.label3);
			this.screenPanel1.Controls.Add(this.label2);
			this.screenPanel1.Controls.Add(this.chkNonMember);
			this.screenPanel1.Controls.Add(this.marital_status);
			this.screenPanel1.Controls.Add(this.employment_status);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.ScreenName = "Additional Info";
			this.screenPanel1.Size = new System.Drawing.Size(405, 237);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdSave);
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 237);
			this.pnlButtonBar.Size = new System.Drawing.Size(405, 50);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.delete));
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(305, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 28);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "   &Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdSave.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.check));
			this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSave.Location = new System.Drawing.Point(211, 10);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(88, 28);
			this.cmdSave.TabIndex = 3;
			this.cmdSave.Text = "   &Save";
			this.cmdSave.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(281, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Use this form to enter additional information on this person.";
			// 
			// employment_status
			// 
			this.employment_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.employment_status.FormattingEnabled = true;
			this.employment_status.Location = new System.Drawing.Point(118, 138);
			this.employment_status.Name = "employment_status";
			this.employment_status.Size = new System.Drawing.Size(121, 21);
			this.employment_status.TabIndex = 1;
			// 
			// marital_status
			// 
			this.marital_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.marital_status.FormattingEnabled = true;
			this.marital_status.Location = new System.Drawing.Point(118, 167);
			this.marital_status.Name = "marital_status";
			this.marital_status.Size = new System.Drawing.Size(121, 21);
			this.marital_status.TabIndex = 2;
			// 
			// chkNonMember
			// 
			this.chkNonMember.AutoSize = true;
			this.chkNonMember.Location = new System.Drawing.Point(18, 202);
			this.chkNonMember.Name = "chkNonMember";
			this.chkNonMember.Size = new System.Drawing.Size(161, 17);
			this.chkNonMember.TabIndex = 3;
			this.chkNonMember.Text = "This person is a non member";
			this.chkNonMember.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 140);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Employment Status";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 170);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(71, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Marital Status";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(245, 165);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(154, 40);
			this.label4.TabIndex = 6;
			this.label4.Text = "Don\'t forget - if you have chosen a marriage family template, the marital statuses" +
				" will be set up for you!";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(15, 79);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(78, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = "Mobile Number";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(15, 109);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(73, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = "Email Address";
			// 
			// person_phone_mobile
			// 
			this.person_phone_mobile.Location = new System.Drawing.Point(118, 76);
			this.person_phone_mobile.Name = "person_phone_mobile";
			this.person_phone_mobile.Size = new System.Drawing.Size(121, 20);
			this.person_phone_mobile.TabIndex = 9;
			// 
			// record_email
			// 
			this.record_email.Location = new System.Drawing.Point(118, 106);
			this.record_email.Name = "record_email";
			this.record_email.Size = new System.Drawing.Size(121, 20);
			this.record_email.TabIndex = 10;
			// 
			// frmAddInfo
			// 
			this.AcceptButton = this.cmdSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(405, 287);
			this.Name = "frmAddInfo";
			this.Text = "Additional Info";
			screenPanel1.ResumeLayout(false);
			screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
