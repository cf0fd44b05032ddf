using System;
using System.Drawing.Printing;
using Renlabex.Reports.Layout.Objects;
using System.Drawing;
using Renlabex.Reports.Exceptions;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.Drawing;

namespace Renlabex.Reports.Layout
{
    /// <summary>
    /// A wrapper class around the .net print document class.  This should be the root class of any report.
    /// </summary>
    public class ReportDocument : PrintDocument
    {
        /// <summary>
        /// A temporary graphics device for calculating text size.
        /// </summary>
        static Graphics tempGraphics;

        /// <summary>
        /// An array of report pages.
        /// </summary>
        private ReportPageCollection pages;
        /// <summary>
        /// Zero-based page within the whole document; reset at the start of each print job and
        /// advanced after each printed page.
        /// </summary>
        private int currentPage;

        /// <summary>
        /// Gets a telemporary graphics device.
        /// </summary>
        public static Graphics TempGraphics
        {
            get
            {
                // Created once and shared by all documents, so text measurement works without a
                // printer or screen device.
                if (tempGraphics == null)
                {
                    Bitmap tempBitmap = new Bitmap(40, 40);
                    // The handle is passed on whole: cut to 32 bits it breaks on 64-bit systems.
                    Image img = Image.FromHbitmap(tempBitmap.GetHbitmap());
                    tempGraphics = Graphics.FromImage(img);
                }
                return tempGraphics;
            }
        }


        private bool designMode = false;

        /// <summary>
        /// -1 marks the count as not yet computed; it is reset by Clear and at the start of each
        /// print job.
        /// </summary>
        private int cachedPageCount = -1;

        /// <summary>
        /// Initialises a new ReportDocument.
        /// </summary>
        public ReportDocument()
        {
            pages = new ReportPageCollection(this);
            Clear();
        }

        private bool printing = false;

        /// <summary>
        /// Gets if the report is printing
        /// </summary>
        public bool Printing
        {
            get { return printing; }
        }

        /// <summary>
        /// Gets the count of pages in the document
        /// </summary>
        public int PageCount
        {
            get
            {
                // The first read paginates every page, which can be costly, so the total is
                // cached.
                if (cachedPageCount == -1)
                {
                    int count = 0;
                    foreach (var page in pages)
                    {
                        page.Paginate();
                        count += page.PageCount;
                    }
                    cachedPageCount = count;
                    return count;
                }
                else
                {
                    return cachedPageCount;
                }
            }
        }

        public ReportPageCollection ReportPages
        {
            get { return pages; }
        }

        /// <summary>
        /// Prints the report to the printer specified.
        /// </summary>
        /// <param name="printerName">Name of printer.</param>
        public void PrintToPrinter(string printerName)
        {
            this.PrinterSettings.PrinterName = printerName;
            base.Print();
        }

        /// <summary>
        /// Gets or sets if report is in design-time mode.
        /// </summary>
        public bool Designing
        {
            get { return designMode; }
            set { designMode = value; }
        }

        /// <summary>
        /// Removes all pages in the report.
        /// </summary>
        public void Clear()
        {
            pages.Clear();
            cachedPageCount = -1;
        }

        /// <summary>
        /// pageNumber is zero-based across the whole document and is mapped to a page within the
        /// report page that owns it.
        /// </summary>
        public void Draw(Graphics g, int pageNumber, RectangleF bounds)
        {
            printing = false;
            int total = 0;
            int internalTotal = 0;
            ReportPage page = null;
            for (int i = 0; i < this.ReportPages.Count; i++)
            {
                ReportPage p = this.ReportPages[i];

                // Holds the pages before this report page, so subtracting it gives the page's own
                // index. For example, with counts 3 and 5, page 4 maps to page 1 of the second
                // report page.
                internalTotal = total;
                total += p.ReportPrinter.PageCount;
                if (total > pageNumber)
                {
                    page = p;
                    break;
                }
            }
            
            if (page != null)
            {
                // When pageNumber is past the last page nothing is drawn.
                page.ReportPrinter.Draw(g, pageNumber - internalTotal, bounds);
            }
        }

