/*
 * Shows a report document as a zoomed grid of pages (PagesAcross by PagesDown, starting at
 * PageNumber). The grid is centred when it fits the control, and can be scrolled or drag-panned
 * when it does not. In designing mode it shows a single page and turns clicks into object-click
 * notifications. Changing the document, zoom, page or size runs LayoutPages to total the grid
 * size, then TestScrollBars to pick the needed bars at the current zoom, then
 * CalculateCentreOffsets, then Invalidate. OnPaint and GetObjectAtPosition read the same zoom,
 * scroll values and centre offsets, so clicks map through the offsets the painter used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Designer;
using Renlabex.Reports.Layout.Drawing;
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Layout
{
	public class MultiPageView : System.Windows.Forms.UserControl
	{
		private ReportDocument reportDocument;
		private System.Windows.Forms.HScrollBar hScroll;
		private System.Windows.Forms.VScrollBar vScroll;
		private System.Windows.Forms.Panel pnlScrollFill;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private int pagesAcross = 2;
		private int pagesDown = 2;
		/// <summary>
		/// Grid size in page drawing units at 100% zoom; TestScrollBars and CalculateCentreOffsets
		/// multiply it by zoomLevel / 100 to compare it with client pixels. LayoutPages and OnPaint
		/// both rewrite these totals, each with its own spacing rule.
		/// </summary>
		private float totalPageWidth = 0;
		private float totalPageHeight = 0;
		/// <summary>
		/// Margins that centre the grid when it is smaller than the client area, and zero
		/// otherwise. OnPaint adds them to its translate offsets and GetObjectAtPosition subtracts
		/// them.
		/// </summary>
		private float centreOffsetX = 0;
		private float centreOffsetY = 0;
		/// <summary>
		/// Zero-based index of the first page drawn; the PageNumber setter keeps it within 0 to
		/// PageCount - 1.
		/// </summary>
		private int startPage = 0;
		/// <summary>
		/// Percentage zoom, so 25 draws pages at a quarter scale; the ZoomLevel setter rejects
		/// values of zero or below.
		/// </summary>
		private float zoomLevel = 25;
		private bool panning = false;
		/// <summary>
		/// Last mouse position in client pixels during a drag; each move measures its delta from
		/// here.
		/// </summary>
		private Point lastPanPosition;
		private bool designing = false;
		UserInterfaceCommunication interfaceCommunication = new UserInterfaceCommunication();
		/// <summary>
		/// While false, OnResize refits the zoom to the width; otherwise it re-lays out at the
		/// current zoom.
		/// </summary>
		private bool fitted = false;
		
		/// <summary>
		/// creates an instance of this object
		/// </summary>
		public MultiPageView()
		{
			// OnPaint fills the whole client area itself, so background erasing is skipped and
			// painting goes through an off-screen buffer to avoid flicker.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Ctrl plus wheel zooms; the handler is attached here because InitializeComponent only
			// wires the button and move events.
			this.MouseWheel += new MouseEventHandler(MultiPageView_MouseWheel);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.hScroll = new System.Windows.Forms.HScrollBar();
            this.vScroll = new System.Windows.Forms.VScrollBar();
            this.pnlScrollFill = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // hScroll
            // 
            this.hScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScroll.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.hScroll.Location = new System.Drawing.Point(0, 320);
            this.hScroll.Name = "hScroll";
            this.hScroll.Size = new System.Drawing.Size(336, 16);
            this.hScroll.TabIndex = 0;
            this.hScroll.Visible = false;
            this.hScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScroll_Scroll);
            // 
            // vScroll
            // 
            this.vScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScroll.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.vScroll.Location = new System.Drawing.Point(336, 0);
            this.vScroll.Name = "vScroll";
            this.vScroll.Size = new System.Drawing.Size(16, 320);
            this.vScroll.TabIndex = 1;
            this.vScroll.Visible = false;
            this.vScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScroll_Scroll);
            // 
            // pnlScrollFill
            // 
            this.pnlScrollFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlScrollFill.Location = new System.Drawing.Point(336, 320);
            this.pnlScrollFill.Name = "pnlScrollFill";
            this.pnlScrollFill.Size = new System.Drawing.Size(16, 16);
            this.pnlScrollFill.TabIndex = 2;
            // 
            // MultiPageView
            // 
            this.Controls.Add(this.pnlScrollFill);
            this.Controls.Add(this.vScroll);
            this.Controls.Add(this.hScroll);
            this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.Name = "MultiPageView";
            this.Size = new System.Drawing.Size(352, 336);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MultiPageView_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MultiPageView_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MultiPageView_MouseDown);
            this.ResumeLayout(false);

        }
		#endregion
		
		/// <summary>
		/// get or set the pages to be viewed in the columns or columnspan
		/// </summary>
		public int PagesAcross
		{
			get { return pagesAcross; }
			// Only stores the value; layout, scroll bars and paint are not refreshed until another
			// setter, a resize or a repaint runs.
			set { pagesAcross = value; }
		}
		
		/// <summary>
		/// get or set the pages to be viewed in the rows or rowspan
		/// </summary>
		public int PagesDown
		{
			get { return pagesDown; }
			set { pagesDown = value; }
		}

        /// <summary>
        /// The report document to be viewed
        /// </summary>
		public ReportDocument ReportDocument
		{
            get { return reportDocument; }
			set 
			{
			    // A null document is ignored and the previous one stays in place.
			    if (value == null) return;
                
			    reportDocument = value;
			    reportDocument.Designing = designing;
			    // FitWidth returns without doing anything while totalPageWidth is zero, so the
			    // grid must be measured first. The ZoomLevel setter that FitWidth reaches already
			    // repeats the layout, scroll bar and centring steps.
			    LayoutPages();
			    // Re-do the layout since FitWidth requires totalPageWidth to be
			    // calculated
			    FitWidth();
			    LayoutPages();
			    TestScrollBars();
			    CalculateCentreOffsets();
			    Invalidate();
			}
		}
		
		/// <summary>
		/// Zoom level of the viewer - represents % (100 = 100%)
		/// </summary>
		public float ZoomLevel
		{
			get { return zoomLevel; }
			set 
			{
			    // Rejecting zero also guards the divisions by zoomLevel / 100 in OnPaint and
			    // GetObjectAtPosition.
			    if (value <= 0)
			        return;
			    
			    zoomLevel = value; 
                // Scroll bars must be settled before the centre offsets, because
                // CalculateCentreOffsets subtracts the width and height of the visible bars.
                LayoutPages();
                TestScrollBars();
                CalculateCentreOffsets();
			    Invalidate();
			}
		}

        /// <summary>
        /// Used to switch on/off designer mode
        /// </summary>
		public bool Designing
		{
			get { return designing; }
			set 
			{
				designing = value;
                if (reportDocument != null)
				    reportDocument.Designing = value;

                // Don't allow multi-up
                if (designing)
                {
                    // Turning designing off does not restore the earlier grid size; the 1 by 1
                    // grid stays until PagesAcross or PagesDown is set again.
                    pagesAcross = 1;
                    pagesDown = 1;
                }
			}
		}

        /// <summary>
        /// Number of pages shown at once
        /// </summary>
		public int NumberShown
		{
			// Grid capacity rather than pages actually left; a 2 by 2 grid gives 4 even when only
			// 3 pages remain from startPage.
			get { return pagesAcross * pagesDown; }
		}
		
		/// <summary>
		/// total number of pages available in the report document
		/// </summary>
		public int PageCount
		{
			// Reads straight from the document, so ReportDocument must be set first.
			get { return reportDocument.PageCount; }
		}
		
		/// <summary>
		/// the start page to be viewed
		/// </summary>
		public int PageNumber
		{
			get { return startPage; }
			set 
			{
			    if (reportDocument == null)
			        return;

			    // Out-of-range values are ignored; with 10 pages only 0 to 9 are accepted.
			    if (value < reportDocument.PageCount && value >= 0)
			    {
			        startPage = value;
			        LayoutPages();
			        CalculateCentreOffsets();
			        Invalidate();
			    }
			}
		}
		

        /// <summary>
        /// Used to subscribe to object click events
        /// </summary>
        internal UserInterfaceCommunication InterfaceCommunication
        {
            get { return interfaceCommunication; }
        }
		
		/// <summary>
		/// specifies the width and height of the total viewing area
		/// </summary>
		private void LayoutPages()
		{
		    if (reportDocument == null)
		        return;

		    int currentPage = startPage;
		    // The grid stops early when the document runs out of pages; later rows still loop but
		    // add nothing.
		    int endPage = Math.Min (currentPage + pagesAcross * pagesDown, reportDocument.PageCount);

		    totalPageWidth = 0;
		    totalPageHeight = 0;

		    for (int j = 0; j < pagesDown; j++)
		    {
		        // find max page height
		        float rowHeight = 0;
		        float rowWidth = 0;

		        for (int i = 0; i < pagesAcross; i++)
		        {
		            if (currentPage >= endPage)
		                break;
		            
		            ReportPage p = reportDocument.GoToPage(currentPage);
					
		            rowWidth += p.DrawingWidth;
		            // Each row is as tall as its tallest page plus 50 units of gap. Three 600×800
		            // pages in a 2 by 2 grid give rows of 1200×850 and 600×850, for a total of
		            // 1200×1700.
		            rowHeight = Math.Max (p.DrawingHeight + 50, rowHeight);
					
		            currentPage++;
		        }
				
		        totalPageWidth = Math.Max (totalPageWidth, rowWidth);
		        totalPageHeight += rowHeight;
		    }
		}
		
		/// <summary>
		/// Raise the paint method
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// Clears everything first, so areas outside the pages and any space left by a short
			// last row show the control colour.
			e.Graphics.FillRectangle (new SolidBrush (SystemColors.Control), ClientRectangle);
			
			if (reportDocument == null)
				return;

		    int currentPage = startPage;
		    int endPage = Math.Min (currentPage + pagesAcross * pagesDown, reportDocument.PageCount);

		    // The names are crossed: hScrollOffset comes from vScroll.Value and feeds the vertical
		    // start downPos, while vScrollOffset comes from hScroll and feeds xPos. With vScroll
		    // at 40 and zoom 50 this gives -(40 / 0.5) * 24 / 23.04 ≈ -83.3.
		    float hScrollOffset = -(vScroll.Value / (zoomLevel / 100)) * 24F / 23.04F;
		    float vScrollOffset = -(hScroll.Value / (zoomLevel / 100)) * 24F / 23.04F;

            int downPos = (int)hScrollOffset + (int)centreOffsetY;

            totalPageWidth = 0;
            totalPageHeight = 0;

		    for (int j = 0; j < pagesDown; j++)
		    {
	            int xPos = (int)vScrollOffset + (int)centreOffsetX;
	            int height = 0;

		        // find max page height
		        float rowHeight = 0;
		        float rowWidth = 0;
		        
		        for (int i = 0; i < pagesAcross; i++)
		        {
		            if (currentPage >= endPage)
		                break;

		            ReportPage p = reportDocument.GoToPage(currentPage);
		            
		            Size sz = new Size ((int)p.DrawingWidth, (int)p.DrawingHeight);
		            
		            // The transform is rebuilt for every page. TranslateTransform is prepended
		            // after the scale, so xPos and downPos are themselves scaled by the zoom.
		            e.Graphics.ResetTransform ();
		            e.Graphics.ScaleTransform (zoomLevel / 100, zoomLevel / 100);
                    e.Graphics.TranslateTransform(xPos, downPos);

				  RectangleF pageBounds = new RectangleF(0,0, sz.Width, sz.Height);
				  
                  PageDraw(e.Graphics, currentPage, pageBounds);
		            
		            // Steps past the page width plus a 50-unit gap, scaled by the same 24/23.04
		            // factor used for the scroll offsets; a 600-wide page advances xPos by 677.
		            xPos += 
		                (int)(((sz.Width + 50) * 24F / 23.04F));
		            height = 
		                Math.Max((int)(((sz.Height + 50) * 24F / 23.04F)), height);
		            rowWidth += p.DrawingWidth;

		            // Unlike LayoutPages, this total adds the 50-unit gap per page only in
		            // multi-column grids and leaves it out of row height. TestScrollBars and
		            // CalculateCentreOffsets see these values until LayoutPages next runs.
		            if (pagesAcross > 1)
		                rowWidth += 50;
		            
		            rowHeight = Math.Max (p.DrawingHeight, rowHeight);
		            currentPage++;
		        }
		        
		        totalPageWidth = Math.Max (totalPageWidth, rowWidth);
                totalPageHeight += rowHeight;

                downPos += height;
		    }
		    
		    // The border is drawn in device pixels, which relies on PageDraw having restored the
		    // unit and scale.
		    e.Graphics.ResetTransform();
		    // Three offset rectangles in darker and lighter shades of BackColor give the control a
		    // layered edge.
		    e.Graphics.DrawRectangle (new Pen (new SolidBrush(ControlPaint.DarkDark(this.BackColor))), 0, 0, this.Width + 1, this.Height + 1);
		    e.Graphics.DrawRectangle (new Pen (new SolidBrush(ControlPaint.Dark(this.BackColor))), 1, 1, this.Width + 1, this.Height + 1);
		    e.Graphics.DrawRectangle (new Pen (new SolidBrush(ControlPaint.Light(this.BackColor))), -1, -1, this.Width, this.Height);
		}
		
		
		private void PageDraw(Graphics g, int pageNumber, RectangleF bounds)
		{
			float shadow = 50;

			//set the page unit with regard to the display
			g.PageUnit = GraphicsUnit.Inch;
			g.PageScale = 0.01F;
						
			// Calculate a rectangle which encompasses the page and its
			// drop shadow...
			RectangleF pageSpace = new RectangleF(bounds.Left - shadow/2, bounds.Top - shadow/2,
                bounds.Width + shadow/2, bounds.Height + shadow/2);
			
			// Starts 25 units above and left of the page and ends at its right and bottom edges.
			RectangleF inBounds = bounds;

            // Draw the shadow
            ToolKit.DrawShadowRectangle (g, pageSpace, shadow/2, (int)shadow * 2);

            // Draw the page
            reportDocument.Draw (g, pageNumber, inBounds);

            // Draw an outline
            g.DrawRectangle (new Pen (new SolidBrush(Color.Black), 1), 
                    (int)bounds.Left, (int)bounds.Top, (int)(Math.Ceiling ((double)bounds.Width)), (int)(Math.Ceiling ((double)bounds.Height)));

            // Reset the graphics state
			g.PageUnit = GraphicsUnit.Display;
			g.PageScale = 1;
		}
		
		/// <summary>
		/// raise the control resize method
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			if (fitted == false)
			{
			    // Both branches refresh the view, since FitWidth goes through the ZoomLevel
			    // setter; with no grid measured yet, FitWidth does nothing.
			    FitWidth();
			}
			else
			{
			    LayoutPages();
			
                TestScrollBars();
                CalculateCentreOffsets();
			    Invalidate();
			}
		}
		
		private void CalculateCentreOffsets()
		{
		    int availableWidth = Width;
		    int availableHeight = Height;
		    int totalWidth = (int)(totalPageWidth * (zoomLevel / 100));
		    int totalHeight = (int)(totalPageHeight * (zoomLevel / 100));

		    if (vScroll.Visible)
		        availableWidth -= vScroll.Width;
		    if (hScroll.Visible)
		        availableHeight -= hScroll.Height;

		    if (totalWidth < availableWidth)
		    {
	            // Integer division happens before the float is stored. Content 300×425 in a
	            // 352×336 control with a 16-pixel vertical bar gives (336 - 300) / 2 = 18 for X
	            // and 0 for Y.
	            centreOffsetX = (availableWidth - totalWidth) / 2;
            }
            else
                centreOffsetX = 0;
            
            if (totalHeight < availableHeight)
            {
                centreOffsetY = (availableHeight - totalHeight) / 2;
            }
            else
                centreOffsetY = 0;
		} 
		
		public void FitWidth()
		{
		    if (totalPageWidth == 0)
		        return;
		        
		    // The whole control width is used, including any scroll bar area. A 352-pixel control
		    // showing a 1200-unit grid gets a zoom of about 29.3.
		    ZoomLevel =  ((this.Width / (totalPageWidth)) * 100);

		}
		
		private void TestScrollBars()
		{
		    bool vScrollActive = false;
		    bool hScrollActive = false;

			int availableWidth = Width;
			int availableHeight = Height;

			int totalWidth = (int)(totalPageWidth * (zoomLevel / 100));
			int totalHeight = (int)(totalPageHeight * (zoomLevel / 100));

			
			if (totalHeight > availableHeight)
			{
				vScrollActive = true;
				availableWidth -= vScroll.Width;
			}
			// The width here is already reduced by a vertical bar, if one is needed.
			if (totalWidth > availableWidth)
			{
				hScrollActive = true;
				availableHeight -= hScroll.Height;
			}
			
			// A horizontal bar takes height away and can force a vertical bar. Content 360×330 in
			// 352×336 needs no vertical bar at first; the horizontal bar leaves 320 of height, and
			// 330 > 320 then needs one.
			if (hScrollActive && !vScrollActive)
			{
				if (totalHeight > availableHeight)
				{
					vScrollActive = true;
				}
			}

            int currentHScroll = hScroll.Value;
            int currentVScroll = vScroll.Value;
            int val;
			if (hScrollActive)
			{
			    hScroll.Visible = true;
				// Maximum is the overflow plus LargeChange, so panning, which clamps to Maximum -
				// LargeChange, stops exactly at the overflow. A 600-pixel grid in 336 pixels with
				// LargeChange 10 gives Maximum 274 and a pan limit of 264.
				val = totalWidth - availableWidth + hScroll.LargeChange;
			    hScroll.Maximum = val;
			    // Bars sit one pixel inside the border that OnPaint draws.
			    hScroll.Left = 1;
			    hScroll.Top = Height - 1 - hScroll.Height;
			}
			else
			{
			    hScroll.Visible = false;
			    // Resetting a hidden bar keeps a stale value from shifting the drawing.
			    hScroll.Value = 0;
		    }
		    
		    if (vScrollActive)
			{
			    vScroll.Visible = true;
				val = totalHeight - availableHeight + vScroll.LargeChange;
			    vScroll.Maximum = val;

			    vScroll.Top = 1;
			    vScroll.Left = Width - 1 - vScroll.Width;
			}
			else
			{
			    vScroll.Visible = false;
			    vScroll.Value = 0;
		    }
		    
		    if (vScrollActive && hScrollActive)
		    {
                // The filler panel covers the corner square where the two bars would otherwise
                // meet.
                pnlScrollFill.Left = Width  - 1 - pnlScrollFill.Width;
                pnlScrollFill.Top = Height  - 1 - pnlScrollFill.Height;

                pnlScrollFill.Visible = true;
                hScroll.Width = Width - pnlScrollFill.Width - 2;
                vScroll.Height = Height - pnlScrollFill.Height - 2;
            }
            else
            {
                pnlScrollFill.Visible = false;
                hScroll.Width = Width - 2;
                vScroll.Height = Height - 2;
            }

            // The SizeAll cursor shows that drag panning is possible, which MouseDown allows only
            // outside designing mode.
            if ((vScrollActive || hScrollActive) && designing == false)
                this.Cursor = Cursors.SizeAll;
            else
                this.Cursor = Cursors.Arrow;

		    // Repaints here only when a bar value changed during this method, such as a hidden bar
		    // reset to 0.
		    if (vScroll.Value != currentVScroll || hScroll.Value != currentHScroll)
				Invalidate();
			
		}
		
		
		/// <summary>
		/// Serves both bars; OnPaint reads their Value properties directly.
		/// </summary>
		private void hScroll_Scroll(object sender, ScrollEventArgs e)
		{
			Invalidate();
		}


		
		private void MultiPageView_MouseWheel(object sender, MouseEventArgs e)
		{
            // Exact match, so Ctrl combined with another modifier does not zoom.
            if (ModifierKeys == Keys.Control)
            {
                // One notch up (delta 120) multiplies the zoom by 1.5, and one notch down by 0.5,
                // taking 40 to 60 or 20. A delta of -240 gives 0, which the setter ignores.
                ZoomLevel *= ((e.Delta / 120F) + 2) / 2;
            }

		}

		private void MultiPageView_MouseUp(object sender, MouseEventArgs e)
		{
			panning = false;
			// Releases the capture taken in MouseDown.
			this.Capture = false;
		}

		private void MultiPageView_MouseMove(object sender, MouseEventArgs e)
		{
		    if (panning == true)
		    {
		        // Calculate the distance delta, offset the hscroll and vscroll objects
		        // accordingly and repaint if the scrollbar position changes...

		        int xMove = e.X - lastPanPosition.X;
		        // Scroll values move against the drag, so dragging 20 pixels right with hScroll at
		        // 50 sets it to 30.
		        int yMove = e.Y - lastPanPosition.Y;

		        int hScrollPos = hScroll.Value - xMove;
		        int vScrollPos = vScroll.Value - yMove;
		        
		        int hScrollPos2 = hScroll.Value;
		        int vScrollPos2 = vScroll.Value;
		        
		        // Hidden bars are left untouched, and visible ones are clamped to 0 through
		        // Maximum - LargeChange.
		        if (hScroll.Visible == true)
		        {
		            if (hScrollPos < 0)
		                hScrollPos = 0;
		            if (hScrollPos > hScroll.Maximum  - hScroll.LargeChange)
		                hScrollPos = hScroll.Maximum - hScroll.LargeChange;

		            hScroll.Value = hScrollPos;
		        }

		        if (vScroll.Visible == true)
		        {
		            if (vScrollPos < 0)
		                vScrollPos = 0;
		            if (vScrollPos > vScroll.Maximum - vScroll.LargeChange)
		                vScrollPos = vScroll.Maximum - vScroll.LargeChange;

		            vScroll.Value = vScrollPos;
		        }

		        // Updated on every move, so each delta is incremental rather than measured from
		        // the press point.
		        lastPanPosition = new Point (e.X, e.Y);

                if (hScrollPos2 != hScroll.Value || vScrollPos2 != vScroll.Value)
                {
                    this.Invalidate();
                }
            }
		}


        private void MultiPageView_MouseDown(object sender, MouseEventArgs e)
        {
            if (designing == false)
            {
                panning = true;
                // Capture keeps move and release events arriving when the pointer leaves the
                // control.
                this.Capture = true;
                lastPanPosition = new Point(e.X, e.Y);
            }
            else
            {
                ObjectBase obj = GetObjectAtPosition(new PointF(e.X, e.Y));
                if (obj != null)
                {
                    // Notify the designer that an object was clicked...
                    interfaceCommunication.OnObjectClicked(obj);
                }
            }
        }
        
        /// <summary>
        /// The point is in control pixels and is mapped through the same zoom, scroll and centring
        /// offsets used by OnPaint before testing the page's recorded layout rectangles; the first
        /// match in list order wins.
        /// </summary>
        private ObjectBase GetObjectAtPosition(PointF location)
        {
            if (reportDocument == null)
                return null;

            float scale = zoomLevel / 100;
            float hScrollOffset = -(vScroll.Value / scale) * 24F / 23.04F;
            float vScrollOffset = -(hScroll.Value / scale) * 24F / 23.04F;
            float dpiX, dpiY;
            // The screen DPI is read from a temporary Graphics that the using block disposes.
            using (Graphics g = CreateGraphics())
            {
                dpiX = g.DpiX;
                dpiY = g.DpiY;
            }
            // Converts pixels to hundredths of an inch at the current zoom, then subtracts the
            // same integer-truncated offsets OnPaint's translate used. At 96 DPI and zoom 50, x =
            // 192 becomes 400 before the offsets are taken off.
            PointF pageLocation = new PointF(
                location.X * 100F / (scale * dpiX) - ((int)vScrollOffset + (int)centreOffsetX),
                location.Y * 100F / (scale * dpiY) - ((int)hScrollOffset + (int)centreOffsetY));

            // Only the page at PageNumber is tested, which is the single page shown in designing
            // mode.
            ReportPage rp = reportDocument.GoToPage(this.PageNumber);
            foreach(ObjectBounds ob in rp.DrawingRectangles)
            {
                if (ob.LayoutRectangle.Contains (pageLocation))
                    return ob.ReportObject;
            }
            return null;
        }
    }

}
