/*
 * Builds a fixed dialog that lists the executing assembly's version first, then one "name version"
 * line for each loaded module assembly.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	/// <summary>
	/// Help > About: the version of Omega and of each module loaded.
	/// </summary>
	public class frmAbout : Form
	{
		public frmAbout()
		{
			Text = "About Omega";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 220);

			ListBox lstVersions = new ListBox();
			lstVersions.Dock = DockStyle.Fill;
			lstVersions.Items.Add("Omega " + Assembly.GetExecutingAssembly().GetName().Version);
			// Null entries in ModuleAssemblies are skipped, so a module without a loaded assembly
			// gets no line.
			foreach (Assembly moduleAssembly in ModuleManager.ModuleAssemblies.Values)
				if (moduleAssembly != null)
					lstVersions.Items.Add(moduleAssembly.GetName().Name + " " + moduleAssembly.GetName().Version);

			Button cmdOK = new Button();
			cmdOK.Text = "OK";
			cmdOK.DialogResult = DialogResult.OK;
			cmdOK.Dock = DockStyle.Bottom;
			// The Fill list is added before the bottom-docked button so the button takes its strip
			// first and the list fills what remains.
			Controls.Add(lstVersions);
			Controls.Add(cmdOK);
			AcceptButton = cmdOK;
		}
	}
}
