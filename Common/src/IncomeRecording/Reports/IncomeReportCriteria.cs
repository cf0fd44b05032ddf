/*
 * Keeps one SelectedIncomeCriteria instance and moves values between it and the controls on three
 * tabs. The constructor builds the tabs and fills the fund list from tblFund. It then passes the
 * default criteria through the setter, so every control starts from it. The setter shows a
 * criteria object and keeps it. The getter writes the current choices back into that same object
 * and returns it, so the object the caller set is changed in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.IncomeRecording.Reports
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Lets the user choose which income a report covers: the date range (a tab that HideDateTab
	/// leaves out), the funds, a batch, lodgement or claim number, the fund and Gift Aid filters,
	/// and whether donations count for the tax payer (gift_id) rather than the record.
	/// </summary>
	public class IncomeReportCriteria : UserControl
	{
		private TabControl tabs = new TabControl();
		private TabPage tabDates = new TabPage("Dates");
		private DateTimePicker from = new DateTimePicker();
		private DateTimePicker to = new DateTimePicker();
		private CheckedListBox lstFunds = new CheckedListBox();
		private TextBox batch = new TextBox();
		private TextBox lodgement = new TextBox();
		private TextBox claim = new TextBox();
		private ComboBox fundType = new ComboBox();
		private ComboBox claimable = new ComboBox();
		private CheckBox chkTaxPayer = new CheckBox();
		private SelectedIncomeCriteria criteria = new SelectedIncomeCriteria();

		public IncomeReportCriteria()
		{
			tabs.Dock = DockStyle.Fill;
			AddRow(tabDates, "From", from, 0);
			AddRow(tabDates, "To", to, 1);
			TabPage tabFunds = new TabPage("Funds");
			lstFunds.Dock = DockStyle.Fill;
			lstFunds.CheckOnClick = true;
			tabFunds.Controls.Add(lstFunds);
			TabPage tabOther = new TabPage("Other");
			AddRow(tabOther, "Batch Number", batch, 0);
			AddRow(tabOther, "Lodgement Number", lodgement, 1);
			AddRow(tabOther, "Claim Number", claim, 2);
			fundType.DropDownStyle = claimable.DropDownStyle = ComboBoxStyle.DropDownList;
			fundType.Items.AddRange(new object[] { "All funds", "Sundry funds only", "Non-sundry funds only" });
			claimable.Items.AddRange(new object[] { "All donations", "Gift Aid claimable only", "Not claimable only" });
			AddRow(tabOther, "Funds", fundType, 3);
			AddRow(tabOther, "Gift Aid", claimable, 4);
			chkTaxPayer.Text = "Count donations for the tax payer";
			// This is the position of a sixth row (row 5), below the five rows placed by AddRow.
			chkTaxPayer.SetBounds(8, 8 + 5 * 26, 300, 20);
			tabOther.Controls.Add(chkTaxPayer);
			tabs.TabPages.AddRange(new TabPage[] { tabDates, tabFunds, tabOther });
			Controls.Add(tabs);
			Size = new Size(434, 215);

			DataTable funds = DataManager.Query("SELECT fund_id, fund_name FROM tblFund ORDER BY fund_name");
			foreach (DataRow row in funds.Rows)
				lstFunds.Items.Add(new KeyValuePair<string, string>(row["fund_id"].ToString(), row["fund_name"].ToString()));
			lstFunds.DisplayMember = "Value";
			SelectedIncomeCriteria = criteria;
		}

		/// <summary>
		/// Rows are 26 pixels apart, and each label sits 3 pixels below its box so it lines up with
		/// the box's text; row 1 puts the label at y 37 and the box at 34.
		/// </summary>
		private static void AddRow(TabPage page, string text, Control box, int row)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(8, 11 + row * 26, 110, 18);
			box.SetBounds(122, 8 + row * 26, 200, 21);
			page.Controls.Add(label);
			page.Controls.Add(box);
		}

		/// <summary>
		/// Reading gives the criteria with the user's choices written into it; setting shows the
		/// given criteria.
		/// </summary>
		public SelectedIncomeCriteria SelectedIncomeCriteria
		{
			get
			{
				// With the date tab hidden, the dates already in the criteria are left unchanged.
				if (!criteria.HideDateTab)
				{
					DateRangeValues dates = new DateRangeValues();
					// .Date drops the time of day from both ends of the range.
					dates.fromDate = from.Value.Date;
					dates.toDate = to.Value.Date;
					dates.customDate = true;
					dates.dateType = "Custom";
					criteria.DateValues = dates;
				}
				List<string> ids = new List<string>();
				foreach (KeyValuePair<string, string> fund in lstFunds.CheckedItems)
					ids.Add(fund.Key);
				// When no fund is checked the value is "0"; otherwise the ids follow a colon, so
				// checking funds 3 and 7 gives ":3,7".
				criteria.Funds = ids.Count == 0 ? "0" : ":" + string.Join(",", ids.ToArray());
				criteria.Batch = batch.Text.Trim();
				criteria.LodgementNumber = lodgement.Text.Trim();
				criteria.ClaimNumber = claim.Text.Trim();
				// A combo at index 0, or with nothing selected, leaves both of its filters false.
				criteria.FilterSundry = fundType.SelectedIndex == 1;
				criteria.FilterNonSundry = fundType.SelectedIndex == 2;
				criteria.FilterClaimable = claimable.SelectedIndex == 1;
				criteria.FilterNonClaimable = claimable.SelectedIndex == 2;
				criteria.UseTaxPayer = chkTaxPayer.Checked;
				return criteria;
			}
			set
			{
				criteria = value ?? new SelectedIncomeCriteria();
				// Inserting at index 0 keeps Dates as the first tab, and the Contains check stops
				// it being added twice.
				if (criteria.HideDateTab)
					tabs.TabPages.Remove(tabDates);
				else if (!tabs.TabPages.Contains(tabDates))
					tabs.TabPages.Insert(0, tabDates);
				// DateTimePicker throws when given a value below its minimum, so the dates are
				// copied only when both reach it.
				if (criteria.DateValues != null && criteria.DateValues.fromDate >= DateTimePicker.MinimumDateTime && criteria.DateValues.toDate >= DateTimePicker.MinimumDateTime)
				{
					from.Value = criteria.DateValues.fromDate;
					to.Value = criteria.DateValues.toDate;
				}
				// This reverses the getter's encoding: ":3,7" becomes the ids 3 and 7, and each
				// fund is checked exactly when its id is among them.
				string funds = criteria.Funds.TrimStart(':');
				List<string> ids = new List<string>(funds.Split(','));
				for (int i = 0; i < lstFunds.Items.Count; i++)
					lstFunds.SetItemChecked(i, ids.Contains(((KeyValuePair<string, string>)lstFunds.Items[i]).Key));
				batch.Text = criteria.Batch;
				lodgement.Text = criteria.LodgementNumber;
				claim.Text = criteria.ClaimNumber;
				// Sundry is tested first, so when both flags are set the combo shows index 1.
				fundType.SelectedIndex = criteria.FilterSundry ? 1 : criteria.FilterNonSundry ? 2 : 0;
				claimable.SelectedIndex = criteria.FilterClaimable ? 1 : criteria.FilterNonClaimable ? 2 : 0;
				chkTaxPayer.Checked = criteria.UseTaxPayer;
			}
		}
	}
}
