using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.Organisations
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Creates the period beginning in a chosen year for each ticked organisation at once (the
	/// batch form of frmNewPeriod): the period runs from the day and month of the organisation's
	/// start to those of its end, rolling into the next year when the end does not fall after the
	/// start, and is named "2024" or "2024-2025". Organisations already holding a period of that
	/// name are skipped.
	/// </summary>
	public class BatchPeriodCreate : Form
	{
		private NumericUpDown year = new NumericUpDown { Minimum = 1900, Maximum = 2999, Value = DateTime.Today.Year };
		private CheckedListBox lstOrganisations = new CheckedListBox { Height = 220, CheckOnClick = true };
		private DataTable organisations = DataManager.Query("SELECT involvement_id, involvement_name, involvement_start, involvement_end FROM tblInvolvement ORDER BY involvement_name");

		public BatchPeriodCreate()
		{
			DialogRows.Build(this, "Create Periods", 400, "Year starting:", year, "Organisations:", lstOrganisations).Click += cmdOk_Click;
			foreach (DataRow row in organisations.Rows)
				lstOrganisations.Items.Add(row["involvement_name"].ToString(), true);
		}

		/// <summary>The start, end and name of an organisation's period beginning in a year.</summary>
		public static void PeriodFor(DateTime involvementStart, DateTime involvementEnd, int year, out DateTime start, out DateTime end, out string name)
		{
			start = new DateTime(year, involvementStart.Month, Math.Min(involvementStart.Day, DateTime.DaysInMonth(year, involvementStart.Month)));
			end = new DateTime(year, involvementEnd.Month, Math.Min(involvementEnd.Day, DateTime.DaysInMonth(year, involvementEnd.Month)));
			if (end <= start) end = new DateTime(year + 1, involvementEnd.Month, Math.Min(involvementEnd.Day, DateTime.DaysInMonth(year + 1, involvementEnd.Month)));
			name = start.Year == end.Year ? start.Year.ToString() : start.Year + "-" + end.Year;
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			int created = 0;
			foreach (int i in lstOrganisations.CheckedIndices)
			{
				DataRow org = organisations.Rows[i];
				if (org["involvement_start"] == DBNull.Value || org["involvement_end"] == DBNull.Value) continue;
				DateTime start, end;
				string name;
				PeriodFor((DateTime)org["involvement_start"], (DateTime)org["involvement_end"], (int)year.Value, out start, out end, out name);
				long id = Convert.ToInt64(org["involvement_id"]);
				if (DataManager.Query("SELECT involvement_period_id FROM tblInvolvementPeriod WHERE involvement_id = " + id + " AND period_name = " + DataManager.ReturnValueAsString(name, Renlabex.Omega.Core.SqlType.String)).Rows.Count > 0) continue;
				Renlabex.Omega.Core.Table period = RelationshipManager.Tables["tblInvolvementPeriod"];
				period.NewRecord();
				period.CurrentRow["involvement_id"] = id;
				period.CurrentRow["period_name"] = name;
				period.CurrentRow["period_start"] = start;
				period.CurrentRow["period_end"] = end;
				period.Save();
				created++;
			}
			MessageBox.Show(created + " period(s) created.", "Create Periods", MessageBoxButtons.OK, MessageBoxIcon.Information);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
