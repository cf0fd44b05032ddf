using System;
using Renlabex.Reports;
using Renlabex.Controls;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Provides a control container for all of the Accounts screens
    /// This must be responsible for managing the context menu strip
    /// as well as the main screen area.  
    /// </summary>
    public partial class AccountsContainer : UserControl
    {
        public static AccountsContainer MainInstance;        
        private System.Windows.Forms.Control backScreen;

        private Renlabex.Omega.Accounts.Suppliers.Suppliers suppliers;
        private Renlabex.Omega.Accounts.BankAccounts.Banks banks;
        private Renlabex.Omega.Accounts.Ledgers.Ledgers ledgers;
        private Renlabex.Omega.Accounts.IncomeExpense.Funds funds;

        /// <summary>
        /// When the control is fully loaded.  For now, let it be known
        /// to the whole system by storing this control as the 
        /// static main instance.
        /// </summary>
        public AccountsContainer()
        {
            InitializeComponent();
            // The last AccountsContainer created replaces any earlier one as MainInstance, and the
            // navigation methods load screens into that instance.
            MainInstance = this;

            // This static event keeps a reference to the instance, so the instance stays
            // subscribed for as long as ModuleManager lives.
            Renlabex.Omega.Core.Managers.ModuleManager.Signalled += new Renlabex.Omega.Core.Interfaces.ModuleSignalEventHandler(ModuleManager_Signalled);
        }

        /// <summary>
        /// Enables or disables the module buttons depending on whether the accounts module is set up
        /// </summary>
        private object ModuleManager_Signalled(string SignalCode, object SignalData)
        {
            // Any other signal code leaves the buttons as they are; the Home and Get Help buttons
            // are never disabled.
            if (SignalCode == "AccountsNotSetup")
            {
                cmdReports.Disabled = true;
                btnBankAccounts.Disabled = true;
                btnIncomeExpense.Disabled = true;
                btnLedgers.Disabled = true;
                btnSuppliers.Disabled = true;
            }

            if (SignalCode == "AccountsSetup")
            {
                cmdReports.Disabled = false;
                btnBankAccounts.Disabled = false;
                btnIncomeExpense.Disabled = false;
                btnLedgers.Disabled = false;
                btnSuppliers.Disabled = false;
            }

            return null;
        }


        /// <summary>
        /// Takes the user back to the previous screen
        /// </summary>
        public void Back()
        {
            // Back has no effect until a second screen has been loaded. After one Back, backScreen
            // points to the screen just left, so repeated calls switch between two screens rather
            // than walking further back.
            if (backScreen != null)
            {
                this.LoadScreen(backScreen);
            }
        }

        /// <summary>
        /// Controls the flow of screens through the main form.  Allow the back system
        /// to work by maintaining a record of the previous control it was on prior to the 
        /// new one.
        /// </summary>
        public void LoadScreen(System.Windows.Forms.Control screen)
        {
            screen.Dock = DockStyle.Fill;

            // Only the first child is kept as the back screen; this relies on the panel never
            // holding more than one screen, which the Clear below ensures.
            if (this.pnlApplicationContainer.Controls.Count > 0)
            {
                this.backScreen = this.pnlApplicationContainer.Controls[0];
            }

            // Clear removes the old screen without disposing it, so the cached module screens and
            // backScreen can be shown again later.
            this.pnlApplicationContainer.Controls.Clear();
            this.pnlApplicationContainer.Controls.Add(screen);
        }

        private void cmdSuppliers_NavigationButtonSelected(object sender, string moduleName)
        {
            this.Suppliers();
        }

        private void btnIncomeExpense_NavigationButtonSelected(object sender, string moduleName)
        {
            this.IncomeExpense();
        }

        private void btnBankAccounts_NavigationButtonSelected(object sender, string moduleName)
        {

            this.Banks();
        }

        private void btnLedgers_NavigationButtonSelected(object sender, string moduleName)
        {

            this.Ledgers();
        }

        private void cmdReports_NavigationButtonSelected(object sender, string moduleName)
        {
            // Reports and Home are built anew on every click, unlike the cached module screens, so
            // they keep no state between visits.
            MainInstance.LoadScreen(new Renlabex.Omega.Accounts.Reports.Reports());
        }

        private void cmdHome_NavigationButtonSelected(object sender, string moduleName)
        {
            MainInstance.LoadScreen(new Renlabex.Omega.Accounts.Home.Home());
        }

        private void cmdFunds_NavigationButtonSelected(object sender, string moduleName)
        {
        }

        public void IncomeExpense()
        {
            // Each module screen is created once and reused; its data is reloaded before every
            // showing so it reflects changes made elsewhere.
            if (funds == null) funds = new Renlabex.Omega.Accounts.IncomeExpense.Funds();
            funds.LoadFunds();
            MainInstance.LoadScreen(funds);
        }

        public void Banks()
        {
            if (banks == null) banks = new Renlabex.Omega.Accounts.BankAccounts.Banks();
            banks.LoadBanks();
            MainInstance.LoadScreen(banks);
        }

        public void Ledgers()
        {
            if (ledgers == null) ledgers = new Renlabex.Omega.Accounts.Ledgers.Ledgers();
            ledgers.LoadLedgers();
            MainInstance.LoadScreen(ledgers);
        }

        public void Suppliers()
        {
            if (suppliers == null) suppliers = new Renlabex.Omega.Accounts.Suppliers.Suppliers();
            suppliers.LoadSuppliers();
            MainInstance.LoadScreen(suppliers);
        }

        private void getHelpButton_NavigationButtonSelected(object sender, string moduleName)
        {
            try
            {
                // Every missing step (no screen, no TopicID property, a null or empty value) is
                // turned into an ArgumentException so they all end in the same "no help topic"
                // prompt.
                if (pnlApplicationContainer.Controls.Count < 1)
                    throw new ArgumentException();

                Control ctl = pnlApplicationContainer.Controls[0];
                System.Type t = ctl.GetType();

                // The help topic is found by reflection, so any screen that exposes a public
                // instance property named TopicID takes part without sharing a common interface.
                PropertyInfo pi = t.GetProperty("TopicID");

                if (pi == null)
                    throw new ArgumentException();

                string topicID = Convert.ToString(pi.GetValue(ctl, null));

                if (string.IsNullOrEmpty(topicID))
                    throw new ArgumentException();

                Renlabex.Omega.Core.Managers.ModuleManager.LaunchHelpTopic("Accounts.chm", topicID);
            }
            catch (ArgumentException)
            {
                Renlabex.Controls.Prompt.Information("Sorry, there is no help topic associated with this screen.", "No Help Topic Available");
            }
        }
    }
}
