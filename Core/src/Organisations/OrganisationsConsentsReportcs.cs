/*
 * Shows a dialog to pick an organisation and one of its periods, then previews a report of that
 * period's enrolled members with one column per consent item. Changing the organisation reloads
 * the periods. On OK, the code gathers the items that are not deleted and belong to the
 * organisation or to all (involvement_id 0). ConsentData fills the rows, and a report column is
 * added for each item with the item's name as its heading.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Consents report: for one organisation and period, each enrolled member with a column per
	/// consent item of the organisation (and those for all organisations) marked "Yes" where the
	/// consent is on file (tblConsentForm).
	/// </summary>
	public class OrganisationsConsentsReportcs : Form
	{
		private ComboBox cmbOrganisation = DialogRows.List(DataManager.Query("SELECT involvement_id, involvement_name FROM tblInvolvement ORDER BY involvement_name"), "involvement_id", "involvement_name");
		private ComboBox cmbPeriod = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

		public OrganisationsConsentsReportcs()
		{
			DialogRows.Build(this, "Organisation Consents", 380, "Organisation:", cmbOrganisation, "Period:", cmbPeriod).Click += cmdOk_Click;
			// Wired before the first load, so later changes of organisation refresh the periods.
			cmbOrganisation.SelectedIndexChanged += delegate { LoadPeriods(); };
			LoadPeriods();
		}

		private void LoadPeriods()
		{
			// With no organisation chosen, the period list is left as it is.
			if (cmbOrganisation.SelectedValue == null) return;
			cmbPeriod.DisplayMember = "period_name";
			cmbPeriod.ValueMember = "involvement_period_id";
			// Periods are listed with the latest end date first.
			cmbPeriod.DataSource = DataManager.Query("SELECT involvement_period_id, period_name FROM tblInvolvementPeriod WHERE involvement_id = " + Convert.ToInt64(cmbOrganisation.SelectedValue) + " ORDER BY period_end DESC");
		}

		/// <summary>The report rows: name, address, phone and one "Yes"/"" column per consent item ("item_ID").</summary>
		public static DataTable ConsentData(long involvementID, long periodID, DataTable items)
		{
			// Leaders are left out, and DISTINCT keeps a member with several rows in the period to
			// one row.
			DataTable people = DataManager.Query("SELECT DISTINCT tblRecord.record_id, record_name, record_address_1, record_phone FROM tblInvolvements INNER JOIN tblRecord ON tblInvolvements.record_id = tblRecord.record_id WHERE involvement_id = "
				+ involvementID + " AND involvement_leader = 0 AND involvement_period = " + periodID + " ORDER BY record_name");
			// Columns are named item_ plus the item id, the same names the report columns use;
			// unmarked cells stay empty.
			foreach (DataRow item in items.Rows) people.Columns.Add("item_" + item["item_id"], typeof(string));
			// Forms are matched by period only. Forms for people not listed match no row, and
			// forms for items without a column are ignored.
			foreach (DataRow form in DataManager.Query("SELECT record_id, item_id FROM tblConsentForm WHERE involvement_period_id = " + periodID).Rows)
				foreach (DataRow person in people.Select("record_id = " + Convert.ToInt64(form["record_id"])))
					if (people.Columns.Contains("item_" + form["item_id"])) person["item_" + form["item_id"]] = "Yes";
			people.TableName = "Consents";
			return people;
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			if (cmbOrganisation.SelectedValue == null || cmbPeriod.SelectedValue == null)
			{
				MessageBox.Show("Please choose an organisation and a period.", "Organisation Consents", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			long involvementID = Convert.ToInt64(cmbOrganisation.SelectedValue);
			// Ordering by involvement_id puts the items for all organisations first.
			DataTable items = DataManager.Query("SELECT item_id, item_name FROM tblConsentItems WHERE item_deleted = 0 AND (involvement_id = 0 OR involvement_id = " + involvementID + ") ORDER BY involvement_id, item_name");
			DataSet ds = new DataSet();
			ds.Tables.Add(ConsentData(involvementID, Convert.ToInt64(cmbPeriod.SelectedValue), items));
			OmegaReportTemplate doc = new OmegaReportTemplate("Organisation Consents", "Consents", cmbOrganisation.Text + " " + cmbPeriod.Text);
			doc.AddColumn("Consents", "record_name", "Name", 140f, new Font("Arial", 8));
			doc.AddColumn("Consents", "record_address_1", "Address", 150f, new Font("Arial", 8));
			doc.AddColumn("Consents", "record_phone", "Phone", 80f, new Font("Arial", 8));
			foreach (DataRow item in items.Rows)
				doc.AddColumn("Consents", "item_" + item["item_id"], item["item_name"].ToString(), 60f, new Font("Arial", 8));
			doc.ReportPages[0].ReportData = ds;
			Renlabex.Reports.Layout.PrintPreviewDialog pv = new Renlabex.Reports.Layout.PrintPreviewDialog();
			pv.Document = doc;
			pv.ShowDialog();
		}
	}
}
