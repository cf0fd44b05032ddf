using System;
using System.Data;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Tools
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// The code range and ledger of a predefined ledger (found by its ledger_ref).
    /// </summary>
    public class CategoryInfo
    {
        public int Min;
        public int Max;
        public string LedgerID = "";
    }

    /// <summary>
    /// ledger_type values of tblLedger (1 income, 2 expense, 3 asset, 4 liability): a bank account
    /// is an asset ledger.
    /// </summary>
    public enum LedgerType
    {
        Bank = 3
    }

    /// <summary>
    /// The accounts module's ledger facade: the accounting period (settings FinancialYear and
    /// BasisPeriod), predefined ledgers, balances and totals kept in tblLedger, tblFund, tblSupplier
    /// and tblBatch.
    /// </summary>
    public static class Ledger
    {
        public static event EventHandler AccountingPeriodChanged;

        public static void TriggerAccountingPeriodChanged()
        {
            if (AccountingPeriodChanged != null) AccountingPeriodChanged(null, System.EventArgs.Empty);
        }

        /// <summary>
        /// True when the accounts module is installed.
        /// </summary>
        public static bool AccountsEnabled
        {
            get { return Connected && ModuleInventory.Modules.ContainsKey("OmegaAccounts"); }
        }

        /// <summary>
        /// True when the accounts module is installed and its setup checklist has been completed.
        /// </summary>
        public static bool AccountsReady
        {
            get { return AccountsEnabled && SettingManager.ReturnDbSetting("accountsSetupComplete", "False") == "True"; }
        }

        /// <summary>
        /// The first day of the financial year: month BasisPeriod (January if unset) of year
        /// FinancialYear. Throws SettingException when either setting is not valid.
        /// </summary>
        public static DateTime PeriodStartDate
        {
            get
            {
                string year = SettingManager.ReturnDbSetting("FinancialYear", "");
                string month = SettingManager.ReturnDbSetting("BasisPeriod", "");
                int y, m = 1;
                if (!int.TryParse(year, out y) || y < 1900 || y > 9999) throw new SettingException("FinancialYear");
                if (month != "" && (!int.TryParse(month, out m) || m < 1 || m > 12)) throw new SettingException("BasisPeriod");
                return new DateTime(y, m, 1);
            }
        }

        public static DateTime PeriodEndDate
        {
            get { return PeriodStartDate.AddYears(1).AddDays(-1); }
        }

        public static string AccountingPeriodString
        {
            get
            {
                if (!AccountsEnabled) return "Accounts Not Enabled";
                try
                {
                    return "Accounting Period: " + PeriodStartDate.ToShortDateString() + " - " + PeriodEndDate.ToShortDateString();
                }
                catch (SettingException)
                {
                    return "Accounting Period Not Set";
                }
            }
        }

        /// <summary>
        /// -1 when the date falls before the current period (a closed year), 0 inside it, 1 after it
        /// (journals then wait for the year end to be posted).
        /// </summary>
        public static int CheckDateWithinFinancialPeriod(DateTime date)
        {
            if (date.Date < PeriodStartDate) return -1;
            if (date.Date > PeriodEndDate) return 1;
            return 0;
        }

        /// <summary>
        /// True when the date falls inside the current period; otherwise false, telling the user
        /// why when showMessage is set.
        /// </summary>
        public static bool CheckDateWithinFinancialPeriod(DateTime date, bool showMessage)
        {
            int check = CheckDateWithinFinancialPeriod(date);
            if (check != 0 && showMessage)
                Renlabex.Controls.Prompt.Alert("Sorry, the date " + date.ToShortDateString() + " is " + (check < 0 ? "before" : "after") +
                    " the current financial period (" + PeriodStartDate.ToShortDateString() + " to " + PeriodEndDate.ToShortDateString() + ").", "Date Outside Financial Period");
            return check == 0;
        }

        #region Predefined ledgers
        public static CategoryInfo GetCategoryInfo(PredefinedLedger ledger)
        {
            DataTable dt = DataManager.Query("SELECT ledger_id, ledger_min, ledger_max FROM tblLedger WHERE ledger_ref = " + DataManager.ReturnValueAsString(ledger.ToString(), SqlType.String));
            if (dt.Rows.Count == 0) throw new ArgumentOutOfRangeException("ledger", "No nominal ledger is set up as " + ledger + ".");
            CategoryInfo info = new CategoryInfo();
            info.LedgerID = dt.Rows[0]["ledger_id"].ToString();
            int.TryParse(dt.Rows[0]["ledger_min"].ToString(), out info.Min);
            int.TryParse(dt.Rows[0]["ledger_max"].ToString(), out info.Max);
            return info;
        }

        public static string CashAccount { get { return GetCategoryInfo(PredefinedLedger.CashAccount).LedgerID; } }
        public static string TradeCreditorsAccount { get { return GetCategoryInfo(PredefinedLedger.TradeCreditorsAccount).LedgerID; } }
        public static string CafMoney { get { return GetCategoryInfo(PredefinedLedger.CafMoney).LedgerID; } }
        /// <summary>
        /// The income ledger that giving is recorded against unless another is chosen.
        /// </summary>
        public static string RecordedGiving { get { return GetCategoryInfo(PredefinedLedger.IncomeFunds).LedgerID; } }

        /// <summary>
        /// The fund's own income ledger (a ledger under IncomeFunds titled as the fund), else the
        /// recorded giving ledger.
        /// </summary>
        public static string GetDefaultFundLedger(string fundId)
        {
            string incomeFunds = RecordedGiving;
            object name = DataManager.ReturnValue("SELECT fund_name FROM tblFund WHERE fund_id = " + long.Parse(fundId));
            if (name != null)
            {
                object id = DataManager.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_parent = " + incomeFunds +
                    " AND ledger_title = " + DataManager.ReturnValueAsString(name.ToString(), SqlType.String));
                if (id != null) return id.ToString();
            }
            return incomeFunds;
        }
        #endregion

        #region Ledger details
        public static string GetLedgerType(string ledgerId)
        {
            object type = DataManager.ReturnValue("SELECT ledger_type FROM tblLedger WHERE ledger_id = " + long.Parse(ledgerId));
            return type == null ? "" : type.ToString();
        }

        public static string GetLedgerTitle(string ledgerId)
        {
            long id;
            if (!long.TryParse(ledgerId, out id)) return "";
            object title = DataManager.ReturnValue("SELECT ledger_title FROM tblLedger WHERE ledger_id = " + id);
            return title == null ? "" : title.ToString();
        }

        /// <summary>
        /// Walks up from the ledger to the nearest category that has a code range (sub-headings have
        /// none); the top ledger when no such category exists.
        /// </summary>
        public static string GetParentCategory(string ledgerId)
        {
            string id = long.Parse(ledgerId).ToString();
            while (true)
            {
                DataTable dt = DataManager.Query("SELECT ledger_parent, ledger_is_cat, ledger_max FROM tblLedger WHERE ledger_id = " + id);
                if (dt.Rows.Count == 0) return id;
                DataRow row = dt.Rows[0];
                int max;
                int.TryParse(row["ledger_max"].ToString(), out max);
                string parent = row["ledger_parent"].ToString();
                if ((row["ledger_is_cat"].ToString() == "True" && max > 0) || parent == "" || parent == "0") return id;
                id = parent;
            }
        }

        /// <summary>
        /// The lowest code from min to max that no ledger uses yet; max + 1 when all are taken.
        /// </summary>
        public static int NextAccountCode(int min, int max)
        {
            System.Collections.Generic.List<int> used = new System.Collections.Generic.List<int>();
            foreach (DataRow row in DataManager.Query("SELECT ledger_code FROM tblLedger").Rows)
            {
                int code;
                if (int.TryParse(row[0].ToString(), out code)) used.Add(code);
            }
            int next = min;
            while (next <= max && used.Contains(next)) next++;
            return next;
        }

        /// <summary>
        /// Adds a nominal account (not a category) and returns its ledger_id.
        /// </summary>
        public static string CreateLedger(string title, int type, string code, string parentId)
        {
            int numeric;
            int.TryParse(code, out numeric);
            DataManager.Execute("INSERT INTO tblLedger ( ledger_type, ledger_parent, ledger_is_cat, ledger_title, ledger_code, ledger_code_numeric, ledger_balance, ledger_archived ) VALUES ( " +
                type + ", " + long.Parse(parentId) + ", 0, " + DataManager.ReturnValueAsString(title, SqlType.String) + ", " +
                DataManager.ReturnValueAsString(code, SqlType.String) + ", " + numeric + ", 0, 0 )");
            string id = DataManager.InsertID.ToString();
            ModuleManager.Signal("RefreshLedgers", null);
            return id;
        }

        /// <summary>
        /// Empties the ledger tree before a standard set of ledgers is imported.
        /// </summary>
        public static void ResetLedgers()
        {
            DataManager.Execute("DELETE FROM tblLedger");
        }
        #endregion

        #region Balances and totals
        /// <summary>
        /// Ledger balance: the amount brought forward at the last year end plus the posted journals
        /// of the open period.
        /// </summary>
        public static void UpdateLedgerBalance(string ledgerId)
        {
            if (string.IsNullOrEmpty(ledgerId)) return;
            long id = long.Parse(ledgerId);
            double brought = ToDouble(DataManager.ReturnValue("SELECT ledger_brought_forward FROM tblLedger WHERE ledger_id = " + id));
            double journals = ToDouble(DataManager.ReturnValue("SELECT SUM(journal_amount) FROM tblJournal WHERE ledger_id = " + id + " AND journal_posted = 1 AND journal_closed = 0"));
            DataManager.Execute("UPDATE tblLedger SET ledger_balance = " + Sql(brought + journals) + " WHERE ledger_id = " + id);
        }

        /// <summary>
        /// Fund credits and debits: the posted fund journals of the current period, each direction
        /// as a positive total.
        /// </summary>
        public static void UpdateFundCreditsAndDebits(string fundId)
        {
            if (string.IsNullOrEmpty(fundId) || fundId == "0") return;
            long id = long.Parse(fundId);
            string where = " FROM tblFundJournal WHERE fund_id = " + id + " AND fund_journal_posted = 1 AND fund_journal_date >= " +
                DataManager.ReturnValueAsString(PeriodStartDate, SqlType.Date) + " AND fund_journal_date < " + DataManager.ReturnValueAsString(PeriodEndDate.AddDays(1), SqlType.Date);
            double credits = -ToDouble(DataManager.ReturnValue("SELECT SUM(fund_journal_amount)" + where + " AND fund_cash_direction = 0"));
            double debits = ToDouble(DataManager.ReturnValue("SELECT SUM(fund_journal_amount)" + where + " AND fund_cash_direction = 1"));
            DataManager.Execute("UPDATE tblFund SET fund_credits = " + Sql(credits) + ", fund_debits = " + Sql(debits) + " WHERE fund_id = " + id);
        }

        /// <summary>
        /// Supplier balance: what is still outstanding on the supplier's bills.
        /// </summary>
        public static void UpdateSupplierBalance(string supplierId)
        {
            long id = long.Parse(supplierId);
            double outstanding = ToDouble(DataManager.ReturnValue("SELECT SUM(bill_outstanding) FROM tblBill WHERE bill_supplier_id = " + id));
            DataManager.Execute("UPDATE tblSupplier SET supplier_balance = " + Sql(outstanding) + " WHERE supplier_id = " + id);
        }

        public static void UpdateBatchTotal(string batchNumber)
        {
            string batch = DataManager.ReturnValueAsString(batchNumber, SqlType.String);
            double total = ToDouble(DataManager.ReturnValue("SELECT SUM(trans_amount) FROM tblTransaction WHERE trans_batch = " + batch));
            DataManager.Execute("UPDATE tblBatch SET batch_total = " + Sql(total) + " WHERE batch_number = " + batch);
        }

        public static void UpdateBatchCount(string batchNumber)
        {
            string batch = DataManager.ReturnValueAsString(batchNumber, SqlType.String);
            object count = DataManager.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE trans_batch = " + batch);
            DataManager.Execute("UPDATE tblBatch SET batch_transaction_count = " + (int)ToDouble(count) + " WHERE batch_number = " + batch);
        }

        /// <summary>
        /// Brings every ledger balance and fund total back in line with the journals (run at start
        /// and after ledgers are imported or journals removed).
        /// </summary>
        public static void SanityCheck()
        {
            if (!AccountsEnabled) return;
            foreach (DataRow row in DataManager.Query("SELECT ledger_id FROM tblLedger").Rows)
                UpdateLedgerBalance(row[0].ToString());
            try
            {
                foreach (DataRow row in DataManager.Query("SELECT fund_id FROM tblFund").Rows)
                    UpdateFundCreditsAndDebits(row[0].ToString());
            }
            catch (SettingException)
            {
                // No financial year set yet: fund totals have no period to be counted over.
            }
        }
        #endregion

        #region Data at a point in time
        /// <summary>
        /// Every ledger with ledger_balance as at the end of the given day.
        /// </summary>
        public static DataTable LedgerDataAtPointInTime(DateTime date)
        {
            return LedgerData(null, date.Date.AddDays(1), "");
        }

        /// <summary>
        /// The ledgers matching the filter, with ledger_balance holding the movement from "from" up
        /// to (not including) "to", and CodeName ("code title").
        /// </summary>
        public static DataTable LedgerDataAtPointInTime(DateTime from, DateTime to, string filter)
        {
            return LedgerData(from, to, filter);
        }

        /// <summary>
        /// The funds matching the filter, with fund_credits and fund_debits summing the signed fund
        /// journal amounts (credits negative) up to the end of the given day.
        /// </summary>
        public static DataTable FundDataAtPointInTime(DateTime date, string filter)
        {
            return FundData(null, date.Date.AddDays(1), filter);
        }

        public static DataTable FundDataAtPointInTime(DateTime from, DateTime to)
        {
            return FundData(from, to, "");
        }

        private static DataTable LedgerData(DateTime? from, DateTime to, string filter)
        {
            DataTable dt = DataManager.Query("SELECT * FROM tblLedger" + (string.IsNullOrEmpty(filter) ? "" : " WHERE " + filter));
            DataTable sums = DataManager.Query("SELECT ledger_id, SUM(journal_amount) AS total FROM tblJournal WHERE " + DateRange("journal_date", from, to) + " GROUP BY ledger_id");
            dt.Columns.Remove("ledger_balance");
            dt.Columns.Add("ledger_balance", typeof(double));
            dt.Columns.Add("CodeName", typeof(string));
            foreach (DataRow row in dt.Rows)
            {
                DataRow[] found = sums.Select("ledger_id = " + row["ledger_id"]);
                row["ledger_balance"] = found.Length == 0 ? 0 : ToDouble(found[0]["total"]);
                row["CodeName"] = row["ledger_code"] + " " + row["ledger_title"];
            }
            return dt;
        }

        private static DataTable FundData(DateTime? from, DateTime to, string filter)
        {
            DataTable dt = DataManager.Query("SELECT * FROM tblFund" + (string.IsNullOrEmpty(filter) ? "" : " WHERE " + filter));
            DataTable sums = DataManager.Query("SELECT fund_id, fund_cash_direction, SUM(fund_journal_amount) AS total FROM tblFundJournal WHERE " +
                DateRange("fund_journal_date", from, to) + " GROUP BY fund_id, fund_cash_direction");
            dt.Columns.Remove("fund_credits");
            dt.Columns.Remove("fund_debits");
            dt.Columns.Add("fund_credits", typeof(double));
            dt.Columns.Add("fund_debits", typeof(double));
            foreach (DataRow row in dt.Rows)
            {
                row["fund_credits"] = 0;
                row["fund_debits"] = 0;
                foreach (DataRow sum in sums.Select("fund_id = " + row["fund_id"]))
                {
                    string direction = sum["fund_cash_direction"].ToString();
                    row[direction == "False" || direction == "0" ? "fund_credits" : "fund_debits"] = ToDouble(sum["total"]);
                }
            }
            return dt;
        }

        private static string DateRange(string field, DateTime? from, DateTime to)
        {
            string range = field + " < " + DataManager.ReturnValueAsString(to, SqlType.Date);
            if (from.HasValue) range = field + " >= " + DataManager.ReturnValueAsString(from.Value, SqlType.Date) + " AND " + range;
            return range;
        }
        #endregion

        private static double ToDouble(object value)
        {
            double d = 0;
            if (value != null) double.TryParse(value.ToString(), out d);
            return d;
        }

        private static string Sql(double value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
