/*
 * Lets the user maintain income funds. A grid lists every fund whose fund_hide is 0, sorted by
 * name, and the create, edit and delete buttons act on it. Create and edit open frmFund modally
 * and reload the grid only when it returns OK. Delete never removes a row: it sets fund_hide to 1,
 * and when accounts are enabled and ready it first refuses a fund whose debits, credits or
 * carried-forward value is not "0". The checkbox mirrors the ShowAllInSundry row in tblParameter,
 * which is read in the constructor and written back on every change.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
    public partial class Funds : ConfigurationTool
    {
        public Funds()
        {
            InitializeComponent();

            // setup grid

            lstFunds.Columns.NewColumn("fund_name", "Name");
            lstFunds.Columns.NewColumn("fund_sundry", "Sundry", RenlabexGridCellBehaviourType.CheckBox);
            lstFunds.ColumnWidths = "100%,60";
            lstFunds.DataControl = new RenlabexGridDataControlDataTable(lstFunds);

            // The funds query runs from the Load event, not from the constructor.
            this.Load += new EventHandler(Funds_Load);

            // load condition here!

            string showAll = "False";

            // A null result keeps the default "False", so a missing parameter row reads as
            // unticked.
            object okay = DataManager.ReturnValue("SELECT param_value FROM tblParameter WHERE param_name = 'ShowAllInSundry'");
            if(okay != null)
                showAll = okay.ToString();

            // InitializeComponent has already wired CheckedChanged, so a stored "True" fires the
            // handler here and writes the same value back to tblParameter.
            chkShowAll.Checked = Boolean.Parse(showAll);
        }

        void Funds_Load(object sender, EventArgs e)
        {
            LoadFunds();
        }

        void LoadFunds()
        {
            DataTable funds = DataManager.Query("SELECT fund_id, fund_name, fund_sundry FROM tblFund WHERE fund_hide = 0 ORDER BY fund_name");
            lstFunds.DataSource = funds;
        }

        public override Renlabex.Controls.IconList.SmallIconListItem SmallIconListItem
        {
            get
            {
                Renlabex.Controls.IconList.SmallIconListItem icon = new Renlabex.Controls.IconList.SmallIconListItem();
                icon.Image = Renlabex.Omega.Properties.Resources.money2_edit_plain_24;
                icon.Description = this.Description;
                icon.Title = this.Title;
                icon.Reference = this; // pass full object!

                return icon;
            }
        }

        private void cmdAddCategory_Click(object sender, EventArgs e)
        {
            frmFund fnd = new frmFund();

            // show the dialog
            if (fnd.ShowDialog() == DialogResult.OK)
            {
                LoadFunds();
            } // end as normal!
        }

        private void cmdEditCategory_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is chosen; returning here stops SelectedValue from
            // being read with nothing selected.
            if (lstFunds.SelectedIndex == -1)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must select a fund from the list to continue.", "Edit Fund");
                return;
            }

            frmFund fnd = new frmFund(lstFunds.SelectedValue.ToString());
            if (fnd.ShowDialog() == DialogResult.OK)
            {
                LoadFunds();
            }
        }

        private void cmdDeleteFund_Click(object sender, EventArgs e)
        {
            if (lstFunds.SelectedIndex == -1)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must select a fund to delete.", "Delete Fund");
                return;
            }

            // check fund ID - if fund has any debit/credit/CF then we cannot go on!

            if (Ledger.AccountsEnabled && Ledger.AccountsReady)
            {
                long fundID;
                // A value that does not parse leaves fundID at 0.
                long.TryParse(lstFunds.SelectedValue.ToString(), out fundID);

                DataTable fundCheck = DataManager.Query("SELECT fund_debits, fund_credits, fund_carried_forward FROM tblFund WHERE fund_id = " + fundID.ToString());

                if (fundCheck.Rows.Count > 0)
                {
                    // The values are compared as text, so a column counts as empty only when its
                    // string form is exactly "0".
                    if (fundCheck.Rows[0]["fund_debits"].ToString() != "0" || fundCheck.Rows[0]["fund_credits"].ToString() != "0" 
                        || fundCheck.Rows[0]["fund_carried_forward"].ToString() != "0")
                    {
                        Renlabex.Controls.Prompt.Alert("Sorry, you cannot delete this fund as there is a balance against it.", "Delete Fund");
                        return;
                    }
                }
            }

            // This point is reached when accounts are off or not ready, when no fund row is found,
            // or when all three values are "0".
            if (Renlabex.Controls.Prompt.YesNo("Are you sure you wish to delete this fund?", "Delete Fund") == DialogResult.Yes)
            {
                long hideFundID;
                long.TryParse(lstFunds.SelectedRow.Value.ToString(), out hideFundID);

                // This is a soft delete: the row stays in tblFund, and LoadFunds stops showing it
                // because it filters on fund_hide = 0.
                DataManager.Execute("UPDATE tblFUND SET Fund_hide = 1 WHERE fund_id = " + hideFundID.ToString());
                LoadFunds();
            }

        }

        private void chkShowAll_CheckedChanged(object sender, EventArgs e)
        {
            string check = DataManager.ReturnValue("SELECT COUNT(*) FROM tblParameter WHERE param_name = 'ShowAllInSundry'").ToString();

            // The row is created first when it is absent, so the UPDATE below always has a row to
            // change.
            if (check == "0")
                DataManager.Execute("INSERT INTO tblParameter (param_name, param_value) VALUES ('ShowAllInSundry', 'False')");

            if (chkShowAll.Checked)
                DataManager.Execute("UPDATE tblParameter SET param_value = 'True' WHERE param_name = 'ShowAllInSundry' ");

            else
                DataManager.Execute("UPDATE tblParameter SET param_value = 'False' WHERE param_name = 'ShowAllInSundry' ");

        }
   }
}
