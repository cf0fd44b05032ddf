/*
 * Edits and posts one transfer record. The constructor loads the tblTransfer row into the form's
 * controls, and Save writes the controls back. Post saves, commits a TRANS journal entry between
 * the two chosen ledgers, then marks the transfer posted and stores the journal's summary id on
 * it.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Accounts.Properties;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Controls;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
	using static Renlabex.Omega.Core.Managers;
    public partial class PostTransferRequest : OmegaBaseForm
    {

        private string transferId;
        private Table tblTransfer;

        public PostTransferRequest(string transferId)
        {

            long id;
            // A non-numeric or empty id leaves id at 0, so the query below targets transfer_id =
            // 0.
            long.TryParse(transferId, out id);
            this.transferId = id.ToString();

            InitializeComponent();

            tblTransfer = RelationshipManager.Tables["tblTransfer"];
            tblTransfer.Query("transfer_id = " + this.transferId);
            tblTransfer.PopulateControlData(this);

        }

        private void cmbSave_Click(object sender, EventArgs e)
        {
            Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Save()
        {
            tblTransfer.GatherControlData(this);
            tblTransfer.Save();
        }

        private void cmdPost_Click(object sender, EventArgs e)
        {

            // Any answer other than Yes stops posting before anything is saved.
            bool abort = Prompt.YesNo("Are you sure you want to post this transfer at this time?", "Post Transfer?") != System.Windows.Forms.DialogResult.Yes;

            if (abort)
                return;

            // save this version first
            tblTransfer.GatherControlData(this);
            // Saving first stores the on-screen edits, while the journal below reads its values
            // straight from the controls.
            tblTransfer.Save();


            // create the journal (a transfer is a type of journal posting)
            JournalEntry j = new JournalEntry();
            j.Amount = transfer_amount.NumberAsDouble;
            // Funds leave the "from" ledger as a credit and arrive in the "to" ledger as a debit.
            j.CreditLedgerID = transfer_from.LedgerID;
            j.DebitLedgerID = transfer_to.LedgerID;
            j.JournalDate = transfer_date.Value;

            string notes = "Transfer";
            // Notes become "Transfer", or for non-blank text such as "rent", "Transfer: rent";
            // whitespace-only text is ignored.
            abort = string.IsNullOrEmpty(transfer_notes.Text.Trim());
            if (!abort)
            {
                    notes += ": " + transfer_notes.Text;
            }

            j.Notes = notes;

            // if a cheque then capture that in the reference
            abort = !transfer_cheque.Checked;
            // The reference is the cheque number text when Cheque is selected, otherwise "Direct".
            if (!abort)
            {
                j.JournalReference = transfer_cheque_number.Text;

            }
            else
            {
                j.JournalReference = "Direct";
            }

            j.JournalType = "TRANS";
            j.CommitEntry();

            // mark as being posted (keep track of whether it's posted)
            DataManager.Execute("UPDATE tblTransfer SET transfer_posted = 1, transfer_date = " +
                            DataManager.ReturnValueAsString(DateTime.Now, SqlType.SqlDateTime) + " WHERE transfer_id = " + transferId);

            // CurrentRow is updated too, so the following Save keeps the posted flag and links the
            // transfer to the journal just committed.
            tblTransfer.CurrentRow["transfer_posted"] = true;
            tblTransfer.CurrentRow["journal_summary_id"] = j.JournalSummaryID;
            tblTransfer.Save();

            this.DialogResult = DialogResult.OK;
            this.Close();

        }

    }
}
