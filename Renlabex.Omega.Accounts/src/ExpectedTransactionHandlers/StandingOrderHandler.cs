using System;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Transactions;

namespace Renlabex.Omega.Accounts.ExpectedTransactionHandlers
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Handles expected transactions of type 1 (standing orders): once a standing order is found
    /// paid without a recorded transaction, its donation is added to the batch under the order's
    /// bank and posted to the bank through a StandingOrder journal, and the order is renewed.
    /// </summary>
    public class StandingOrderHandler : ExpectedTransactionHandlerBase
    {
        public StandingOrderHandler()
        {
            TransType = "1";
            watchStandingOrders = true;
        }

        public override void ProcessExpectedTransaction(string batchNumber, string transExpectedId, string transId)
        {
            base.ProcessExpectedTransaction(batchNumber, transExpectedId, transId);
            // A transaction already recorded for it carries its own journal.
            if (!string.IsNullOrEmpty(transId)) return;

            DataTable dt = DataManager.Query("SELECT * FROM tblTransactionExpected LEFT JOIN tblStandingOrder ON tblTransactionExpected.trans_ref = tblStandingOrder.standing_id " +
                "WHERE trans_expected_id = " + long.Parse(transExpectedId));
            if (dt.Rows.Count == 0) return;
            DataRow dr = dt.Rows[0];

            StandingOrder entry = new StandingOrder();
            entry.Batch = batchNumber;
            entry.ExpectedStandingOrder = transExpectedId;
            entry.CommitEntry();

            Table transaction = RelationshipManager.Tables["tblTransaction"].Clone();
            transaction.NewRecord();
            transaction.CurrentRow["trans_batch"] = batchNumber;
            transaction.CurrentRow["trans_date"] = DateTime.Parse(dr["trans_expected_date"].ToString());
            transaction.CurrentRow["trans_recorded_date"] = DateTime.Now;
            transaction.CurrentRow["trans_amount"] = double.Parse(dr["trans_amount"].ToString());
            transaction.CurrentRow["trans_fund"] = dr["fund_id"];
            transaction.CurrentRow["trans_type"] = TransactionType.StandingOrder;
            transaction.CurrentRow["trans_claimable"] = dr["standing_claimable"].ToString() == "True";
            transaction.CurrentRow["record_id"] = dr["record_id"];
            transaction.CurrentRow["name_id"] = dr["record_id"];
            transaction.CurrentRow["gift_id"] = dr["record_id"];
            transaction.CurrentRow["bank_id"] = dr["bank_id"];
            if (!string.IsNullOrEmpty(entry.JournalSummaryID))
                transaction.CurrentRow["journal_summary_id"] = entry.JournalSummaryID;
            transaction.Save();
            OnStandingOrderPaid(dr["trans_ref"].ToString(), transaction.CurrentRow["trans_id"].ToString(), transExpectedId);
        }

        /// <summary>
        /// A paid standing order is renewed as Skip renews it: the Common module's method
        /// StandingOrderRenewed expects its next payment one interval after the date just paid.
        /// </summary>
        public override void OnStandingOrderPaid(string standingId, string transId, string transExpectedId)
        {
            object paid = DataManager.ReturnValue("SELECT trans_expected_date FROM tblTransactionExpected WHERE " +
                DataManager.ReturnExpressionAsString("trans_expected_id", transExpectedId, SqlExpression.Equals, SqlType.Number));
            ModuleManager.ReturnMethod("StandingOrderRenewed").Invoke(new object[] { standingId, paid });
        }
    }
}
