namespace Renlabex.Omega.Accounts.Transactions
{
    /// <summary>
    /// What form the donation has taken
    /// </summary>
    public enum DonationType
    {
        /// <summary>
        /// Cash.
        /// </summary>
        Cash = 1,
        /// <summary>
        /// Cheque -Withdrawn from Account (Default).
        /// </summary>
        Cheque = 2,
        /// <summary>
        /// Credit Card.
        /// </summary>
        CreditCard = 3,
        /// <summary>
        /// Standing Order.
        /// </summary>
        StandingOrder = 4,
        /// <summary>
        /// Direct Bank Transfer.
        /// </summary>
        DirectTransfer = 5,
        /// <summary>
        /// Cheque payable to CAF.
        /// </summary>
        CafCheque = 6
    }
}
