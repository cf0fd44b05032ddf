/*
 * Tests for the controls library, built on the small types declared above them: PersonDialog names
 * its controls after the columns of the test's DataTable, so ControlManager can fill them from a
 * row and gather them back. The three tools, FamilyTab and TestLog each supply what one test
 * needs. PrivilegesExcept is put into the static Managers.SecurityManager for the tools test and
 * cleared again in a finally block, because that property is shared by every test in the process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls.IconList;
using Renlabex.Omega;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Controls.Core.Logging;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.InfoTabs;
using Renlabex.Reports.Generation;
using Xunit;

namespace Omega.Tests.OmegaControls
{
	/// <summary>A dialog as the modules' designers build one on OmegaBaseForm.</summary>
	public class PersonDialog : OmegaBaseForm
	{
		/// <summary>
		/// Each control's Name matches a column of the test's people table, and that is how a row
		/// value reaches its control.
		/// </summary>
		public TextBox person_name = new TextBox();
		public CheckBox person_active = new CheckBox();
		public ComboBox type_id = new ComboBox();
		public TextBox person_amount = new TextBox();

		public PersonDialog()
		{
			GroupBox box = new GroupBox();
			person_name.Name = "person_name";
			person_active.Name = "person_active";
			type_id.Name = "type_id";
			person_amount.Name = "person_amount";
			// The controls sit inside a GroupBox, one level below screenPanel1, so the calls on
			// dlg.Controls must search nested controls to find them.
			box.Controls.AddRange(new Control[] { person_name, person_active, type_id, person_amount });
			DataTable types = new DataTable();
			types.Columns.Add("type_id");
			types.Columns.Add("type_name");
			types.Rows.Add("1", "Member");
			types.Rows.Add("2", "Visitor");

			this.SuspendLayout();
			this.screenPanel1.Controls.Add(box);
			// The combo box shows type_name and gives back type_id. The row's "2" therefore
			// selects "Visitor", and SelectedIndex 0 later yields "1".
			type_id.DataSource = types;
			type_id.DisplayMember = "type_name";
			type_id.ValueMember = "type_id";
			this.screenPanel1.ScreenName = "Person";
			// These designer sizes fit together: the screen is 118 high, the bar starts at 118 and
			// is 50 high, and the client area is 118 + 50 = 168.
			this.screenPanel1.Size = new Size(311, 118);
			this.pnlButtonBar.Location = new Point(0, 118);
			this.pnlButtonBar.Size = new Size(311, 50);
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(311, 168);
			this.ResumeLayout(false);
		}

		public ScreenPanel Screen { get { return screenPanel1; } }
		public Panel ButtonBar { get { return pnlButtonBar; } }
	}

	/// <summary>
	/// DeniedTool's SecurityCode is the one code PrivilegesExcept refuses, so the tools test keeps
	/// only HighTool (priority 5) and LowTool (20), in that order.
	/// </summary>
	public class LowTool : ConfigurationTool { public LowTool() { Title = "Users"; Priority = 20; SecurityCode = "System Setup"; } }
	public class HighTool : ConfigurationTool { public HighTool() { Title = "Districts"; Priority = 5; } }
	public class DeniedTool : ConfigurationTool { public DeniedTool() { Title = "Funds"; Priority = 1; SecurityCode = "Finance\\Setup"; } }

	public class FamilyTab : ChurchInfoTab
	{
		/// <summary>
		/// Saves counts the Save calls, so the test can tell whether MakeFamilyChanges called Save.
		/// </summary>
		public int Saves;
		public override void Save() { Saves++; }
	}

	/// <summary>
	/// The attribute lists code and name pairs, which the log test reads in order to build one
	/// handler per code.
	/// </summary>
	[Log("9001", "Batch saved", "9002", "Batch deleted")]
	public class TestLog : LogBase
	{
		public TestLog(string code, string name) : base(code, name) { }
		public override void Process(string data) { }
		/// <summary>
		/// Empty data gives null, and then GetLogText returns the name alone. Otherwise the text is
		/// added after the name, as in "Batch deleted: Batch # 417".
		/// </summary>
		protected override string InterpretLogData(string data) { return data == "" ? null : "Batch # " + data; }
	}

	/// <summary>Grants every privilege except those listed.</summary>
	class PrivilegesExcept : ISecurityManager
	{
		readonly string[] denied;
		public PrivilegesExcept(params string[] denied) { this.denied = denied; }
		public SecurityUser CurrentUser { get { return null; } }
		/// <summary>
		/// Group tests allow everything, and user tests pass the group's state through unchanged.
		/// </summary>
		public SecurityState TestByUser(string code, string userId, SecurityState groupState) { return groupState; }
		public SecurityState TestByGroup(string code, string groupId) { return SecurityState.Allowed; }
		public SecurityMessage TestLogin(string Code, string Password, bool ignoreLicense) { return new SecurityMessage("9001", ""); }
		/// <summary>
		/// minimumLevel is ignored; this overload falls back to the two-argument check.
		/// </summary>
		public SecurityMessage TestPrivilege(string Code, SecurityUser User, int minimumLevel) { return TestPrivilege(Code, User); }
		/// <summary>
		/// "1000" for a code not in denied and "1999" for one that is; the tools test shows the
		/// denied code leaves its tool not Permitted.
		/// </summary>
		public SecurityMessage TestPrivilege(string Code, SecurityUser User) { return new SecurityMessage(Array.IndexOf(denied, Code) < 0 ? "1000" : "1999", ""); }
	}

	public class ControlsTests
	{
		[Fact]
		public void ControlManagerFillsAScreenFromARowAndGathersItBack()
		{
			DataTable people = new DataTable();
			people.Columns.Add("person_name");
			people.Columns.Add("person_active", typeof(bool));
			people.Columns.Add("type_id");
			people.Columns.Add("person_amount", typeof(double));
			DataRow row = people.Rows.Add("Ann", true, "2", 5.0);

			IControlManager manager = new ControlManager();
			using (PersonDialog dlg = new PersonDialog())
			{
				dlg.CreateControl();
				// As Table.PopulateControlData does: the form's controls, nested ones included.
				manager.PopulateControlCollection(dlg.Controls, row);
				Assert.Equal("Ann", dlg.person_name.Text);
				Assert.True(dlg.person_active.Checked);
				Assert.Equal("2", dlg.type_id.SelectedValue.ToString());

				dlg.person_name.Text = "Ann Lee";
				dlg.person_active.Checked = false;
				dlg.type_id.SelectedIndex = 0;
				// The group separator must be accepted, so that "1,200.50" is gathered as the
				// double 1200.5.
				dlg.person_amount.Text = "1,200.50";
				DataRow gathered = manager.ReturnDataIntoDataRow(dlg.Controls, people.NewRow());
				Assert.Equal("Ann Lee", gathered["person_name"]);
				Assert.Equal(false, gathered["person_active"]);
				Assert.Equal("1", gathered["type_id"]);
				Assert.Equal(1200.5, gathered["person_amount"]);
				// With the last argument true the search goes into the GroupBox; without it the
				// control is not found, and the next line expects null.
				Assert.Same(dlg.person_name, manager.ReturnControl(dlg.Controls, "person_name", true));
				Assert.Null(manager.ReturnControl(dlg.Controls, "person_name"));
			}
		}

		[Fact]
		public void BaseFormKeepsTheButtonBarUnderTheScreen()
		{
			using (PersonDialog dlg = new PersonDialog())
			{
				dlg.CreateControl();
				// However the designer sized them (and the font scaled them), the screen fills the
				// client area above the bar, and the bar keeps its height along the bottom.
				int bar = dlg.ButtonBar.Height;
				// The designer's size comes first, then 500x400. With a 50-high bar, for example,
				// the screen becomes 0,0,500,350 and the bar 0,350,500,50.
				foreach (Size size in new[] { dlg.ClientSize, new Size(500, 400) })
				{
					dlg.ClientSize = size;
					Assert.Equal(new Rectangle(0, 0, size.Width, size.Height - bar), dlg.Screen.Bounds);
					Assert.Equal(new Rectangle(0, size.Height - bar, size.Width, bar), dlg.ButtonBar.Bounds);
				}
				// ModuleManager and frmMain read these by reflection on the panel.
				Assert.Equal("ScreenPanel", dlg.Screen.GetType().Name);
				Assert.NotNull(dlg.Screen.GetType().GetProperty("SecurityCode"));
				Assert.NotNull(dlg.Screen.GetType().GetProperty("HelpTopic"));
			}
		}

		[Fact]
		public void OptionsListsThePermittedToolsByPriority()
		{
			// SecurityManager is static and shared by other tests, so the finally block sets it
			// back to null even if an assertion fails.
			Managers.SecurityManager = new PrivilegesExcept("Finance\\Setup");
			try
			{
				// As frmApplicationConfig.LoadTools builds its list.
				List<ConfigurationTool> list = new List<ConfigurationTool>();
				foreach (ConfigurationTool tool in new ConfigurationTool[] { new LowTool(), new DeniedTool(), new HighTool() })
					if (tool.Permitted) list.Add(tool);
				list.Sort(new ConfigurationToolComparer());
				Assert.Equal(new[] { "Districts", "Users" }, list.ConvertAll(t => t.Title).ToArray());
				SmallIconListItem item = list[1].SmallIconListItem;
				Assert.Same(list[1], item.Reference);
				Assert.Equal("Users", item.Title);
			}
			finally
			{
				Managers.SecurityManager = null;
			}
		}

		[Fact]
		public void EditFormFindsTheChurchTabsButNotTheirBase()
		{
			// The type search must list the derived FamilyTab and leave out its base class
			// ChurchInfoTab.
			List<Type> tabs = new List<Type>(Reflection.GetTypes("InfoTab"));
			Assert.Contains(typeof(FamilyTab), tabs);
			Assert.DoesNotContain(typeof(ChurchInfoTab), tabs);

			FamilyTab tab = new FamilyTab();
			// MakeFamilyChanges saves only once HasFamilyChanges is set: the first call leaves
			// Saves at 0, and the call after the flag raises it to 1.
			tab.MakeFamilyChanges();
			Assert.Equal(0, tab.Saves);
			tab.HasFamilyChanges = true;
			tab.MakeFamilyChanges();
			Assert.Equal(1, tab.Saves);
		}

		[Fact]
		public void LogHandlersNameTheirCodesAndReadTheirData()
		{
			LogAttribute attribute = (LogAttribute)typeof(TestLog).GetCustomAttributes(typeof(LogAttribute), false)[0];
			Dictionary<string, LogBase> handlers = new Dictionary<string, LogBase>();
			foreach (KeyValuePair<string, string> pair in attribute.Codes)
				handlers.Add(pair.Key, new TestLog(pair.Key, pair.Value));
			// The keys come out in the order the attribute lists its codes.
			Assert.Equal(new[] { "9001", "9002" }, new List<string>(handlers.Keys).ToArray());
			Assert.Equal("Batch deleted: Batch # 417", handlers["9002"].GetLogText("417"));
			Assert.Equal("Batch saved", handlers["9001"].GetLogText(""));
		}
	}
}
