/*
 * Drives shell features against the database shared by the "Modules" collection: the Options tool
 * list, adding and editing users and permission templates and then logging on, the built-in report
 * list, the data check's batch repair, and the connection settings kept in a config file. Any test
 * that swaps process-wide state (Managers.CurrentUser, the security manager's user,
 * Managers.ControlManager, SettingManager.ConfigFile) saves the old value first and puts it back
 * in finally, since every test in the collection sees the same state. Rows a test adds are deleted
 * in finally by id or batch number. Forms are driven through TestHelpers: Field reads private
 * fields, Call and Click invoke private methods, and Answering answers modal dialogs raised during
 * the action.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Controls.IconList;
using Renlabex.Omega;
using Renlabex.Omega.Configurations;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Controls.ConnectionSettings;
using Renlabex.Omega.Controls.Core.Configuration;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.General;
using Renlabex.Omega.Core.Interfaces;
using Xunit;

namespace Omega.Tests.Client
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The shell's jobs on the shipped manifests' database: Tools > Options, the built-in reports,
	/// Tools > Data Consistancy Check, Tools > Connection Settings.
	/// </summary>
	[Collection("Modules")]
	public class ShellTests
	{
		[Fact]
		public void OptionsListsItsToolsAndOpensEach()
		{
			// the admin user logged in, as TestLogin and frmMain leave it
			SecurityManager security = (SecurityManager)Managers.SecurityManager;
			// Both user slots are saved, because the next line points them at the same new admin
			// user.
			SecurityUser user = Managers.CurrentUser, loggedIn = security.CurrentUser;
			IControlManager controls = Managers.ControlManager;
			Managers.CurrentUser = security.CurrentUser = new SecurityUser();
			Managers.CurrentUser.Code = "admin";
			Managers.ControlManager = new ControlManager();	// as frmMain sets it
			try
			{
				using (frmApplicationConfig options = new frmApplicationConfig())
				{
					options.Show();
					// Lets the messages queued by Show run before the tool list is read.
					Application.DoEvents();
					IconList tools = Field<IconList>(options, "lstTools");
					// The five titles must all be among the listed titles; the list may hold more.
					Assert.Subset(new HashSet<string>(tools.Items.Cast<SmallIconListItem>().Select(i => i.Title)), new HashSet<string> { "Users", "Districts", "Categories", "Funds", "Banks" });
					for (int i = 0; i < tools.Items.Count; i++)
					{
						tools.SelectedIndex = i;
						// Selecting an item must put that item's own Reference control first in
						// the settings panel; Assert.Same wants the identical instance, not an
						// equal one.
						Assert.Same(((SmallIconListItem)tools.Items[i]).Reference, Field<Panel>(options, "pnlSettings").Controls[0]);
					}
				}
			}
			finally
			{
				Managers.CurrentUser = user;
				security.CurrentUser = loggedIn;
				Managers.ControlManager = controls;
			}
		}

		[Fact]
		public void AUserRenamedWithoutANewPasswordKeepsTheNameItsPasswordIsHashedWith()
		{
			string id = null;
			IControlManager controls = Managers.ControlManager;
			Managers.ControlManager = new ControlManager();	// as frmMain sets it
			try
			{
				// Options > Users > New, then Edit with the user name changed and the password left blank.
				using (frmUserEdit add = new frmUserEdit())
				{
					Field<TextBox>(add, "user_code").Text = "ann.lee";
					Field<TextBox>(add, "user_name").Text = "Ann Lee";
					Field<TextBox>(add, "txt_user_password").Text = "psalm23";
					// Save is called directly and returns true once the user is stored; userId
					// then holds the new row's id.
					Assert.True((bool)Call(add, "Save"));
					id = Field<string>(add, "userId");
				}
				// The hash as stored at creation, compared after the rename.
				string password = Db.ReturnValue("SELECT user_password FROM tblUser WHERE user_id = " + id).ToString();
				using (frmUserEdit edit = new frmUserEdit(id))
				{
					Field<TextBox>(edit, "user_code").Text = "ann.hart";
					// Only the code is changed and the password box stays blank; OK dismisses any
					// message the save raises.
					Answering(DialogResult.OK, () => Click(edit, "cmdSave_Click"));
				}
				// The log-on checks the password's hash made with the user name, so the two stay together.
				Assert.Equal("ann.lee/" + password, Db.ReturnValue("SELECT user_code FROM tblUser WHERE user_id = " + id) + "/" + Db.ReturnValue("SELECT user_password FROM tblUser WHERE user_id = " + id));
			}
			finally
			{
				Managers.ControlManager = controls;
				// Runs only if the user was created, so a failed save leaves nothing to delete.
				if (id != null) Db.Execute("DELETE FROM tblUser WHERE user_id = " + id);
			}
		}

		[Fact]
		public void APasswordWithAccentedLettersRefusesOtherAccentedLettersInTheirPlace()
		{
			string id = null;
			SecurityManager security = (SecurityManager)Managers.SecurityManager;
			SecurityUser loggedIn = security.CurrentUser;
			IControlManager controls = Managers.ControlManager;
			Managers.ControlManager = new ControlManager();	// as frmMain sets it
			try
			{
				// Options > Users > New, with the password "Grüße1"; the log-on takes it and no other.
				using (frmUserEdit add = new frmUserEdit())
				{
					Field<TextBox>(add, "user_code").Text = "eva.kraus";
					Field<TextBox>(add, "user_name").Text = "Eva Kraus";
					// The password holds u-umlaut and sharp s.
					Field<TextBox>(add, "txt_user_password").Text = "Gr\u00fc\u00dfe1";
					Assert.True((bool)Call(add, "Save"));
					id = Field<string>(add, "userId");
				}
				// Same length and same letters, but o-umlaut in place of u-umlaut; the test
				// expects code "9091" here and "9001" for the exact password.
				Assert.Equal("9091", security.TestLogin("eva.kraus", "Gr\u00f6\u00dfe1", true).Code);
				Assert.Equal("9001", security.TestLogin("eva.kraus", "Gr\u00fc\u00dfe1", true).Code);
			}
			finally
			{
				// Put back because TestLogin is followed, in the template test, by reading
				// security.CurrentUser as the user just logged on.
				security.CurrentUser = loggedIn;
				Managers.ControlManager = controls;
				if (id != null) Db.Execute("DELETE FROM tblUser WHERE user_id = " + id);
			}
		}

		[Fact]
		public void AUserOfAPermissionTemplateIsRefusedWhatTheTemplateLeavesNotSpecified()
		{
			string groupId = null, userId = null;
			SecurityManager security = (SecurityManager)Managers.SecurityManager;
			SecurityUser user = Managers.CurrentUser, loggedIn = security.CurrentUser;
			IControlManager controls = Managers.ControlManager;
			Managers.ControlManager = new ControlManager();	// as frmMain sets it
			try
			{
				// Options > Permission Templates > Add "Treasurer", whose Permission Settings allow Finance only.
				using (frmGroupEdit template = new frmGroupEdit())
				{
					Field<TextBox>(template, "group_name").Text = "Treasurer";
					Assert.True((bool)Call(template, "Save"));
					groupId = Field<string>(template, "groupId");
				}
				using (frmPermissions permissions = new frmPermissions(groupId, false))
				{
					// No save is called on this form; the checks below rely on checking rbAllowed
					// after loading Finance to record Finance as allowed.
					Call(permissions, "LoadCurrentSetting", "Finance");
					Field<RadioButton>(permissions, "rbAllowed").Checked = true;
				}
				// Options > Users > New, on that template, who then logs on.
				using (frmUserEdit add = new frmUserEdit())
				{
					Field<TextBox>(add, "user_code").Text = "tom.reid";
					Field<TextBox>(add, "user_name").Text = "Tom Reid";
					Field<TextBox>(add, "txt_user_password").Text = "psalm23";
					// The template is chosen by its display text, not by id.
					Field<ComboBox>(add, "group_id").Text = "Treasurer";
					Assert.True((bool)Call(add, "Save"));
					userId = Field<string>(add, "userId");
				}
				Assert.Equal("9001", security.TestLogin("tom.reid", "psalm23", true).Code);
				Assert.Equal("1000", security.TestPrivilege("Finance\\Income Recording\\View", security.CurrentUser).Code);
				// A path under Finance and one under Membership, which the template never set, are
				// expected to give different codes, "1000" and "1999".
				Assert.Equal("1999", security.TestPrivilege("Membership\\Administration", security.CurrentUser).Code);
			}
			finally
			{
				Managers.CurrentUser = user;
				security.CurrentUser = loggedIn;
				Managers.ControlManager = controls;
				// Deleted user first, then the template's privileges, then the template itself.
				if (userId != null) Db.Execute("DELETE FROM tblUser WHERE user_id = " + userId);
				if (groupId != null) Db.Execute("DELETE FROM tblSecurityPriv WHERE group_id = " + groupId);
				if (groupId != null) Db.Execute("DELETE FROM tblUserGroup WHERE group_id = " + groupId);
			}
		}

		[Fact]
		public void TheBuiltInReportsIncludeTheVotersList()
		{
			// Matched by the type's full name, so the report need not be referenced here.
			Assert.Contains(OmegaReport.Reports, r => r.GetType().FullName == "Renlabex.Omega.VotersList");
		}

		[Fact]
		public void DataCheckRepairsABatchTotalAndKeepsAllocatedEnvelopes()
		{
			// Batch 99014 starts with a wrong total of 999 and count of 9; the two transactions
			// below should set it to 10.50 + 4.25 = 14.75 and a count of 2.
			Db.Execute("INSERT INTO tblBatch (batch_number, batch_total, batch_transaction_count) VALUES (99014, 999, 9)");
			Db.Execute("INSERT INTO tblTransaction (trans_amount, trans_batch) VALUES (10.5, 99014)");
			Db.Execute("INSERT INTO tblTransaction (trans_amount, trans_batch) VALUES (4.25, 99014)");
			// A record holding envelope number 99014, marked in use in tblCRN below; the check
			// must leave record_crn as it is.
			Db.Execute("INSERT INTO tblRecord (record_name, record_type, record_crn) VALUES ('Ann Check (006)', 1, 99014)");
			// MAX picks the record just inserted.
			string ann = Db.ReturnValue("SELECT MAX(record_id) FROM tblRecord").ToString();
			Db.Execute("INSERT INTO tblCRN (crn, crn_in_use, record_id) VALUES (99014, 1, " + ann + ")");
			try
			{
				Assert.Contains("Update Batch Totals", SanityCheckTool.SanityCheckTools.Select(t => t.Name));
				List<string> seen;
				using (frmDataCheck check = new frmDataCheck())
					seen = Answering(DialogResult.OK, () => Click(check, "cmdBegin_Click"));
				// each repair's confirmation, then the check's own
				Assert.Contains("Repair Batch Totals", seen);
				// The check's own message comes last, after each repair's.
				Assert.Equal("Data Check Complete.", seen.Last());
				// Convert.ToDecimal prints 14.75 whatever type the column reads back as.
				Assert.Equal("14.75/2", Db.Query("SELECT batch_total, batch_transaction_count FROM tblBatch WHERE batch_number = 99014").Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToDecimal(r[0]) + "/" + r[1]).Single());
				Assert.Equal("99014", Db.ReturnValue("SELECT record_crn FROM tblRecord WHERE record_id = " + ann).ToString());
			}
			finally
			{
				// Transactions go before their batch, and the CRN row before its record.
				Db.Execute("DELETE FROM tblTransaction WHERE trans_batch = 99014");
				Db.Execute("DELETE FROM tblBatch WHERE batch_number = 99014");
				Db.Execute("DELETE FROM tblCRN WHERE crn = 99014");
				Db.Execute("DELETE FROM tblRecord WHERE record_id = " + ann);
			}
		}

		[Fact]
		public void ConnectionsAddedEditedDeletedAndChosenReadBackFromTheConfig()
		{
			// A folder with a fresh GUID in its name, so runs never share a config file.
			string dir = Path.Combine(Path.GetTempPath(), "omegaclient-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string config = Path.Combine(dir, "omega.config");
			// The config starts with one instance, "Local", which is also the last one used.
			File.WriteAllText(config, @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""instances"">
      <section name=""Local"" type=""Renlabex.Omega.Controls.Core.Configuration.InstanceSettings, Renlabex.Omega.Core"" />
    </sectionGroup>
  </configSections>
  <appSettings><add key=""licenseCode"" value="""" /><add key=""defaultModulePath"" value=""Modules"" /><add key=""defaultModulesXml"" value="""" /><add key=""lastInstance"" value=""Local"" /></appSettings>
  <instances>
    <Local dbSource=""MSSQLMobile"" dbPath=""Data/OmegaData.sdf"" modulePath=""Modules"" friendlyName=""Local File"" />
  </instances>
</configuration>");
			// The file as the next start reads it: each instance's name and path, and the one to use.
			Func<string> readBack = delegate
			{
				ExeConfigurationFileMap map = new ExeConfigurationFileMap();
				map.ExeConfigFilename = config;
				Configuration file = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
				ConfigurationSectionGroup instances = file.GetSectionGroup("instances");
				// Opened afresh on each call, so it reads what was written to disk rather than any
				// copy held in memory; the result reads as "name=path ... last=... modules=...".
				return string.Join(" ", instances.Sections.Keys.Cast<string>().Select(k => k + "=" + ((InstanceSettings)instances.Sections[k]).DbPath))
					+ " last=" + file.AppSettings.Settings["lastInstance"].Value + " modules=" + file.AppSettings.Settings["defaultModulePath"].Value;
			};
			string before = SettingManager.ConfigFile;
			// Points the settings at the temp file until finally puts the old path back.
			SettingManager.ConfigFile = config;
			try
			{
				// New Connection stores the Local File page under the key of its name (frmConnectionSettings()
				// reads the licence first, so the page is built here).
				LocalFile added = new LocalFile();
				Field<TextBox>(added, "txtPath").Text = "Data/Second.sdf";
				// Stored under the key SecondChurch with the friendly name Second Church.
				added.Store("SecondChurch", "Second Church");
				using (frmConnectionSettings edit = new frmConnectionSettings("Local"))
				{
					// conBase is the connection page inside the edit form; only its path changes.
					Field<TextBox>(Field<object>(edit, "conBase"), "txtPath").Text = "Data/Other.sdf";
					Click(edit, "cmdOK_Click");
				}
				// The edit rewrote Local's path, the new instance was added, and the last instance
				// and module path were kept.
				Assert.Equal("Local=Data/Other.sdf SecondChurch=Data/Second.sdf last=Local modules=Modules", readBack());

				using (frmChangeSettings change = new frmChangeSettings())
				{
					ListBox list = Field<ListBox>(change, "lstConnections");
					// An item's text is its friendly name and Name is its key.
					Assert.Equal(new[] { "Local File/Local", "Second Church/SecondChurch" }, list.Items.Cast<InstanceSettings>().Select(i => i + "/" + i.Name));
					list.SelectedIndex = 0;
					// Yes confirms the deletion prompt, which drops Local from the list.
					Answering(DialogResult.Yes, () => Click(change, "cmdDeleteConnection_Click"));
					Assert.Equal(new[] { "SecondChurch" }, list.Items.Cast<InstanceSettings>().Select(i => i.Name));
					list.SelectedIndex = 0;
					// OK with the remaining connection selected; SelectedConnection then names it.
					Click(change, "cmdOK_Click");
					// as frmMain's Connection Settings keeps the choice
					SettingManager.LastInstance = change.SelectedConnection;
					// The choice only reaches the file once SaveSettings writes it.
					SettingManager.SaveSettings();
				}
				Assert.Equal("SecondChurch=Data/Second.sdf last=SecondChurch modules=Modules", readBack());
			}
			finally
			{
				SettingManager.ConfigFile = before;
			}
		}
	}
}
