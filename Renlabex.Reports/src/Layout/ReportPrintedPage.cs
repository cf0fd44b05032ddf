using System.Collections.Generic;
using Renlabex.Reports.Layout.Primitives;
using System.Drawing;

namespace Renlabex.Reports.Layout
{
	/// <summary>
	/// Summary description for ReportPrintedPage.
	/// </summary>
	public class ReportPrintedPage
	{
		/// <summary>
		/// PageNumber is not set by the constructor, so it stays 0 until a caller assigns it.
		/// </summary>
		public int PageNumber
		{
			get
			{
				return this.pageNumber;
			}
			set
			{
				this.pageNumber = value;
			}

		}

		/// <summary>
		/// StartY and EndY mark the vertical range of the report that this printed page covers,
		/// passed in at construction.
		/// </summary>
		public float StartY
		{
			get
			{
				return this.startY;
			}
			set
			{
				this.startY = value;
			}
			
		}

		public float EndY
		{
			get
			{
				return this.endY;
			}
			set
			{
				this.endY = value;
			}
			
		}

		


		//A list of primitives used to draw this report part.
		//This can include lines, text objects, etc.
		private int pageNumber = 0;
		private float startY = 0;
		private float endY = 0;
		
		private List<PrimitiveBase> primitives = new List<PrimitiveBase>();

		public ReportPrintedPage(float start, float end)
		{
			this.startY = start;
			this.endY = end;
		}

		public List<PrimitiveBase> Primitives
		{
			get
			{
				return this.primitives;
			}
		}
	
		/// <summary>
		/// Primitives are drawn in the order they were added, so later ones paint over earlier
		/// ones.
		/// </summary>
		public void Draw(Graphics g, Objects.ReportPage page)
		{
            foreach(PrimitiveBase p in this.primitives)
            {
                p.Draw(g, this, page);
            }
		}
	}
}
