/*
 * Draws an optional image stretched into the object's layout rectangle, or only reports the extent
 * it takes when measuring.
 */
using System.Drawing;

namespace Renlabex.Reports.Layout.Objects
{
	public class ImageObject : ObjectBase
	{
		Image image;

		public Image Image 
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
			}
		}

		public ImageObject()
		{
		}

		public override float Draw(Graphics g, bool measureOnly)
		{
			// With no image, nothing is drawn, the base drawing is skipped, and the extent is
			// zero.
			if (image == null)
				return 0;
			
			base.Draw (g, measureOnly);

			if (!measureOnly)
			{
				Rectangle drawRect = new Rectangle((int)LayoutRectangle.Left, (int)LayoutRectangle.Top, (int)LayoutRectangle.Width, (int)LayoutRectangle.Height);
				g.DrawImage(image, drawRect);
			}
			return Height - Y;
		}
	}
}
