/*
 * Builds a pastoral visiting schedule in the constructor, runs the two rota reports on it and
 * checks which people each lists and on what date. Two staff share one schedule whose frequency is
 * one month and 3 days for a single pastoral type, and four people of that type differ by last
 * visit and membership. Every row is named with "(R28)" and its key kept in the fields, so Dispose
 * can delete it all. Rota turns a report's first-page Schedule table into "staff date name"
 * strings for the assertions.
 */
using System;
using System.Data;
using System.Linq;
using Renlabex.Omega.Core;
using Renlabex.Omega.Pastoral;
using Xunit;

namespace Omega.Tests.Core
{
	/// <summary>
	/// The printed visiting rota (frmPrintSchedule's StaffSchedules and Schedule) from what the
	/// schedule screen stores: a schedule of two staff visiting one pastoral type monthly plus 3 days.
	/// </summary>
	[Collection("Modules")]
	public class RotaTests : AdminSession
	{
		/// <summary>
		/// Keys of the rows the constructor adds, read back in Dispose.
		/// </summary>
		long staff1, staff2, type, frequency, schedule;

		long Add(string sql, string table, string key)
		{
			Db.Execute(sql);
			// The new row's key is taken as the largest key in the table just after the insert.
			return Convert.ToInt64(Db.ReturnValue("SELECT MAX(" + key + ") FROM " + table));
		}

		void Person(string name, long type, object dolv, int nonMember)
		{
			long id = Add("INSERT INTO tblRecord (record_type, record_name, record_inactive, pastoral_type_id, record_dolv) VALUES (1, '" + name + " (R28)', 0, " + type + ", "
				+ Db.ReturnValueAsString(dolv, SqlType.Date) + ")", "tblRecord", "record_id");
			Db.Execute("INSERT INTO tblPerson (record_id, non_member) VALUES (" + id + ", " + nonMember + ")");
		}

		public RotaTests()
		{
			staff1 = Add("INSERT INTO tblPastoralStaff (pastoral_staff_name, pastoral_staff_hide) VALUES ('Amy (R28)', 0)", "tblPastoralStaff", "pastoral_staff_id");
			staff2 = Add("INSERT INTO tblPastoralStaff (pastoral_staff_name, pastoral_staff_hide) VALUES ('Ben (R28)', 0)", "tblPastoralStaff", "pastoral_staff_id");
			type = Add("INSERT INTO tblPastoralType (pastoral_type_name) VALUES ('Elderly (R28)')", "tblPastoralType", "pastoral_type_id");
			// One month and three days, with no years or weeks.
			frequency = Add("INSERT INTO tblPastoralFrequency (frequency_type_name, frequency_type_year, frequency_type_months, frequency_type_weeks, frequency_type_days) VALUES ('R28', 0, 1, 0, 3)", "tblPastoralFrequency", "frequency_id");
			schedule = Add("INSERT INTO tblSchedule (schedule_description) VALUES ('Rota (R28)')", "tblSchedule", "schedule_id");
			Db.Execute("INSERT INTO tblScheduleStaff (schedule_id, pastoral_staff_id) VALUES (" + schedule + ", " + staff1 + ")");
			Db.Execute("INSERT INTO tblScheduleStaff (schedule_id, pastoral_staff_id) VALUES (" + schedule + ", " + staff2 + ")");
			Db.Execute("INSERT INTO tblScheduleFrequency (schedule_id, pastoral_type_id, frequency_id) VALUES (" + schedule + ", " + type + ", " + frequency + ")");
			Person("Cox", type, DateTime.Today.AddDays(-20), 0);	// due in 11 to 14 days
			Person("Dee", type, DBNull.Value, 0);	// never visited: due today
			Person("Eve", type, DateTime.Today, 0);	// due in a month and 3 days
			Person("Fay", type, DBNull.Value, 1);	// a non-member
		}

		public override void Dispose()
		{
			// tblPerson rows are passed before tblRecord.
			Remove("(R28)", "tblPerson", "tblRecord");
			Db.Execute("DELETE FROM tblPastoralStaff WHERE pastoral_staff_id IN (" + staff1 + ", " + staff2 + ")");
			Db.Execute("DELETE FROM tblPastoralType WHERE pastoral_type_id = " + type);
			Db.Execute("DELETE FROM tblPastoralFrequency WHERE frequency_id = " + frequency);
			Db.Execute("DELETE FROM tblSchedule WHERE schedule_id = " + schedule);
			Db.Execute("DELETE FROM tblScheduleStaff WHERE schedule_id = " + schedule);
			Db.Execute("DELETE FROM tblScheduleFrequency WHERE schedule_id = " + schedule);
			base.Dispose();
		}

		static string[] Rota(Renlabex.Reports.Layout.ReportDocument report)
		{
			return report.ReportPages[0].ReportData.Tables["Schedule"].Rows.Cast<DataRow>()
				.Select(r => r["pastoral_staff_name"] + " " + ((DateTime)r["pastoral_date"]).ToString("dd/MM/yyyy") + " " + r["record_name"]).ToArray();
		}

		[Fact]
		public void AStaffMembersRotaListsThoseDueFromTheirLastVisitAndFrequencyEarliestFirst()
		{
			// Cox's date is the last visit plus one month plus three days; 20 days ago gives 11 to
			// 14 days from today, with the month's length.
			string today = DateTime.Today.ToString("dd/MM/yyyy"), cox = DateTime.Today.AddDays(-20).AddMonths(1).AddDays(3).ToString("dd/MM/yyyy");
			// For staff1 only Dee, due today, then Cox are expected, earliest first; Eve and Fay
			// are not.
			Assert.Equal(new[] { "Amy (R28) " + today + " Dee (R28)", "Amy (R28) " + cox + " Cox (R28)" }, Rota(new StaffSchedules(staff1.ToString(), false).CreateReport(2)));
		}

		[Fact]
		public void AScheduleRotaListsThoseDueForEachOfItsStaff()
		{
			string today = DateTime.Today.ToString("dd/MM/yyyy");
			// Each staff member in turn, Amy then Ben, with Dee then Fay, both due today.
			Assert.Equal(new[] { "Amy", "Ben" }.SelectMany(s => new[] { s + " (R28) " + today + " Dee (R28)", s + " (R28) " + today + " Fay (R28)" }),
				Rota(new Schedule(schedule.ToString(), true).CreateReport(1)));
		}
	}
}
