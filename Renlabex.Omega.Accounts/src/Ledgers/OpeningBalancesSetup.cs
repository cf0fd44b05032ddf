/*
 * Edits an opening debit or credit for each active nominal of types 3, 4 and 5 in a grid, plus the
 * amount each visible fund brings forward, and saves them together. The constructor lays out the
 * grid, a totals label and a scrolling fund panel. When connected, it loads the nominals with any
 * saved opening amounts and adds one OpeningBalanceFundItem per fund. cmdSave_Click removes every
 * earlier O/BAL journal and tblOpening row. It then rewrites tblOpening, posts one journal per
 * nominal whose debit and credit differ, and lets each fund item save itself.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Ledgers.Controls;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;

namespace Renlabex.Omega.Accounts.Ledgers
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Opening balances: a debit or credit for each balance sheet nominal (tblOpening, posted as
    /// O/BAL journals against the suspense account on the first day of the period, replacing any
    /// posted before) and the amount each fund brings forward.
    /// </summary>
    public class OpeningBalancesSetup : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private DataGridView lstLedgers = DialogLayout.Grid();
        private Panel pnlFunds = new Panel();
        private Label lblTotals = new Label();
        /// <summary>
        /// The loaded nominals, bound to the grid, so cell edits land here; ShowTotals and
        /// cmdSave_Click both read this table rather than the grid.
        /// </summary>
        private DataTable ledgers;

        public OpeningBalancesSetup()
        {
            screenPanel1.ScreenName = "Opening Balances";
            ClientSize = new System.Drawing.Size(600, 560);
            // The grid is not docked, so SetBounds can place it 40 pixels down, with the totals
            // label and fund panel below it.
            lstLedgers.Dock = DockStyle.None;
            lstLedgers.ReadOnly = false;
            lstLedgers.SetBounds(5, 40, screenPanel1.Width - 10, 250);
            lstLedgers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            DialogLayout.Columns(lstLedgers, "CodeName", "Nominal", "amount_debit", "Debit", "amount_credit", "Credit");
            lstLedgers.Columns["CodeName"].ReadOnly = true;
            // Totals are recomputed when a cell edit ends, not on each keystroke.
            lstLedgers.CellEndEdit += delegate { ShowTotals(); };
            lblTotals.SetBounds(5, 295, screenPanel1.Width - 10, 20);
            pnlFunds.SetBounds(5, 320, screenPanel1.Width - 10, screenPanel1.Height - 325);
            pnlFunds.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlFunds.AutoScroll = true;
            screenPanel1.Controls.AddRange(new Control[] { lstLedgers, lblTotals, pnlFunds });
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            DialogLayout.Button(pnlButtonBar, "Save", DialogResult.None, cmdSave_Click);

            if (!Connected) return;
            // The LEFT JOIN keeps nominals with no tblOpening row; their amounts come back as
            // DBNull and read as 0 through Amount. Category and archived nominals are left out.
            ledgers = DataManager.Query("SELECT tblLedger.ledger_id, ledger_code, ledger_title, amount_debit, amount_credit FROM tblLedger LEFT JOIN tblOpening ON tblLedger.ledger_id = tblOpening.ledger_id " +
                "WHERE ledger_is_cat = 0 AND ledger_archived = 0 AND ( ledger_type = 3 OR ledger_type = 4 OR ledger_type = 5 ) ORDER BY ledger_code");
            // CodeName is a display-only column the query does not return; for example, code 1200
            // and title Bank give "1200 Bank".
            ledgers.Columns.Add("CodeName", typeof(string));
            foreach (DataRow row in ledgers.Rows) row["CodeName"] = row["ledger_code"] + " " + row["ledger_title"];
            lstLedgers.DataSource = ledgers;
            ShowTotals();

            // Fund items are stacked in fund_name order by adding each item's height to top.
            int top = 0;
            foreach (DataRow row in DataManager.Query("SELECT fund_id, fund_name, fund_type_name FROM tblFund LEFT JOIN tblFundType ON tblFund.fund_type = tblFundType.fund_type WHERE fund_hide = 0 ORDER BY fund_name").Rows)
            {
                OpeningBalanceFundItem item = new OpeningBalanceFundItem(row["fund_id"].ToString());
                item.FundName = row["fund_name"].ToString();
                item.FundType = row["fund_type_name"].ToString();
                item.Top = top;
                pnlFunds.Controls.Add(item);
                top += item.Height;
            }
        }

        /// <summary>
        /// DBNull, blank text and text that does not parse all give 0, because TryParse leaves
        /// amount at 0 when it fails.
        /// </summary>
        private static double Amount(object value)
        {
            double amount;
            double.TryParse(value.ToString(), out amount);
            return amount;
        }

        private void ShowTotals()
        {
            double debit = 0, credit = 0;
            foreach (DataRow row in ledgers.Rows)
            {
                debit += Amount(row["amount_debit"]);
                credit += Amount(row["amount_credit"]);
            }
            lblTotals.Text = "Total Debit: " + debit.ToString("N2") + "    Total Credit: " + credit.ToString("N2");
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited, so its value is in ledgers before the
            // rows are read.
            lstLedgers.EndEdit();
            DateTime start;
            string suspense;
            try
            {
                // The period start and the suspense nominal are both fetched before anything is
                // deleted, so a missing financial year or suspense account returns with the
                // earlier opening balances untouched.
                start = Ledger.PeriodStartDate;
                suspense = Ledger.GetCategoryInfo(PredefinedLedger.SuspenseAccount).LedgerID;
            }
            catch (SettingException)
            {
                Renlabex.Controls.Prompt.Error("Sorry, the financial year has not been set up yet.", "No Financial Year");
                return;
            }
            catch (ArgumentOutOfRangeException)
            {
                Renlabex.Controls.Prompt.Error("Sorry, there is no suspense account among the nominals.", "No Suspense Account");
                return;
            }

            // Earlier opening balances are taken out before the new ones are posted.
            DataManager.Execute("DELETE FROM tblJournal WHERE journal_summary_id IN ( SELECT journal_summary_id FROM tblJournalSummary WHERE summary_type = 'O/BAL' )");
            // The journal lines are deleted first because they are found through the summaries
            // that this statement removes.
            DataManager.Execute("DELETE FROM tblJournalSummary WHERE summary_type = 'O/BAL'");
            // tblOpening is emptied so that only nominals with an amount get a row again below.
            DataManager.Execute("DELETE FROM tblOpening");
            // Balances are recalculated after the deletions: suspense once here, and each listed
            // nominal in the loop even when it has no new amount, so a nominal cleared to zero
            // loses its old opening figure.
            Ledger.UpdateLedgerBalance(suspense);
            foreach (DataRow row in ledgers.Rows)
            {
                string ledgerId = row["ledger_id"].ToString();
                Ledger.UpdateLedgerBalance(ledgerId);
                double debit = Amount(row["amount_debit"]), credit = Amount(row["amount_credit"]);
                // A nominal with both amounts zero gets neither a tblOpening row nor a journal.
                if (debit == 0 && credit == 0) continue;
                // The invariant culture makes the SQL always use a dot as the decimal separator,
                // and long.Parse keeps the id numeric.
                DataManager.Execute("INSERT INTO tblOpening ( ledger_id, amount_debit, amount_credit ) VALUES ( " + long.Parse(ledgerId) + ", " +
                    debit.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + credit.ToString(System.Globalization.CultureInfo.InvariantCulture) + " )");
                // Only the net is posted. For example, debit 500 and credit 200 debit the nominal
                // 300 and credit suspense 300, and a larger credit gives the reverse. Equal
                // amounts keep the tblOpening row but post no journal.
                double net = debit - credit;
                if (net == 0) continue;
                JournalEntry entry = new JournalEntry();
                entry.DebitLedgerID = net > 0 ? ledgerId : suspense;
                entry.CreditLedgerID = net > 0 ? suspense : ledgerId;
                entry.Amount = Math.Abs(net);
                // Every opening journal is dated the period start.
                entry.JournalDate = start;
                entry.JournalType = "O/BAL";
                entry.Notes = "Opening Balance";
                entry.CommitEntry();
            }
            // Each fund item saves its own amount after the nominal journals are posted.
            foreach (OpeningBalanceFundItem item in pnlFunds.Controls) item.SaveDetails();
            ModuleManager.RefreshData("ledgers");
            ModuleManager.RefreshData("funds");
            DialogResult = DialogResult.OK;
        }
    }
}
