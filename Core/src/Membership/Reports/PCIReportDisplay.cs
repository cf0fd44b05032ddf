/*
 * Counts the figures of a statistical return for a date range and lays them out as a three-column
 * report. The constructor defines the Number, Question and Answer columns and puts the table from
 * Statistics on the first report page. Statistics first collects the records that had a communion
 * in the range. It then walks every active type 1 record joined to tblPerson, counting age bands
 * at the end date, and baptisms and first communions within the range by age at each event. Last,
 * it counts active type 3 records and the families with a transaction in the range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Membership.Reports
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The statistics of the PCI return that the membership records hold, for the active records:
	/// families, persons by age (on the period's end date), families contributing, baptisms and
	/// first communions within the period (split at 18 years of age), the communion roll and the
	/// communicants who attended a communion within the period.
	/// </summary>
	public class PCIReportDisplay : OmegaReportTemplate
	{
		/// <summary>
		/// The subtitle is the two dates in short date form, joined by a dash.
		/// </summary>
		public PCIReportDisplay(DateTime start, DateTime end)
			: base("PCI Statistical Return", "Statistics", start.ToShortDateString() + " - " + end.ToShortDateString())
		{
			// The table name and column names here match the DataTable that Statistics builds.
			AddColumn("Statistics", "Number", "", 40f, new Font("Tahoma", 8.7f, FontStyle.Bold));
			AddColumn("Statistics", "Question", "", 400f, new Font("Tahoma", 8.7f));
			AddColumn("Statistics", "Answer", "", 60f, new Font("Tahoma", 8.7f, FontStyle.Bold));
			DataSet ds = new DataSet();
			ds.Tables.Add(Statistics(start, end));
			ReportPages[0].ReportData = ds;
		}

		/// <summary>
		/// Whole years from dob to on: for dob 15 June 2000 and on 14 June 2024 the year difference
		/// is 24, but dob.AddYears(24) falls after on, so the result is 23.
		/// </summary>
		private static int Age(DateTime dob, DateTime on)
		{
			int age = on.Year - dob.Year;
			return on < dob.AddYears(age) ? age - 1 : age;
		}

		/// <summary>
		/// Inclusive at both ends and compares dates only, ignoring times; DBNull gives false.
		/// </summary>
		private static bool Within(object date, DateTime start, DateTime end)
		{
			return date != DBNull.Value && ((DateTime)date).Date >= start.Date && ((DateTime)date).Date <= end.Date;
		}

		/// <summary>The statistics as rows of question number, question and answer.</summary>
		public static DataTable Statistics(DateTime start, DateTime end)
		{
			int under18 = 0, adults = 0, over65 = 0, infantBaptisms = 0, adultBaptisms = 0, youngCommunions = 0, adultCommunions = 0, roll = 0, attended = 0;
			HashSet<string> attenders = new HashSet<string>();
			// The range runs from the start date up to before the day after the end, so any time
			// on the end date counts. Ids are kept as strings to match record_id of the person
			// rows.
			foreach (DataRow row in DataManager.Query("SELECT DISTINCT record_id FROM tblCommunion WHERE comm_date >= " + DataManager.ReturnValueAsString(start.Date, Renlabex.Omega.Core.SqlType.Date)
				+ " AND comm_date < " + DataManager.ReturnValueAsString(end.Date.AddDays(1), Renlabex.Omega.Core.SqlType.Date)).Rows)
				attenders.Add(row[0].ToString());
			DataTable persons = DataManager.Query("SELECT tblPerson.record_id, person_dob, person_dobp, first_communion, person_communicant FROM tblPerson INNER JOIN tblRecord ON tblPerson.record_id = tblRecord.record_id WHERE record_type = 1 AND record_inactive = 0");
			foreach (DataRow p in persons.Rows)
			{
				bool known = p["person_dob"] != DBNull.Value;
				DateTime dob = known ? (DateTime)p["person_dob"] : DateTime.MinValue;
				// A person with no date of birth falls in no age band, so G06 can be lower than
				// G02. The bands are under 18, 18 to 64, and 65 and over.
				if (known) { int age = Age(dob, end); if (age < 18) under18++; else if (age <= 64) adults++; else over65++; }
				// Here and in the next statement, age is taken on the event date; with no date of
				// birth the event is counted under Infants or Under 18.
				if (Within(p["person_dobp"], start, end)) { if (known && Age(dob, (DateTime)p["person_dobp"]) >= 18) adultBaptisms++; else infantBaptisms++; }
				if (Within(p["first_communion"], start, end)) { if (known && Age(dob, (DateTime)p["first_communion"]) >= 18) adultCommunions++; else youngCommunions++; }
				// A null communicant flag counts as off.
				if (p["person_communicant"] != DBNull.Value && Convert.ToBoolean(p["person_communicant"]))
				{
					roll++;
					if (attenders.Contains(p["record_id"].ToString())) attended++;
				}
			}
			object families = DataManager.ReturnValue("SELECT COUNT(*) FROM tblRecord WHERE record_type = 3 AND record_inactive = 0");
			// Families whose members have any transaction in the range, each family counted once;
			// a record_family of 0 or less is left out.
			DataTable contributing = DataManager.Query("SELECT DISTINCT record_family FROM tblTransaction INNER JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id WHERE record_family > 0 AND trans_date >= "
				+ DataManager.ReturnValueAsString(start.Date, Renlabex.Omega.Core.SqlType.Date) + " AND trans_date < " + DataManager.ReturnValueAsString(end.Date.AddDays(1), Renlabex.Omega.Core.SqlType.Date));

			DataTable t = new DataTable("Statistics");
			t.Columns.Add("Number");
			t.Columns.Add("Question");
			t.Columns.Add("Answer");
			t.Rows.Add("G01", "All families under the pastoral care of the Congregation", Convert.ToString(families));
			t.Rows.Add("G02", "Persons of all ages included in G01", persons.Rows.Count.ToString());
			t.Rows.Add("G03", "Persons aged under 18", under18.ToString());
			t.Rows.Add("G04", "Persons aged 18 to 64", adults.ToString());
			t.Rows.Add("G05", "Persons aged over 65", over65.ToString());
			t.Rows.Add("G06", "Total", (under18 + adults + over65).ToString());
			t.Rows.Add("G07", "Families who contribute to Freewill Offering", contributing.Rows.Count.ToString());
			t.Rows.Add("G10", "Baptisms - Infants", infantBaptisms.ToString());
			t.Rows.Add("G11", "Baptisms - Adults", adultBaptisms.ToString());
			t.Rows.Add("G12", "Baptisms - Total", (infantBaptisms + adultBaptisms).ToString());
			t.Rows.Add("G13", "Admitted to the Lord's Table for the first time - Under 18", youngCommunions.ToString());
			t.Rows.Add("G14", "Admitted to the Lord's Table for the first time - Over 18", adultCommunions.ToString());
			t.Rows.Add("G15", "Persons on the Communion Roll", roll.ToString());
			t.Rows.Add("G17", "Persons on the Communion Roll who attended at least one Communion", attended.ToString());
			return t;
		}
	}
}
