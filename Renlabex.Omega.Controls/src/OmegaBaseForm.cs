using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// Base of the module screens and dialogs: a ScreenPanel (icon and screen name over the
	/// screen's controls) filling the form above a button bar docked at the bottom. Subclass
	/// designers fill screenPanel1 and pnlButtonBar.
	/// </summary>
	public class OmegaBaseForm : Form
	{
		protected ScreenPanel screenPanel1;
		protected Panel pnlButtonBar;

		public OmegaBaseForm()
		{
			this.screenPanel1 = new ScreenPanel();
			this.pnlButtonBar = new Panel();
			this.SuspendLayout();
			this.screenPanel1.Dock = DockStyle.Fill;
			this.screenPanel1.Name = "screenPanel1";
			this.screenPanel1.Size = new Size(400, 250);
			this.pnlButtonBar.Dock = DockStyle.Bottom;
			this.pnlButtonBar.Name = "pnlButtonBar";
			this.pnlButtonBar.Location = new Point(0, 250);
			this.pnlButtonBar.Size = new Size(400, 50);
			this.ClientSize = new Size(400, 300);
			// The bar is added last so that it docks first and the screen panel fills what is left.
			this.Controls.Add(this.screenPanel1);
			this.Controls.Add(this.pnlButtonBar);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// False until the program is connected to its settings and database (e.g. in a designer),
		/// so controls skip their database loads.
		/// </summary>
		public static bool Connected
		{
			get { return Renlabex.Omega.Core.Managers.Connected; }
		}
	}
}
