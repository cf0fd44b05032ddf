using System;

namespace Renlabex.Omega.Pastoral
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Visiting rota of a whole schedule: the due visits (see StaffSchedules) of every staff
	/// member on the schedule (tblScheduleStaff), over that schedule's frequencies.
	/// </summary>
	public class Schedule
	{
		private string scheduleID;
		private bool nonMembers;

		public Schedule(string scheduleID, bool nonMembers)
		{
			this.scheduleID = scheduleID;
			this.nonMembers = nonMembers;
		}

		public Renlabex.Reports.Layout.ReportDocument CreateReport(int weeks)
		{
			long id = long.Parse(scheduleID);
			return StaffSchedules.Report("Visiting Schedule: " + DataManager.ReturnValue("SELECT schedule_description FROM tblSchedule WHERE schedule_id = " + id),
				StaffSchedules.Visits("tblScheduleStaff.schedule_id = " + id, nonMembers, weeks));
		}
	}
}
