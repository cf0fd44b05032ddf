/*
 * Records a cash lodgement into a bank and posts it. A tblLodgement row is saved first, then the
 * journal that moves the amount from the cash account to the bank's ledger is committed. Last, the
 * lodgement row is saved again with the journal's summary id, linking the two. BankID and
 * LodgementNumber, along with the inherited date and amount, are read when CommitEntry runs.
 */
using System;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Transactions
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Cash lodged into a bank: records the lodgement (tblLodgement) and moves the amount from the
    /// cash account to the bank's ledger.
    /// </summary>
    public class LodgementMade : JournalEntry
    {
        private string bankId = "";
        private string lodgementNumber = "";

        public string BankID
        {
            get => bankId;
            set => bankId = value;
        }

        public string LodgementNumber
        {
            get => lodgementNumber;
            set => lodgementNumber = value;
        }

        public override void CommitEntry()
        {
            Table lodgement = RelationshipManager.Tables["tblLodgement"];
            lodgement.NewRecord();
            lodgement.CurrentRow["lodgement_number"] = lodgementNumber;
            lodgement.CurrentRow["lodgement_date"] = JournalDate;
            lodgement.CurrentRow["lodgement_amount"] = Amount;
            lodgement.CurrentRow["bank_id"] = bankId;
            lodgement.Save();

            CreditLedgerID = Ledger.CashAccount;
            // The bank's ledger comes from its tblBank row, looked up by BankID.
            DebitLedgerID = DataManager.ReturnValue("SELECT ledger_id FROM tblBank WHERE bank_id = " + long.Parse(bankId)).ToString();
            JournalReference = lodgementNumber;
            JournalType = "LDG";
            base.CommitEntry();
            // This second save links the lodgement to the journal committed just above, using the
            // summary id read after the commit.
            lodgement.CurrentRow["journal_summary_id"] = JournalSummaryID;
            lodgement.Save();
        }
    }
}
