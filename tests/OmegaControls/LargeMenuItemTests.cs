using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Omega.Tests.Core;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.OmegaControls
{
	/// <summary>
	/// The Pastoral screen's tile titled "Staff & Schedules" draws its title as written: the "&"
	/// takes the room of a character, where a mnemonic would take none and underline the space.
	/// </summary>
	[Collection("Modules")]
	public class LargeMenuItemTests : AdminSession
	{
		/// <summary>The rightmost column of the title's ink (the title row of the item).</summary>
		static int TitleRight(LargeMenuItem item)
		{
			using (Bitmap b = new Bitmap(item.Width, item.Height))
			{
				item.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
				int right = 0;
				for (int x = 0; x < b.Width; x++)
					for (int y = 8; y < 30; y++)
						if (b.GetPixel(x, y).GetBrightness() < 0.4f) right = x;
				return right;
			}
		}

		[Fact]
		public void PastoralTileTitleShowsItsAmpersand()
		{
			Managers.ModuleManager.LaunchScreen("Pastoral");
			LargeMenuItem tile = Managers.ModuleManager.ApplicationPanel.Controls.Find("largeMenuItem6", true).Cast<LargeMenuItem>().Single();
			Assert.Equal("Staff & Schedules", tile.Title);
			int ampersand = TitleRight(tile);
			// A character of about the same width in the "&"'s place.
			tile.Title = "Staff + Schedules";
			Assert.InRange(ampersand - TitleRight(tile), -3, 3);
		}
	}
}
