using System;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Common Tasks block: a link for each module button of the installed modules, which launches
	/// the screen that button opens.
	/// </summary>
	public class ctlCommonTasks : Renlabex.Omega.Controls.BlockControl
	{
		public ctlCommonTasks()
		{
			Name = "ctlCommonTasks";
			Size = new System.Drawing.Size(224, 196);
			Title = "Common Tasks";
			if (!Connected)
				return;
			int top = 40;
			foreach (XmlNode button in ModuleInventory.Node.ReturnNodeByType("ModuleButtons").Nodes)
			{
				string screen = button.Properties["Screen"].ToString();
				LinkLabel link = new LinkLabel();
				link.Text = button.Properties.ContainsKey("Text") ? button.Properties["Text"].ToString() : button.Name;
				link.SetBounds(14, top, 190, 20);
				link.LinkClicked += delegate { ModuleManager.LaunchScreen(screen); };
				Controls.Add(link);
				top += 24;
			}
		}
	}
}
