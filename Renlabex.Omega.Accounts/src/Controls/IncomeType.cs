namespace Renlabex.Omega.Accounts.Controls
{
    /// <summary>
    /// Specifies the predefined types of income the application supports.
    /// </summary>
    public enum IncomeType
    {
        /// <summary>
        /// Specifies that there is no income type.
        /// </summary>
        None,
        /// <summary>
        /// Specifies Envelope Income.
        /// </summary>
        Envelope,
        /// <summary>
        /// Specifies Cash and Cheque Income.
        /// </summary>
        CashAndCheque,
        /// <summary>
        /// Specifies Direct Payment Income.
        /// </summary>
        DirectPayment
    }
}
