/*
 * Checks that answers typed into the Statistical Return grid reach tblStatisticsQuestions. It
 * drives the form with window messages rather than setting cell values, so the grid's own editing
 * and commit paths run. ClickAt and Type send mouse and key messages straight to WndProc, while
 * Press first offers the key to PreProcessMessage. Focused finds the control that keys go to. A
 * question's number minus one is its row in the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega.Accounts.Reports;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Financial Reports > Statistical Return.
	/// </summary>
	public class StatisticsTests : IClassFixture<ModulesFixture>
	{
		/// <summary>A left click at the point, through the control's window procedure as a user's click comes.</summary>
		static void ClickAt(Control c, int x, int y)
		{
			// Sends the press and then the release, with wParam 1 for the press and 0 for the
			// release. lParam packs y into the high 16 bits and x into the low bits.
			foreach (int msg in new[] { 0x0201, 0x0202 })
				Call(c, "WndProc", Message.Create(c.Handle, msg, (IntPtr)(msg == 0x0201 ? 1 : 0), (IntPtr)(y << 16 | x)));
			// Lets the work queued by the click run before the next step.
			Application.DoEvents();
		}

		/// <summary>Digits typed: each key goes to the control that has the focus, if any, as the X server sends it.</summary>
		static void Type(Control form, string digits)
		{
			foreach (char ch in digits)
				foreach (int msg in new[] { 0x0100, 0x0102 })
				{
					Control focused = Focused(form);
					// Each key sends two messages: the first carries the key code Keys.D0 plus the
					// digit, and the second carries the character itself. Focus is looked up again
					// for each message, because clicking or typing into the cell can move it to an
					// editing control.
					if (focused != null) Call(focused, "WndProc", Message.Create(focused.Handle, msg, (IntPtr)(msg == 0x0100 ? (int)Keys.D0 + ch - '0' : ch), IntPtr.Zero));
				}
		}

		/// <summary>A key pressed on the focused control, offered first to its dialog-key handling as the message loop does.</summary>
		static void Press(Control form, Keys key)
		{
			Control focused = Focused(form);
			Message m = Message.Create(focused.Handle, 0x0100, (IntPtr)key, IntPtr.Zero);
			// If PreProcessMessage handles the key, as it may for Return or Tab, WndProc is not
			// called.
			if (!focused.PreProcessMessage(ref m)) Call(focused, "WndProc", m);
			Application.DoEvents();
		}

		static Control Focused(Control c)
		{
			// Returns c itself if it has focus, otherwise the first focused control found depth
			// first among its children, or null if none has focus.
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
					// Column 1 holds the answers.
					System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, answer.Row, false);
					ClickAt(grid, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
					Type(form, answer.Text);
					// Saving after each answer means the second answer is typed after a save has
					// already happened.
					ClickAt(save, save.Width / 2, save.Height / 2);
				}
			}
			Assert.Equal("120", Convert.ToString(Managers.DataManager.ReturnValue("SELECT question_answer FROM tblStatisticsQuestions WHERE question_code = 'G01'")));
			Assert.Equal("45", Convert.ToString(Managers.DataManager.ReturnValue("SELECT question_answer FROM tblStatisticsQuestions WHERE question_code = 'G02'")));
		}

		[Fact]
		public void AnswersConfirmedWithReturnTabOrAClickAreSaved()
		{
			var answers = new[] { new { Code = "G03", Text = "45", Key = Keys.Return }, new { Code = "G05", Text = "46", Key = Keys.Tab }, new { Code = "G07", Text = "47", Key = Keys.None } };
			using (frmPCIStatistics form = new frmPCIStatistics())
			{
				form.Show();
				Application.DoEvents();
				DataGridView grid = Field<DataGridView>(form, "lstAnswers");
				Button save = Field<Panel>(form, "pnlButtonBar").Controls.OfType<Button>().Single(b => b.Text == "Save");
				foreach (var answer in answers)
				{
					// G03 is row 2, G05 is row 4 and G07 is row 6.
					System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, int.Parse(answer.Code.Substring(1)) - 1, false);
					ClickAt(grid, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
					Type(form, answer.Text);
					if (answer.Key != Keys.None) Press(form, answer.Key);
				}
				// Clicking row 8 moves out of G07's cell, which had no key pressed, before Save is
				// clicked.
				System.Drawing.Rectangle other = grid.GetCellDisplayRectangle(1, 8, false);
				ClickAt(grid, other.X + other.Width / 2, other.Y + other.Height / 2);
				ClickAt(save, save.Width / 2, save.Height / 2);
			}
			foreach (var answer in answers)
				Assert.Equal(answer.Text, Convert.ToString(Managers.DataManager.ReturnValue("SELECT question_answer FROM tblStatisticsQuestions WHERE question_code = '" + answer.Code + "'")));
		}
	}
}
