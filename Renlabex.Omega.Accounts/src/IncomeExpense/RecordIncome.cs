/*
 * A wizard form records received income in one of two ways: as a single direct transfer, or as a
 * cheque or cash lodgement split across several fund and nominal lines. Setup resets the form and
 * runs from the constructor and again after the record-more link. The two radio buttons choose
 * which panel the funds step shows. CalculateAmountLeft keeps totalLeft equal to the lodgement
 * amount minus the split lines, and ValidateStep relies on it before the wizard leaves step 2.
 * ProcessSave checks the financial period and posts journal entries. It also writes donation
 * transactions and a batch for entries with a donor and, for cash, commits a lodgement and links
 * the batch to it.
 */
using System;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Accounts;
using Renlabex.Omega.Accounts.Transactions;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
    public partial class RecordIncome : Renlabex.Omega.Controls.OmegaWizardForm
    {
        /// <summary>
        /// Vertical position in pnlSingleAmounts where the next split line is placed; it grows by
        /// each added line's height and Setup puts it back to 5.
        /// </summary>
        int top = 5;
        /// <summary>
        /// Lodgement amount minus the rounded sum of split lines, recomputed by
        /// CalculateAmountLeft; a cash lodgement may only leave step 2 when it is zero, and
        /// cmdAdd_Click prefills each new line with it.
        /// </summary>
        decimal totalLeft = 0;
        decimal sumLodgement = 0;

        public RecordIncome()
            : base()
        {
            InitializeComponent();

            // Setup writes to designer-created controls, so it must run after InitializeComponent.
            Setup();

        }

        void Setup()
        {
        	try 
        	{
                // The fund named 'General Fund' becomes the default direct fund; if the lookup or
                // its ToString throws, the exception is ignored and DirectFund keeps whatever fund
                // it had.
                string fID = Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT fund_id FROM tblFund WHERE fund_name = 'General Fund'").ToString();
                DirectFund.FundID = fID;				
			} 
        	catch(Exception) 
        	{}
            
        
            top = 5;
            sumLodgement = 0;
            // When this changes the check, rbDirect_CheckedChanged shows the direct panel and
            // hides the split-line panel.
            rbDirect.Checked = true;

            receipt_date.Value = DateTime.Today;
            LodgementAmount.Text = "0";
            receipt_notes.Clear();
            lodgementNumber.Clear();
            // Removes every split line from the previous entry; with top reset above, the next Add
            // starts again at the top of the panel.
            pnlSingleAmounts.Controls.Clear();
            recordId.RecordSearch = new RecordSearch(Renlabex.Omega.Core.Managers.ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch"));
        }

        /// <summary>
        /// Toggling fires CheckedChanged on both radio buttons, so each handler acts only for the
        /// button that became checked.
        /// </summary>
        private void rbCash_CheckedChanged(object sender, EventArgs e)
        {
			if (rbCash.Checked)
			{
				pnlDirect.Visible = false;
				pnlCC.Visible = true;
			}

        }

        private void rbDirect_CheckedChanged(object sender, EventArgs e)
        {
			if (rbDirect.Checked)
			{
				pnlDirect.Visible = true;
				pnlCC.Visible = false;
			}


        }

        public override bool Save()
        {
        	if (ProcessSave()) return true;
        	else return false;
        }
        
        /// <summary>
        /// Returns true only after every posting and the success prompt; false means the date check
        /// refused the entry or the financial period setting was missing. Exceptions other than
        /// SettingException reach the caller.
        /// </summary>
        private bool ProcessSave()
        {
        	try 
        	{
	            // Check that the date falls within the current financial year before doing anything.
	            if (!Renlabex.Omega.Accounts.Tools.Ledger.CheckDateWithinFinancialPeriod(receipt_date.Value, true))
	                return false;
	
	            // Direct transfer: one journal entry for the whole amount, plus a donation
	            // transaction and a one-entry batch when a donor is chosen.
	            if (rbDirect.Checked)
	            {
	                // Find the ledger_id for the bank account
	                string bankled = Renlabex.Omega.Core.Managers.DataManager.ReturnValue(
	                    "SELECT ledger_id FROM tblBank WHERE bank_id = " + long.Parse(LodgementBank.SelectedValue.ToString())).ToString();
	
	
	                // Create/commit entry for bank account
	                JournalEntry je = new JournalEntry();
	                // The chosen income nominal is credited and the selected bank's ledger debited
	                // for the full lodgement amount.
	                je.CreditLedgerID = DirectLedger.SelectedValue;
	                je.DebitLedgerID = bankled;
	                je.Amount = LodgementAmount.NumberAsDouble;
	                je.JournalDate = receipt_date.Value;
	                je.JournalType = "INC";
	                je.Fund = DirectFund.FundID;
	                je.CashDirection = CashDirection.Credit;
	                je.Notes = receipt_notes.Text.ToString();
                    je.JournalReference = direct_reference.Text;
	                je.CommitEntry();
	
	                // If a donor has been chosen, then create a record for that
	                if (!string.IsNullOrEmpty(recordId.RecordID))
                    {
                        
                        // Create batch - 
                        Batch batch = new Batch();
                        // The batch number is taken first because the transaction row stores it;
                        // the batch row itself is inserted only after the transaction is saved.
                        batch.NextBatch();
                        batch.BatchDate = receipt_date.Value;
                        // The donor's record ID fills the record, name and gift columns, and the
                        // row is tied to the journal entry through JournalSummaryID, read after
                        // CommitEntry.
                        Renlabex.Omega.Core.Table tblTransaction = Renlabex.Omega.Core.Managers.RelationshipManager.Tables["tblTransaction"];
                        tblTransaction.NewRecord();
                        tblTransaction.CurrentRow["trans_batch"] = batch.BatchNumber;
                        tblTransaction.CurrentRow["trans_date"] = receipt_date.Value;
                        tblTransaction.CurrentRow["trans_recorded_date"] = DateTime.Now;
                        tblTransaction.CurrentRow["trans_amount"] = LodgementAmount.NumberAsDouble;
                        tblTransaction.CurrentRow["trans_fund"] = DirectFund.FundID;
                        tblTransaction.CurrentRow["trans_type"] = TransactionType.Donation;
                        tblTransaction.CurrentRow["trans_claimable"] = true;
                        tblTransaction.CurrentRow["record_id"] = recordId.RecordID;
                        tblTransaction.CurrentRow["name_id"] = recordId.RecordID;
                        tblTransaction.CurrentRow["gift_id"] = recordId.RecordID;
                        tblTransaction.CurrentRow["journal_summary_id"] = je.JournalSummaryID;
                        tblTransaction.CurrentRow["bank_id"] = LodgementBank.SelectedValue;
                        tblTransaction.Save();
                        
                        // Now write the batch
	                    batch.TransactionType = TransactionType.Donation;
	                    batch.LodgementNumber = direct_reference.Text;
                        batch.Insert();
                        // The batch holds exactly one transaction here, so its total is the
                        // lodgement amount and its count is 1.
                        Renlabex.Omega.Core.Managers.DataManager.Execute("UPDATE tblBatch SET batch_total = " + LodgementAmount.NumberAsDouble + ", batch_transaction_count = 1 WHERE batch_number = " + batch.BatchNumber);

                    }
	
	            }
	            else
	            {
	                // CC
	                double totalValue = 0.0;
	                // Becomes true if any split line has a donor; only then is a batch row
	                // inserted and linked to the lodgement.
	                bool firstRecord = false;
	
	                foreach (SingleIncomeLodgement sl in pnlSingleAmounts.Controls)
	                {
	                    totalValue += sl.Amount;
	                    if (!string.IsNullOrEmpty(sl.RecordID))
	                        firstRecord = true;
	                }
	
	                // Create batch - 
	                Batch batch = new Batch();
	                // A batch number is reserved even when no line has a donor, but then no batch
	                // row is written for it.
	                batch.NextBatch();
	                batch.BatchDate = receipt_date.Value;
	
	
	
	                string description = "";
	                // Each transaction
	                int transactions = 0;
	                double batchValue = 0;
	                foreach (SingleIncomeLodgement sl in pnlSingleAmounts.Controls)
	                {
	                    // Each split line gets its own cash-received entry with its own fund,
	                    // nominal, amount and notes, all sharing the lodgement number as
	                    // reference.
	                    CashReceived cr = new CashReceived();
	                    cr.Fund = sl.FundID;
	                    cr.CreditLedgerID = sl.NominalID;
	                    cr.Amount = sl.Amount;
	                    cr.Notes = sl.Notes;
	                    cr.JournalDate = receipt_date.Value;
	                    cr.JournalReference = lodgementNumber.Text;
	                    cr.CommitEntry();
	                    // Notes are joined with ", " and the trailing separator is cut below:
	                    // lines noted "A" and "B" give "A, B, " and then "A, B".
	                    description += sl.Notes + ", ";
	                    if (!string.IsNullOrEmpty(sl.RecordID))
	                    {
	                        Renlabex.Omega.Core.Table tblTransaction = Renlabex.Omega.Core.Managers.RelationshipManager.Tables["tblTransaction"];
	                        tblTransaction.NewRecord();
	                        tblTransaction.CurrentRow["trans_batch"] = batch.BatchNumber;
	                        tblTransaction.CurrentRow["trans_date"] = receipt_date.Value;
	                        tblTransaction.CurrentRow["trans_recorded_date"] = DateTime.Now;
	                        tblTransaction.CurrentRow["trans_amount"] = sl.Amount;
	                        tblTransaction.CurrentRow["trans_fund"] = sl.FundID;
	                        tblTransaction.CurrentRow["trans_type"] = TransactionType.Donation;
	                        tblTransaction.CurrentRow["trans_claimable"] = true;
	                        tblTransaction.CurrentRow["record_id"] = sl.RecordID;
	                        tblTransaction.CurrentRow["name_id"] = sl.RecordID;
	                        tblTransaction.CurrentRow["gift_id"] = sl.RecordID;
	                        tblTransaction.CurrentRow["journal_summary_id"] = cr.JournalSummaryID;
	                        tblTransaction.CurrentRow["bank_id"] = LodgementBank.SelectedValue;
	                        tblTransaction.Save();
	                        // Only donor lines count toward the batch. For lines of 50 (donor), 30
	                        // (no donor) and 20 (donor), the batch gets count 2 and total 70,
	                        // while the lodgement stays 100.
	                        transactions++;
	                        batchValue += sl.Amount;
	
	                    }
	                }
	
	                // If any valid records were added, write the batch
	                if (firstRecord)
	                {
	                    batch.TransactionType = TransactionType.Donation;
	                    batch.LodgementNumber = lodgementNumber.Text;
	                    batch.Insert();
	                    Renlabex.Omega.Core.Managers.DataManager.Execute("UPDATE tblBatch SET batch_total = " + batchValue + ", batch_transaction_count = " + transactions + " WHERE batch_number = " + batch.BatchNumber);
	                }
	
	
	                // With no split lines the description is empty, and Substring with length -2
	                // would throw, hence the guard.
	                if (description.Length > 0)
	                {
	                    description = description.Substring(0, description.Length - 2);
	                }
	                // One lodgement entry for the full amount into the bank, with the joined notes
	                // as its description.
	                Renlabex.Omega.Accounts.Transactions.LodgementMade lm = new Renlabex.Omega.Accounts.Transactions.LodgementMade();
	
	                lm.BankID = LodgementBank.SelectedValue.ToString();
	                lm.Amount = LodgementAmount.NumberAsDouble;
	                lm.LodgementNumber = lodgementNumber.Text;
	                lm.Notes = description;
	                lm.JournalDate = receipt_date.Value;
	                lm.CommitEntry();
	                // The batch is tied to its lodgement, through which Review Lodgements reverses it.
	                if (firstRecord)
	                    Renlabex.Omega.Core.Managers.DataManager.Execute("UPDATE tblBatch SET lodgement_id = " + Renlabex.Omega.Core.Managers.RelationshipManager.Tables["tblLodgement"].CurrentRow["lodgement_id"] + " WHERE batch_number = " + batch.BatchNumber);
	            }
	
	            Renlabex.Controls.Prompt.Information("Income recorded successfully.", "Income Recorded");
            	// Funds and ledgers views are refreshed so they show the new postings.
            	Renlabex.Omega.Core.Managers.ModuleManager.RefreshData("funds");
                Renlabex.Omega.Core.Managers.ModuleManager.RefreshData("ledgers");
            	
	            return true;        	
        	} 
        	catch(SettingException) 
        	{
        		// A SettingException during posting is reported to the user instead of
        		// propagating, and the entry stays on screen.
        		Renlabex.Controls.Prompt.Error("Sorry, this transaction could not be saved as your system does not have a valid Financial Period. Please contact support.", "Error Posting Transaction");
				return false;
			} 
            
        }

        private void amount_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Example: lodgement 100 with lines already totalling 60 gives a new line of 40 and leaves
        /// totalLeft at 0. The handler is attached after Amount is set, so the explicit
        /// recalculation is what counts this first value.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            SingleIncomeLodgement item = new SingleIncomeLodgement();
            item.Left = 5;
            item.Top = top;
            pnlSingleAmounts.Controls.Add(item);
            top += item.Height;
            item.Amount = (double)totalLeft;
            CalculateAmountLeft();
            item.AmountChanged += new EventHandler(singleIncomeLodgement_AmountChanged);

        }

        void singleIncomeLodgement_AmountChanged(object sender, EventArgs e)
        {
            CalculateAmountLeft();
        }

        private void CalculateAmountLeft()
        {
            if (LodgementAmount.IsValidNumber)
            {
                totalLeft = Math.Round((decimal)LodgementAmount.NumberAsDouble, 2);
                sumLodgement = 0;
                foreach (SingleIncomeLodgement sl in pnlSingleAmounts.Controls)
                {
                    sumLodgement += Math.Round((decimal)sl.Amount, 2);
                }

                totalLeft -= sumLodgement;
            }
            else
            {
                totalLeft = 0;
            }
            lblLodgementAmount.Text = "Total Outstanding: " + totalLeft.ToString();

        }

        /// <summary>
        /// Only the forward moves from step 1 to 2 and from step 2 to 3 are checked; every other
        /// move passes.
        /// </summary>
        protected override Renlabex.Controls.WizardForm.WizardFormValidation ValidateStep(int from, int to)
        {
            if (from == 1 && to == 2)
            {
                if (LodgementBank.Text.Trim() == "")
                {
                    return new WizardFormValidation(false, "Sorry, you must select a bank account.");
                }

                if (LodgementAmount.NumberAsDouble == 0)
                {
                    return new WizardFormValidation(false, "You must enter a lodgement amount.");
                }

                // More than two digits after a single dot are refused: "12.345" fails, while
                // "12.5" and "12" pass.
                string[] dd = LodgementAmount.Text.Split('.');
                if (dd.GetLength(0) == 2 && (dd[1]).Length > 2)
                {
                    return new WizardFormValidation(false, "The Lodgement Amount does not appear to be a valid currency value.");
                }
            }

            if (from == 2 && to == 3)
            {
                if (rbCash.Checked)
                {
                    // A cash lodgement must balance exactly, have a lodgement number, and give
                    // every split line a fund and a nominal. Null, "0" and empty all count as
                    // unselected.
                    if (totalLeft != 0)
                    {
                        return new WizardFormValidation(false, "Sorry, the separate amounts for the lodgement does not equal the lodgement amount.");
                    }
                    else if (lodgementNumber.Text.Trim() == "")
                    {
                        // Check number
                        return new WizardFormValidation(false, "Sorry, you must enter a Lodgement Number.");

                    }

                    // Check for selects
                    else
                    {
                        foreach (SingleIncomeLodgement sl in pnlSingleAmounts.Controls)
                        {
                            if (sl.FundID == null || sl.FundID == "0" || sl.FundID == "") return new WizardFormValidation(false, "Sorry, you must select a fund.");
                            if (sl.NominalID == null || sl.NominalID == "0" || sl.NominalID == "") return new WizardFormValidation(false, "Sorry, you must select a nominal code.");
                        }
                    }

                }
                if (rbDirect.Checked)
                {
                    // A direct transfer needs its fund and nominal chosen; null, "0" and empty
                    // count as unselected.
                    if (DirectFund.FundID == null || DirectFund.FundID == "0" || DirectFund.FundID == "") return new WizardFormValidation(false, "Sorry, you must select a fund.");
                    if (DirectLedger.SelectedValue == null || DirectLedger.SelectedValue == "0" || DirectLedger.SelectedValue == "") return new WizardFormValidation(false, "Sorry, you must select a nominal code.");
                }


            }

            return new WizardFormValidation(true, "");
        }

        private void LodgementAmount_TextChanged(object sender, EventArgs e)
        {
            CalculateAmountLeft();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The current entry is saved before the form is reset, so the link records this income
            // and then starts a new one at step 1; an entry the save refuses stays on screen.
            if (!ProcessSave()) return;
            // Setup clears the lines and resets the amount, date and radio choice before the
            // wizard goes back to step 1.
            Setup();
            this.ChangeStep(1,false);
        }
    }
}
