/*
 * Report field that turns the fund id bound to it into that fund's brought-forward balance at
 * Date, read from Ledger.FundDataAtPointInTime.
 */
using System;
using Renlabex.Reports;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega.Accounts.Reports
{
    class FundBroughtForwardBalanceObject : FieldObject
    {
        private DateTime endDate;

        public System.DateTime Date
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public override object GetData()
        {
            string fundId = base.GetData().ToString();
            long fundNumber;
            // A fund id that is not a number yields 0 without a query.
            if (!long.TryParse(fundId, out fundNumber)) return 0;
            System.Data.DataTable record = Ledger.FundDataAtPointInTime(endDate, "fund_id = " + fundNumber);
            if (record.Rows.Count > 0)
            {
                double credit = 0;
                double debit = 0;
                double.TryParse(record.Rows[0]["fund_credits"].ToString(), out credit);
                double.TryParse(record.Rows[0]["fund_debits"].ToString(), out debit);
                // Only the first row is used, and a cell that fails to parse stays 0. With debits
                // 150 and credits -400, the result is -(150 + -400) = 250.
                double bfBalance = -(debit + credit);
                return bfBalance;
            }
            return 0;
        }
    }
}
