/*
 * Shows the accounts module's starter checklist. Each setup panel is paired in the designer with a
 * checklist tick through its CheckItem, and its completed flag is stored as a database setting
 * keyed by the panel's control Name. The constructor reads those flags and fills each panel's
 * summary text. The Complete handlers write a flag and then call LoadSetupItems again, which
 * recomputes readyToGo. cmdReady_Click only finalises setup once that field is true, so setting
 * keys and control names must stay identical.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.Accounts.Home
{
    public partial class StarterChecklist : UserControl
    {
        /// <summary>
        /// Recomputed by LoadSetupItems; it ends true only if every SetupItem child was loaded as
        /// complete.
        /// </summary>
        bool readyToGo = true;

        public StarterChecklist()
        {
            // When there is no database connection, the constructor stops after this call, so the
            // panels keep their designer defaults: not complete and with no summary data.
            InitializeComponent();

            // do not do anything if not connect to db
            if (!Core.Managers.Connected)
                return;

            // Completion flags are loaded before the summaries because the Complete handlers
            // depend on readyToGo being current.
            LoadSetupItems();
            LoadSuppliers();
            LoadFunds();
            LoadBanks();
            LoadOpeningBalances();

            // The welcome wizard (financial year, standard ledgers) is offered until it has been
            // completed, as the Ledgers screen offers its import.
            cmdConfigureLedgers.Visible = Core.SettingManager.ReturnDbSetting("accountsWizardComplete", "False") == "False";

            // Nominal Codes
            nominalCodes.HasItems = false;
            // One ManageNominals instance is created here and held by the panel as its review
            // dialog. The Configure handler opens a separate new instance instead.
            Ledgers.ManageNominals manageNominals = new Ledgers.ManageNominals();
            nominalCodes.ReviewAllDialog = manageNominals;
        }

        private void LoadSetupItems()
        {
            // Starts true so that a single incomplete panel can flip it. Once it is false, the
            // nested check below never sets it back to true.
            readyToGo = true;

            foreach (Control control in Controls)
            {
                // Matches on the type name, so only direct children of this control count. The
                // designer adds five such panels.
                if (control.GetType().Name == "SetupItem")
                {
                    // The setting key is the control's Name, e.g. "suppliersAdded". bool.Parse
                    // accepts only "True" or "False" text, ignoring case and surrounding
                    // whitespace, and throws on anything else.
                    bool complete = bool.Parse(Core.SettingManager.ReturnDbSetting(control.Name, "False", true));
                    (control as SetupItem).Complete = complete;
                    if (readyToGo)
                        if (!complete)
                            readyToGo = false;
                        else
                            readyToGo = true;
                }
            }
        }

        private void LoadSuppliers()
        {
            // Suppliers
            DataTable dtSuppliers = Core.Managers.DataManager.Query("SELECT supplier_name FROM tblSupplier WHERE supplier_hide = 0 ORDER BY supplier_name");
            // Builds a preview of up to four names. Example: rows A, B, C give "A, B, C, " and
            // then "A, B, C" after the trailing separator is trimmed.
            string data = "";
            if (dtSuppliers.Rows.Count > 0)
            {
                for (int i = 0; i < Math.Min(4, dtSuppliers.Rows.Count); i++)
                {
                    data += dtSuppliers.Rows[i]["supplier_name"].ToString();
                    data += ", ";
                }
                if (data.Length > 1)
                    data = data.Substring(0, data.Length - 2);
            }
            else
            {
                data = "None Added";
            }

            // With more than four suppliers, the panel gets a "View All / Edit" link and the
            // preview ends in "...". For example, six rows give "A, B, C, D...".
            if (dtSuppliers.Rows.Count > 4)
            {
                suppliersAdded.LinkLabeltext = "View All / Edit";
                data += "...";
            }

            suppliersAdded.ItemTable = "Supplier";
            // The empty string passed to the edit form's constructor is given the same way for
            // funds and banks.
            suppliersAdded.EditForm = new Accounts.Suppliers.EditSupplier("");
            suppliersAdded.ItemData = data;
        }

        private void LoadFunds()
        {
            // Unlike suppliers and banks, funds are listed by descending fund_id rather than by
            // name.
            DataTable dtFunds = Core.Managers.DataManager.Query("SELECT fund_name FROM tblFund WHERE fund_hide = 0 ORDER BY fund_id DESC");
            string data = "";
            if (dtFunds.Rows.Count > 0)
            {
                // Uses the same four-name preview and separator trim as LoadSuppliers.
                for (int i = 0; i < Math.Min(4, dtFunds.Rows.Count); i++)
                {
                    data += dtFunds.Rows[i]["fund_name"].ToString();
                    data += ", ";
                }
                if (data.Length > 1)
                    data = data.Substring(0, data.Length - 2);
            }
            else
            {
                data = "None Added";
            }

            if (dtFunds.Rows.Count > 4)
            {
                fundsAdded.LinkLabeltext = "View All / Edit";
                data += "...";
            }

            fundsAdded.ItemTable = "Fund";
            fundsAdded.EditForm = new Accounts.IncomeExpense.EditFund("");
            fundsAdded.ItemData = data;
        }

        private void LoadBanks()
        {
            // Only banks that are not hidden appear in the preview, whereas the Complete check
            // counts every row in tblBank.
            DataTable dtBanks = Core.Managers.DataManager.Query("SELECT account_name FROM tblBank WHERE bank_hide = 0 ORDER BY account_name");
            string data = "";
            if (dtBanks.Rows.Count > 0)
            {
                for (int i = 0; i < Math.Min(4, dtBanks.Rows.Count); i++)
                {
                    data += dtBanks.Rows[i]["account_name"].ToString();
                    data += ", ";
                }
                if (data.Length > 1)
                    data = data.Substring(0, data.Length - 2);
            }
            else
            {
                data = "None Added";
            }

            if (dtBanks.Rows.Count > 4)
            {
                bankAccountsAdded.LinkLabeltext = "View All / Edit";
                data += "...";
            }

            bankAccountsAdded.ItemTable = "Bank";
            bankAccountsAdded.EditForm = new Accounts.BankAccounts.EditBank("");
            bankAccountsAdded.ItemData = data;
        }

        private void LoadOpeningBalances()
        {
            // Opening Balances
            System.Globalization.NumberFormatInfo dpFormat = new System.Globalization.NumberFormatInfo();
            // A new NumberFormatInfo carries invariant defaults, so "N" with two digits turns
            // 1234.5 into "1,234.50".
            dpFormat.NumberDecimalDigits = 2;
            string strCredit = Core.Managers.DataManager.ReturnValue("SELECT SUM(amount_credit) FROM tblOpening").ToString();
            // SUM over an empty table yields NULL, which this code treats as an empty string, so
            // it is replaced with "0". If TryParse fails, the value stays 0.
            if (strCredit == "") strCredit = "0";

            double credit = 0.0;
            double.TryParse(strCredit, out credit);

            string strDebit = Core.Managers.DataManager.ReturnValue("SELECT SUM(amount_debit) FROM tblOpening").ToString();
            if (strDebit == "") strDebit = "0";
            double debit = 0.0;
            double.TryParse(strDebit, out debit);

            string data = "Total Credit: £" + credit.ToString("N", dpFormat) + "   Total Debit: £" + debit.ToString("N", dpFormat);

            // Clears any link text, so this panel offers no "View All / Edit" link.
            openingBalancesSetup.LinkLabeltext = "";

            openingBalancesSetup.ItemData = data;
        }


        private void setupItem2_ConfigureButtonClicked(object sender, EventArgs e)
        {
            // Opening Funds Wizard
            Accounts.IncomeExpense.FundWizard wizard = new Accounts.IncomeExpense.FundWizard();
            // The funds summary is refreshed only when the wizard returns OK; a cancelled wizard
            // leaves the panel text unchanged.
            if (wizard.ShowDialog() == DialogResult.OK)
                LoadFunds();
        }

        private void setupItemSuppliers_ConfigureButtonClicked(object sender, EventArgs e)
        {
            Suppliers.NewSupplierWizard wizard = new Suppliers.NewSupplierWizard();
            if (wizard.ShowDialog() == DialogResult.OK)
                LoadSuppliers();
        }

        private void setupItemBanks_ConfigureButtonClicked(object sender, EventArgs e)
        {
            BankAccounts.NewBankWizard wizard = new BankAccounts.NewBankWizard();
            if (wizard.ShowDialog() == DialogResult.OK)
                LoadBanks();
        }

        private void setupItemBalances_ConfigureButtonClicked(object sender, EventArgs e)
        {
            Ledgers.OpeningBalancesSetup balances = new Accounts.Ledgers.OpeningBalancesSetup();
            if (balances.ShowDialog() == DialogResult.OK)
                LoadOpeningBalances();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Reports.frmPCIStatistics frmStats = new Accounts.Reports.frmPCIStatistics();
            frmStats.ShowDialog();
        }

        private void setupItemSuppliers_CompleteButtonClicked(object sender, EventArgs e)
        {
            // After a Yes, the flag is saved under the panel's Name, the panel is ticked straight
            // away, and readyToGo is recomputed from the stored settings.
            DialogResult result = Renlabex.Controls.Prompt.YesNo("Are you sure you want to mark this feature as Complete?", "Suppliers Complete");
            if (result == DialogResult.Yes)
            {
                Core.SettingManager.SetDbSetting("suppliersAdded", "True");
                suppliersAdded.Complete = true;
                LoadSetupItems();
            }
        }

        private void setupItemFunds_CompleteButtonClicked(object sender, EventArgs e)
        {
            DialogResult result = Renlabex.Controls.Prompt.YesNo("Are you sure you want to mark this feature as Complete?", "Funds Complete");
            if (result == DialogResult.Yes)
            {
                Core.SettingManager.SetDbSetting("fundsAdded", "True");
                fundsAdded.Complete = true;
                LoadSetupItems();
            }
        }

        private void setupItemBanks_CompleteButtonClicked(object sender, EventArgs e)
        {
            // Counts all bank rows, including hidden ones. With zero rows, the user is alerted and
            // nothing is saved.
            DataTable dtBanks = Core.Managers.DataManager.Query("SELECT * FROM tblBank");
            if (dtBanks.Rows.Count == 0)
            {
                Renlabex.Controls.Prompt.Alert("You have not added any bank accounts. You must add at least one bank account to mark this complete", "Bank Accounts");
                return;
            }

            DialogResult result = Renlabex.Controls.Prompt.YesNo("Are you sure you want to mark this feature as Complete?", "Banks Complete");
            if (result == DialogResult.Yes)
            {
                Core.SettingManager.SetDbSetting("bankAccountsAdded", "True");
                bankAccountsAdded.Complete = true;
                LoadSetupItems();
            }
        }

        private void setupItemBalances_CompleteButtonClicked(object sender, EventArgs e)
        {
            DialogResult result = Renlabex.Controls.Prompt.YesNo("Are you sure you want to mark this feature as Complete?", "Opening Balances Setup");
            // Any answer other than No goes on to the balance check, and the confirmation is asked
            // before the totals are compared.
            if (result == DialogResult.No)
                return;

            double debit = 0.0, credit = 0.0;
            string strDebit = Core.Managers.DataManager.ReturnValue("SELECT SUM( amount_debit ) FROM tblOpening").ToString();
            string strCredit = Core.Managers.DataManager.ReturnValue("SELECT SUM( amount_credit ) FROM tblOpening").ToString();

            double.TryParse(strCredit, out credit);
            double.TryParse(strDebit, out debit);

            // Equality is tested on the text of the two sums, so both must render identically. For
            // example, both are empty when tblOpening has no rows, which passes.
            if (strDebit != strCredit)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, your opening balances do not currently balance. Please continue to configure opening balances until your credits match your debits.", "Opening Balance Error");
                return;
            }

            // The key "openingBalancesSetup" must match the panel's Name, or LoadSetupItems would
            // never see this flag.
            Core.SettingManager.SetDbSetting("openingBalancesSetup", "True");
            openingBalancesSetup.Complete = true;
            LoadSetupItems();
        }

        private void cmdReady_Click(object sender, EventArgs e)
        {
            // readyToGo reflects the last LoadSetupItems run, so every completion path must call
            // it before this button can succeed.
            if (!readyToGo)
            {
                Renlabex.Controls.Prompt.Alert("You must mark all checklist items as complete before you can start to use Omega Accounts", "Omega Accounts");
                return;
            }

            DialogResult result = Renlabex.Controls.Prompt.YesNo("Are you ready to begin using Omega Accounts?", "Ready to go");
            if (result == DialogResult.Yes)
            {
                // Records that setup has finished, after the checklist gate and the user's
                // confirmation.
                Renlabex.Omega.Core.SettingManager.SetDbSetting("accountsSetupComplete", "True");

                // Gives every batch whose lodgement is NULL, empty or '0' the value 'N/A' before
                // the module is signalled.
                Core.Managers.DataManager.Execute("UPDATE tblBatch SET batch_lodgement = 'N/A' WHERE batch_lodgement IS NULL OR batch_lodgement = '' OR batch_lodgement = '0'");

                // Signals "AccountsSetup" with no payload through the module manager. Any response
                // to it happens outside this control.
                Renlabex.Omega.Core.Managers.ModuleManager.Signal("AccountsSetup", null);
            }
        }

        private void cmdConfigureLedgers_Click(object sender, EventArgs e)
        {
            Renlabex.Omega.Accounts.Tools.WelcomeWizard wizard = new Renlabex.Omega.Accounts.Tools.WelcomeWizard();
            wizard.ShowDialog();
        }

        /// <summary>
        /// The edit button only rebuilds the supplier summary; the funds and bank edit handlers
        /// below do the same for their panels.
        /// </summary>
        private void suppliersAdded_EditButtonClicked(object sender, EventArgs e)
        {
            LoadSuppliers();
        }

        private void fundsAdded_EditButtonClicked(object sender, EventArgs e)
        {
            LoadFunds();
        }

        private void bankAccountsAdded_EditButtonClicked(object sender, EventArgs e)
        {
            LoadBanks();
        }

        private void nominalCodes_ConfigureButtonClicked(object sender, EventArgs e)
        {
            // Opens the nominal manager modally; this panel has no summary text to refresh
            // afterwards.
            Ledgers.ManageNominals manageNominals = new Ledgers.ManageNominals();
            manageNominals.ShowDialog();
        }

        private void nominalCodes_CompleteButtonClicked(object sender, EventArgs e)
        {
            DialogResult result = Renlabex.Controls.Prompt.YesNo("Are you sure you want to mark this feature as Complete?", "Nominals Complete");
            if (result == DialogResult.Yes)
            {
                // The key matches the panel Name "nominalCodes", even though its checklist tick is
                // titled "Nominal Accounts Setup".
                Core.SettingManager.SetDbSetting("nominalCodes", "True");
                nominalCodes.Complete = true;
                LoadSetupItems();
            }
        }
    }
}
