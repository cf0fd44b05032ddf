/*
 * Lets the user browse the ledger tree and, under the selected node, add categories and nominal
 * accounts or remove and archive items. Each selection change runs EvaluateInsertionPossibilities.
 * It enables or disables the group boxes, suggests a code from the parent category's range and,
 * when the node is a category, stores that category's bounds in categoryMin and categoryMax, which
 * cmdAddHeading_Click later checks against. Every add or remove handler writes straight to the
 * database, reloads the tree and runs the evaluation again so the boxes match the new selection.
 */
using System;
using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Controls;
using Renlabex.Controls.IconImages;

namespace Renlabex.Omega.Accounts.Ledgers
{
	using static Renlabex.Omega.Core.Managers;
    public partial class ManageNominals : Renlabex.Omega.Controls.OmegaBaseForm
    {
        /// <summary>
        /// Bounds of the most recently selected category. They are only updated when the selected
        /// node is a category, so a non-category selection leaves the previous values in place.
        /// </summary>
        private int categoryMax = 0;
        private int categoryMin = 0;

        public ManageNominals()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the combo box it fills is created
            // there.
            LoadAccountTypes();
        }

        private void LoadAccountTypes()
        {
            // Each tblLedgerType row shows ledger_type_name, and its ledger_type becomes
            // SelectedValue, which cmdAttachNominal_Click inserts as the new account's type.
            System.Data.DataTable dtAccountType = DataManager.Query("SELECT ledger_type, ledger_type_name FROM tblLedgerType");
            
            cmbAccountType.DisplayMember = "ledger_type_name";
            cmbAccountType.ValueMember = "ledger_type";
            // DataSource is set last so the display and value members are already in place when
            // binding happens.
            cmbAccountType.DataSource = dtAccountType;
        }        

