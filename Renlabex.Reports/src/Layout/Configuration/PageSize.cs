/*
 * Holds a page width and height with an optional name and turns them into a
 * System.Drawing.Printing.PaperSize for printing. Sizes made by the constructor have an empty
 * name, while the A4 property sets its name through an object initializer.
 */
namespace Renlabex.Reports.Layout.Configuration
{
    /// <summary>
    /// Encapsulation of paper sizes
    /// </summary>
    public struct PageSize
    {
        float width;
        float height;
        /// <summary>
        /// Stays null in default(PageSize), because a struct's default value skips the constructor.
        /// </summary>
        string name;

        public PageSize(float width, float height)
        {
            this.width = width;
            this.height = height;
            name = "";
        }

        /// <summary>
        /// Read/write access to width (in hundreds of an inch)
        /// </summary>
        public float Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Read/write access to height
        /// </summary>
        public float Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// Return a4 paper size
        /// </summary>
        public static PageSize A4
        {
            get
            {
                // 827 by 1169 hundredths of an inch is 8.27 by 11.69 inches, the A4 sheet.
                return new PageSize(827f, 1169f)
                           {name = "A4"};
            }
        }

    	public System.Drawing.Printing.PaperSize PrintingPaperSize
    	{
    		get
    		{
				// The casts truncate toward zero, so a width of 826.9 becomes 826, since PaperSize
				// takes whole hundredths of an inch.
				return new System.Drawing.Printing.PaperSize(name, (int)width, (int)height);
    		}
    	}
    }
}
