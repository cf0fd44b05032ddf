namespace Renlabex.Omega.Accounts.Transactions
{
    /// <summary>
    /// Transaction Direction.
    /// </summary>
    public enum CashDirection
    {
        /// <summary>
        /// Credit the Account.
        /// </summary>
        Credit,
        /// <summary>
        /// Debit the Account.
        /// </summary>
        Debit,
        /// <summary>
        /// Money received: credited.
        /// </summary>
        Received = Credit
    }
}
