/*
 * Every value assigned to EnvelopeNumber refreshes the label at once: the text is parsed as a
 * number, the holder and taxpayer names are looked up, and so is the latest transaction date. The
 * getter returns the stored text, not the parsed number.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.IncomeRecording.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Shows one envelope number's holder and taxpayer (tblCRN) and when it was last used for
	/// income (tblTransaction.trans_crn). An empty number shows nothing.
	/// </summary>
	public class EnvelopeInformation : UserControl
	{
		private Label lblInformation = new Label { Dock = DockStyle.Fill };
		private string envelopeNumber = "";

		public EnvelopeInformation()
		{
			Controls.Add(lblInformation);
		}

		public string EnvelopeNumber
		{
			get { return envelopeNumber; }
			set
			{
				// Null is stored as an empty string, so the getter never returns null.
				envelopeNumber = value ?? "";
				long crn;
				// Text that is not a number, such as "" or "12a", or a missing connection blanks
				// the label without querying.
				if (!long.TryParse(envelopeNumber, out crn) || !Connected)
				{
					lblInformation.Text = "";
					return;
				}
				DataTable dt = DataManager.Query("SELECT tblRecord.record_name, Record2.record_name AS gift_name FROM (tblCRN LEFT JOIN tblRecord ON tblCRN.record_id = tblRecord.record_id) LEFT JOIN tblRecord AS Record2 ON tblCRN.gift_id = Record2.record_id WHERE crn = " + crn);
				object lastUsed = DataManager.ReturnValue("SELECT MAX(trans_date) FROM tblTransaction WHERE trans_crn = " + crn);
				// With no tblCRN row or no linked record, the holder is "Not allocated". In the
				// same cases the tax payer is "None".
				string holder = dt.Rows.Count == 0 || dt.Rows[0]["record_name"] == DBNull.Value ? "Not allocated" : dt.Rows[0]["record_name"].ToString();
				string taxPayer = dt.Rows.Count == 0 || dt.Rows[0]["gift_name"] == DBNull.Value ? "None" : dt.Rows[0]["gift_name"].ToString();
				// MAX returns null when the envelope has no transactions, which shows as "Never".
				lblInformation.Text = "Envelope: " + crn + "\r\nHolder: " + holder + "\r\nTax payer: " + taxPayer
					+ "\r\nLast used: " + (lastUsed == null || lastUsed == DBNull.Value ? "Never" : Convert.ToDateTime(lastUsed).ToShortDateString());
			}
		}
	}
}
