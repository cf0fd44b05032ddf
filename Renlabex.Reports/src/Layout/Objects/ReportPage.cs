/*
 * Models one report page: its paper size, orientation and margins, a page header, detail and page
 * footer section, and the DataSet it serves through GetDataView and GetCurrentRow. The constructor
 * builds default sections, then creates a ReportPrinter and listens for its new pages so that it
 * can print the footer and header around each page break. Paginate runs the detail section through
 * the printer once to learn the page count, and PageCount throws until that has happened. Draw
 * renders the page chosen by GoToPage in hundredths of an inch, scaled to the target bounds, then
 * restores the Graphics' units, transform and clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Data;

using Renlabex.Reports.Data;
using Renlabex.Reports.Layout.Drawing;
using Renlabex.Reports.Layout.Configuration;

namespace Renlabex.Reports.Layout.Objects
{
	public class ReportPage : IDataProvider
	{
		#region Private Vars

		private ReportDocument document;
		private Size reportSize = Size.Empty;
		private PageSize pageSize;
		private PageMargins pageMargins;
		private AspectRatio aspectRatio = AspectRatio.Portrait;
		private float scaleFactor = 1;
		/// <summary>
		/// Scale factor the sections were last scaled to; -1 makes the first Draw see a change, so
		/// the sections are scaled then.
		/// </summary>
		private float oldScaleFactor = -1;
		private SectionObject pageHeader;
		private SectionObject pageFooter;
		private SectionObject detail;
		/// <summary>
		/// Page the detail section starts drawing from, set by GoToPage and passed on at each Draw.
		/// </summary>
		private int pageNumber = 0;
		private int pageCount = 0;
		private bool paginated = false;
    private System.Drawing.RectangleF drawingBounds;
    private System.Drawing.Graphics drawingGraphics;
    
    System.Data.DataSet reportData;
		private ReportPrinter reportPrinter;
		private Dictionary<string, string> parameterValues = new Dictionary<string, string>();
		
		private ArrayList drawingRectangles = new ArrayList();
		private Hashtable textObjects = new Hashtable();

		#endregion
		#region Events

		public event EventHandler ReportDataChanged;
		public event EventHandler DataFiltered;

		#endregion

		#region Constructor

		/// <summary>
		/// Clear runs before the printer is made, so the sections its NewPageCreated handler prints
		/// already exist.
		/// </summary>
		public ReportPage()
		{
			Clear();
			this.reportPrinter = new ReportPrinter(this);
			this.reportPrinter.NewPageCreated += new NewPageCreatedHandler(reportPrinter_NewPageCreated);
		}

		#endregion
		#region Event Handlers

		/// <summary>
		/// The footer is skipped for a page starting at 0 and otherwise placed to end just above
		/// the new page: StartY 2200 with a footer 120 high puts it at 2080. The header then goes
		/// at the new page's StartY. TestForSpace is off while both print and is switched on again
		/// afterwards.
		/// </summary>
		void reportPrinter_NewPageCreated(ReportPrintedPage printedPage)
		{
			this.reportPrinter.TestForSpace = false;
			if (printedPage.StartY > 0)
			{
				this.pageFooter.Y = printedPage.StartY - this.pageFooter.Height;
				this.pageFooter.Print(false);
			}

			this.pageHeader.Y = printedPage.StartY;
			this.pageHeader.Print(false);

			this.reportPrinter.TestForSpace = true;
		}
		#endregion

		#region Properties

		/// <summary>
		/// The four margin strips, in unscaled page units with the origin at the page's top-left
		/// corner; Draw scales them into the target bounds before painting them white.
		/// </summary>
		private RectangleF LeftMargin
		{
			get { return new RectangleF(0, 0, this.pageMargins.Left, this.DrawingHeight); }
		}

		private RectangleF TopMargin
		{
			get { return new RectangleF(0, 0, this.DrawingWidth, this.pageMargins.Top); }
		}

		private RectangleF RightMargin
		{
			get { return new RectangleF(this.DrawingWidth - this.pageMargins.Right, 0, this.pageMargins.Right, this.DrawingHeight); }
		}

		private RectangleF BottomMargin
		{
			get { return new RectangleF(0, this.DrawingHeight - this.pageMargins.Bottom, this.DrawingWidth, this.pageMargins.Bottom); }
		}

    public Dictionary<string, string> ParameterValues
    {
      get { return this.parameterValues; }
    }
		public ReportPrinter ReportPrinter
		{
			get { return this.reportPrinter; }
			set { this.reportPrinter = value; }
		}

    public Graphics DrawingGraphics
    {
			get { return this.drawingGraphics; }
    }

		public RectangleF DrawingBounds
		{
			get { return this.drawingBounds; }
		}

		public AspectRatio AspectRatio
		{
			get { return this.aspectRatio; }
			set { this.aspectRatio = value; }
		}

		public PageSize PageSize
		{
			get { return this.pageSize; }
			set { this.pageSize = value; }
		}

    /// <summary>
    /// Returns the height of a page in the current PageSize and AspectRatio
    /// </summary>
    public float PageHeight
    {
      get
      {
        // Landscape swaps the paper's sides: an 800 by 1100 PageSize gives a page height of 800.
        if (this.AspectRatio == AspectRatio.Landscape)
          return this.PageSize.Width;
        else
          return this.PageSize.Height;
      }
    }

    /// <summary>
    /// Returns the width of a page in the current PageSize and AspectRatio (that is, 
    /// will return width as Landscape if necessary etc)
    /// </summary>
    public float PageWidth
    {
      get
      {
        if (this.AspectRatio == AspectRatio.Landscape)
          return this.PageSize.Height;
        else
          return this.PageSize.Width;
      }
    }

		public PageMargins PageMargins
		{
			get { return this.pageMargins; }
			set { this.pageMargins = value; }
		}

    /// <summary>
    /// Returns the bottom of the page above the bottom margin.
    /// </summary>
    public float PageBottom
    {
      get
      {
        // A drawing height of 1100 with a bottom margin of 50 gives 1050.
        return this.DrawingHeight - this.pageMargins.Bottom;
      }
    }

		public int PageCount
		{
			get 
			{
				if (!this.paginated)
					throw new PageNotPaginatedException();
				return this.pageCount; 
			}
		}

    public SectionObject PageFooter
    {
      get { return pageFooter; }
    }

    public SectionObject PageHeader
    {
      get { return pageHeader; }
    }

    public SectionObject Detail
    {
      get { return detail; }
    }
    
    
    public float ScaleFactor
    {
      get { return scaleFactor; }
    }

		public DataSet ReportData
		{
			get { return reportData; }
			set 
			{ 
				// Both events fire after the new DataSet is stored, ReportDataChanged first, each
				// only when it has subscribers.
				reportData = value;
				if (ReportDataChanged != null)
				{
					ReportDataChanged(this, new EventArgs());
				}
				if (DataFiltered != null)
				{
					DataFiltered(this, new EventArgs());
				}
			}
		}

		internal Hashtable TextObjects
		{
			get { return this.textObjects; }
		}

		internal ArrayList DrawingRectangles
		{
			get { return this.drawingRectangles; }
		}

    public float DrawingWidth
    {
      get
      {
				if (aspectRatio == AspectRatio.Landscape)
					return this.pageSize.Height;
				else
					return this.pageSize.Width;
      }
    }

    public float DrawingHeight
    {
      get
      {
				if (aspectRatio == AspectRatio.Landscape)
					return this.pageSize.Width;
				else
					return this.pageSize.Height;
      }
    }

		internal ReportDocument Document
		{
			get { return document; }
			set { document = value; }
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// The detail starts at y 120, right under the 120-high header.
		/// </summary>
		private void Clear()
		{
			this.pageHeader = new SectionObject(this, SectionType.PageHeader);
			this.pageHeader.Height = 120;
			this.pageFooter = new SectionObject(this, SectionType.PageFooter);
			this.pageFooter.Height = 120;
			this.detail = new SectionObject(this, SectionType.General);
			this.pageSize = PageSize.A4;
			this.pageMargins = PageMargins.DefaultMargins;
			this.pageHeader.Height = 120;
			this.detail.Y = 120;
		}
		#endregion

		/// <summary>
		/// Returns the height of the detail section, based on PageSize, PageHeader.Size and PageFooter.Size.
		/// </summary>
		public float DetailHeight
		{
			// Uses the height of the paper in the current orientation.
			get { return this.DrawingHeight - this.pageFooter.Height - this.pageHeader.Height; }
		}


		/// <summary>
		/// Sets the current page number, so that the objects can be drawn from that page forward.
		/// </summary>
		public void GoToPage(int pageNumber)
		{
			// Only stored here; it takes effect at the next Draw, which hands it to the detail
			// section.
			this.pageNumber = pageNumber;
		}

		/// <summary>
		/// Measures the report, dividing it into pages.
		/// </summary>
		public void Paginate()
		{
			// Later calls return at once, so changes made after the first call leave pageCount as
			// it was.
			if (this.paginated) return;

			detail.Print(false);

			this.pageCount = this.ReportPrinter.PageCount;
			this.paginated = true;
		}

		/// <summary>
		/// Draws the report to the given graphics object.
		/// </summary>
		public void Draw(Graphics g, RectangleF bounds)
		{
      // An ExternalException, as GDI+ throws for drawing failures, ends the call without reaching
      // the caller.
      try
      {
        Draw(g, bounds, false);
      }
      catch (ExternalException)
      {
      }
		}

		private void Draw(Graphics g, RectangleF bounds, bool measureOnly)
		{
      // Saved so the caller's Graphics is handed back as it came; meanwhile one unit is 0.01 inch.
      GraphicsUnit oldUnit = g.PageUnit;
      float oldUnitRatio = g.PageScale;
      System.Drawing.Drawing2D.Matrix oldTransform = g.Transform;
      g.PageUnit = GraphicsUnit.Inch;
      g.PageScale = 0.01f;
			this.drawingGraphics = g;

			// When only measuring, the bounds are the whole page at its own size, so the scale
			// factor below comes from the page's width set against itself.
			if (measureOnly)
			{
				bounds = new RectangleF(0, 0, this.DrawingWidth, this.DrawingHeight);
			}

			this.drawingRectangles.Clear();

			this.scaleFactor = ToolKit.CalculateScaleRatio(bounds.Width, this.DrawingWidth);
			g.ScaleTransform(this.scaleFactor, this.scaleFactor);

      // The clip is read after the scale transform, so it is set back further down while that same
      // transform is still in place.
      RectangleF clipRect = g.ClipBounds;
      g.SetClip(bounds);
			g.FillRectangle(new SolidBrush(Color.White), bounds);
			this.drawingBounds = bounds;

			// Sections rescale only when the factor differs from the last Draw; redrawing at one
			// size skips the three Scale calls.
			if (this.oldScaleFactor != this.scaleFactor)
			{
				this.pageHeader.Scale();
				this.detail.Scale();
				this.pageFooter.Scale();
				this.oldScaleFactor = this.scaleFactor;
			}

			// Measuring draws only the detail; header, footer and margins are painted only for
			// real output.
			if (!measureOnly) this.pageHeader.Draw(g);
			this.detail.GoToPage(this.pageNumber);
			this.detail.Draw(g, measureOnly);
			if (!measureOnly) this.pageFooter.Draw(g);
			if (!measureOnly)
			{
				// Outside design mode, or for a page in no document, the margins are painted white
				// after the sections, hiding anything that ran into them.
				if (this.document == null || !this.document.Designing)
				{
					SolidBrush b = new SolidBrush(Color.White);
					g.FillRectangle(b, ToolKit.ScaleRectangle(LeftMargin, this.scaleFactor, bounds));
					g.FillRectangle(b, ToolKit.ScaleRectangle(TopMargin, this.scaleFactor, bounds));
					g.FillRectangle(b, ToolKit.ScaleRectangle(RightMargin, this.scaleFactor, bounds));
					g.FillRectangle(b, ToolKit.ScaleRectangle(BottomMargin, this.scaleFactor, bounds));
				}
				else
				{
				}
			}
			g.SetClip(clipRect);
      g.PageUnit = oldUnit;
      g.PageScale = oldUnitRatio;
      g.Transform = oldTransform;
		}
		#region IDataProvider Members

    /// <summary>
    /// A sort or filter set on the DefaultView is seen by every caller; a null ReportData or an
    /// unknown table name makes this throw.
    /// </summary>
    public DataView GetDataView(string tableName)
    {
      return this.reportData.Tables[tableName].DefaultView;
    }

		/// <summary>
		/// For an empty view, NewRow gives a row with the table's columns that is not added to the
		/// table.
		/// </summary>
		public DataRow GetCurrentRow(string tableName)
		{
			DataView view = this.GetDataView(tableName);
			if (view.Count > 0)
				return view[0].Row;
      else
        return view.Table.NewRow();
		}

		#endregion
	}

	public class PageNotPaginatedException:Exception
	{
		public PageNotPaginatedException()
		{
		}
	}
}
