using System.Data;
using System.Windows.Forms;
using Renlabex.Controls;
using Xunit;

namespace Omega.Tests.Controls
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The typed-ahead drop-down whose text is kept as it is when it names no single row.
	/// </summary>
	public class RenlabexComboTests
	{
		/// <summary>Types the text into the combo's edit box, as a key pressed and let go.</summary>
		static void Type(RenlabexCombo combo, string text)
		{
			TextBox box = Field<TextBox>(combo, "txtText");
			Call(combo, "txtText_KeyDown", box, new KeyEventArgs(Keys.A));
			box.Text = text;
			Call(combo, "txtText_KeyUp", box, new KeyEventArgs(Keys.A));
		}

		[Fact]
		public void TextMatchingNoneOrSeveralRowsIsKept()
		{
			using (Form form = new Form())
			{
				DataTable towns = new DataTable();
				towns.Columns.Add("id"); towns.Columns.Add("town");
				towns.Rows.Add("1", "Leeds"); towns.Rows.Add("2", "Leek"); towns.Rows.Add("3", "York");
				RenlabexCombo combo = new RenlabexCombo();
				form.Controls.Add(combo);
				combo.DataSource = towns;
				combo.DisplayMember = "town";
				combo.ValueMember = "id";
				form.Show();

				Type(combo, "Lee");
				Assert.Equal("Lee", combo.Text);
				Type(combo, "Hull");
				Assert.Equal("Hull", combo.Text);
				Assert.Null(combo.SelectedValue);
			}
		}
	}
}