        private void ledgerTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            EvaluateInsertionPossibilities();
        }

        private void EvaluateInsertionPossibilities()
        {
            // With no selection, the sub-item option is hidden, top-level is forced, and the
            // account and remove boxes are disabled; every handler below that reads SelectedNode
            // depends on this.
            if (nominalTree.SelectedNode == null)
            {
                rbHeadingSub.Visible         = false;
                rbHeadingTli.Checked         = true;
                this.groupBoxArea3.Enabled   = false;
                this.grpRemove.Enabled       = false;                
            }
            else
            {
                // Enable the remove option
                this.grpRemove.Enabled          = true;

                lblNominalCategory.Text         = "As a sub item of " + nominalTree.SelectedNode.Text;
                rbHeadingSub.Text               = "As a sub item of " + nominalTree.SelectedNode.Text;
                rbHeadingSub.Visible            = true;
                // Any selection defaults a new category to being a sub item of that node.
                rbHeadingSub.Checked            = true;

                // Calculate the code for the account                
                string parentID = "";

                // For sub-headings, keep looking up the hierarchy until we find the true
                // parent of the nominal being manipulated.
                parentID = Ledger.GetParentCategory(nominalTree.SelectedNode.Tag.ToString());

                // The parent's range bounds the suggested account code; the query expects one row,
                // and with none Rows[0] throws.
                System.Data.DataTable dtCategory = DataManager.Query("SELECT ledger_min, ledger_max, ledger_parent FROM tblLedger WHERE ledger_id = " + parentID);

                int catMin = 0, catMax = 0;
                // A null column gives an empty string, so TryParse leaves 0; for a parent with
                // range 4000 to 4999, NextAccountCode(4000, 4999) supplies the suggestion shown in
                // nominalCode.
                int.TryParse(dtCategory.Rows[0]["ledger_min"].ToString(), out catMin);
                int.TryParse(dtCategory.Rows[0]["ledger_max"].ToString(), out catMax);

                string acctCode = Ledger.NextAccountCode(catMin, catMax).ToString();
                nominalCode.Text = acctCode;

                // The category check below may disable this box again.
                this.groupBoxArea3.Enabled = true;

                // If we are dealing with a category, populate the min and max fields.
                if (DataManager.ReturnValue("SELECT ledger_is_cat FROM tblLedger WHERE ledger_id = " + nominalTree.SelectedNode.Tag.ToString()).ToString() == "True")
                {
                    string minValue = DataManager.ReturnValue("SELECT ledger_min FROM tblLedger WHERE ledger_id = " + nominalTree.SelectedNode.Tag.ToString()).ToString();
                    string maxValue = DataManager.ReturnValue("SELECT ledger_max FROM tblLedger WHERE ledger_id = " + nominalTree.SelectedNode.Tag.ToString()).ToString();
                    
                    categoryMin = 0;
                    categoryMax = 0;

                    // Text that fails to parse leaves the bound at 0.
                    Int32.TryParse(minValue, out categoryMin);
                    Int32.TryParse(maxValue, out categoryMax);

                    // The category's own range is offered as the default range for a new
                    // sub-category.
                    categoryCodeMin.Text = categoryMin.ToString();
                    categoryCodeMax.Text = categoryMax.ToString();
                    
                    this.groupBoxArea2.Enabled = true;
                    this.groupBoxArea3.Enabled = true;
                }
                else
                {
                    // A plain account is selected, so nothing can be added beneath it; both adding
                    // boxes are switched off.
                    this.groupBoxArea2.Enabled = false;
                    this.groupBoxArea3.Enabled = false;
                }
            }
        }

        private void cmdAddHeading_Click(object sender, EventArgs e)
        {
            // Equal bounds pass; for example, min 5000 with max 4000 only alerts and inserts
            // nothing.
            if (categoryCodeMax.NumberAsInt < categoryCodeMin.NumberAsInt)
            {
                Prompt.Alert("Sorry, you must set a maximum nominal code value that is greater than the minimum code value.", "Maximum code value is less than the minimum");
            }
            else
            {
                if (rbHeadingSub.Checked == true)
                {
                    // A sub-category's range must lie inside the selected category's stored
                    // bounds, inclusively; with a parent of 4000 to 4999, entering 3900 to 4500
                    // fails the minimum check.
                    if (categoryCodeMax.NumberAsInt > categoryMax)
                    {
                        Prompt.Alert("Sorry, you must set a maximum nominal code value that is less than " + categoryMax + ".", "Maximum code value is too large.");
                        return;
                    }

                    if (categoryCodeMin.NumberAsInt < categoryMin)
                    {
                        Prompt.Alert("Sorry, you must set a minimum nominal code value that is greater than " + categoryMin + ".", "Minimum code value is too small.");
                        return;
                    }
                }

                // A parent of "0" makes the new category a top-level item.
                string parentID = "0";

                if (rbHeadingSub.Checked == true)
                {
                    parentID = nominalTree.SelectedNode.Tag.ToString();
                }

                // Create the category
                string strSql = "INSERT INTO tblLedger ( ledger_code, ledger_parent, ledger_is_cat, ledger_title, ledger_min, ledger_max ) " +
                    "VALUES ( '', " + parentID + ", 1, " + DataManager.ReturnValueAsString(txtNewCategory.Text, SqlType.String) +
                    ", " + categoryCodeMin.NumberAsInt.ToString() + ", " + categoryCodeMax.NumberAsInt.ToString() + " )";

                // The title goes through ReturnValueAsString with SqlType.String, while the parent
                // ID and bounds are concatenated as plain numbers; categories get an empty
                // ledger_code.
                DataManager.Execute(strSql);

                // Tidy up
                nominalTree.Reload();
                // The reload can change the selection, so the box states are recomputed.
                EvaluateInsertionPossibilities();
                txtNewCategory.Text = "";
                categoryCodeMin.Text = "0";
                // Both bounds reset to "0", unlike the designer's starting maximum of 9,999.
                categoryCodeMax.Text = "0";
            }
        }


        /// <summary>
        /// This runs only while the account box is enabled, which needs a selected category node;
        /// the code entered is stored in both ledger_code and ledger_code_numeric.
        /// </summary>
        private void cmdAttachNominal_Click(object sender, EventArgs e)
        {
            string parentID = nominalTree.SelectedNode.Tag.ToString();
            string strSql = "INSERT INTO tblLedger ( ledger_type, ledger_parent, ledger_is_cat, ledger_title, ledger_code, ledger_code_numeric ) " +
                "VALUES ( " + cmbAccountType.SelectedValue.ToString() + ", " + parentID + ", 0, "
                + DataManager.ReturnValueAsString(txtAccountName.Text, SqlType.String) 
                + ", " + nominalCode.NumberAsInt.ToString() + ", " + nominalCode.NumberAsInt.ToString() + " )";

            DataManager.Execute(strSql);

            // Tidy up
            nominalTree.Reload();
            // The suggested next code is recalculated now that the new account holds one.
            EvaluateInsertionPossibilities();
            txtAccountName.Text = "";
            nominalCode.Text = "0";
        }

        /// <summary>
        /// The checks run in order: children first, then balance, then the user's confirmation, and
        /// only then a delete or an archive.
        /// </summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            // Check to see if the selected item has sub-items. We cannot remove an item that has
            // sub-items because the children will not be removed and they will become orphans.
            if (nominalTree.SelectedNode.Nodes.Count > 0)
            {
                Prompt.Alert("Sorry, the item you selected has sub items which prevent this item from being removed. First remove the sub items and then try again.", "Cannot remove item.");
            }
            else
            {
                // Check the balance. If the balance is not zero, tell user to journal it away and then come back and remove.
                string bal = DataManager.ReturnValue("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + nominalTree.SelectedNode.Tag.ToString()).ToString();
                double balance = 0;
                // An empty or unparseable balance counts as 0, so the item can be removed.
                double.TryParse(bal, out balance);

                if (balance != 0)
                {
                    Prompt.Alert("Sorry, the item you selected has a balance. First transfer the balance away using a journal entry and try again.", "Cannot remove item.");
                }
                else
                {
                    // Confirm that the user really wants to remove the item
                    if (Prompt.YesNo("Are you sure you want to remove this item?", "Are you sure?") != DialogResult.Yes)
                        return;

                    // Find out if there are any journal summaries with a non-zero amount. If there are none,
                    // no journals are attributable to this nominal, so delete the summaries also.

                    string nominalID = nominalTree.SelectedNode.Tag.ToString();
                    
                    // COUNT(*) is compared as the text "0". With no non-zero summaries, the
                    // summaries, journals, ledger row and opening rows are deleted; otherwise the
                    // ledger row is only flagged archived and its history stays.
                    if (DataManager.ReturnValue("SELECT COUNT(*) FROM tblJournalSummary WHERE ( credit_ledger = " + nominalID + " OR debit_ledger = " + nominalID +" ) AND summary_amount <> 0 ").ToString() == "0")
                    {
                        DataManager.Execute("DELETE FROM tblJournalSummary WHERE credit_ledger = " + nominalID + " OR debit_ledger = " + nominalID);
                        DataManager.Execute("DELETE FROM tblJournal WHERE ledger_id = " + nominalID );
                        DataManager.Execute("DELETE FROM tblLedger WHERE ledger_id = " + nominalID);
                        DataManager.Execute("DELETE FROM tblOpening WHERE ledger_id = " + nominalID);                        
                    }
                    else
                    {
                        // Do not delete the ledger item, it contains journals, but archive it instead.
                        DataManager.Execute("UPDATE tblLedger SET ledger_archived = 1 WHERE ledger_id = " + nominalID);                       
                    }

                    // Tidy up
                    nominalTree.Reload();
                    // Rerunning the evaluation after the reload keeps the boxes consistent if the
                    // removed node was the selection.
                    EvaluateInsertionPossibilities();
                }
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Changes are written as each button is pressed, so OK only closes the form.
            this.Close();
        }
    }
}
