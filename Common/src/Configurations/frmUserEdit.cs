/*
 * Creates or edits one row of tblUser through a form with log-on fields and a permission template
 * drop-down. The parameterless constructor starts a new record, and the userId constructor loads
 * an existing user and shows the password hint. Save checks the fields, gathers the control values
 * into tblUser, hashes any entered password and writes the row, then keeps the new user_id in
 * userId. Save and Advanced both call Save, and once userId is set, later saves re-query that row
 * instead of adding another. Cancel deletes a row that a new-user session has already written, for
 * example through Advanced.
 */
namespace Renlabex.Omega.Configurations
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	using System.Security.Cryptography;


	using Renlabex.Omega.Core;
	using Renlabex.Omega.Controls;

	public class frmUserEdit : OmegaBaseForm
	{
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txt_user_password;
        private System.Windows.Forms.TextBox user_name;
        private System.Windows.Forms.TextBox user_code;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private System.Windows.Forms.Label label6;
        private Renlabex.Omega.Controls.SecureButton cmdAdvanced;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox group_id;
        private Renlabex.Omega.Controls.SecureButton cmdSave;
        private System.Windows.Forms.Button cmdCancel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Save clears this only when userId was already set on entry, so after the first save of a
        /// new user it stays true and Cancel still treats the row as new.
        /// </summary>
        private bool newRecord = true;
        private Table tblUser;
        /// <summary>
        /// Empty until a row exists. Save fills it from the saved row, and later saves, Cancel and
        /// frmPermissions use it as the row key.
        /// </summary>
        private string userId = "";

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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserEdit));
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new Renlabex.Omega.Controls.SecureButton();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.cmdAdvanced = new Renlabex.Omega.Controls.SecureButton();
            this.label7 = new System.Windows.Forms.Label();
            this.group_id = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txt_user_password = new System.Windows.Forms.TextBox();
            this.user_name = new System.Windows.Forms.TextBox();
            this.user_code = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.groupBoxArea2);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.user1_lock_24_shadow;
            this.screenPanel1.ScreenName = "User Settings";
            this.screenPanel1.Size = new System.Drawing.Size(506, 246);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdSave);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 246);
            this.pnlButtonBar.Size = new System.Drawing.Size(506, 50);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Use this form to enter the user\'s details.";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(384, 9);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(110, 29);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(269, 9);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.SecurityFunction = "Administration\\Users";
            this.cmdSave.Size = new System.Drawing.Size(109, 29);
            this.cmdSave.TabIndex = 6;
            this.cmdSave.Text = "&Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.cmdAdvanced);
            this.groupBoxArea2.Controls.Add(this.label7);
            this.groupBoxArea2.Controls.Add(this.group_id);
            this.groupBoxArea2.Controls.Add(this.label6);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(261, 74);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(229, 154);
            this.groupBoxArea2.TabIndex = 2;
            this.groupBoxArea2.Title = "Permission Settings";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdAdvanced
            // 
            this.cmdAdvanced.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdAdvanced.Image = global::Renlabex.Omega.Properties.Resources.lock_ok;
            this.cmdAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAdvanced.Location = new System.Drawing.Point(96, 110);
            this.cmdAdvanced.Name = "cmdAdvanced";
            this.cmdAdvanced.SecurityFunction = "Administration\\Permissions";
            this.cmdAdvanced.Size = new System.Drawing.Size(121, 32);
            this.cmdAdvanced.TabIndex = 5;
            this.cmdAdvanced.Text = "&Advanced...";
            this.cmdAdvanced.UseVisualStyleBackColor = true;
            this.cmdAdvanced.Click += new System.EventHandler(this.cmdAdvanced_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(223, 62);
            this.label7.TabIndex = 3;
            this.label7.Text = "To take complete control over what this user can and cannot do, click on the Adva" +
                "nced button to edit individual permission settings.";
            // 
            // group_id
            // 
            this.group_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.group_id.FormattingEnabled = true;
            this.group_id.Location = new System.Drawing.Point(96, 24);
            this.group_id.Name = "group_id";
            this.group_id.Size = new System.Drawing.Size(121, 21);
            this.group_id.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Template";
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.lblPassword);
            this.groupBoxArea1.Controls.Add(this.txt_user_password);
            this.groupBoxArea1.Controls.Add(this.user_name);
            this.groupBoxArea1.Controls.Add(this.user_code);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(11, 74);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(238, 155);
            this.groupBoxArea1.TabIndex = 1;
            this.groupBoxArea1.Title = "Log on details";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lblPassword
            // 
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(91, 106);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(131, 29);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "(leave blank to preserve current password)";
            this.lblPassword.Visible = false;
            // 
            // txt_user_password
            // 
            this.txt_user_password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_user_password.Location = new System.Drawing.Point(94, 83);
            this.txt_user_password.Name = "txt_user_password";
            this.txt_user_password.Size = new System.Drawing.Size(128, 20);
            this.txt_user_password.TabIndex = 3;
            // 
            // user_name
            // 
            this.user_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.user_name.Location = new System.Drawing.Point(94, 55);
            this.user_name.Name = "user_name";
            this.user_name.Size = new System.Drawing.Size(128, 20);
            this.user_name.TabIndex = 2;
            // 
            // user_code
            // 
            this.user_code.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.user_code.Location = new System.Drawing.Point(94, 27);
            this.user_code.Name = "user_code";
            this.user_code.Size = new System.Drawing.Size(128, 20);
            this.user_code.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Password";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Real Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Username";
            // 
            // frmUserEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(506, 296);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserEdit";
            this.Text = "User Settings";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
		public frmUserEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			tblUser = Managers.RelationshipManager.Tables["tblUser"];
			tblUser.NewRecord();
			// When not connected, the constructor returns before LoadTemplates, so the template
			// list stays unbound.
			if(!Managers.Connected)
				return;
			LoadTemplates();
			newRecord = true;
		}
		public frmUserEdit(string userId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.userId = userId;
			LoadTemplates();
			LoadUser();
		}
		
		private void LoadTemplates()
		{
			DataTable dtTemplates = Managers.DataManager.Query("SELECT group_id, group_name FROM tblUserGroup ORDER BY group_name");
			group_id.DisplayMember = "group_name";
			group_id.ValueMember = "group_id";
			group_id.DataSource = Service.ReturnBlankRowDataTable(dtTemplates);
		}

		private void LoadUser()
		{
			newRecord = false;
			lblPassword.Visible = true;
			System.Diagnostics.Debug.Assert(userId != "", "userId must not be blank");
			tblUser = Managers.RelationshipManager.Tables["tblUser"];
			// The password box is cleared after the controls are filled, so an empty box on save
			// means the stored password is kept.
			tblUser.Query("user_id = " + userId);
			tblUser.PopulateControlData(groupBoxArea1);
			tblUser.PopulateControlData(groupBoxArea2);
			txt_user_password.Text = "";
		}

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			bool f = Save();
			if(!f)
				return;
			if(!newRecord)
			{
				// This runs only for a user that existed before Save was entered; a new user's row
				// already has user_active set by Save.
				Managers.DataManager.Execute("UPDATE tblUser SET user_active = 1 WHERE user_id = " + userId);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private bool Save()
		{
			if(user_code.Text.Trim().Length == 0)
			{
				MessageBox.Show("You must enter a username!", "New User", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if(user_name.Text.Trim().Length == 0)
			{
				MessageBox.Show("You must enter a real name!", "New User", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if((newRecord) && (txt_user_password.Text.Trim().Length == 0))
			{
				MessageBox.Show("You must enter a password!", "New User", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}

			// Re-querying makes CurrentRow the stored row, so tblUser.Save updates it and the
			// rename check compares against the saved username.
			if(userId != "")
			{
				newRecord = false;
				tblUser.Query("user_id = " + userId);
			}

			if(newRecord)
			{
				// The duplicate check runs only for new users. Quotes are doubled, so the username
				// O'Neil is sent as 'O''Neil'.
				String strExist = Managers.DataManager.ReturnValue("SELECT COUNT(*) FROM tblUser WHERE user_code = '" + user_code.Text.Trim().Replace("'", "''") + "'").ToString();
				if(strExist != "0")
				{
					MessageBox.Show("Sorry there already is a username with this value!", "New User", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
			}

			// The lowercased username is part of the hash input, so renaming without a new
			// password would leave a hash built from the old name. The comparison ignores case, so
			// Admin to admin is allowed.
			if((!newRecord) && (txt_user_password.Text.Trim().Length == 0) && (tblUser.CurrentRow["user_code"].ToString().ToLower() != user_code.Text.ToLower()))
			{
				MessageBox.Show("You must enter a password when changing the username!", "New User", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}

			tblUser.GatherControlData(groupBoxArea1);
			tblUser.GatherControlData(groupBoxArea2);

			// A password made only of spaces counts as blank and keeps the old value. Otherwise
			// the untrimmed text is hashed: user Admin with password pw derives from the prefix
			// plus "admin" plus "pw", with a random 16-byte salt.
			if(txt_user_password.Text.Trim().Length > 0)
			{
				string p1 = user_code.Text.ToLower();
				string p2 = txt_user_password.Text;
				// Compute Hash, with a salt of its own, kept as iterations:salt:hash (SecurityManager.TestLogin reads it)
				string password = "Omega.NET" + p1 + p2;
				System.Security.Cryptography.Rfc2898DeriveBytes h = new System.Security.Cryptography.Rfc2898DeriveBytes(password, 16, 100000, System.Security.Cryptography.HashAlgorithmName.SHA256);
				byte[] hash = h.GetBytes(32);
				string sash = h.IterationCount + ":" + System.Convert.ToBase64String(h.Salt) + ":" + System.Convert.ToBase64String(hash);
				tblUser.CurrentRow["user_password"] = sash;
			}
			tblUser.CurrentRow["user_active"] = 1;

			tblUser.Save();
			if(userId == "")
			{
				// The id is read back from CurrentRow after tblUser.Save, so every later Save
				// re-queries this row.
				userId = tblUser.CurrentRow["user_id"].ToString();
			}
			return true;
		}

		private void cmdAdvanced_Click(object sender, System.EventArgs e)
		{
			// Saving first gives frmPermissions the id of a row that already exists.
			if(!Save())
				return;
			frmPermissions frmForm = new frmPermissions(userId,true);
			frmForm.ShowDialog();		
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Deletes the row only if it was added in this session, meaning the form was opened
			// for a new user and saved at least once.
			if((newRecord)&&(userId != ""))
				Managers.DataManager.Execute("DELETE FROM tblUser WHERE user_id = " + userId);
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
