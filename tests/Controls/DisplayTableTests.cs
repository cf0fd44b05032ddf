using System.Drawing;
using Renlabex.Controls.DisplayTable;
using Xunit;

namespace Omega.Tests.Controls
{
	/// <summary>
	/// The rows of the info panels' DisplayTable.
	/// </summary>
	public class DisplayTableTests
	{
		[Fact]
		public void PairWithNoTextIsOneLineAcrossTheRow()
		{
			// As the Categories panel adds its message: the label gets a tenth of the width.
			DisplayTableItemTextPair message = new DisplayTableItemTextPair("This record is not in any categories", "");
			message.LabelValueRatio = 0.1;
			using (Bitmap bitmap = new Bitmap(400, 100))
			using (Graphics g = Graphics.FromImage(bitmap))
				Assert.Equal((int)g.MeasureString("T", message.Font).Height, message.Draw(g, new Rectangle(0, 0, 400, 100)));
		}
	}
}
