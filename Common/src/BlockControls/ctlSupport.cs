using System;
using System.IO;
using System.Windows.Forms;

namespace Renlabex.Omega.BlockControls
{
	/// <summary>
	/// Support block: links to online support, the manual and the support client, as on the Help
	/// menu.
	/// </summary>
	public class ctlSupport : Renlabex.Omega.Controls.BlockControl
	{
		public ctlSupport()
		{
			Icon = Renlabex.Omega.Properties.Resources.lifebelt_shadow_24;
			Name = "ctlSupport";
			Size = new System.Drawing.Size(224, 130);
			Title = "Support";
			string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
			AddLink("Online Support", 40, "http://support.example/", "The support site could not be opened.");
			AddLink("Omega Manual", 64, Path.Combine(Path.Combine(Path.Combine(exeDir, ".."), "Help"), "Church.chm"), "The manual could not be found. Please contact RENLABEX Support");
			AddLink("Support Client", 88, Path.Combine(exeDir, "renlabex_support.exe"), "The support client could not be found, or could not start. Please contact Renlabex Technologies for further advice.");
		}

		/// <summary>
		/// Adds a link that starts the target, showing the error text when it can't be started.
		/// </summary>
		private void AddLink(string text, int top, string target, string error)
		{
			LinkLabel link = new LinkLabel();
			link.Text = text;
			link.SetBounds(14, top, 190, 20);
			link.LinkClicked += delegate
			{
				try
				{
					System.Diagnostics.Process.Start(target);
				}
				catch (Exception)
				{
					MessageBox.Show(error, "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			};
			Controls.Add(link);
		}
	}
}
