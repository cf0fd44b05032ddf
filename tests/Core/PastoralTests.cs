/*
 * Drives the family, pastoral, organisation-leader and contribution-letter screens the way the
 * admin user would, and checks what they write by querying the tables afterwards. Each test seeds
 * its rows with Insert and Db.Execute, then works the forms through their controls and named
 * handlers. Dialogs raised inside a handler are answered by Answering, or filled by Filling from a
 * timer. Every test tags its names with a mark such as "(P3)" and clears that mark in a finally
 * block, so a failed assertion still cleans up. The constructor and Dispose set and remove one
 * client preference around each test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Configurations;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Controls.Core.Configuration;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.InfoTabs;
using Renlabex.Omega.Pastoral.Controls;
using Renlabex.Reports.Generation;
using Field = Renlabex.Reports.Generation.Field;
using Xunit;

namespace Omega.Tests.Core
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Families, pastoral care, organisation leaders and contribution letters as their screens
	/// reach them, logged in as the admin user with the screens launched into an application
	/// panel. Each test removes the records whose names end in its mark, and what hangs on them.
	/// </summary>
	[Collection("Modules")]
	public class PastoralTests : AdminSession
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this preference is set before every test
		/// body and removed again by Dispose.
		/// </summary>
		public PastoralTests()
		{
			Managers.ClientPreferences["showNonMembers"] = "False";
		}

		public override void Dispose()
		{
			// The key is removed, not written back, and this happens before the base session is
			// disposed.
			Managers.ClientPreferences.Remove("showNonMembers");
			base.Dispose();
		}

		/// <summary>
		/// Passes the mark together with the seven tables that hold the people, families, notes,
		/// involvements and transactions a test creates. A test whose rows sit in other tables,
		/// such as staff, periods or funds, deletes those by id itself.
		/// </summary>
		static void Remove(string mark)
		{
			Remove(mark, "tblRecord", "tblPerson", "tblName", "tblFamily", "tblPastoralNotes", "tblInvolvements", "tblTransaction");
		}

		/// <summary>Runs the action while a timer hands each dialog of that type it opens to fill, once.</summary>
		static void Filling<T>(Action<T> fill, Action action) where T : Form
		{
			// Holds each dialog already handed to fill. HashSet.Add returns false for a repeat, so
			// a dialog that stays visible over several ticks is filled only once.
			HashSet<Form> filled = new HashSet<Form>();
			// A Windows Forms timer ticks through the UI thread's message loop, so it still fires
			// while the action waits inside a modal dialog's own loop. 50 ms keeps that wait
			// short.
			Timer timer = new Timer { Interval = 50 };
			// ToList snapshots the open forms before fill runs, because fill may close a dialog
			// and change Application.OpenForms during the loop.
			timer.Tick += delegate { foreach (T dialog in Application.OpenForms.OfType<T>().Where(f => f.Visible && filled.Add(f)).ToList()) fill(dialog); };
			timer.Start();
			// The timer is stopped and disposed even when the action throws, so it cannot fill
			// dialogs opened by a later test.
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
		}

		static T Screen<T>() where T : Form
		{
			// Takes the module manager's ModuleForms table and returns its one form of type T.
			// Single throws when there is none or more than one, which fails the test rather than
			// picking the wrong screen.
			return Field<Hashtable>(Managers.ModuleManager, "ModuleForms").Values.OfType<T>().Single();
		}

		[Fact]
		public void AFamilyMadeForANewPersonIsAHousehold()
		{
			try
			{
				MemberTab member = new MemberTab();
				// New(true) starts a blank member. After Save, the new record's id is read from
				// the application data under recordID.
				member.New(true);
				Field<TextBox>(member, "person_forename").Text = "Ann";
				Field<TextBox>(member, "person_surname").Text = "Hall (P1)";
				member.Save();
				string ann = Managers.ApplicationData["recordID"];
				// Save gives the person a record_family. The count checks that exactly one
				// tblFamily row was made for that family record.
				string family = Db.ReturnValue("SELECT record_family FROM tblRecord WHERE record_id = " + ann).ToString();
				Assert.Equal(1, Convert.ToInt32(Db.ReturnValue("SELECT COUNT(*) FROM tblFamily WHERE record_id = " + family)));
				// A household is labelled with its first member's formal name.
				Db.Execute("UPDATE tblName SET name_address_formal = 'Mrs Ann Hall' WHERE record_id = " + ann);
				// Finds the Households data selection by its full type name and asks only for
				// RecordName. HouseholdName is still read from the same result, so the selection
				// must return it without being asked.
				DataSelection households = Reflection.DataSelections.Single(d => d.GetType().FullName == "Renlabex.Omega.DataSelections.Households");
				DataTable rows = households.QueryData(new List<Field> { households.FieldByName("RecordName") }).Tables[0];
				// The DataTable filter finds the household by its record name, and Single fails if
				// it appears zero or several times.
				Assert.Equal("Mrs Ann Hall", rows.Select("RecordName = 'Hall (P1)'").Single()["HouseholdName"]);
			}
			finally { Remove("(P1)"); }
		}

		[Fact]
		public void TheVisitWizardsMemberPageShowsTheFamilyAndKeepsTheNote()
		{
			int ann = Person("Ann", "Visit (P3)");
			// The family record is type 3. Relationship 3 links the person, as rel_data_a, to that
			// family, as rel_data_b, and marks the link active.
			int family = Insert("INSERT INTO tblRecord (record_name, record_type) VALUES ('Visit (P3)', 3)");
			Db.Execute("INSERT INTO tblRelData (rel_id, rel_data_a, rel_data_b, rel_active) VALUES (3, " + ann + ", " + family + ", 1)");
			// A staff member who is not hidden gives the wizard's Staff list a row to choose. The
			// id is kept because the mark cleanup does not reach tblPastoralStaff.
			int staff = Insert("INSERT INTO tblPastoralStaff (pastoral_staff_name, pastoral_staff_initials, pastoral_staff_hide) VALUES ('Rev Kay (P3)', 'RK', 0)");
			try
			{
				// The wizard takes the person's id as a string. Show creates its controls, so the
				// handlers can be called on a live form.
				using (RecordPastoralVisitWizard wizard = new RecordPastoralVisitWizard(ann.ToString()))
				{
					wizard.Show();
					ComboBox staffList = Field<ComboBox>(wizard, "Staff");
					// Finds the new staff member's row in the list's data table by
					// pastoral_staff_id and selects that index. FindIndex returns -1 if the row is
					// missing.
					staffList.SelectedIndex = ((DataTable)staffList.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => r["pastoral_staff_id"].ToString() == staff.ToString());
					Click(wizard, "cmdNext_Click");
					// After the first Next the member page holds one IndividualVisitItem per
					// person. Single fails if the family brought anyone else.
					IndividualVisitItem item = Field<Panel>(wizard, "pnlPeople").Controls.OfType<IndividualVisitItem>().Single();
					Assert.Equal("Ann Visit (P3)", Field<Label>(item, "lblName").Text);
					Field<TextBox>(item, "RecordNote").Text = "Roof appeal";
					Click(wizard, "cmdNext_Click");
					// The second Next reaches the finish page. Finish runs inside Answering, which
					// gives OK to the dialog it raises so the test does not hang.
					Answering(DialogResult.OK, () => Click(wizard, "cmdFinish_Click"));
				}
				// The note typed on the member page must be stored against the person in
				// tblPastoralNotes.
				Assert.Equal("Roof appeal", Db.ReturnValue("SELECT pastoral_note FROM tblPastoralNotes WHERE record_id = " + ann));
			}
			finally
			{
				Remove("(P3)");
				Db.Execute("DELETE FROM tblPastoralStaff WHERE pastoral_staff_id = " + staff);
			}
		}

		[Fact]
		public void TheVisitWizardStoresTheOutChoiceOnlyWhereItStandsAtFinish()
		{
			// Two people are linked to one family, so the member page shows two items, and each
			// item can end on a different choice.
			int ann = Person("Ann", "Out (P9)"), bob = Person("Bob", "Out (P9)");
			int family = Insert("INSERT INTO tblRecord (record_name, record_type) VALUES ('Out (P9)', 3)");
			foreach (int member in new[] { ann, bob })
				Db.Execute("INSERT INTO tblRelData (rel_id, rel_data_a, rel_data_b, rel_active) VALUES (3, " + member + ", " + family + ", 1)");
			int staff = Insert("INSERT INTO tblPastoralStaff (pastoral_staff_name, pastoral_staff_initials, pastoral_staff_hide) VALUES ('Rev Kay (P9)', 'RK', 0)");
			try
			{
				using (RecordPastoralVisitWizard wizard = new RecordPastoralVisitWizard(ann.ToString()))
				{
					wizard.Show();
					ComboBox staffList = Field<ComboBox>(wizard, "Staff");
					staffList.SelectedIndex = ((DataTable)staffList.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => r["pastoral_staff_id"].ToString() == staff.ToString());
					Click(wizard, "cmdNext_Click");
					// Ann was met after all ("out", then "Yes"); Bob was out ("out", "Yes", back to "No").
					foreach (IndividualVisitItem item in Field<Panel>(wizard, "pnlPeople").Controls.OfType<IndividualVisitItem>())
					{
						// Every item passes through Out before its last choice. The asserts check
						// that pastoral_out follows the state at Finish, not a choice made on the
						// way.
						Field<RadioButton>(item, "rbVisitedNo").Checked = true;
						Field<RadioButton>(item, "rbOut").Checked = true;
						Field<RadioButton>(item, "rbVisitedYes").Checked = true;
						// Only the second person's item goes back to No after Yes. The first ends
						// on Yes and is expected to be stored as not out, while the second is
						// expected to be stored as out.
						if (Field<Label>(item, "lblName").Text.StartsWith("Bob")) Field<RadioButton>(item, "rbVisitedNo").Checked = true;
					}
					Click(wizard, "cmdNext_Click");
					Answering(DialogResult.OK, () => Click(wizard, "cmdFinish_Click"));
				}
				// pastoral_out is read back separately for each person.
				Assert.False(Convert.ToBoolean(Db.ReturnValue("SELECT pastoral_out FROM tblPastoralNotes WHERE record_id = " + ann)));
				Assert.True(Convert.ToBoolean(Db.ReturnValue("SELECT pastoral_out FROM tblPastoralNotes WHERE record_id = " + bob)));
			}
			finally
			{
				Remove("(P9)");
				Db.Execute("DELETE FROM tblPastoralStaff WHERE pastoral_staff_id = " + staff);
			}
		}

		[Fact]
		public void PastoralTypesPerPersonListTheActiveMembers()
		{
			// The second person is made inactive after being created, so only the first should be
			// listed. Only names ending in the mark are compared, because the database holds other
			// people too.
			int ann = Person("Ann", "Type (P4)"), bob = Person("Bob", "Type (P4)");
			Db.Execute("UPDATE tblRecord SET record_inactive = 1 WHERE record_id = " + bob);
			try
			{
				using (frmPersonType screen = new frmPersonType())
				{
					// The grid is read without Show, so the list comes from constructing the
					// screen alone.
					DataTable listed = Field<RenlabexGrid>(screen, "lstRecords").DataSource;
					Assert.Equal(new[] { "Ann Type (P4)" }, listed.Rows.Cast<DataRow>().Select(r => r["record_name"].ToString()).Where(n => n.EndsWith("(P4)")));
				}
			}
			finally { Remove("(P4)"); }
		}

		[Fact]
		public void OptionsPastoralSetupSavesATypeAndAFrequency()
		{
			// Checks that PastoralSetup is among the ConfigurationTool types found by reflection,
			// then drives the tool directly.
			Assert.Contains(typeof(PastoralSetup), Reflection.GetTypes("ConfigurationTool"));
			try
			{
				using (PastoralSetup tool = new PastoralSetup())
				{
					// Each Add handler opens its dialog modally. Filling's timer types the name,
					// and for the frequency the weeks too, then calls the dialog's Save while the
					// click is still running. Controls.Find with true also searches nested
					// containers.
					Filling<frmPastoralSetup>(d => { d.Controls.Find("txtName", true)[0].Text = "Housebound (P5)"; Click(d, "cmdSave_Click"); },
						() => Click(tool, "cmdAddType_Click"));
					Filling<frmPastoralFrequency>(d => { d.Controls.Find("frequency_type_name", true)[0].Text = "Fortnightly (P5)"; d.Controls.Find("frequency_type_weeks", true)[0].Text = "2"; Click(d, "cmdSave_Click"); },
						() => Click(tool, "cmdAddFrequency_Click"));
					// The tool's list data tables must hold the new rows as soon as the dialogs
					// close, without the tool being reopened.
					Assert.Contains("Housebound (P5)", ((DataTable)Field<ListBox>(tool, "lstTypes").DataSource).Rows.Cast<DataRow>().Select(r => r["pastoral_type_name"]));
					Assert.Contains("Fortnightly (P5)", ((DataTable)Field<ListBox>(tool, "lstFrequencies").DataSource).Rows.Cast<DataRow>().Select(r => r["frequency_type_name"]));
				}
				// The weeks typed as the text "2" must be stored as the number 2.
				Assert.Equal(2, Convert.ToInt32(Db.ReturnValue("SELECT frequency_type_weeks FROM tblPastoralFrequency WHERE frequency_type_name = 'Fortnightly (P5)'")));
			}
			finally
			{
				// These rows carry the mark only in their names, so they are deleted by name.
				Db.Execute("DELETE FROM tblPastoralType WHERE pastoral_type_name = 'Housebound (P5)'");
				Db.Execute("DELETE FROM tblPastoralFrequency WHERE frequency_type_name = 'Fortnightly (P5)'");
			}
		}

		[Fact]
		public void ALeaderIsEnrolledFromTheOrganisationsManageEnrolments()
		{
			int ann = Person("Ann", "Lead (P7)");
			int club = Insert("INSERT INTO tblInvolvement (involvement_name) VALUES ('Youth Club (P7)')");
			// The organisation gets a single period, and the final query expects the enrolment to
			// land in it.
			int period = Insert("INSERT INTO tblInvolvementPeriod (involvement_id, period_name, period_start, period_end) VALUES (" + club + ", '2026', '01/01/2026', '31/12/2026')");
			try
			{
				// LaunchScreen places the organisations list in the application panel. The new
				// organisation is selected by matching each grid row's Value with its id, and
				// First throws if it is not listed.
				Form list = Managers.ModuleManager.LaunchScreen("OrganisationsList");
				RenlabexGrid organisations = Field<RenlabexGrid>(list, "lstInvolvements");
				organisations.SelectedIndex = Enumerable.Range(0, organisations.Rows.Count).First(i => organisations.Rows[i].Value.ToString() == club.ToString());
				Click(list, "cmdManageMemberships_Click");
				frmInvolvementMembership membership = Screen<frmInvolvementMembership>();
				// The membership screen's pnlScreen must be the first control of the application
				// panel, and the screen must carry the chosen organisation's id.
				Assert.Same(membership.pnlScreen, Managers.ModuleManager.ApplicationPanel.Controls[0]);
				Assert.Equal(club.ToString(), membership.InvolvementId);
				// The leaders' Enrol opens the enrolments screen for leaders.
				Click(membership, "cmdAddLeadership_Click");
				frmRenewEnrollment enrol = Screen<frmRenewEnrollment>();
				// Setting RecordID picks the person without a typed search. Add puts them on the
				// list, and Enrol writes them, with its dialog answered OK.
				Field<RecordSearchBox>(enrol, "record").RecordID = ann.ToString();
				Click(enrol, "cmdAdd_Click");
				Answering(DialogResult.OK, () => Click(enrol, "cmdEnrol_Click"));
				// The row for this period and person must be flagged as a leader, because
				// enrolment started from the leaders' Enrol.
				Assert.True(Convert.ToBoolean(Db.ReturnValue("SELECT involvement_leader FROM tblInvolvements WHERE involvement_period = " + period + " AND record_id = " + ann)));
			}
			finally
			{
				Remove("(P7)");
				// Periods are deleted before the involvement they belong to.
				Db.Execute("DELETE FROM tblInvolvementPeriod WHERE involvement_id = " + club);
				Db.Execute("DELETE FROM tblInvolvement WHERE involvement_id = " + club);
			}
		}

		[Fact]
		public void NoPeriodChosenLeavesTheMembersListedAsTheLeaders()
		{
			int ann = Person("Ann", "Member (P9)"), bob = Person("Bob", "Leader (P9)");
			int club = Insert("INSERT INTO tblInvolvement (involvement_name) VALUES ('Choir (P9)')");
			int period = Insert("INSERT INTO tblInvolvementPeriod (involvement_id, period_name, period_start, period_end) VALUES (" + club + ", '2026', '01/01/2026', '31/12/2026')");
			// One plain member and one leader share the same period. The two grids are expected to
			// split them by involvement_leader.
			Db.Execute("INSERT INTO tblInvolvements (involvement_id, involvement_period, record_id, involvement_leader) VALUES (" + club + ", " + period + ", " + ann + ", 0)");
			Db.Execute("INSERT INTO tblInvolvements (involvement_id, involvement_period, record_id, involvement_leader) VALUES (" + club + ", " + period + ", " + bob + ", 1)");
			try
			{
				Form list = Managers.ModuleManager.LaunchScreen("OrganisationsList");
				RenlabexGrid organisations = Field<RenlabexGrid>(list, "lstInvolvements");
				organisations.SelectedIndex = Enumerable.Range(0, organisations.Rows.Count).First(i => organisations.Rows[i].Value.ToString() == club.ToString());
				Click(list, "cmdManageMemberships_Click");
				frmInvolvementMembership membership = Screen<frmInvolvementMembership>();
				PeriodDropDown periods = Field<OrganisationPeriod>(membership, "organisationPeriod1").periodDropDown1;
				// The period is chosen and then index 0 is selected. The grids are therefore read
				// after a change back to no period, not straight after the screen loads.
				periods.PeriodID = period.ToString();
				// back to "Please Select"
				periods.SelectedIndex = 0;
				// Reads the record_id column of the grid field with the given name.
				Func<string, IEnumerable<string>> listed = grid => ((DataTable)Field<RenlabexGrid>(membership, grid).DataSource).Rows.Cast<DataRow>().Select(r => r["record_id"].ToString());
				Assert.Equal(new[] { bob.ToString() }, listed("lstLeaders"));
				Assert.Equal(new[] { ann.ToString() }, listed("lstPeople"));
			}
			finally
			{
				Remove("(P9)");
				Db.Execute("DELETE FROM tblInvolvementPeriod WHERE involvement_id = " + club);
				Db.Execute("DELETE FROM tblInvolvement WHERE involvement_id = " + club);
			}
		}

		[Fact]
		public void ContributionLettersMergeForTheGivers()
		{
			int ann = Person("Ann", "Giver (P8)"), bob = Person("Bob", "Giver (P8)");
			int fund = Insert("INSERT INTO tblFund (fund_name, fund_priority) VALUES ('General (P8)', 1)");
			foreach (int giver in new[] { ann, bob })
			{
				// Each giver gets a tblName row and one transaction dated today in the new fund:
				// 25 for the first and 40 for the second. gift_id reuses the record id.
				Db.Execute("INSERT INTO tblName (record_id) VALUES (" + giver + ")");
				Db.Execute("INSERT INTO tblTransaction (trans_date, trans_amount, trans_claimable, trans_fund, record_id, gift_id) VALUES (" + Db.ReturnValueAsString(DateTime.Today, SqlType.Date) + ", " + (giver == ann ? 25 : 40) + ", 0, " + fund + ", " + giver + ", " + giver + ")");
			}
			InstanceSettings settings = InstanceSettings.GetInstanceSettings(SettingManager.InstanceName);
			// A folder under the temp path, named with a Guid so runs stay apart. It holds one
			// template in Contribution Letters whose bracketed fields the merge fills, and the
			// instance's TemplatePath points at it until the finally block.
			string dir = Path.Combine(Path.GetTempPath(), "omegatpl-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "Contribution Letters"));
			File.WriteAllText(Path.Combine(dir, "Contribution Letters", "Thanks.dot"), "Record [RecordNumber] gave [Total].");
			settings.TemplatePath = dir;
			try
			{
				using (frmContributionLetters letters = new frmContributionLetters())
				{
					letters.Show();
					Field<ComboBox>(letters, "cmbTemplates").SelectedIndex = 1;
					// The letters are run with their dialogs answered OK. The collection Answering
					// returns must be empty.
					Assert.Empty(Answering(DialogResult.OK, () => Click(letters, "cmdrun_Click_1"), true));
				}
				// the merge is left open in Word, which shows it
				Form word = Application.OpenForms.Cast<Form>().Last(f => f.Text.EndsWith(" - Word"));
				string text = word.Controls[0].Text;
				word.Close();
				// Each giver's line carries the record number and the total of that giver's single
				// transaction: 25 and 40.
				Assert.Contains("Record " + ann + " gave 25", text);
				Assert.Contains("Record " + bob + " gave 40", text);
			}
			finally
			{
				settings.TemplatePath = "";
				// The temporary folder is deleted with its contents after the settings are reset.
				Directory.Delete(dir, true);
				Remove("(P8)");
				Db.Execute("DELETE FROM tblFund WHERE fund_id = " + fund);
			}
		}
	}
}
