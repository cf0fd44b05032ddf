/*
 * Shows a read-only total per fund for one record. Changing either date reruns LoadContributions,
 * which refills the grid and the total, and OK just closes the dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;

	/// <summary>
	/// A record's contributions between two dates: the total given to each fund, and the sum.
	/// </summary>
	public class frmMemberContributions : Form
	{
		private DateTimePicker dateFrom = new DateTimePicker(), dateTo = new DateTimePicker();
		private DataGridView lstFunds = DialogRows.Grid(220);
		private Label lblTotal = new Label();
		private int recordID;

		public frmMemberContributions(string recordID)
		{
			this.recordID = int.Parse(recordID);
			DialogRows.Build(this, "Contributions For: " + DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + this.recordID), 420,
				"From:", dateFrom, "To:", dateTo, null, lstFunds, "Total:", lblTotal).Click += delegate { Close(); };
			// The dates start as the current calendar year.
			dateFrom.Value = new DateTime(DateTime.Today.Year, 1, 1);
			dateTo.Value = new DateTime(DateTime.Today.Year, 12, 31);
			dateFrom.ValueChanged += delegate { LoadContributions(); };
			dateTo.ValueChanged += delegate { LoadContributions(); };
			LoadContributions();
		}

		private void LoadContributions()
		{
			// The upper bound is the day after To and is exclusive, so every transaction on the To
			// date is included. For example, To 31 Dec gives trans_date < 1 Jan. If From is after
			// To, no rows match and the total is 0.00.
			DataTable funds = DataManager.Query("SELECT fund_name AS Fund, SUM(trans_amount) AS Amount FROM tblTransaction INNER JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id WHERE tblTransaction.record_id = " + recordID
				+ " AND trans_date >= " + DataManager.ReturnValueAsString(dateFrom.Value.Date, SqlType.Date) + " AND trans_date < " + DataManager.ReturnValueAsString(dateTo.Value.Date.AddDays(1), SqlType.Date) + " GROUP BY fund_name ORDER BY fund_name");
			decimal total = 0;
			foreach (DataRow row in funds.Rows)
				if (row["Amount"] != DBNull.Value) total += Convert.ToDecimal(row["Amount"]);
			lstFunds.DataSource = funds;
			// N2 gives two decimals with group separators, so 1234.5 shows as 1,234.50 in a
			// culture that uses commas.
			lblTotal.Text = total.ToString("N2");
		}
	}
}
