/*
 * Adds a fund: the name and category come from text boxes, and the type from a list filled with
 * tblFundType types above 1, preselecting the first one loaded. Save requires a name and a type.
 * It then writes a new tblFund row with the trimmed texts, fund_hide 0 and zero credits, debits
 * and carried forward. Finally it refreshes "funds" and closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Adds a fund (tblFund) with its name, category and type; closes with OK once saved.
    /// </summary>
    public class FundWizard : Renlabex.Omega.Controls.OmegaBaseForm
    {
        /// <summary>
        /// Kept as fields because Save reads these controls directly rather than gathering them by
        /// column name.
        /// </summary>
        private TextBox fund_name;
        private TextBox fund_category;
        private ComboBox fund_type;

        public FundWizard()
        {
            screenPanel1.ScreenName = "New Fund";
            int y = 40;
            fund_name = DialogLayout.Row(screenPanel1, "Fund Name", DialogLayout.Text("fund_name"), ref y);
            fund_category = DialogLayout.Row(screenPanel1, "Category", DialogLayout.Text("fund_category"), ref y);
            fund_type = new ComboBox();
            // DropDownList stops the user typing a type that is not in the loaded list.
            fund_type.DropDownStyle = ComboBoxStyle.DropDownList;
            DialogLayout.Row(screenPanel1, "Fund Type", fund_type, ref y);
            ClientSize = new System.Drawing.Size(400, y + pnlButtonBar.Height + 10);
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            DialogLayout.Button(pnlButtonBar, "Save", DialogResult.None, cmdSave_Click);

            // Without a connection, the type list stays empty, so Save stops at the type check.
            if (!Connected) return;
            // As in EditFund: the types above 1, restricted (2) chosen first.
            fund_type.DisplayMember = "fund_type_name";
            fund_type.ValueMember = "fund_type";
            fund_type.DataSource = DataManager.Query("SELECT fund_type, fund_type_name FROM tblFundType WHERE fund_type > 1");
            // Index 0 is chosen when any type loaded; -1 leaves none chosen, and SelectedValue is
            // then null.
            fund_type.SelectedIndex = fund_type.Items.Count > 0 ? 0 : -1;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (fund_name.Text.Trim() == "")
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must give the fund a name.", "Fund Name");
                return;
            }
            // SelectedValue is null when the list is empty or nothing is chosen, so this blocks a
            // fund with no type.
            if (fund_type.SelectedValue == null)
            {
                Renlabex.Controls.Prompt.Alert("Sorry you must select a fund type", "Fund Type");
                return;
            }
            // NewRecord starts the row that the assignments below fill through CurrentRow before
            // Save writes it.
            Table tblFund = RelationshipManager.Tables["tblFund"];
            tblFund.NewRecord();
            tblFund.CurrentRow["fund_name"] = fund_name.Text.Trim();
            tblFund.CurrentRow["fund_category"] = fund_category.Text.Trim();
            tblFund.CurrentRow["fund_type"] = fund_type.SelectedValue.ToString();
            // fund_hide 0 keeps the new fund in FundComboList, which lists only funds with
            // fund_hide = 0.
            tblFund.CurrentRow["fund_hide"] = 0;
            tblFund.CurrentRow["fund_credits"] = 0;
            tblFund.CurrentRow["fund_debits"] = 0;
            tblFund.CurrentRow["fund_carried_forward"] = 0;
            tblFund.Save();
            // Other screens listening for "funds" are refreshed before the dialog reports OK.
            ModuleManager.RefreshData("funds");
            DialogResult = DialogResult.OK;
        }
    }
}
