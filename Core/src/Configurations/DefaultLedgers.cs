/*
 * Lets the user choose a default income ledger for each of three kinds of income and saves each
 * choice to a database setting as soon as it is made. The constructor reads the three settings and
 * loads the stored IDs into the matching pickers. Only after that does it attach the NodeSelected
 * handlers, so any event raised while loading is not handled and nothing is written back.
 */
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Configurations
{
    public partial class DefaultLedgers : Omega.Controls.ConfigurationTool
    {
        public DefaultLedgers()
        {
            InitializeComponent();
            string e = SettingManager.ReturnDbSetting("defaultLedgerEnvelope", "0");
            string c = SettingManager.ReturnDbSetting("defaultLedgerCashAndCheque", "0");
            string d = SettingManager.ReturnDbSetting("defaultLedgerDirectPayment", "0");
            // A stored "0", or a missing setting that falls back to the "0" default, leaves the
            // picker with the empty LedgerID set by the designer.
            if (e != "0")
            { 
                this.envelope.LedgerID = e; 
            }
            if (c != "0") 
            { 
                this.cash.LedgerID = c; 
            }
            if (d != "0") 
            { 
                this.direct.LedgerID = d; 
            }

            this.envelope.NodeSelected += new Renlabex.Controls.ComboTree.NodeSelectedHandler(envelope_NodeSelected);
            this.cash.NodeSelected += new Renlabex.Controls.ComboTree.NodeSelectedHandler(cash_NodeSelected);
            this.direct.NodeSelected += new Renlabex.Controls.ComboTree.NodeSelectedHandler(direct_NodeSelected);
        }

        /// <summary>
        /// Each handler ignores the node argument and writes the picker's current LedgerID under
        /// the same setting name that the constructor reads.
        /// </summary>
        void direct_NodeSelected(TreeNode node)
        {
            SettingManager.SetDbSetting("defaultLedgerDirectPayment", this.direct.LedgerID);
        }

        void cash_NodeSelected(TreeNode node)
        {
            SettingManager.SetDbSetting("defaultLedgerCashAndCheque", this.cash.LedgerID);
        }

        void envelope_NodeSelected(TreeNode node)
        {
            SettingManager.SetDbSetting("defaultLedgerEnvelope", this.envelope.LedgerID);
        }

        /// <summary>
        /// A new list item is built on every read, and its Reference points back to this tool.
        /// </summary>
        public override Renlabex.Controls.IconList.SmallIconListItem SmallIconListItem
        {
            get
            {
                Renlabex.Controls.IconList.SmallIconListItem item = new Renlabex.Controls.IconList.SmallIconListItem();
                item.Image = Omega.Properties.Resources.money2_edit_plain_24;
                item.Description = this.Description;
                item.Title = this.Title;
                item.Reference = this;
                return item;
            }
        }
    }
}
