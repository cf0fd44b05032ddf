using System;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Core
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Pastoral's Hospital List as its screen launches it, logged in as the admin user: Create New
	/// opens "Person In Hospital", whose record search picks the patient.
	/// </summary>
	[Collection("Modules")]
	public class HospitalListTests : AdminSession
	{
		/// <summary>Whether the window takes clicks and keys (Mono disables windows for a dialog's modal loop).</summary>
		static bool Enabled(Control c)
		{
			Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
			return (bool)xplat.GetMethod("IsEnabled", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(null, new object[] { c.Handle });
		}

		[Fact]
		public void APatientIsChosenFromTheSearchListByKeys()
		{
			int ann = Person("Ann", "Hosp (H1)");
			Form screen = Managers.ModuleManager.LaunchScreen("HospitalPeople");
			frmRecordSearchPanel list = null;
			bool listTakesInput = false, nextFieldFocused = false;
			string chosen = null;
			try
			{
				// Checked after the dialog closes: an assertion failing inside would leave it open.
				Handling(f =>
				{
					if (!(f is frmHospitalPerson)) return false;
					// The person box holds the focus as the dialog opens; the user types a name.
					RecordSearchBox record = Field<RecordSearchBox>(f, "record");
					record.Text = "Hosp (H1)";
					Call(record, "performSearch");
					list = Field<frmRecordSearchPanel>(record, "ifrmRecordSearchPanel");
					listTakesInput = list.Visible && Enabled(list);
					// Down, then Return in the list.
					Call(record, "OnKeyDown", new KeyEventArgs(Keys.Down));
					Call(list.lstRecords, "OnKeyDown", new KeyEventArgs(Keys.Return));
					chosen = record.RecordID;
					nextFieldFocused = Field<TextBox>(f, "hospital_name").Focused;
					Field<TextBox>(f, "hospital_name").Text = "Royal (H1)";
					// A click back in the box shows the list again; OK closes the dialog under it.
					record.ShowPopout();
					Application.DoEvents();
					if (chosen == null) f.DialogResult = DialogResult.Cancel;
					else Click(f, "cmdOk_Click");
					return true;
				}, () => Click(screen, "cmdAdd_Click"));
				Assert.True(listTakesInput, "the search list takes no clicks");
				Assert.Equal(ann.ToString(), chosen);
				Assert.True(nextFieldFocused);
				Assert.Equal("Royal (H1)", Db.ReturnValue("SELECT hospital_name FROM tblHospital WHERE record_id = " + ann));
				Assert.False(list.Visible);
			}
			finally
			{
				Db.Execute("DELETE FROM tblHospital WHERE record_id = " + ann);
				Remove("(H1)", "tblRecord", "tblPerson");
				screen.Dispose();
			}
		}
	}
}
