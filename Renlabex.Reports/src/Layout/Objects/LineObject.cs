using System.Drawing;
using Renlabex.Reports.Layout.Primitives;

namespace Renlabex.Reports.Layout.Objects
{
	/// <summary>
	/// Summary description for LineObject.
	/// </summary>
	public class LineObject : ObjectBase
	{
		private bool fullWidth = false;
		private float thickness = 1;



		//Public properties

		public LineObject()
		{
		}



		public bool FullWidth
		{
			get
			{
				return this.fullWidth;
			}
			set
			{
				this.fullWidth = value;
			}
		}

		public float Thickness
		{
			get
			{
				return this.thickness;
			}
			set
			{
				this.thickness = value;
			}
		}

		
		/// <summary>
		/// Prints a line over the whole layout rectangle and returns Height, whether or not
		/// measureOnly is set.
		/// </summary>
		public override float Print(bool measureOnly)
		{
			if (measureOnly == false)
			{
				Line l = new Line();

				l.Bounds = new RectangleF (this.LayoutRectangle.Left, this.LayoutRectangle.Top, this.LayoutRectangle.Width, this.LayoutRectangle.Height);
				l.Thickness = this.thickness;


				
				page.ReportPrinter.PrintPrimitive(l);	
			}
			
			return this.Height;



		}

		public override float Draw(Graphics g, bool measureOnly)
		{
			base.Draw (g, measureOnly);

			//Do the actual printing
			if (measureOnly == false)
			{
				Pen p = new Pen(new SolidBrush(Color.Black), this.thickness);

				// DrawLine takes end coordinates, so Right and Bottom are used here as the end
				// point.
				g.DrawLine(p, this.LayoutRectangle.Left, this.LayoutRectangle.Top, this.LayoutRectangle.Right, this.LayoutRectangle.Bottom);
			}
			
			// Unlike Print, this returns Height minus Y.
			return this.Height  - this.Y;
		}


	}
}
