using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Controls;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Controls
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The drop-down tree of the report wizard's field picker and of every ledger picker.
	/// </summary>
	public class ComboTreeTests : IClassFixture<ModulesFixture>
	{
		/// <summary>A left button press at the control's middle, through its window procedure as a user's press comes.</summary>
		static void Press(Control c)
		{
			Call(c, "WndProc", Message.Create(c.Handle, 0x0201, (IntPtr)1, (IntPtr)(c.Height / 2 << 16 | c.Width / 2)));
		}

		[Fact]
		public void FieldPickedFromTheSearchResultsPaints()
		{
			using (Form form = new Form())
			{
				ComboTree picker = new ComboTree();
				picker.TreeView.ImageList = new ImageList();
				picker.TreeView.ImageList.Images.Add(new Bitmap(16, 16));
				picker.TreeView.Nodes.Add(new TreeNode("Person", new[] { new TreeNode("Surname", 0, 0) { Tag = "surname" } }));
				form.Controls.Add(picker);
				Call(picker, "OnClick", EventArgs.Empty);
				Field<TextBox>(picker, "txtSearch").Text = "sur";
				Call(picker, "txtSearch_KeyUp", null, new KeyEventArgs(Keys.R));
				TreeNode found = picker.TreeView.Nodes[0];
				Call(picker, "treeView_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(found, MouseButtons.Left, 1, found.Bounds.Left + 1, 1));

				Assert.Equal("Surname", picker.SelectedNode.Text);
				using (Bitmap bmp = new Bitmap(picker.Width, picker.Height))
				using (Graphics g = Graphics.FromImage(bmp))
					Call(picker, "OnPaint", new PaintEventArgs(g, picker.ClientRectangle));
			}
		}

		[Fact]
		public void PickerHoldingAFieldCanBeSearched()
		{
			using (Form form = new Form())
			{
				ComboTree picker = new ComboTree();
				picker.TreeView.Nodes.Add(new TreeNode("Person", new[] { new TreeNode("Surname") { Tag = "surname" }, new TreeNode("Town") { Tag = "town" } }));
				// Hosted in a UserControl, as the report wizard's FilterItem holds it.
				UserControl filter = new UserControl();
				filter.Controls.Add(picker);
				form.Controls.Add(filter);
				form.Show();
				picker.SelectedValue = "surname";
				Call(picker, "OnClick", EventArgs.Empty);
				Application.DoEvents();

				TextBox search = Field<TextBox>(picker, "txtSearch");
				Assert.True(search.Visible && search.Focused);
			}
		}

		[Fact]
		public void TypingAfterTheNodesWereRebuiltSearchesThem()
		{
			using (Form form = new Form())
			{
				// As a ledger picker left with no pick, its search box still shown, then shown again.
				ComboTree picker = new ComboTree();
				picker.TreeView.Nodes.Add(new TreeNode("Income", new[] { new TreeNode("4100 Gifts") { Tag = "7" } }));
				form.Controls.Add(picker);
				Call(picker, "OnClick", EventArgs.Empty);
				picker.TreeView.Nodes.Clear();
				picker.TreeView.Nodes.Add(new TreeNode("Income", new[] { new TreeNode("4200 Rent") { Tag = "8" } }));
				picker.ClearNodes();

				Field<TextBox>(picker, "txtSearch").Text = "rent";
				Call(picker, "txtSearch_KeyUp", null, new KeyEventArgs(Keys.T));
				Assert.Equal(new[] { "4200 Rent" }, picker.TreeView.Nodes.Cast<TreeNode>().Select(n => n.Text));
			}
		}

		[Fact]
		public void CategoryPickedAlertsOnceThenANominalCodeCanBePicked()
		{
			StandardLedgers();
			Managers.ModuleManager.RefreshData("ledgerlist");
			using (Form form = new Form())
			{
				// Options > Default Nominals: Cash and Cheque, then Direct Payment below it.
				LedgerChoiceComboTree cash = new LedgerChoiceComboTree(), direct = new LedgerChoiceComboTree();
				cash.LedgerTypes = direct.LedgerTypes = LedgerChoiceComboTree.LedgerChoiceTypes.Income;
				direct.Top = 40;
				form.Controls.AddRange(new Control[] { cash, direct });
				form.Show();
				cash.Select();
				TreeNode income = cash.TreeView.Nodes.Cast<TreeNode>().Single(n => n.Text == "Income");
				cash.SelectedNode = income;

				var alerts = Answering(DialogResult.OK, delegate
				{
					Press(direct);
					// The X server gives the next press to the window holding the mouse.
					Press(direct.Capture ? direct : cash);
					cash.SelectedNode = income.Nodes.Cast<TreeNode>().First(n => n.Text.StartsWith("4100"));
					Press(direct);
				});
				cash.Capture = direct.Capture = false;

				Assert.Equal(new[] { "Category Not Allowed" }, alerts);
				Assert.Same(direct, form.ActiveControl);
			}
		}
	}
}
