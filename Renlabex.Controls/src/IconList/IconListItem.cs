/*
 * An icon-list entry holds a caller-supplied reference object, a title, a description and an
 * optional image, and can size and paint itself. Draw calls Measure to size the wrapped
 * description box, so an override of Measure also changes how Draw lays out the text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Renlabex.Controls.IconList
{
	public class IconListItem
	{
		/// <summary>
		/// Only stored and returned; nothing here reads it.
		/// </summary>
		protected object reference = null;
		protected string title = "";
		protected string description = "";
		protected Image image;

		public IconListItem()
		{
		
		}

		public object Reference
		{
			get
			{
				return reference;
			}
			set
			{
				reference = value;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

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

		public virtual Size Measure(Graphics g,Rectangle Bounds)
		{
			Font f = new Font("Tahoma", 9.25f);
			// The description wraps 38 pixels narrower than the bounds, leaving room for the icon
			// column; the title is not measured.
			SizeF requiredSize = g.MeasureString(description, f, Bounds.Width- 38);
			// Adds the 38 back and 18 for the title line, so a 162x30 measurement becomes 200x48.
			return new Size((int)requiredSize.Width + 38, (int)requiredSize.Height + 18);
		}

		public virtual void Draw(Graphics g, Rectangle Bounds)
		{
			// Draw the image
			if(image != null)
				g.DrawImage(image, new Rectangle(2,Bounds.Top+2, image.Width, image.Height), new Rectangle(0,0,image.Width, image.Height), GraphicsUnit.Pixel);

			// Draw the title
			Font bold = new Font("Tahoma", 9.25f, FontStyle.Bold);
			Font regular = new Font("Tahoma", 9.25f);
			// The image sits at x 2 at its own pixel size, and text starts at x 36.
			g.DrawString(title, bold, new SolidBrush(Color.Black), new Point(36, Bounds.Top + 2));

			// Measure the size required
			Size requiredSize = Measure(g,Bounds);
			
			// Draw the Description
			g.DrawString(description,regular, new SolidBrush(Color.Black), new RectangleF(36, Bounds.Top + 18, requiredSize.Width - 38, requiredSize.Height - 16));
		}
	}
}
