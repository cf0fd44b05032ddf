using System;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	/// <summary>
	/// Amends one recorded transaction in tblTransaction: date, fund, amount, Gift Aid claimable and
	/// notes. The amount is locked for a lodged transaction (AllowChangeAmount false).
	/// </summary>
	public class frmAmendTransaction : RecordDialog
	{
		private TextBox amount;

		public frmAmendTransaction(string transID) : base("Amend Transaction", "tblTransaction", transID)
		{
			AddField("Date", "trans_date", new DateTimePicker());
			AddList("Fund", "trans_fund", "SELECT fund_id, fund_name FROM tblFund ORDER BY fund_name", "fund_id", "fund_name");
			amount = (TextBox)AddField("Amount", "trans_amount");
			AddField("Gift Aid Claimable", "trans_claimable", new CheckBox());
			AddField("Notes", "trans_notes", null, 60);
		}

		public bool AllowChangeAmount
		{
			get { return !amount.ReadOnly; }
			set { amount.ReadOnly = !value; }
		}

		protected override bool CheckValues()
		{
			double value;
			if (double.TryParse(amount.Text, System.Globalization.NumberStyles.Any, null, out value))
			{
				amount.Text = value.ToString();
				return true;
			}
			MessageBox.Show("Please enter a valid amount.", "Amend Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return false;
		}
	}
}