        int internalPageNumber = 0;

        /// <summary>
        /// Returns null when pageNumber is past the end.
        /// </summary>
        public ReportPage GoToPage(int pageNumber)
        {
            int total = 0;
            int internalTotal = 0;
            foreach (var page in pages)
            {
                total += page.PageCount;
                if (total > pageNumber)
                {
                    // Stored in a field because OnPrintPage reads it after this call to choose the
                    // page within the report page.
                    internalPageNumber = pageNumber - internalTotal;
                    page.GoToPage(internalPageNumber);
                    return page;
                }
                internalTotal = total;
            }
            return null;
        }

        int printPageNumber = 0;
        int printTotalPages = 0;

        /// <summary>
        /// printTotalPages holds the last zero-based page to print, not a count. For a range of 2
        /// to 4 it prints indexes 1 through 3.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            printPageNumber = 0;
            cachedPageCount = -1;
            printTotalPages = PageCount - 1;
            currentPage = 0;
            switch (base.PrinterSettings.PrintRange)
            {
                case PrintRange.SomePages:
                    printPageNumber = PrinterSettings.FromPage - 1;
                    printTotalPages = PrinterSettings.ToPage - 1;
                    currentPage = printPageNumber;
                    break;
            }

        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            printing = true;

            base.OnPrintPage(e);
                        
            // Must run before Draw so that internalPageNumber refers to this page.
            ReportPage page = GoToPage(printPageNumber);
            if (page == null)
            {
                e.HasMorePages = false;
                return;
            }

            PrinterBounds bounds = new PrinterBounds(e);

            // Printer graphics start at the printable area, so shifting back by the hard margin
            // lets layout positions be measured from the paper edge.
            e.Graphics.TranslateTransform(-bounds.HardMarginLeft, -bounds.HardMarginTop);
           
            e.HasMorePages = false;

            ReportPrinter p = page.ReportPrinter;

            p.Draw(e.Graphics, internalPageNumber, new RectangleF(0, 0, page.DrawingWidth, page.DrawingHeight));

            // Printing stops once the last page in the range has been drawn; the counter only
            // advances when another page follows.
            if (printPageNumber < printTotalPages)
            {
                e.HasMorePages = true;
                printPageNumber++;
                currentPage++;
                
            }
        }

        /// <summary>
        /// Raised before each page, so each report page can set its own orientation within one
        /// print job.
        /// </summary>
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
            ReportPage page = GoToPage(printPageNumber);
            if (page != null)
                e.PageSettings.Landscape = page.AspectRatio == Renlabex.Reports.Layout.Configuration.AspectRatio.Landscape;
        }

        /// <summary>
        /// Calculates the hard margins of the printer.
        /// </summary>
        public class PrinterBounds
        {
            /// <summary>
            /// GetDeviceCaps index values for the printable-area offset from the paper edge, in
            /// device pixels.
            /// </summary>
            private const int PHYSICALOFFSETX = 112;
            private const int PHYSICALOFFSETY = 113;

            [System.Runtime.InteropServices.DllImport("gdi32.dll")]
            private static extern int GetDeviceCaps(IntPtr hdc, int capindex);

            public readonly int HardMarginLeft;
            public readonly int HardMarginTop;

            /// <summary>
            /// Calculates printer bounds statistics.
            /// </summary>
            public PrinterBounds(PrintPageEventArgs ev)
            {
                IntPtr hdc = ev.Graphics.GetHdc();
                this.HardMarginLeft = GetDeviceCaps(hdc, PHYSICALOFFSETX);
                this.HardMarginTop = GetDeviceCaps(hdc, PHYSICALOFFSETY);
                // The handle must be released before the Graphics object is used again.
                ev.Graphics.ReleaseHdc(hdc);

                // Converts device pixels to hundredths of an inch, the unit of the print Graphics.
                // For example, 50 pixels at 600 DPI gives 8.
                HardMarginLeft = (int)((HardMarginLeft * 100.0) / ev.Graphics.DpiX);
                HardMarginTop = (int)((HardMarginTop * 100.0) / ev.Graphics.DpiY);
            }
        }
    }
}
