/*
 * Splits a tall report into printed pages of page.PageHeight units each and draws one page on
 * request. Pages are created lazily, keyed by a zero-based index, whenever a y position lands on a
 * page that does not exist yet. Each page spans index*PageHeight up to (index+1)*PageHeight.
 * PrintPrimitive files each primitive on the page that holds its top edge and rewrites its bounds
 * relative to that page. TestSpaceAvailable tells callers whether a block still fits above the
 * page footer.
 */
using System;
using System.Collections.Generic;
using Renlabex.Reports.Layout.Primitives;
using System.Drawing;
using Renlabex.Reports.Layout.Drawing;
using System.Diagnostics;
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Layout
{
    public delegate void NewPageCreatedHandler(ReportPrintedPage newPage);

    public class ReportPrinter
    {
        /// <summary>
        /// This is static, so the setting is shared by every printer.
        /// </summary>
        private static bool showBounds = false;

        /// <summary>
        /// Set this to true to show bounds on the report print.
        /// </summary>
        public static bool ShowBounds
        {
            get { return showBounds; }
            set { showBounds = value; }
        }

        public event NewPageCreatedHandler NewPageCreated;

        /// <summary>
        /// Keyed by zero-based page index. Each ReportPrintedPage holds a one-based PageNumber.
        /// </summary>
        private Dictionary<int, ReportPrintedPage> printedPages = new Dictionary<int,ReportPrintedPage>();
        private ReportPrintedPage currentPage = null;
        private ReportPage page;
        private bool testForSpace = true;

        public bool TestForSpace 
        {
            get { return testForSpace; }
            set { testForSpace = value; }
        }

        private static int boundsPrintIndex = 0;

        public static int BoundsPrintIndex
        {
            get { return ReportPrinter.boundsPrintIndex; }
            set { ReportPrinter.boundsPrintIndex = value; }
        }


        public ReportPrinter(ReportPage page)
        {
            this.page = page;
        }
        
    
      /// <summary>
      /// Counts only the pages actually created. If an index was skipped, this can be lower than
      /// the highest index plus one.
      /// </summary>
      public int PageCount{
            get{
                return printedPages.Count; 
            
            }
      
      }




        public ReportPrintedPage CreatePage(int pageNumber)
        {
            // Debug.Assert only fires in debug builds. In release builds a duplicate number makes
            // Dictionary.Add throw an ArgumentException.
            Debug.Assert(!printedPages.ContainsKey(pageNumber), "CreatePage: Page number already exists");

            // Worked example: with a PageHeight of 1100, pageNumber 2 spans 2200 to 3300 and gets
            // PageNumber 3.
            currentPage = new ReportPrintedPage(pageNumber * page.PageHeight, ((pageNumber + 1) * page.PageHeight));
            currentPage.PageNumber = pageNumber + 1;
            printedPages.Add(pageNumber, currentPage);

            if (NewPageCreated != null)
                NewPageCreated(currentPage);

            return currentPage;
        }

        public ReportPrintedPage GetPageAfter(float y)
        {
            // Ceiling gives the page that starts at or after y. For example, y = 500 gives page 1,
            // y = 1100 gives page 1, and y = 0 gives page 0.
            int pageNumber = (int)Math.Ceiling((double)(y / page.PageHeight));
            if (printedPages.ContainsKey(pageNumber))
                return printedPages[pageNumber];
            else
                return CreatePage(pageNumber);
        }

        public bool TestSpaceAvailable(float y, float height)
        {
            if (testForSpace == false)
                return true;
            
            ReportPrintedPage page = this.PageByY(y);
            // The local page is the printed page found for y, while this.page is the layout.
            // Worked example: with EndY 1100 and a footer of 100, y = 950 with height 80 reaches
            // 1030, which passes 1000, so the method returns false.
            if (y + height > page.EndY - this.page.PageFooter.Height)
                return false;
            
            return true;
        }

        public ReportPrintedPage PageByY(float y)
        {
            // Floor gives the page containing y: with a PageHeight of 1100, y = 1099 gives page 0
            // and y = 1100 gives page 1. A negative y creates page -1.
            int pageNumber = (int)Math.Floor((double)(y / page.PageHeight));
            if (printedPages.ContainsKey(pageNumber))
                return printedPages[pageNumber];
            else
            {
                return CreatePage(pageNumber);
            }
        }

        public void PrintPrimitive(PrimitiveBase primitive)
        {
            ReportPrintedPage page = PageByY(primitive.Bounds.Top);
            // Worked example: a top of 2250 on a page starting at 2200 becomes 50. The primitive's
            // own bounds are overwritten, so it should be printed only once.
            primitive.Bounds = new RectangleF(primitive.Bounds.Left, primitive.Bounds.Top - page.StartY, primitive.Bounds.Width, primitive.Bounds.Height);
            page.Primitives.Add(primitive);

            // The collector is static, so when it is non-null it gathers primitives from every
            // printer.
            if (ReportPrinter.PrimitiveCollector != null)
                ReportPrinter.PrimitiveCollector.Add(primitive);
        }

        private static List<PrimitiveBase> primitiveCollector = null;

        public static List<PrimitiveBase> PrimitiveCollector
        {
            get { return ReportPrinter.primitiveCollector; }
            set { ReportPrinter.primitiveCollector = value; }
        }

        /// <summary>
        /// Here pageNumber is the zero-based key, not the one-based PageNumber shown on a page.
        /// </summary>
        public void Draw(Graphics g, int pageNumber, RectangleF bounds)
        {
            GraphicsUnit preRenderUnit = g.PageUnit;

            // One unit is 1/100 inch (libgdiplus, under Mono, scales shapes and text alike only in
            // inches, not in Document units with a scale of 3).
            g.PageUnit = GraphicsUnit.Inch;
            g.PageScale = 0.01f;

            Graphics gg = g;

            // The scale comes from the target width and the page's drawing width, so the page is
            // fitted to the width of bounds.
            float Ratio = ToolKit.CalculateScaleRatio(bounds.Width, page.DrawingWidth);
            //Scale Output
            g.ScaleTransform(Ratio, Ratio);


            RectangleF preTransBounds = g.ClipBounds;

            g.SetClip(bounds);
            g.FillRectangle(new SolidBrush(Color.White), bounds);

            ReportPrintedPage[] rpp = new ReportPrintedPage[printedPages.Count];
            printedPages.Values.CopyTo(rpp, 0);

            // pageNumber is zero-based here. A value with no printed page throws
            // KeyNotFoundException.
            ReportPrintedPage reportPage = printedPages[pageNumber];
            reportPage.Draw(g, page);

        }


    }
}
