/*
 * Edits a bank account record whose input controls are named after tblBank columns. The table
 * fills them and reads them back by those names. The constructor builds the rows and loads the
 * record only when an id is given. Save requires an account name, gathers the controls into the
 * row, saves it, refreshes "banks" and closes with OK.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.BankAccounts
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Edits one tblBank record (its controls carry the column names); Save closes with OK.
    /// </summary>
    public class EditBank : EditForm
    {
        /// <summary>
        /// Assigned only in LoadDetails, which the constructor calls only for a non-empty id.
        /// </summary>
        private Table tblBank;

        public EditBank(string bankID)
        {
            screenPanel1.ScreenName = "Edit Bank Account";
            int y = 40;
            DialogLayout.Row(screenPanel1, "Account Name", DialogLayout.Text("account_name"), ref y);
            DialogLayout.Row(screenPanel1, "Account Number", DialogLayout.Text("account_number"), ref y);
            DialogLayout.Row(screenPanel1, "Sort Code", DialogLayout.Text("sort_code"), ref y);
            CurrencyDropDown currency = new CurrencyDropDown();
            // The name is set by hand here so PopulateControlData and GatherControlData match this
            // drop-down to the bank_currency column, as they match the text boxes.
            currency.Name = "bank_currency";
            DialogLayout.Row(screenPanel1, "Currency", currency, ref y);
            DialogLayout.Row(screenPanel1, "Bank Name", DialogLayout.Text("bank_name"), ref y);
            DialogLayout.Row(screenPanel1, "Address", DialogLayout.Text("bank_address"), ref y);
            DialogLayout.Row(screenPanel1, "Postcode", DialogLayout.Text("bank_address_postcode"), ref y);
            DialogLayout.Row(screenPanel1, "Phone", DialogLayout.Text("bank_phone_number"), ref y);
            DialogLayout.Row(screenPanel1, "Email", DialogLayout.Text("bank_email"), ref y);
            // The height is set after the rows so it covers the final y plus the button bar and a
            // 10 px margin.
            ClientSize = new System.Drawing.Size(400, y + pnlButtonBar.Height + 10);
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            DialogLayout.Button(pnlButtonBar, "Save", DialogResult.None, cmdSave_Click);

            if (!string.IsNullOrEmpty(bankID))
                LoadDetails(bankID);
        }

        public override void LoadDetails(string bankID)
        {
            tblBank = RelationshipManager.Tables["tblBank"];
            // The id is trimmed and parsed to a number, so " 42 " queries "bank_id = 42", and a
            // non-numeric id throws before any query runs.
            tblBank.Query("bank_id = " + long.Parse(bankID.Trim()));
            tblBank.PopulateControlData(screenPanel1);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The field is found by its control name, and a name of only spaces is rejected like
            // an empty one.
            if (screenPanel1.Controls["account_name"].Text.Trim() == "")
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must give the account a name.", "Account Name");
                return;
            }
            tblBank.GatherControlData(screenPanel1);
            tblBank.Save();
            ModuleManager.RefreshData("banks");
            DialogResult = DialogResult.OK;
        }
    }
}
