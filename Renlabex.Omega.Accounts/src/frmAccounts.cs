using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Accounts
{
	/// <summary>
	/// The screen of module OmegaAccounts (screen "Accounts" in OmegaAccounts.xml): its pnlScreen,
	/// which ModuleManager places in the main window, holds the AccountsContainer, showing the
	/// accounts home first.
	/// </summary>
	public class frmAccounts : Form
	{
		public Panel pnlScreen = new Panel();
		private AccountsContainer accountsContainer = new AccountsContainer();

		public frmAccounts()
		{
			Text = "Omega Accounts";
			pnlScreen.Dock = DockStyle.Fill;
			accountsContainer.Dock = DockStyle.Fill;
			pnlScreen.Controls.Add(accountsContainer);
			Controls.Add(pnlScreen);
			accountsContainer.LoadScreen(new Home.Home());
		}
	}
}
