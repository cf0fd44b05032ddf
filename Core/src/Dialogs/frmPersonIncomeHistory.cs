/*
 * Shows a one-time, read-only grid of a record's transactions under readable column headers,
 * newest first, and OK just closes it. Because of the inner join, only transactions with a
 * matching tblFund row are listed.
 */
using System;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;

	/// <summary>
	/// Lists every income transaction recorded against one record, newest first.
	/// </summary>
	public class frmPersonIncomeHistory : Form
	{
		private DataGridView lstTransactions = DialogRows.Grid(320);

		public frmPersonIncomeHistory(string recordID)
		{
			int id = int.Parse(recordID);
			// The null label gives the grid the dialog's full 620 width.
			DialogRows.Build(this, "Income History For: " + DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + id), 620, null, lstTransactions).Click += delegate { Close(); };
			lstTransactions.DataSource = DataManager.Query("SELECT trans_date AS [Date], fund_name AS Fund, trans_amount AS Amount, trans_batch AS Batch, trans_ref AS Reference, trans_notes AS Notes FROM tblTransaction INNER JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id WHERE tblTransaction.record_id = " + id + " ORDER BY trans_date DESC");
		}
	}
}
