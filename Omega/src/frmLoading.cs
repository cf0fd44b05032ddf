using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	/// <summary>
	/// Shown modeless while the client connects to its database and loads its modules.
	/// </summary>
	public class frmLoading : Form
	{
		public frmLoading()
		{
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(300, 60);
			Text = "Omega";
			Label lblLoading = new Label();
			lblLoading.Text = "Connecting to Omega, please wait...";
			lblLoading.TextAlign = ContentAlignment.MiddleCenter;
			lblLoading.Dock = DockStyle.Fill;
			Controls.Add(lblLoading);
		}
	}
}
