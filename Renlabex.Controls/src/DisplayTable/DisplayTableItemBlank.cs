/*
 * Draws nothing and reports a fixed vertical gap of BlankHeight, five by default, so rows below it
 * move down.
 */
using System.Drawing;

namespace Renlabex.Controls.DisplayTable
{
	public class DisplayTableItemBlank : DisplayTableItem
	{
		private int blankHeight=5;


		public override int Draw(Graphics g, Rectangle bounds)
		{
			// write the blank
			return blankHeight;
		}
		public int BlankHeight
		{
			set
			{
				this.blankHeight=value;
			}
			get 
			{
				return this.blankHeight;
			}
		}

	}
}
