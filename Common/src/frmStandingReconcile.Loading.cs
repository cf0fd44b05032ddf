/*
 * Fills the bank and statement-type combos and builds the working set for a manual reconcile.
 * BeginManualReconcile empties tblReconcileResults, then copies in each unreceived, unreconciled
 * expected standing-order transaction for the chosen bank. LoadExpected reads that table back,
 * joined to fund, bank and record names and filtered by the search box, and LoadGrid writes the
 * rows into lstIncome. tblReconcileResults is the shared state: the grid shows only what it holds,
 * and its new_amount and new_date columns carry the user's edits until they are applied.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public partial class frmStandingReconcile
    {
        /// <summary>
        /// Set once a statement import has written its results; the import reads it to ask before a
        /// second run, and cancel and Mark Reconciled clear it.
        /// </summary>
        bool autoReconciling = false;

        /// <summary>
        /// Lists only banks whose bank_hide flag is false, sorted by bank_name but showing
        /// account_name, with a 'Please Select' entry added to the table. The member names are set
        /// before DataSource so the binding uses them.
        /// </summary>
        private void LoadBanks()
        {
            DataTable Banks = DataManager.Query("SELECT bank_id, account_name FROM tblBank WHERE " + DataManager.ReturnExpressionAsString("bank_hide", false, SqlExpression.Equal, SqlType.Bool) + " ORDER BY bank_name");

            bank_id.DisplayMember = "account_name";
            bank_id.ValueMember = "bank_id";

            bank_id.DataSource = Service.ReturnBlankRowDataTable(Banks, "Please Select");
        }

        /// <summary>
        /// Loads the statement types into the combo.
        /// </summary>
        private void LoadStatements()
        {
            DataTable types = DataManager.Query("SELECT * FROM tblStatement ORDER BY statement_name");

            // statement_id becomes the selected value, which the import uses to look up that
            // statement type's column numbers.
            cmbType.DisplayMember = "statement_name";
            cmbType.ValueMember = "statement_id";

            cmbType.DataSource = Service.ReturnBlankRowDataTable(types, "Please Select");
        }

        private void BeginManualReconcile()
        {
            DataManager.Execute("DELETE FROM tblReconcileResults");

            // Takes type 1 expected transactions that are neither received nor reconciled for the
            // selected bank, earliest expected date first.
            string sql1 = "SELECT * FROM tblTransactionExpected LEFT JOIN tblStandingOrder ON tblTransactionExpected.trans_ref = tblStandingOrder.standing_id LEFT JOIN tblRecord ON tblStandingOrder.record_id = tblRecord.record_id WHERE trans_type = 1 AND trans_received = " + DataManager.ReturnValueAsString(false, SqlType.Bool) + " AND trans_reconciled = " + DataManager.ReturnValueAsString(false, SqlType.Bool) + " AND tblStandingOrder.bank_id = " + bank_id.SelectedValue + " ORDER BY trans_expected_date";

            DataTable expd = DataManager.Query(sql1);

            foreach (DataRow dr in expd.Rows)
            {
                // Each result row starts with its statement and new values both equal to the
                // expected amount and date. A row the user never touches therefore compares equal
                // at Mark Reconciled, and only the transaction itself is processed.
                DataManager.Execute("INSERT INTO tblReconcileResults ( trans_expected_id, statement_amount, statement_date, new_amount, new_date ) VALUES ( " + dr["trans_expected_id"].ToString() + "," + dr["trans_amount"].ToString() + ",'" + dr["trans_expected_date"].ToString() + "'," + dr["trans_amount"].ToString() + ",'" + dr["trans_expected_date"].ToString() + "')");
            }

            LoadExpected();
        }

        public void LoadExpected()
        {
            string searchText = DataManager.ReturnValueAsString(txtSearch.Text, SqlType.String);

            // Drops the first and last character of the formatted value so the text can sit inside
            // the '%...%' patterns below.
            searchText = searchText.Substring(1, searchText.Length - 2);

            // Inner joins mean only result rows tied to an existing expected transaction, standing
            // order, fund, bank and record are shown. Statement lines stored without a
            // trans_expected_id never reach the grid.
            string sql = "SELECT new_date,fund_name,account_name, record_name,standing_display,new_amount,tblTransactionExpected.trans_expected_id,trans_ref,reconcile FROM tblReconcileResults INNER JOIN tblTransactionExpected ON tblReconcileResults.trans_expected_id = tblTransactionExpected.trans_expected_id INNER JOIN tblStandingOrder ON tblTransactionExpected.trans_ref = tblStandingOrder.standing_id INNER JOIN tblFund ON tblStandingOrder.fund_id = tblFund.fund_id INNER JOIN tblBank ON tblStandingOrder.bank_id = tblBank.bank_id INNER JOIN tblRecord ON tblStandingOrder.record_id = tblRecord.record_id WHERE (record_name LIKE '%" + searchText + "%' OR standing_display LIKE '%" + searchText + "%')";

            LoadGrid(sql);
            SumTotal();
        }

        private void LoadGrid(string sql)
        {
            // The grid is rebuilt from tblReconcileResults on every load. Ticks and amounts
            // survive because their edit handlers write them to that table at once.
            lstIncome.Rows.Clear();

            DataTable dt = DataManager.Query(sql);

            foreach (DataRow dr in dt.Rows)
            {
                RenlabexGridRow row = lstIncome.Rows.NewRow();
                // Column 0 holds the date as short-date text. FindRow and cmdSkip_Click parse it
                // back, so the DateTime they get always has a midnight time.
                row[0].Value = DateTime.Parse(dr["new_date"].ToString()).ToShortDateString();
                row[1].Value = dr["fund_name"].ToString();
                row[2].Value = dr["account_name"].ToString();
                row[3].Value = dr["record_name"].ToString();
                row["standing_display"].Value = dr["standing_display"].ToString();
                row["amt"].Value = dr["new_amount"].ToString();
                // The checkbox is ticked only when the reconcile column's text is exactly 'True'.
                row["rec"].Value = (dr["reconcile"].ToString() == "True");
                // The row value is the trans_expected_id, the key every handler uses for
                // tblReconcileResults and the ticked dictionary; Data1 keeps the standing order
                // id.
                row.Value = dr["trans_expected_id"].ToString();
                row.Data1 = dr["trans_ref"].ToString();

            }
        }

        private void BeginAutomaticReconcile()
        {
        }

        private void EndAutomaticReconcile()
        {
        }
    }
}
