namespace Renlabex.Omega.Accounts.Transactions
{
    /// <summary>
    /// Predefined Types of Transaction.
    /// </summary>
    public enum TransactionType
    {
        /// <summary>
        /// Cash and Cheques
        /// </summary>
        CashAndCheque = 0,
        /// <summary>
        /// Standing Order Donation.
        /// </summary>
        StandingOrder = 2,
        /// <summary>
        /// Weekly Donation Entry.
        /// </summary>
        Weekly = 5,
        /// <summary>
        /// Donation.
        /// </summary>
        Donation = 1,
        /// <summary>
        /// Sundry Donation.
        /// </summary>
        SundryDonation = 7
    }
}
