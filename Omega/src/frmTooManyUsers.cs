using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	/// <summary>
	/// Shown when the licence's concurrent users are all logged in. OK tries the login again once
	/// the user has closed Omega elsewhere; Cancel stops the start-up.
	/// </summary>
	public class frmTooManyUsers : Form
	{
		public frmTooManyUsers()
		{
			Text = "Too Many Users";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(360, 110);

			Label lblMessage = new Label();
			lblMessage.Text = "All the users your licence allows are already using Omega. Close Omega on another computer, then press Retry, or press Cancel to exit.";
			lblMessage.Location = new Point(12, 12);
			lblMessage.Size = new Size(336, 50);

			Button cmdRetry = new Button();
			cmdRetry.Text = "Retry";
			cmdRetry.DialogResult = DialogResult.OK;
			cmdRetry.Location = new Point(192, 72);
			Button cmdCancel = new Button();
			cmdCancel.Text = "Cancel";
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdCancel.Location = new Point(276, 72);

			Controls.Add(lblMessage);
			Controls.Add(cmdRetry);
			Controls.Add(cmdCancel);
			AcceptButton = cmdRetry;
			CancelButton = cmdCancel;
		}
	}
}
