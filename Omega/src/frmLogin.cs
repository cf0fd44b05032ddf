/*
 * Lays out three labelled rows with Login and Cancel buttons and fills the connection list from
 * the available connections. The caller reads the entered values through properties after the
 * dialog returns. The connection box starts disabled until the caller sets
 * MultipleConnectionsAllowed to true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Omega.Controls.Core.Configuration;

namespace Renlabex.Omega
{
	/// <summary>
	/// Asks for the user code and password. Where the licence allows several connections, the
	/// user also chooses the connection (InstanceName) from the available ones.
	/// </summary>
	public class frmLogin : Form
	{
		private ComboBox cboConnection;
		private TextBox txtUserCode;
		private TextBox txtPassword;
		private bool multipleConnectionsAllowed;

		public frmLogin()
		{
			Text = "Omega Login";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(320, 150);

			cboConnection = new ComboBox();
			cboConnection.DropDownStyle = ComboBoxStyle.DropDownList;
			txtUserCode = new TextBox();
			txtPassword = new TextBox();
			txtPassword.UseSystemPasswordChar = true;
			AddRow("Connection:", cboConnection, 12);
			AddRow("User code:", txtUserCode, 44);
			AddRow("Password:", txtPassword, 76);

			Button cmdOK = new Button();
			cmdOK.Text = "Login";
			cmdOK.DialogResult = DialogResult.OK;
			cmdOK.Location = new Point(152, 112);
			Button cmdCancel = new Button();
			cmdCancel.Text = "Cancel";
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdCancel.Location = new Point(236, 112);
			Controls.Add(cmdOK);
			Controls.Add(cmdCancel);
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;

			foreach (InstanceSettings settings in SettingManager.GetAvailableConnections())
				cboConnection.Items.Add(settings.Name);
			// Setting the property rather than the field disables the combo box as well.
			MultipleConnectionsAllowed = false;
		}

		private void AddRow(string caption, Control input, int top)
		{
			Label label = new Label();
			label.Text = caption;
			// The label is offset three pixels down so its caption sits level with the text of the
			// input beside it.
			label.Location = new Point(12, top + 3);
			label.AutoSize = true;
			input.Location = new Point(100, top);
			input.Width = 208;
			Controls.Add(label);
			Controls.Add(input);
		}

		/// <summary>
		/// Only where several connections are allowed can the user change the connection here.
		/// </summary>
		public bool MultipleConnectionsAllowed
		{
			get { return multipleConnectionsAllowed; }
			set
			{
				multipleConnectionsAllowed = value;
				cboConnection.Enabled = value;
			}
		}

		public string InstanceName
		{
			// This returns an empty string when nothing is selected, for example when no
			// connections are available and InstanceName was never set.
			get { return cboConnection.SelectedItem == null ? "" : cboConnection.SelectedItem.ToString(); }
			set
			{
				// A name not among the available connections is added first so that selecting it
				// works; a name already listed is not added twice.
				if (!cboConnection.Items.Contains(value))
					cboConnection.Items.Add(value);
				cboConnection.SelectedItem = value;
			}
		}

		public string UserCode
		{
			get { return txtUserCode.Text; }
		}

		public string Password
		{
			get { return txtPassword.Text; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// The password is cleared each time the form is shown, so a repeated login asks for it
			// again while keeping the user code, and focus then goes straight to the password.
			txtPassword.Text = "";
			if (txtUserCode.Text == "")
				txtUserCode.Focus();
			else
				txtPassword.Focus();
		}
	}
}
