using System.Drawing;

namespace Renlabex.Controls.IconList
{
	public class SmallIconListItem : IconListItem
	{
		/// <summary>
		/// Draws a fixed 2-pixel-inset icon at the left, a bold title beside it and the wrapped
		/// description 18 pixels below.
		/// </summary>
		public override void Draw(Graphics g, Rectangle Bounds)
		{
			// Draw image
			if(this.image!=null)
				g.DrawImage(this.image, 
					new Rectangle(2, Bounds.Top+2, this.image.Width, this.image.Height),
					new Rectangle (0,0,this.image.Width, this.image.Height),
					GraphicsUnit.Pixel);


			// Draw title text
			Font TitleFont = new Font("Tahoma",8.25f, FontStyle.Bold);
			Font DescriptionFont = new Font("Tahoma", 8.25f);
			// The title and description are placed using the image width, taken as zero when no
			// image is set.
			int ImageWidth = this.image!=null ? this.image.Width : 0;
			g.DrawString(this.title, TitleFont,new SolidBrush(Color.Black), new Point(ImageWidth+4, Bounds.Top+2));

			Size TextSize= Measure(g, Bounds);
			// Draw description
			g.DrawString(this.description, DescriptionFont, new SolidBrush(Color.Black), 
				new RectangleF(ImageWidth+4, Bounds.Top+18, TextSize.Width-(ImageWidth+6), TextSize.Height-16));

		}

		public override Size Measure(Graphics g, Rectangle Bounds)
		{
			Font p = new Font("Tahoma", 8.25f);
			// 38 pixels of width are reserved for the icon column, and 18 of height for the title
			// line.
			SizeF s = g.MeasureString(this.description, p, Bounds.Width-38);
			return new Size((int)s.Width+38, (int)s.Height+18);
		}
	}
}
