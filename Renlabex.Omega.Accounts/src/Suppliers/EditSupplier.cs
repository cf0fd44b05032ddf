/*
 * Edits a supplier through the shared tblSupplier table from RelationshipManager. The constructor
 * places the name, reference and default nominal rows, then calls LoadDetails. LoadDetails either
 * starts a new record with a zero balance and the hidden flag off, or queries the record by id and
 * fills the panel's controls. cmdSave_Click requires a name, gathers the controls back into the
 * current row, stores 0 when no default nominal is chosen, then saves and refreshes the suppliers
 * module.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Suppliers
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Adds (empty id) or edits one tblSupplier record: name, reference and the nominal its bills
    /// go to by default. Save closes with OK.
    /// </summary>
    public class EditSupplier : EditForm
    {
        private Table tblSupplier;
        private TextBox supplier_name;
        private LedgerChoiceComboTree supplier_default_ledger;

        public EditSupplier(string supplierID)
        {
            screenPanel1.ScreenName = "Supplier";
            int y = 40;
            supplier_name = DialogLayout.Row(screenPanel1, "Supplier Name", DialogLayout.Text("supplier_name"), ref y);
            DialogLayout.Row(screenPanel1, "Reference", DialogLayout.Text("supplier_ref"), ref y);
            supplier_default_ledger = new LedgerChoiceComboTree();
            supplier_default_ledger.Name = "supplier_default_ledger";
            // Only expense and asset nominals are offered as the default.
            supplier_default_ledger.LedgerTypes = LedgerChoiceComboTree.LedgerChoiceTypes.ExpenseAndAssets;
            DialogLayout.Row(screenPanel1, "Default Nominal", supplier_default_ledger, ref y);
            ClientSize = new System.Drawing.Size(400, y + pnlButtonBar.Height + 10);
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            DialogLayout.Button(pnlButtonBar, "Save", DialogResult.None, cmdSave_Click);

            LoadDetails(supplierID);
        }

        public override void LoadDetails(string supplierID)
        {
            tblSupplier = RelationshipManager.Tables["tblSupplier"];
            // On a new record PopulateControlData is not called, so the name box is cleared by
            // hand.
            if (string.IsNullOrEmpty(supplierID))
            {
                tblSupplier.NewRecord();
                tblSupplier.CurrentRow["supplier_balance"] = 0;
                tblSupplier.CurrentRow["supplier_hide"] = 0;
                supplier_name.Text = "";
                return;
            }
            // long.Parse throws on an id that is not a whole number, so only a numeric id reaches
            // the query.
            tblSupplier.Query("supplier_id = " + long.Parse(supplierID.Trim()));
            tblSupplier.PopulateControlData(screenPanel1);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (supplier_name.Text.Trim() == "")
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must give the supplier a name.", "Supplier Name");
                return;
            }
            tblSupplier.GatherControlData(screenPanel1);
            // With no nominal chosen, the column is set to 0 after gathering, overriding whatever
            // GatherControlData put there.
            if (supplier_default_ledger.LedgerID == "") tblSupplier.CurrentRow["supplier_default_ledger"] = 0;
            tblSupplier.Save();
            // The suppliers module is refreshed before OK, so its lists include the save.
            ModuleManager.RefreshData("suppliers");
            DialogResult = DialogResult.OK;
        }
    }
}
