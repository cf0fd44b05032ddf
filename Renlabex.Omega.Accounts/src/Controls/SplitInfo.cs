/*
 * Holds one share of a cheque payment: an amount with the ledger, fund and notes it is booked to.
 * PostChequeRequest builds these from item rows and writes them back as rows.
 */
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Controls
{
    public class SplitInfo
    {
        private string notes;
        private string ledgerId;
        private string fundId;
        private double amount;

        public string Notes
        {
            get
            {
                return notes;
            }
            set
            {
                this.notes = value;
            }
        }

        public string LedgerID
        {
            get
            {
                return ledgerId;
            }
            set
            {
                this.ledgerId = value;
            }
        }

        public string FundID
        {
            get
            {
                return fundId;
            }
            set
            {
                this.fundId = value;
            }
        }

        /// <summary>
        /// Stored as a double, parsed from the text of the payment_item_amount column and written
        /// back to that column.
        /// </summary>
        public double Amount
        {
            get
            {
                return amount;
            }
            set
            {
                this.amount = value;
            }
        }
    }
}
