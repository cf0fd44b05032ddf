#region usings

using Renlabex.Omega.Core;

#endregion

namespace Renlabex.Omega.Accounts.Tools
{
    /// <summary>
    /// All settings for accounts with regards to predefined ledgers.
    /// </summary>
    public enum PredefinedLedger
    {
        /// <summary>
        /// The Cash Account.
        /// </summary>
        CashAccount,
        /// <summary>
        /// Predefined Parent Ledger for Bank Accounts.
        /// </summary>
        BankAccounts,
        /// <summary>
        /// Predefined Parent Ledger for Income.
        /// </summary>
        Income,
        /// <summary>
        /// Predefined Parent Ledger for Income Funds.
        /// </summary>
        IncomeFunds,
        /// <summary>
        /// Predefined Parent Ledgr for Expense.
        /// </summary>
        Expense,
        /// <summary>
        /// Predefined Parent Ledger for Fixed Assets.
        /// </summary>
        FixedAsset,
        /// <summary>
        /// Predefined Parent Ledger for Current Assets.
        /// </summary>
        CurrentAsset,
        /// <summary>
        /// Predefined Parent Ledger for Liabilities.
        /// </summary>
        Liability,
        /// <summary>
        /// The Account to be used for Creditors.
        /// </summary>
        TradeCreditorsAccount,
        /// <summary>
        /// The Suspense Account.
        /// </summary>
        SuspenseAccount,
        /// <summary>
        /// The Unrestricted Fund Reserve Account.
        /// </summary>
        UnrestrictedFundReserveAccount,
        /// <summary>
        /// The Restricted Fund Reserve Account.
        /// </summary>
        RestrictedFundReserveAccount,
        /// <summary>
        /// The Endowment Fund Reserve Account.
        /// </summary>
        EndowmentFundReserveAccount,
        /// <summary>
        /// The "CAF Money" Ledger Account. Used to record Donations in CAF.
        /// </summary>
        CafMoney
    }
}
