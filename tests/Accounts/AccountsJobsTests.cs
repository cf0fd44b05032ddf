/*
 * Drives the accounts module through its own buttons, menus, screens and wizards on the
 * ModulesFixture database, reaching private controls and handlers by name through the statically
 * imported TestHelpers. Each test sets up what it needs, usually the standard ledgers, then acts
 * as a user would and reads the result back from the database or from the grid a screen binds.
 * Global manager state that a test swaps, such as the control manager, is put back in a finally
 * block.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Controls;
using Renlabex.Omega.Accounts.BankAccounts;
using Renlabex.Omega.Accounts.Ledgers;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The accounts module reached as a user reaches it, on its own database made from the shipped
	/// manifests: the Accounts button's screen, the standard ledgers import, a nominal added by
	/// Manage Nominals on the Ledgers screen, a bank account in pounds.
	/// </summary>
	public class AccountsJobsTests : IClassFixture<ModulesFixture>
	{
		[Fact]
		public void AccountsButtonOpensTheShellOnItsChecklistAndTheMenuItemsOpen()
		{
			// The button node's Screen property names what LaunchScreen opens below.
			XmlNode button = Managers.ModuleInventory.Node.ReturnNodeByType("ModuleButtons").ReturnNodeByName("Accounts");
			// frmMain draws the button from the images the module's assembly holds.
			Assembly module = Managers.ModuleManager.GetModuleAssembly("OmegaAccounts");
			// Both images must exist as manifest resources and load as images. A missing resource
			// gives a null stream, and Image.FromStream then throws.
			foreach (string image in new[] { "Renlabex.Omega.nav.gif", "Renlabex.Omega.nav_over.gif" })
				Assert.NotNull(Image.FromStream(module.GetManifestResourceStream(image)));

			// A new, empty application panel, so the launched screen is the panel's only control
			// and can be checked alone.
			Panel applicationPanel = new Panel();
			Managers.ModuleManager.ApplicationPanel = applicationPanel;
			Managers.ModuleManager.LaunchScreen(button.Properties["Screen"]);
			// Expects exactly one control in the panel, which in turn holds exactly one child, the
			// AccountsContainer.
			AccountsContainer shell = Assert.IsType<AccountsContainer>(Assert.Single(((Control)Assert.Single(applicationPanel.Controls)).Controls));
			Assert.Same(AccountsContainer.MainInstance, shell);
			// Find searches all descendants. The first match must hold a single control, the
			// screen shown at start.
			Control home = (Control)Assert.Single(shell.Controls.Find("pnlApplicationContainer", true)[0].Controls);
			Assert.IsType<Renlabex.Omega.Accounts.Home.Home>(home);
			Assert.NotEmpty(home.Controls.Find("StarterChecklist", true));

			foreach (XmlNode item in Managers.ModuleInventory.Node.ReturnNodeByType("Menu").ReturnNodeByName("Accounts").Nodes)
			{
				// Splits at the first dot only: "Mod.FormName" gives the module name "Mod" and the
				// form name "FormName". The form name must then equal the opened form's type name.
				string[] form = item.Properties["Form"].Split(new[] { '.' }, 2);
				// Each form is opened and then disposed, so no windows remain after the loop.
				using (Form opened = Managers.ModuleManager.GetModuleForm(form[0], form[1], true))
					Assert.Equal(form[1], opened.GetType().Name);
			}
		}

		[Fact]
		public void StandardLedgersHoldEveryPredefinedLedgerTheCodeLooksUp()
		{
			// Reading the repository's Church.xml must yield an import file whose text is
			// "Church".
			Assert.Equal("Church", LedgersImportFile.ReadFile(ModulesFixture.RepoFile(Path.Combine("Standard Ledgers", "Church.xml")), true).ToString());
			StandardLedgers();
			// Every PredefinedLedger value must resolve to a non-empty ledger ID, so the standard
			// chart covers all of them.
			foreach (PredefinedLedger ledger in Enum.GetValues(typeof(PredefinedLedger)))
				Assert.NotEqual("", Ledger.GetCategoryInfo(ledger).LedgerID);
			CategoryInfo banks = Ledger.GetCategoryInfo(PredefinedLedger.BankAccounts);
			// With no bank account yet, the first free code in the bank accounts range is 1201.
			Assert.Equal(1201, Ledger.NextAccountCode(banks.Min, banks.Max));
			Assert.Equal("3", Ledger.GetLedgerType(Ledger.CashAccount));
			Assert.Equal("4", Ledger.GetLedgerType(Ledger.TradeCreditorsAccount));
		}

		[Fact]
		public void NominalAddedByManageNominalsLoadsOnTheLedgersScreen()
		{
			// The nominal is filed under the standard chart's Expense group.
			StandardLedgers();
			using (ManageNominals manage = new ManageNominals())
			{
				manage.Show();
				Renlabex.Omega.Accounts.Controls.LedgerTreeView tree = Field<Renlabex.Omega.Accounts.Controls.LedgerTreeView>(manage, "nominalTree");
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Expense");
				Field<TextBox>(manage, "txtAccountName").Text = "Cleaning";
				Field<ComboBox>(manage, "cmbAccountType").SelectedValue = 2;
				// Calls the private click handler, as pressing the button would.
				Click(manage, "cmdAttachNominal_Click");
			}
			// The first nominal added under Expense is expected to take code 5001.
			Assert.Equal("5001", Db.ReturnValue("SELECT ledger_code FROM tblLedger WHERE ledger_title = 'Cleaning'").ToString());

			Ledgers screen = new Ledgers();
			screen.LoadLedgers();
			DataTable shown = ((RenlabexGrid)screen.Controls.Find("lstLedgers", true)[0]).DataSource;
			// The screen shows the title prefixed with its code, for example "5001 Cleaning";
			// Single fails if it appears zero or several times.
			DataRow cleaning = shown.Rows.Cast<DataRow>().Single(r => r["ledger_title"].ToString() == "5001 Cleaning");
			// The casts require the debit and credit columns to hold doubles. A nominal with no
			// journals shows zero on both sides.
			Assert.Equal(0d, (double)cleaning["ledger_debit"]);
			Assert.Equal(0d, (double)cleaning["ledger_credit"]);
		}

		[Fact]
		public void AGroupsTotalOnTheLedgersScreenHoldsTheNominalsOfItsSubGroups()
		{
			// A sub-group made before its group and then moved under it, holding a nominal of 30.
			int sub = Insert("INSERT INTO tblLedger (ledger_parent, ledger_code, ledger_title, ledger_type, ledger_is_cat, ledger_balance) VALUES (0, '5900', 'Upkeep', 2, 1, 0)");
			// The sub-group is made first, so its ID is lower than its new parent's; the total
			// must not depend on creation order.
			int group = Insert("INSERT INTO tblLedger (ledger_parent, ledger_code, ledger_title, ledger_type, ledger_is_cat, ledger_balance) VALUES (0, '5800', 'Property', 2, 1, 0)");
			Db.Execute("UPDATE tblLedger SET ledger_parent = " + group + " WHERE ledger_id = " + sub);
			Insert("INSERT INTO tblLedger (ledger_parent, ledger_code, ledger_title, ledger_type, ledger_is_cat, ledger_balance) VALUES (" + sub + ", '5910', 'Gutters', 2, 0, 30)");

			Ledgers screen = new Ledgers();
			screen.LoadLedgers();
			DataTable shown = ((RenlabexGrid)screen.Controls.Find("lstLedgers", true)[0]).DataSource;
			// What the group shows while collapsed.
			Assert.Equal(30d, (double)shown.Rows.Cast<DataRow>().Single(r => r["ledger_id"].ToString() == group.ToString())["ledger_debit_total"]);
		}

		[Fact]
		public void NewBankWizardOpensInPoundsAndMakesTheBankLedger()
		{
			StandardLedgers();
			// frmMain's constructor sets the control manager that gathers a form's fields.
			IControlManager controls = Managers.ControlManager;
			// Installs a fresh ControlManager. The original is kept and restored in the finally
			// block so later tests see the same manager.
			Managers.ControlManager = new ControlManager();
			try
			{
				using (NewBankWizard wizard = new NewBankWizard())
				{
					// The wizard must open with GBP already chosen.
					Assert.Equal("GBP", Field<ComboBox>(wizard, "bank_currency").SelectedValue);
					Field<TextBox>(wizard, "account_name").Text = "Current Account (005)";
					Answering(DialogResult.OK, () => wizard.Save());
				}
			}
			finally
			{
				Managers.ControlManager = controls;
			}
			// Joins the bank to its ledger so the currency, code and parent are read from one row.
			DataRow bank = Db.Query("SELECT * FROM tblBank INNER JOIN tblLedger ON tblBank.ledger_id = tblLedger.ledger_id WHERE account_name = 'Current Account (005)'").Rows[0];
			// Compares all three values in one string. Expected are currency GBP, code 1201 as the
			// first bank under BankAccounts, and that category as parent.
			Assert.Equal("GBP/1201/" + Ledger.GetCategoryInfo(PredefinedLedger.BankAccounts).LedgerID, bank["bank_currency"] + "/" + bank["ledger_code"] + "/" + bank["ledger_parent"]);
		}
	}
}
