/*
 * Runs Core-module screens and data selections against the database and checks what they save or
 * show. Each test inserts rows whose names end in a numbered suffix such as "(001)", drives a form
 * through the shared helpers (Field and Call reach private members, Answering and Click press
 * through message boxes), and checks the rows left behind. It then deletes its rows in a finally
 * block, so a failed assertion still cleans up. Tests that write dates switch the thread to en-GB
 * and put the old culture back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.IncomeRecording.Controls;
using Renlabex.Reports.Generation;
using Xunit;

namespace Omega.Tests.Core
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Module Core's own classes on the shipped manifests' database: the Members data selection with
	/// its district number and voter fields, an envelope allocated, a pastoral visit recorded, a
	/// service's attendance replaced, the voter criteria saved. Each test removes the rows it adds.
	/// </summary>
	[Collection("Modules")]
	public class CoreJobsTests
	{
		/// <summary>
		/// Deletes a record's rows from the four tables every test here can touch. Links go only
		/// where the record is rel_data_a, so a link must be removed through the record on its a
		/// side.
		/// </summary>
		static void Remove(int record)
		{
			foreach (string table in new[] { "tblRecord", "tblPerson", "tblRecordDistricts", "tblPastoralNotes" })
				Db.Execute("DELETE FROM " + table + " WHERE record_id = " + record);
			Db.Execute("DELETE FROM tblRelData WHERE rel_data_a = " + record);
		}

		[Fact]
		public void MembersSelectionFillsTheDistrictNumber()
		{
			// Ann and Bob share a surname, so the Surname filter below picks both rows; the
			// "(001)" suffix keeps them apart from other data.
			int ann = Person("Ann", "Lee (001)"), bob = Person("Bob", "Lee (001)");
			int district = Insert("INSERT INTO tblDistricts (district_name, district_no) VALUES ('North (001)', 1)");
			// Ann's area carries district code 17, which the selection is expected to show in its
			// D1 column.
			int area = Insert("INSERT INTO tblDistrictAreas (district_id, district_code) VALUES (" + district + ", 17)");
			Db.Execute("INSERT INTO tblRecordDistricts (record_id, district_area_id) VALUES (" + ann + ", " + area + ")");
			try
			{
				// As the report wizard finds it: the data selections of the loaded assemblies.
				DataSelection members = Reflection.DataSelections.Single(s => s.GetType().FullName == "Renlabex.Omega.DataSelections.Members");
				// Queries with the selection's preview fields; the assertions below rely on
				// Forename, Surname and D1 being among them.
				DataTable data = members.QueryData(members.PreviewFields).Tables[0];
				// Sorted by Forename, so rows[0] is Ann and rows[1] is Bob.
				DataRow[] rows = data.Select("Surname = 'Lee (001)'", "Forename");
				Assert.Equal("Ann/Lee (001)/17", rows[0]["Forename"] + "/" + rows[0]["Surname"] + "/" + rows[0]["D1"]);
				// Bob has no tblRecordDistricts row, so his D1 is empty and the string ends in
				// "/".
				Assert.Equal("Bob/", rows[1]["Forename"] + "/" + rows[1]["D1"]);
			}
			finally
			{
				Remove(ann); Remove(bob);
				// Areas are deleted before the district they name by district_id.
				Db.Execute("DELETE FROM tblDistrictAreas WHERE district_id = " + district);
				Db.Execute("DELETE FROM tblDistricts WHERE district_id = " + district);
			}
		}

		[Fact]
		public void AllocatingAnEnvelopeMovesThePersonToIt()
		{
			int ann = Person("Ann", "Crn (001)");
			// Ann holds 99001 as both record and gift-aid holder; 99002 is free, to be moved to.
			Db.Execute("INSERT INTO tblCRN (crn, crn_in_use, record_id, gift_id) VALUES (99001, 1, " + ann + ", " + ann + ")");
			Db.Execute("INSERT INTO tblCRN (crn, crn_in_use) VALUES (99002, 0)");
			try
			{
				using (AllocateEnvelope allocate = new AllocateEnvelope())
				{
					allocate.LoadInfo(ann.ToString(), false, "", "");
					RenlabexGrid grid = Field<RenlabexGrid>(allocate, "lstEnvelopes");
					// Picks 99002 by its position in the grid's DataTable, assuming the grid shows
					// rows in table order.
					grid.SelectedIndex = ((DataTable)grid.DataSource).Rows.IndexOf(((DataTable)grid.DataSource).Select("crn = 99002")[0]);
					bool saved = false;
					// "Make this change immediately?" Yes, then the confirmation.
					List<string> seen = Answering(DialogResult.Yes, () => saved = allocate.Save(), true);
					Assert.True(saved);
					// Two messages: the "immediately?" question and the confirmation.
					Assert.Equal(2, seen.Count);
				}
				Assert.Equal("99002", Db.ReturnValue("SELECT record_crn FROM tblRecord WHERE record_id = " + ann).ToString());
				DataTable crn = Db.Query("SELECT crn, crn_in_use, record_id, gift_id FROM tblCRN WHERE crn IN (99001, 99002) ORDER BY crn");
				// Afterwards 99001 is free with null holders, shown as empty fields
				// ("99001/False//"), and 99002 is Ann's in both columns.
				Assert.Equal(new[] { "99001/False//", "99002/True/" + ann + "/" + ann },
					crn.Rows.Cast<DataRow>().Select(r => r[0] + "/" + Convert.ToBoolean(r[1]) + "/" + r[2] + "/" + r[3]).ToArray());
			}
			finally
			{
				Db.Execute("DELETE FROM tblCRN WHERE crn IN (99001, 99002)");
				Remove(ann);
			}
		}

		/// <summary>
		/// A joint envelope for Ann and Bob: refused while no principal taxpayer is chosen, with
		/// Ann's own envelope left to her; with Bob chosen, it replaces their marriage's old one.
		/// </summary>
		[Fact]
		public void AJointEnvelopeWaitsForItsTaxpayerAndReplacesTheCouplesOld()
		{
			int ann = Person("Ann", "Crn (002)"), bob = Person("Bob", "Crn (002)");
			// Record type 4 is used here for the couple's joint record, which already holds 99004
			// with Bob as gift-aid holder.
			int marriage = Insert("INSERT INTO tblRecord (record_name, record_type, record_inactive) VALUES ('Mr and Mrs Crn (002)', 4, 0)");
			Db.Execute("INSERT INTO tblGiftAid (record_id, gift_aid_giftaided) VALUES (" + bob + ", 1)");
			Db.Execute("INSERT INTO tblCRN (crn, crn_in_use, record_id, gift_id) VALUES (99003, 1, " + ann + ", " + ann + ")");
			Db.Execute("INSERT INTO tblCRN (crn, crn_in_use, record_id, gift_id) VALUES (99004, 1, " + marriage + ", " + bob + ")");
			Db.Execute("INSERT INTO tblCRN (crn, crn_in_use) VALUES (99005, 0)");
			Func<string[]> envelopes = () => Db.Query("SELECT crn, crn_in_use, record_id FROM tblCRN WHERE crn IN (99003, 99004, 99005) ORDER BY crn").Rows.Cast<DataRow>()
				.Select(r => r[0] + "/" + Convert.ToBoolean(r[1]) + "/" + r[2]).ToArray();
			try
			{
				using (AllocateEnvelope allocate = new AllocateEnvelope())
				{
					// true with Bob's and the marriage's ids loads the joint-envelope case.
					allocate.LoadInfo(ann.ToString(), true, bob.ToString(), marriage.ToString());
					RenlabexGrid grid = Field<RenlabexGrid>(allocate, "lstEnvelopes");
					grid.SelectedIndex = ((DataTable)grid.DataSource).Rows.IndexOf(((DataTable)grid.DataSource).Select("crn = 99005")[0]);
					// Starts true so that the Assert.False below shows Save really returned false.
					bool saved = true;
					Answering(DialogResult.Yes, () => saved = allocate.Save());
					Assert.False(saved);
					// The refused save changed nothing: Ann keeps 99003 and the marriage 99004.
					Assert.Equal(new[] { "99003/True/" + ann, "99004/True/" + marriage, "99005/False/" }, envelopes());
					// Choosing Bob as principal taxpayer is what lets the second save go through.
					Field<ComboBox>(allocate, "cmbTaxPayer").SelectedValue = bob.ToString();
					Answering(DialogResult.Yes, () => saved = allocate.Save());
					Assert.True(saved);
				}
				// Both old envelopes are freed and the new one, 99005, belongs to the marriage
				// record.
				Assert.Equal(new[] { "99003/False/", "99004/False/", "99005/True/" + marriage }, envelopes());
			}
			finally
			{
				Db.Execute("DELETE FROM tblCRN WHERE crn IN (99003, 99004, 99005)");
				Db.Execute("DELETE FROM tblGiftAid WHERE record_id = " + bob);
				Remove(ann); Remove(bob); Remove(marriage);
			}
		}

		/// <summary>
		/// The allocate wizard, Ann chosen, then Bob who holds an envelope: answering No to going on
		/// with him clears the choice and leaves the wizard on Ann, with the envelope list loaded for her.
		/// </summary>
		[Fact]
		public void DecliningAHolderInTheAllocateWizardKeepsTheEarlierChoice()
		{
			int ann = Person("Ann", "Crn (003)"), bob = Person("Bob", "Crn (003)");
			// Bob already holds an envelope, which makes the wizard ask before going on with him.
			Db.Execute("UPDATE tblRecord SET record_crn = 99006 WHERE record_id = " + bob);
			try
			{
				using (var wizard = new Renlabex.Omega.Membership.frmAllocateWizard(null, false))
				{
					var box = Field<Renlabex.Omega.Controls.RecordSearchBox>(wizard, "record_id");
					box.RecordID = ann.ToString();
					// Answering No leaves exactly one dialog seen, recorded as "Allocate
					// Envelope".
					Assert.Equal(new[] { "Allocate Envelope" }, Answering(DialogResult.No, () => box.RecordID = bob.ToString()));
					// Both the wizard and its embedded AllocateEnvelope must still point at Ann.
					Assert.Equal(ann + "/" + ann, Field<string>(wizard, "recordID") + "/" + Field<string>(Field<AllocateEnvelope>(wizard, "allocateEnvelope1"), "recordID"));
					Assert.Equal("", box.Text);
				}
			}
			finally
			{
				Remove(ann); Remove(bob);
			}
		}

		/// <summary>A staff member with no day ticked: the next visit falls on the frequency's date, as it is.</summary>
		[Fact]
		public void TheNextVisitOfAStaffMemberWithNoDaysKeepsItsDate()
		{
			// A one-week frequency, and a staff member whose days value is 0, that is no day
			// ticked.
			int type = Insert("INSERT INTO tblPastoralScheduleTypes (pastoral_schedule_type_name, pastoral_schedule_type_weeks) VALUES ('Weekly (003)', 1)");
			int staff = Insert("INSERT INTO tblPastoralStaff (pastoral_staff_name, pastoral_staff_days, pastoral_staff_hide) VALUES ('Rev Kay (003)', 0, 0)");
			int ann = Person("Ann", "Visit (003)");
			// The shared 77003 ties Ann's pastoral type to the staff-type row inserted next.
			Db.Execute("UPDATE tblRecord SET pastoral_type_id = 77003 WHERE record_id = " + ann);
			Db.Execute("INSERT INTO tblPastoralStaffType (pastoral_staff_id, pastoral_type_id, pastoral_schedule_type_id) VALUES (" + staff + ", 77003, " + type + ")");
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			try
			{
				// The date is written with DateTime.ToString, so the culture must be en-GB before
				// this line.
				Db.Execute("INSERT INTO tblPastoralSchedule (record_id, pastoral_staff_id, pastoral_date) VALUES (" + ann + ", " + staff + ", '" + new DateTime(2026, 4, 2) + "')");
				using (Visit visit = new Visit())
				{
					typeof(Visit).GetField("staffId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(visit, staff.ToString());
					visit.GetNextVisit(ann.ToString());
				}
				// Last visit 2 April plus one week gives 9 April; with no day to move to, the date
				// is kept as it is.
				Assert.Equal(new DateTime(2026, 4, 9), Convert.ToDateTime(Db.ReturnValue("SELECT MAX(pastoral_date) FROM tblPastoralSchedule WHERE record_id = " + ann)).Date);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
				Remove(ann);
				// tblPastoralSchedule is not in Remove's list, so it is cleared here.
				Db.Execute("DELETE FROM tblPastoralSchedule WHERE record_id = " + ann);
				Db.Execute("DELETE FROM tblPastoralStaffType WHERE pastoral_staff_id = " + staff);
				Db.Execute("DELETE FROM tblPastoralStaff WHERE pastoral_staff_id = " + staff);
				Db.Execute("DELETE FROM tblPastoralScheduleTypes WHERE pastoral_schedule_type_id = " + type);
			}
		}

		[Fact]
		public void RecordingAPastoralVisitSavesTheNote()
		{
			int ann = Person("Ann", "Visit (001)");
			// Record type 2 is used for the family Ann is linked to below.
			int family = Insert("INSERT INTO tblRecord (record_name, record_type) VALUES ('Visit family (001)', 2)");
			// An active link of rel_id 1 from Ann to the family; Remove(ann) deletes it, as Ann is
			// on the a side.
			Db.Execute("INSERT INTO tblRelData (rel_id, rel_data_a, rel_data_b, rel_active) VALUES (1, " + ann + ", " + family + ", 1)");
			int staff = Insert("INSERT INTO tblPastoralStaff (pastoral_staff_name, pastoral_staff_initials, pastoral_staff_hide) VALUES ('Rev Kay (001)', 'RK', 0)");
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// The program writes dates in the user's culture and reads them as British (see DataManager.Execute).
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			// The record search reads record types once per process: read them from this database.
			FieldInfo types = typeof(Renlabex.Omega.Controls.ControlManager).GetField("recordTypes", BindingFlags.NonPublic | BindingFlags.Static);
			object oldTypes = types.GetValue(null);
			// Clearing the cached record types makes the record search read them again from this
			// database; the finally block restores the old value.
			types.SetValue(null, null);
			try
			{
				using (RecordPastoralVisitWizard wizard = new RecordPastoralVisitWizard(ann.ToString()))
				{
					wizard.Show();
					ComboBox staffList = Field<ComboBox>(wizard, "Staff");
					// Selects the row for this staff member by its pastoral_staff_id, not by list
					// position.
					staffList.SelectedIndex = ((DataTable)staffList.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => r["pastoral_staff_id"].ToString() == staff.ToString());
					Field<DateTimePicker>(wizard, "VisitDate").Value = new DateTime(2026, 4, 2);
					// Two Next clicks reach the last page, where Finish saves.
					Click(wizard, "cmdNext_Click");
					Click(wizard, "cmdNext_Click");
					List<string> seen = Answering(DialogResult.OK, () => Click(wizard, "cmdFinish_Click"), true);
					Assert.Contains("Pastoral Visit: Pastoral visit recorded successfully!", seen);
					Assert.Equal(DialogResult.OK, wizard.DialogResult);
				}
				DataRow note = Db.Query("SELECT pastoral_staff_id, pastoral_staff_initials, pastoral_visited_date FROM tblPastoralNotes WHERE record_id = " + ann).Rows.Cast<DataRow>().Single();
				// The note keeps the staff id, the initials "RK" and the visit date.
				Assert.Equal(staff + "/RK/" + new DateTime(2026, 4, 2).ToShortDateString(), note[0] + "/" + note[1] + "/" + Convert.ToDateTime(note[2]).ToShortDateString());
				// The visit also updates record_dolv to the visit date.
				Assert.Equal(new DateTime(2026, 4, 2), Convert.ToDateTime(Db.ReturnValue("SELECT record_dolv FROM tblRecord WHERE record_id = " + ann)).Date);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
				types.SetValue(null, oldTypes);
				Remove(ann); Remove(family);
				Db.Execute("DELETE FROM tblPastoralStaff WHERE pastoral_staff_id = " + staff);
			}
		}

		[Fact]
		public void ReplacingAServicesAttendanceWithNoCountKeepsTheOldCount()
		{
			using (frmRecordServiceAttendance form = new frmRecordServiceAttendance())
			{
				// An entry for the Sunday morning service the form starts on.
				string date = Db.ReturnValueAsString(Field<DateTimePicker>(form, "attend_date").Value, SqlType.SqlDate), morning = Db.ReturnValueAsString(true, SqlType.SqlBit);
				// The same SQL literals are used to insert, check and delete, so all three match
				// the same row.
				string where = " WHERE attend_date = " + date + " AND attend_morn = " + morning;
				// 120 is the count that must survive the replace.
				Db.Execute("INSERT INTO tblAttendance (attend_date, attend_morn, attend_number) VALUES (" + date + ", " + morning + ", 120)");
				try
				{
					form.Show();
					Field<RadioButton>(form, "rbMorning").Checked = true;
					// An empty count is what the replace must not write over the old number.
					Field<TextBox>(form, "txtAttend").Text = "";
					// "An entry for this service already exists..." Yes, then the message.
					Answering(DialogResult.Yes, () => Click(form, "cmdRecordAttendance_Click"));
					Assert.Equal("120", Convert.ToString(Db.ReturnValue("SELECT attend_number FROM tblAttendance" + where)));
				}
				finally { Db.Execute("DELETE FROM tblAttendance" + where); }
			}
		}

		/// <summary>Runs the action, then puts back the voter criteria there were.</summary>
		static void WithCriteria(Action action)
		{
			// Snapshot of every criterion; the finally block empties the table and inserts the
			// snapshot back, even if the action throws.
			DataTable saved = Db.Query("SELECT criteria_name, criteria_value FROM tblCriteria");
			try { action(); }
			finally
			{
				Db.Execute("DELETE FROM tblCriteria");
				// Values go through ReturnValueAsString as Char so they come back quoted as text.
				foreach (DataRow r in saved.Rows)
					Db.Execute("INSERT INTO tblCriteria (criteria_name, criteria_value) VALUES ('" + r[0] + "', " + Db.ReturnValueAsString(r[1], SqlType.Char) + ")");
			}
		}

		[Fact]
		public void AVoterCriterionUncheckedOnTheContributorsTabStaysOff()
		{
			WithCriteria(() =>
			{
				using (Renlabex.Omega.Configurations.Criteria tool = new Renlabex.Omega.Configurations.Criteria())
				{
					// Unchecking Contributor while a period is typed in; the save must not switch
					// it back on.
					Field<CheckBox>(tool, "Contributor").Checked = false;
					Field<TextBox>(tool, "VoterContribPeriod").Text = "3";
					Answering(DialogResult.OK, () => Click(tool, "cmdSaveContribCriteria_Click"));
				}
				// A new Criteria instance reads the stored values again, so its checkbox shows
				// what was saved.
				using (Renlabex.Omega.Configurations.Criteria tool = new Renlabex.Omega.Configurations.Criteria())
					Assert.False(Field<CheckBox>(tool, "Contributor").Checked);
			});
		}

		[Fact]
		public void MembersSelectionFillsTheVoterFieldWithABlankAttendancePeriod()
		{
			int ann = Person("Ann", "Vote (001)");
			Db.Execute("UPDATE tblPerson SET person_voter = 1 WHERE record_id = " + ann);
			WithCriteria(() =>
			{
				// As the Criteria tool stores a cleared period box.
				Db.Execute("DELETE FROM tblCriteria WHERE criteria_name = 'AttendCommPeriod'");
				// An empty string rather than no row, matching what the tool writes for an empty
				// box.
				Db.Execute("INSERT INTO tblCriteria (criteria_name, criteria_value) VALUES ('AttendCommPeriod', '')");
				try
				{
					DataSelection members = Reflection.DataSelections.Single(s => s.GetType().FullName == "Renlabex.Omega.DataSelections.Members");
					// Only Surname and Voter are asked for, so the Voter column is computed with
					// the blank period.
					DataTable data = members.QueryData(new List<Renlabex.Reports.Generation.Field> { members.FieldByName("Records.Surname"), members.FieldByName("Voter") }).Tables[0];
					Assert.Equal(true, data.Select("Surname = 'Vote (001)'").Single()["Voter"]);
				}
				finally { Remove(ann); }
			});
		}
	}
}
