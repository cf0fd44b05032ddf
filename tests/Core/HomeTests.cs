using System.Data;
using System.Linq;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.BlockControls;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Core
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The Home button, where module Core is installed, opens the home screen that holds the Tasks
	/// and Search blocks; the search block's find button lists the person on the Membership screen.
	/// </summary>
	[Collection("Modules")]
	public class HomeTests : AdminSession
	{
		[Fact]
		public void HomeButtonReachesTasksAndTheSearchFindsAPerson()
		{
			string screen = Managers.ModuleInventory.Node.ReturnNodeByType("ModuleButtons").ReturnNodeByName("Home").Properties["Screen"];
			Form home = Managers.ModuleManager.LaunchScreen(screen);
			Control panel = Field<Control>(home, "pnlScreen");
			int ann = Person("Ann", "Home (H1)");
			try
			{
				Assert.Single(panel.Controls.Find("ctlTasks", true));
				ctlSearch search = (ctlSearch)Assert.Single(panel.Controls.Find("ctlSearch", true));

				TextBox s = Field<TextBox>(search, "s");
				s.Text = "Home (H1)";
				Call(Field<ImageButton>(search, "imageButton1"), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 4, 4, 0));
				DataTable found = (DataTable)Field<RenlabexGrid>(Managers.ModuleManager.LaunchScreen("Membership"), "lstRecords").DataSource;
				Assert.Equal(ann.ToString(), Assert.Single(found.Rows.Cast<DataRow>()).ItemArray[0].ToString());
			}
			finally
			{
				// The blocks' refresh timers stop with them.
				panel.Dispose();
				home.Dispose();
				Remove("(H1)", "tblRecord", "tblPerson");
			}
		}
	}
}
