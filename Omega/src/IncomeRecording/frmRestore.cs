/*
 * Lets the user pick a backup file, asks for confirmation, then hands the file to the server and
 * reports the outcome. The dialog ends with OK only after the server reports that the restore
 * succeeded. A missing file, a refused confirmation or a failed restore leaves it open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.IncomeRecording
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Tools > Restore: replaces the database with a backup file (a .zip made by Backup, or a .bak).
	/// OK means the data changed and Omega must restart.
	/// </summary>
	public class frmRestore : Form
	{
		private TextBox txtFile;

		public frmRestore()
		{
			Text = "Restore";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 110);

			Label lblWarning = new Label();
			lblWarning.Text = "Restoring a backup replaces all the data now in Omega.";
			lblWarning.Location = new Point(12, 10);
			lblWarning.AutoSize = true;
			txtFile = new TextBox();
			txtFile.Location = new Point(12, 36);
			txtFile.Width = 318;
			Button cmdBrowse = new Button();
			cmdBrowse.Text = "Browse...";
			cmdBrowse.Location = new Point(336, 34);
			cmdBrowse.Click += new EventHandler(cmdBrowse_Click);

			Button cmdRestore = new Button();
			cmdRestore.Text = "Restore";
			cmdRestore.Location = new Point(252, 74);
			// The Restore button has no DialogResult of its own, so clicking it never closes the
			// form by itself; only the assignment at the end of cmdRestore_Click does.
			cmdRestore.Click += new EventHandler(cmdRestore_Click);
			Button cmdCancel = new Button();
			cmdCancel.Text = "Cancel";
			// The Cancel button's DialogResult, together with CancelButton, makes both the button
			// and Escape close the dialog as Cancel without running the restore.
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdCancel.Location = new Point(336, 74);

			Controls.AddRange(new Control[] { lblWarning, txtFile, cmdBrowse, cmdRestore, cmdCancel });
			CancelButton = cmdCancel;
		}

		private void cmdBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Omega Backup (*.zip;*.bak)|*.zip;*.bak";
			if (dialog.ShowDialog() == DialogResult.OK)
				txtFile.Text = dialog.FileName;
		}

		private void cmdRestore_Click(object sender, EventArgs e)
		{
			// File.Exists is false for an empty or blank path, so an untouched text box also stops
			// here.
			if (!System.IO.File.Exists(txtFile.Text))
			{
				Prompt.Alert("Please choose the backup file to restore.", "Restore");
				return;
			}
			if (Prompt.YesNo("All the data now in Omega will be replaced by this backup. Continue?", "Restore") != DialogResult.Yes)
				return;
			Cursor = Cursors.WaitCursor;
			bool restored;
			// The finally block resets the cursor even if reading the file or the server call
			// throws; the exception still propagates and the dialog stays as it was.
			try
			{
				restored = ServerCommunication.RestoreDatabaseBackup(SerialFile.FromFile(txtFile.Text));
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			// On a false result the dialog stays open with the server's BackupErrors text
			// appended, so the user can choose another file.
			if (!restored)
			{
				Prompt.Error("Sorry, the backup could not be restored. " + ServerCommunication.BackupErrors, "Restore");
				return;
			}
			Prompt.Information("The backup was restored. Omega will now restart.", "Restore");
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			DialogResult = DialogResult.OK;
		}
	}
}
