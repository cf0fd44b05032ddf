/*
 * One row of an opening-balance list for a single fund. The constructor reads the fund's
 * carried-forward amount from tblFund into the editable balance box, while setters fill the
 * read-only name and type boxes. SaveDetails writes the box's number back to the same tblFund row.
 */
using System;

namespace Renlabex.Omega.Accounts.Ledgers.Controls
{
	using static Renlabex.Omega.Core.Managers;
    public partial class OpeningBalanceFundItem :System.Windows.Forms.UserControl
    {
        EventHandler h;

        private string fundId = "0";

        public OpeningBalanceFundItem(string fundId)
        {
            this.fundId = ToNumericId(fundId);
            InitializeComponent();

            string sAmount = DataManager.ReturnValue(
                "SELECT fund_carried_forward FROM tblFund WHERE fund_id = " + this.fundId).ToString();

            double dAmount = 0;
            // An empty or non-numeric value leaves dAmount at 0.
            double.TryParse(sAmount, out dAmount);
            txtBalance.Text = dAmount.ToString();
        }

        /// <summary>
        /// Parses to long and back, so any non-numeric value becomes "0" and " 12" becomes "12".
        /// </summary>
        private static string ToNumericId(string value)
        {
            long id;
            long.TryParse(value, out id);
            return id.ToString();
        }

        public string FundName
        {
            set { txtFund.Text = value; }
        }

        public string FundType
        {
            set { txtType.Text = value; }
        }

        public string Balance
        {
            get { return txtBalance.Text; }
            set { txtBalance.Text = value; }
        }

        public string FundID
        {
            set { fundId = ToNumericId(value); }
        }

        /// <summary>
        /// Raised from txtBalance_TextChanged with the balance box as sender.
        /// </summary>
        public event EventHandler AmountChanged
        {
          add   {   h += value; }
          remove   {   h -= value;}
        }


        private void txtBalance_TextChanged(object sender, EventArgs e)
        {
            if (h != null)
                h(sender, e);
        }

        public void SaveDetails()
        {

            double dAmount = txtBalance.NumberAsDouble;
            // Invariant culture keeps a "." decimal separator in the SQL whatever the user's
            // locale.
            DataManager.Execute("UPDATE tblFund SET fund_carried_forward = " +
                dAmount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE fund_id = " + fundId);

        }

        private void OpeningBalanceItem_Load(object sender, EventArgs e)
        {

        }
    }
}
