/*
 * Pairs a report object with a floating-point layout rectangle. Both are plain settable
 * properties, and a new instance starts with an empty rectangle and a null object.
 */
using System.Drawing;
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Layout.Designer
{
	public class ObjectBounds
	{
		private RectangleF		layoutRectangle;
		private ObjectBase		reportObject;
		
		public System.Drawing.RectangleF LayoutRectangle
		{
			get
			{
				return layoutRectangle;
			}
			
			set
			{
				layoutRectangle = value;
			}
		}
		
		public ObjectBase ReportObject
		{
			get
			{
				return reportObject;
			}
			
			set
			{
				reportObject = value;
			}
		}
		
		public ObjectBounds()
		{
		}
	}
}
