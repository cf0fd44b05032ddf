/*
 * Edits a cheque payment and its split item rows, and can post them into journals. The constructor
 * loads the payment into the form controls and each item row into the splits list, which the Split
 * dialog can replace. Save writes the form back and rewrites item rows only after edits. Posting
 * saves first, then commits one journal per stored item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.BankAccounts;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
	using static Renlabex.Omega.Core.Managers;
    public partial class PostChequeRequest : Renlabex.Omega.Controls.OmegaBaseForm
    {
        /// <summary>
        /// Key of the payment on this form; concatenated as-is into every query filter and stored
        /// on each rewritten item row.
        /// </summary>
        private string paymentId;
        private List<SplitInfo> splits = new List<SplitInfo>();
        /// <summary>
        /// Set only when the Split dialog returns OK, so Save leaves stored item rows untouched
        /// when the splits were never changed.
        /// </summary>
        private bool splitsEdited = false;

        public PostChequeRequest(string paymentId)
            : base()
        {
            this.paymentId = paymentId;

            // Must precede the table lookup and PopulateControlData, which fills the controls this
            // call creates.
            InitializeComponent();

            tblBankPayment = RelationshipManager.Tables["tblBankPayment"];
            tblBankPayment.Query("payment_id = " + paymentId);
            tblBankPayment.PopulateControlData(this);

            DataTable dt = DataManager.Query("SELECT * FROM tblBankPaymentItems WHERE payment_id = " + paymentId);
            foreach (DataRow dr in dt.Rows)
            {
                SplitInfo si = new SplitInfo();
                si.Amount = double.Parse(dr["payment_item_amount"].ToString());
                si.LedgerID = dr["ledger_id"].ToString();
                si.FundID = dr["fund_id"].ToString();
                si.Notes = dr["payment_item_notes"].ToString();

                splits.Add(si);
            }
        }

        private void cmbSave_Click(object sender, EventArgs e)
        {
            Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Item rows are replaced wholesale rather than matched: all rows for the payment are
        /// deleted, then one new row is saved per split, so an edited empty list leaves the payment
        /// with no items.
        /// </summary>
        private void Save()
        {
            tblBankPayment.GatherControlData(this);
            tblBankPayment.Save();

            Table tblPaymentItems = RelationshipManager.Tables["tblBankPaymentItems"];
            if (splitsEdited)
            {
                DataManager.Execute("DELETE FROM tblBankPaymentItems WHERE payment_id = " + paymentId);

                foreach (var split in splits)
                {
                    tblPaymentItems.NewRecord();
                    tblPaymentItems.CurrentRow["payment_id"] = paymentId;
                    tblPaymentItems.CurrentRow["payment_item_amount"] = split.Amount;
                    tblPaymentItems.CurrentRow["fund_id"] = split.FundID;
                    tblPaymentItems.CurrentRow["ledger_id"] = split.LedgerID;
                    tblPaymentItems.CurrentRow["payment_item_notes"] = split.Notes;
                    tblPaymentItems.Save();
                }
            }
        }

        private void cmdPost_Click(object sender, EventArgs e)
        {
            if (Prompt.YesNo("Are you sure you want to post this cheque at this time?", "Post Cheque?") == DialogResult.Yes)
            {
                Save();

                // Read back after Save so posting uses the stored payment and items, including
                // rows just rewritten from the splits.
                DataTable dtPayment = DataManager.Query("SELECT * FROM tblBankPayment WHERE payment_id = " + paymentId);
                DataTable dtPaymentItems = DataManager.Query("SELECT * FROM tblBankPaymentItems WHERE payment_id = " + paymentId);

                string paymentNumber = dtPayment.Rows[0]["payment_number"].ToString();

                string bankLedgerID = DataManager.ReturnValue("SELECT ledger_id FROM tblBank WHERE bank_id = " + dtPayment.Rows[0]["bank_id"]).ToString();

                foreach (DataRow dr in dtPaymentItems.Rows)
                {
                    // One journal per item, each crediting the bank's ledger and debiting the
                    // item's ledger; items of 60 and 40 give two entries of 60 and 40 under the
                    // same cheque number.
                    JournalEntry j = new JournalEntry();
                    j.CreditLedgerID = bankLedgerID;
                    j.DebitLedgerID = dr["ledger_id"].ToString();
                    j.Amount = double.Parse(dr["payment_item_amount"].ToString());
                    j.JournalDate = payment_date.Value;
                    j.JournalReference = paymentNumber;
                    j.Notes = dr["payment_item_notes"].ToString();
                    j.JournalType = "EXP";
                    j.CashDirection = Renlabex.Omega.Accounts.Transactions.CashDirection.Debit;
                    j.Fund = dr["fund_id"].ToString();
                    j.CommitEntry();

                    // Runs once per item, so a payment with no item rows commits no journal and is
                    // not marked posted.
                    DataManager.Execute("UPDATE tblBankPayment SET payment_posted = 1, payment_date = " + DataManager.ReturnValueAsString(DateTime.Now, Core.SqlType.DateTime) + " WHERE payment_id = " + paymentId);
                    // JournalSummaryID is read after CommitEntry, linking each item row to the
                    // entry created for it.
                    DataManager.Execute("UPDATE tblBankPaymentItems SET journal_summary_id = " + j.JournalSummaryID + " WHERE payment_item_id = " + dr["payment_item_id"].ToString());
                }

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void cmdSplit_Click(object sender, EventArgs e)
        {
            // The dialog receives the current amount and list; splits is replaced only when it
            // returns OK.
            SplitChequeDialog SCD = new SplitChequeDialog(payment_amount.NumberAsDouble);

            SCD.Splits = splits;

            if (SCD.ShowDialog() == DialogResult.OK)
            {
                splitsEdited = true;
                splits = SCD.Splits;
            }
        }
    }

}
