/*
 * Exception type that carries only a message for transaction errors.
 */
using System;

namespace Renlabex.Omega.Accounts.Transactions
{
    public class TransactionException : Exception
    {
        public TransactionException(String message) : base(message)
        {
        }
    }
}
