using System;
using System.Windows.Forms;
using Omega.Tests.OmegaCore;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.OmegaControls
{
	public class PressableMenuItem : LargeMenuItem
	{
		public void Press() { OnClick(EventArgs.Empty); }
	}

	/// <summary>
	/// A menu screen's item launches the screen it names through ModuleManager, over the test
	/// modules' manifests (screen "Test" is TestModule.frmTestScreen).
	/// </summary>
	public class MenuScreenTests : IClassFixture<ManifestFixture>
	{
		[Fact]
		public void LargeMenuItemLaunchesTheScreenItNames()
		{
			Panel applicationPanel = new Panel();
			Managers.ModuleManager.ApplicationPanel = applicationPanel;
			int clicks = 0;
			PressableMenuItem item = new PressableMenuItem();
			item.Click += delegate { clicks++; };

			item.Press();
			Assert.Equal(1, clicks);
			Assert.Empty(applicationPanel.Controls);

			item.ScreenName = "Test";
			item.Press();
			Assert.Equal(2, clicks);
			frmTestScreen screen = (frmTestScreen)Managers.ModuleManager.GetModuleForm("TestModule", "frmTestScreen");
			Assert.Same(screen.pnlScreen, Assert.Single(applicationPanel.Controls));
		}
	}
}
