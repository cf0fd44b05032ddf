/*
 * Shows the suppliers that are not hidden in the base list, with the chosen supplier's bills in a
 * second grid docked below, and offers the supplier and bill tasks. Changing the supplier
 * selection reloads its bills, and each task reloads the suppliers, and so the bills, once its
 * dialog closes. When connected, the "suppliers" and "bills" refresh names are bound to the two
 * loaders, so the payment wizard and other screens can ask for a reload by name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.General;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Suppliers
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// The Bills &amp; Suppliers screen: the suppliers that are not hidden with what is owed to
    /// them, the chosen supplier's bills below, and the supplier and bill tasks.
    /// </summary>
    public class Suppliers : ListScreen
    {
        private DataGridView lstBills = DialogLayout.Grid();

        public Suppliers() : base("Bills & Suppliers")
        {
            DialogLayout.Columns(list, "supplier_name", "Supplier", "supplier_ref", "Reference", "supplier_balance", "Balance");
            DialogLayout.Columns(lstBills, "bill_date", "Date", "bill_ref", "Reference", "bill_description", "Description", "bill_amount", "Amount", "bill_outstanding", "Outstanding");
            lstBills.Dock = DockStyle.Bottom;
            lstBills.Height = 180;
            Controls.Add(lstBills);
            AddButton("New Supplier", delegate { if (new NewSupplierWizard().ShowDialog() == DialogResult.OK) LoadSuppliers(); });
            AddButton("Edit Supplier", cmdEdit_Click);
            // The selected supplier_id is passed on so the wizard starts with that supplier; the
            // list reloads whatever the dialog returns.
            AddButton("Record Bill", delegate { new RecordBillWizard(DialogLayout.Selected(list, "supplier_id")).ShowDialog(); LoadSuppliers(); });
            AddButton("Edit Bill", cmdEditBill_Click);
            AddButton("Pay Bill", delegate { new PayBillWizard(DialogLayout.Selected(list, "supplier_id")).ShowDialog(); LoadSuppliers(); });
            list.SelectionChanged += delegate { LoadBills(); };
            if (Connected)
            {
                ModuleManager.RegisterRefreshLinkage("suppliers", new SimpleEventHandler(LoadSuppliers));
                ModuleManager.RegisterRefreshLinkage("bills", new SimpleEventHandler(LoadBills));
            }
        }

        /// <summary>
        /// The reference (supplier_ref) of the supplier chosen in the list; setting it chooses that
        /// supplier.
        /// </summary>
        public string Supplier
        {
            get { return DialogLayout.Selected(list, "supplier_ref"); }
            set
            {
                // Every row whose supplier_ref matches becomes current in turn, so with duplicates
                // the last match ends up chosen; with no match the selection is left as it was.
                foreach (DataGridViewRow row in list.Rows)
                    if (((DataRowView)row.DataBoundItem)["supplier_ref"].ToString() == value)
                        list.CurrentCell = row.Cells[0];
            }
        }

        public void LoadSuppliers()
        {
            if (!Connected) return;
            list.DataSource = DataManager.Query("SELECT * FROM tblSupplier WHERE supplier_hide = 0 ORDER BY supplier_name");
            // A new data source can change which supplier is selected, so the bills grid is
            // reloaded to match.
            LoadBills();
        }

        private void LoadBills()
        {
            string id = DialogLayout.Selected(list, "supplier_id");
            // Unlike the payment wizard, this lists every bill of the supplier, paid ones
            // included, newest first.
            lstBills.DataSource = id == "" ? null : DataManager.Query("SELECT * FROM tblBill WHERE bill_supplier_id = " + long.Parse(id) + " ORDER BY bill_date DESC");
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            string id = SelectedOrAlert("supplier_id", "a supplier");
            // An empty id means nothing is chosen, and the dialog is not opened.
            if (id == "") return;
            new EditSupplier(id).ShowDialog();
            LoadSuppliers();
        }

        private void cmdEditBill_Click(object sender, EventArgs e)
        {
            string id = DialogLayout.Selected(lstBills, "bill_id");
            if (id == "")
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must first select a bill in the list.", "Nothing Selected");
                return;
            }
            new EditBill(id).ShowDialog();
            // Reloading the suppliers also reloads the bills, so both grids show the data as it
            // stands after the edit.
            LoadSuppliers();
        }
    }
}
