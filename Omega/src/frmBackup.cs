/*
 * Asks the server for a backup and writes it to a path the user can edit or browse for. The path
 * defaults to a dated .zip in the user's documents folder. The dialog ends with OK only once the
 * file has been written; a failed backup leaves it open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Tools > Backup: the server makes a zipped backup of the database, which is saved where the
	/// user chooses.
	/// </summary>
	public class frmBackup : Form
	{
		private TextBox txtFile;

		public frmBackup()
		{
			Text = "Backup";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 90);

			Label lblFile = new Label();
			lblFile.Text = "Save the backup to:";
			lblFile.Location = new Point(12, 15);
			lblFile.AutoSize = true;
			txtFile = new TextBox();
			txtFile.Location = new Point(130, 12);
			txtFile.Width = 200;
			// The yyyyMMdd format gives eight digits with no separators, so backups made on
			// different days get different default names.
			txtFile.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Omega" + DateTime.Now.ToString("yyyyMMdd") + ".zip");
			Button cmdBrowse = new Button();
			cmdBrowse.Text = "Browse...";
			cmdBrowse.Location = new Point(336, 10);
			cmdBrowse.Click += new EventHandler(cmdBrowse_Click);

			Button cmdBackup = new Button();
			cmdBackup.Text = "Backup";
			cmdBackup.Location = new Point(252, 52);
			cmdBackup.Click += new EventHandler(cmdBackup_Click);
			Button cmdCancel = new Button();
			cmdCancel.Text = "Cancel";
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdCancel.Location = new Point(336, 52);

			Controls.AddRange(new Control[] { lblFile, txtFile, cmdBrowse, cmdBackup, cmdCancel });
			// With Backup as the AcceptButton, pressing Enter in the path box runs the backup.
			AcceptButton = cmdBackup;
			CancelButton = cmdCancel;
		}

		private void cmdBrowse_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "Omega Backup (*.zip)|*.zip";
			// The save dialog starts from the current text, so it opens on the folder and name
			// already shown.
			dialog.FileName = txtFile.Text;
			if (dialog.ShowDialog() == DialogResult.OK)
				txtFile.Text = dialog.FileName;
		}

		private void cmdBackup_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				SerialFile backup = ServerCommunication.ReturnDatabaseBackup();
				// A null backup reports BackupErrors and returns from inside the try; the finally
				// block still resets the cursor, and the dialog stays open.
				if (backup == null)
				{
					Prompt.Error("Sorry, the backup could not be made. " + ServerCommunication.BackupErrors, "Backup");
					return;
				}
				// If writing the file throws, the cursor is reset and the exception propagates, so
				// neither the success message nor OK is reached.
				backup.WriteFile(txtFile.Text);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			Prompt.Information("The backup was saved to " + txtFile.Text + ".", "Backup");
			DialogResult = DialogResult.OK;
		}
	}
}
