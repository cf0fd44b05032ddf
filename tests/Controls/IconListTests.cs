using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls.IconList;
using Xunit;

namespace Omega.Tests.Controls
{
	/// <summary>
	/// The icon list of Tools > Options and of the report wizard's type chooser.
	/// </summary>
	public class IconListTests
	{
		[Fact]
		public void ListOfMoreItemsThanItShowsScrollsToItsLastItem()
		{
			using (Form form = new Form())
			{
				// Eleven tools in the Options list at the window's starting size.
				IconList list = new IconList();
				list.Size = new Size(0xf5, 0x1a1);
				for (int i = 0; i < 11; i++)
				{
					SmallIconListItem item = new SmallIconListItem();
					item.Title = "Tool " + i;
					item.Description = "Set up the things this tool looks after, in two lines.";
					item.Image = new Bitmap(16, 16);
					list.Items.Add(item);
				}
				form.ClientSize = new Size(300, 500);
				form.Controls.Add(list);
				form.Show();
				Application.DoEvents();

				list.TopIndex = list.Items.Count - 1;
				Assert.True(list.GetItemRectangle(list.Items.Count - 1).Bottom <= list.ClientSize.Height);
			}
		}
	}
}
