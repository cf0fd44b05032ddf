using System;
using System.Data;
using System.Drawing;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Pastoral
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Visiting rota of one pastoral staff member: the scheduled visits not yet completed
	/// (tblPastoralSchedule) that fall due within a number of weeks, earliest first. Inactive
	/// records are left out, and non-members unless asked for.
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

		/// <summary>The visits of the staff members given, as a "Schedule" table.</summary>
		internal static DataTable Visits(string staffFilter, bool nonMembers, int weeks)
		{
			string sql = "SELECT pastoral_staff_name, pastoral_date, tblRecord.record_name, tblRecord.record_address_1, record_phone FROM ((tblPastoralSchedule"
				+ " INNER JOIN tblPastoralStaff ON tblPastoralSchedule.pastoral_staff_id = tblPastoralStaff.pastoral_staff_id)"
				+ " INNER JOIN tblRecord ON tblPastoralSchedule.record_id = tblRecord.record_id) LEFT JOIN tblPerson ON tblPerson.record_id = tblRecord.record_id"
				+ " WHERE " + staffFilter + " AND pastoral_completed = 0 AND record_inactive = 0"
				+ " AND pastoral_date < " + DataManager.ReturnValueAsString(DateTime.Today.AddDays(7 * weeks + 1), Renlabex.Omega.Core.SqlType.Date);
			if (!nonMembers) sql += " AND (non_member = 0 OR non_member IS NULL)";
			DataTable visits = DataManager.Query(sql + " ORDER BY pastoral_staff_name, pastoral_date, tblRecord.record_name");
			visits.TableName = "Schedule";
			return visits;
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
			return Report("Visiting Schedule: " + name, Visits("tblPastoralSchedule.pastoral_staff_id = " + long.Parse(staffID), nonMembers, weeks));
		}
	}
}
