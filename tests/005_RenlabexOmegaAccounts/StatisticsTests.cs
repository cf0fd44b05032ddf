using System;
using System.Linq;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega.Accounts.Reports;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Part005
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Financial Reports > Statistical Return (J43).
	/// </summary>
	public class StatisticsTests : IClassFixture<ModulesFixture>
	{
		/// <summary>A left click at the point, through the control's window procedure as a user's click comes.</summary>
		static void ClickAt(Control c, int x, int y)
		{
			foreach (int msg in new[] { 0x0201, 0x0202 })
				Call(c, "WndProc", Message.Create(c.Handle, msg, (IntPtr)(msg == 0x0201 ? 1 : 0), (IntPtr)(y << 16 | x)));
			Application.DoEvents();
		}

		/// <summary>Digits typed: each key goes to the control that has the focus, if any, as the X server sends it.</summary>
		static void Type(Control form, string digits)
		{
			foreach (char ch in digits)
				foreach (int msg in new[] { 0x0100, 0x0102 })
				{
					Control focused = Focused(form);
					if (focused != null) Call(focused, "WndProc", Message.Create(focused.Handle, msg, (IntPtr)(msg == 0x0100 ? (int)Keys.D0 + ch - '0' : ch), IntPtr.Zero));
				}
		}

		static Control Focused(Control c)
		{
			return c.Focused ? c : c.Controls.Cast<Control>().Select(Focused).FirstOrDefault(f => f != null);
		}

		[Fact]
		public void AnswersTypedBeforeAndAfterASaveAreSaved()
		{
			using (frmPCIStatistics form = new frmPCIStatistics())
			{
				form.Show();
				Application.DoEvents();
				DataGridView grid = Field<DataGridView>(form, "lstAnswers");
				Button save = Field<Panel>(form, "pnlButtonBar").Controls.OfType<Button>().Single(b => b.Text == "Save");
				foreach (var answer in new[] { new { Row = 0, Text = "120" }, new { Row = 1, Text = "45" } })
				{
					System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, answer.Row, false);
					ClickAt(grid, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
					Type(form, answer.Text);
					ClickAt(save, save.Width / 2, save.Height / 2);
				}
			}
			Assert.Equal("120", Convert.ToString(Managers.DataManager.ReturnValue("SELECT question_answer FROM tblStatisticsQuestions WHERE question_code = 'G01'")));
			Assert.Equal("45", Convert.ToString(Managers.DataManager.ReturnValue("SELECT question_answer FROM tblStatisticsQuestions WHERE question_code = 'G02'")));
		}
	}
}
