/*
 * Shows a checked list of the consent items that are not deleted and belong to the organisation or
 * to all organisations. Items are ticked where the person already has a tblConsentForm row for the
 * period. OK deletes the person's rows for that period and inserts one row for each ticked item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Records which consent items one person has given for an organisation and period: the
	/// organisation's own items and those for all organisations (tblConsentItems), ticked where a
	/// tblConsentForm row exists. OK rewrites the person's rows for that period.
	/// </summary>
	public class frmRenewConsent : Form
	{
		private CheckedListBox lstItems = new CheckedListBox { Height = 200, CheckOnClick = true };
		/// <summary>
		/// Item ids are held in the same order as lstItems, so a checked index finds its id.
		/// </summary>
		private List<long> itemIDs = new List<long>();
		private long involvementID, periodID, recordID;

		public frmRenewConsent(string involvementID, string periodID, string recordID)
		{
			// long.Parse throws if an id is not a whole number.
			this.involvementID = long.Parse(involvementID);
			this.periodID = long.Parse(periodID);
			this.recordID = long.Parse(recordID);
			DialogRows.Build(this, "Consent: " + DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + this.recordID), 380, null, lstItems).Click += cmdOk_Click;
			List<string> given = new List<string>();
			foreach (DataRow row in DataManager.Query("SELECT item_id FROM tblConsentForm WHERE involvement_period_id = " + this.periodID + " AND record_id = " + this.recordID).Rows)
				given.Add(row[0].ToString());
			foreach (DataRow row in DataManager.Query("SELECT item_id, item_name FROM tblConsentItems WHERE item_deleted = 0 AND (involvement_id = 0 OR involvement_id = " + this.involvementID + ") ORDER BY involvement_id, item_name").Rows)
			{
				itemIDs.Add(Convert.ToInt64(row["item_id"]));
				lstItems.Items.Add(row["item_name"].ToString(), given.Contains(row["item_id"].ToString()));
			}
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			// The delete covers every item for the person and period, including items no longer
			// listed, so unticking all leaves none.
			DataManager.Execute("DELETE FROM tblConsentForm WHERE involvement_period_id = " + periodID + " AND record_id = " + recordID);
			foreach (int i in lstItems.CheckedIndices)
				DataManager.Execute("INSERT INTO tblConsentForm ( record_id, involvement_id, item_id, involvement_period_id ) VALUES ( " + recordID + ", " + involvementID + ", " + itemIDs[i] + ", " + periodID + " )");
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
