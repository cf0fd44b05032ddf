using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Core
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// A person search list opened on Enrolments By Person hides when the focus moves on, so it does not
	/// stay over the next screen.
	/// </summary>
	[Collection("Modules")]
	public class SearchListTests : AdminSession
	{
		[Fact]
		public void TheListHidesWhenItsScreenIsLeft()
		{
			// The application panel in a main window, as frmMain holds it.
			Form main = new Form();
			main.Controls.Add(Managers.ModuleManager.ApplicationPanel);
			main.Show();
			try
			{
				Form screen = Managers.ModuleManager.LaunchScreen("EnrolmentsByPersonScreen");
				RecordSearchBox person = Field<RecordSearchBox>(screen, "recordSearchBox1");
				person.Focus();
				Application.DoEvents();
				frmRecordSearchPanel list = Field<frmRecordSearchPanel>(person, "ifrmRecordSearchPanel");
				Assert.True(list.Visible);
				// The user goes on to another control, then to Membership.
				Field<Button>(screen, "cmdSave").Focus();
				Managers.ModuleManager.LaunchScreen("Membership");
				Assert.False(list.Visible);
			}
			finally
			{
				main.Dispose();
			}
		}
	}
}
