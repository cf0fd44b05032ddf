using System;
using System.Data;
using System.Drawing;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Pastoral
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Visiting rota of one pastoral staff member: each active person whose pastoral type has a
	/// visiting frequency on a schedule of that staff member (tblScheduleStaff, tblScheduleFrequency),
	/// due on their last visit (record_dolv) plus that frequency, or today if never visited, when due
	/// within a number of weeks, earliest first. Non-members are left out unless asked for.
	/// </summary>
	public class StaffSchedules
	{
		private string staffID;
		private bool nonMembers;

		public StaffSchedules(string staffID, bool nonMembers)
		{
			this.staffID = staffID;
			this.nonMembers = nonMembers;
		}

		/// <summary>The visits due of the schedule staff given (a condition on tblScheduleStaff), as a "Schedule" table.</summary>
		internal static DataTable Visits(string staffFilter, bool nonMembers, int weeks)
		{
			string sql = "SELECT DISTINCT pastoral_staff_name, tblRecord.record_id, tblRecord.record_name, tblRecord.record_address_1, record_phone, record_dolv,"
				+ " frequency_type_year, frequency_type_months, frequency_type_weeks, frequency_type_days FROM ((((tblScheduleStaff"
				+ " INNER JOIN tblPastoralStaff ON tblScheduleStaff.pastoral_staff_id = tblPastoralStaff.pastoral_staff_id)"
				+ " INNER JOIN tblScheduleFrequency ON tblScheduleFrequency.schedule_id = tblScheduleStaff.schedule_id)"
				+ " INNER JOIN tblPastoralFrequency ON tblScheduleFrequency.frequency_id = tblPastoralFrequency.frequency_id)"
				+ " INNER JOIN tblRecord ON tblRecord.pastoral_type_id = tblScheduleFrequency.pastoral_type_id) INNER JOIN tblPerson ON tblPerson.record_id = tblRecord.record_id"
				+ " WHERE " + staffFilter + " AND record_inactive = 0";
			if (!nonMembers) sql += " AND (non_member = 0 OR non_member IS NULL)";
			DataTable visits = DataManager.Query(sql);
			visits.Columns.Add("pastoral_date", typeof(DateTime));
			foreach (DataRow row in visits.Rows)
			{
				row["pastoral_date"] = row["record_dolv"] is DateTime dolv ? dolv.Date.AddYears(Convert.ToInt32(row["frequency_type_year"])).AddMonths(Convert.ToInt32(row["frequency_type_months"]))
					.AddDays(7 * Convert.ToInt32(row["frequency_type_weeks"]) + Convert.ToInt32(row["frequency_type_days"])) : DateTime.Today;
				if ((DateTime)row["pastoral_date"] >= DateTime.Today.AddDays(7 * weeks + 1)) row.Delete();
			}
			visits.AcceptChanges();
			visits.DefaultView.Sort = "pastoral_staff_name, pastoral_date, record_name";
			return visits.DefaultView.ToTable("Schedule", false, "pastoral_staff_name", "pastoral_date", "record_name", "record_address_1", "record_phone");
		}

		/// <summary>The rota as a printable list: staff, due date, name, address and phone.</summary>
		internal static Renlabex.Reports.Layout.ReportDocument Report(string title, DataTable visits)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(visits);
			OmegaReportTemplate doc = new OmegaReportTemplate(title, "Schedule", "");
			doc.AddColumn("Schedule", "pastoral_staff_name", "Staff", 90f, new Font("Arial", 8));
			doc.AddColumn("Schedule", "pastoral_date", "Due", 70f, new Font("Arial", 8));
			doc.AddColumn("Schedule", "record_name", "Name", 140f, new Font("Arial", 8));
			doc.AddColumn("Schedule", "record_address_1", "Address", 160f, new Font("Arial", 8));
			doc.AddColumn("Schedule", "record_phone", "Phone", 80f, new Font("Arial", 8));
			doc.ReportPages[0].ReportData = ds;
			return doc;
		}

		public Renlabex.Reports.Layout.ReportDocument CreateReport(int weeks)
		{
			string name = DataManager.ReturnValue("SELECT pastoral_staff_name FROM tblPastoralStaff WHERE pastoral_staff_id = " + long.Parse(staffID)).ToString();
			return Report("Visiting Schedule: " + name, Visits("tblScheduleStaff.pastoral_staff_id = " + long.Parse(staffID), nonMembers, weeks));
		}
	}
}
