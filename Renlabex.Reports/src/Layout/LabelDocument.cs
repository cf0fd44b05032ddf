/*
 * Sets up a report document as one label page. The constructor replaces any existing pages with a
 * single page whose header and footer start at zero height. Setting PageSize or PageMargins then
 * recomputes the bands so the top and bottom margins become the header and footer, and the detail
 * band fills the space between them.
 */
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Layout
{
	/// <summary>
	/// Summary description for LabelDocument.
	/// </summary>
	public class LabelDocument : ReportDocument
	{
		private ReportPage page = null;

		public LabelDocument ()
		{
			this.ReportPages.Clear ();

			this.page = new ReportPage ();

			this.page.PageHeader.Height = 0;
			this.page.PageFooter.Height = 0;

			this.ReportPages.Add (this.page);


		}

		
		public Renlabex.Reports.Layout.Configuration.PageSize PageSize
		{
			get
			{
				return this.page.PageSize;
			}
			set
			{
				this.page.PageSize = value;
				this.SetupMargins ();
			}
		}
		
		public Renlabex.Reports.Layout.Configuration.PageMargins PageMargins
		{
			get
			{
				return this.page.PageMargins;
			}
			set
			{
				this.page.PageMargins = value;
				this.SetupMargins ();
			}
		}


		private void SetupMargins ()
		{
			this.page.PageHeader.Height = this.page.PageMargins.Top;
			this.page.PageFooter.Height = this.page.PageMargins.Bottom;
			// Example: a page height of 1100 with top margin 50 and bottom margin 60 gives a
			// footer Y of 1040 and a detail height of 990.
			this.page.PageFooter.Y = this.page.PageSize.Height - this.page.PageMargins.Bottom;
			this.page.Detail.Height = this.page.PageSize.Height - this.page.PageMargins.Top - this.page.PageMargins.Bottom;
			

		}



	}
}
