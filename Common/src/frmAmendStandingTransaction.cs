/*
 * Edits the new_date and new_amount stored against one expected standing-order payment in
 * tblReconcileResults. The constructor reads the current values to prefill the fields. OK
 * validates the amount, writes both values with one UPDATE keyed by trans_expected_id, and closes
 * with DialogResult.OK; Cancel changes nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Amends the date and amount a standing order payment is reconciled with (the new_date and
	/// new_amount of its tblReconcileResults row, found by the expected transaction id).
	/// </summary>
	public class frmAmendStandingTransaction : Form
	{
		private long expectedID;
		private DateTimePicker newDate = new DateTimePicker();
		private TextBox newAmount = new TextBox();

		public frmAmendStandingTransaction(string transExpectedID)
		{
			// Parsing up front rejects a non-numeric id before it is concatenated into SQL.
			expectedID = long.Parse(transExpectedID);
			// Rows[0] throws when no row matches, so the caller must pass an id that already has a
			// result row.
			DataRow row = DataManager.Query("SELECT new_date, new_amount FROM tblReconcileResults WHERE trans_expected_id = " + expectedID).Rows[0];
			Text = "Amend Payment";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(300, 120);
			Label lblDate = new Label();
			lblDate.Text = "Date";
			lblDate.SetBounds(12, 15, 80, 18);
			newDate.SetBounds(96, 12, 192, 21);
			newDate.Value = Convert.ToDateTime(row["new_date"]);
			Label lblAmount = new Label();
			lblAmount.Text = "Amount";
			lblAmount.SetBounds(12, 44, 80, 18);
			newAmount.SetBounds(96, 41, 192, 21);
			newAmount.Text = Convert.ToDouble(row["new_amount"]).ToString("0.00");
			Button cmdOK = new Button();
			cmdOK.Text = "&OK";
			cmdOK.SetBounds(120, 80, 80, 28);
			cmdOK.Click += new EventHandler(cmdOK_Click);
			Button cmdCancel = new Button();
			cmdCancel.Text = "&Cancel";
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdCancel.SetBounds(208, 80, 80, 28);
			Controls.AddRange(new Control[] { lblDate, newDate, lblAmount, newAmount, cmdOK, cmdCancel });
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			double amount;
			// NumberStyles.Any with the current culture also accepts thousands separators and the
			// culture's currency symbol, e.g. "1,250.50" parses to 1250.5.
			if (!double.TryParse(newAmount.Text, System.Globalization.NumberStyles.Any, null, out amount))
			{
				MessageBox.Show("Please enter a valid number.", "Reconcile Standing Orders", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// The invariant culture keeps '.' as the decimal point in the SQL text, and .Date
			// drops the time of day.
			DataManager.Execute("UPDATE tblReconcileResults SET new_date = " + DataManager.ReturnValueAsString(newDate.Value.Date, Core.SqlType.Date)
				+ ", new_amount = " + amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE trans_expected_id = " + expectedID);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
