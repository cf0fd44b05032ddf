/*
 * Once shown, the dialog runs the server's remote update on a background thread and polls the
 * server every half second for its current action and percentage. It closes itself when the thread
 * ends. The failure field is set only by the thread and read by the timer only after the thread
 * has ended.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Renlabex.Omega.Core.General;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Asks the server to download and apply an update, showing its progress until it ends.
	/// </summary>
	public class frmDownloadProgress : Form
	{
		private string updateId;
		private ProgressBar progress;
		private Label lblAction;
		private System.Windows.Forms.Timer timer;
		private Thread worker;
		private Exception failure;

		public frmDownloadProgress(string updateId)
		{
			this.updateId = updateId;
			Text = "Downloading update " + updateId;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			// Without a control box the user cannot close the dialog mid-update; only timer_Tick
			// closes it.
			ControlBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 70);
			lblAction = new Label();
			lblAction.Location = new Point(12, 10);
			lblAction.Size = new Size(336, 20);
			progress = new ProgressBar();
			progress.Location = new Point(12, 36);
			progress.Size = new Size(336, 20);
			Controls.Add(lblAction);
			Controls.Add(progress);
			timer = new System.Windows.Forms.Timer();
			timer.Interval = 500;
			timer.Tick += new EventHandler(timer_Tick);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			worker = new Thread(delegate()
			{
				try { ServerCommunication.RemoteUpdate(updateId); }
				catch (Exception ex) { failure = ex; }
			});
			// A background thread does not keep the process alive if the application exits while
			// the update runs.
			worker.IsBackground = true;
			worker.Start();
			timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			RemoteUpdateStatus status = ServerCommunication.QueryRemoteUpdateStatus();
			lblAction.Text = status.currentAction;
			// ProgressBar.Value throws outside its 0–100 default range, so the value is clamped;
			// for example 120 shows as 100 and -5 as 0.
			progress.Value = Math.Max(0, Math.Min(100, status.percentComplete));
			// Status is queried before this check, so the last state is shown on the tick that
			// detects the thread has ended.
			if (worker.IsAlive)
				return;
			timer.Stop();
			if (failure != null)
				MessageBox.Show(failure.Message, "Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			Close();
		}
	}
}
