using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Xunit;

namespace Omega.Tests.Part003
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The drop-down tree of the report wizard's field picker and of every ledger picker.
	/// </summary>
	public class ComboTreeTests
	{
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
	}
}
