/*
 * Draws text reading "Page N of M". The text is set from the printed page's number and the
 * document's page count just before the inherited Text drawing runs.
 */
using System.Drawing;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.Formatting;

namespace Renlabex.Reports.Layout.Primitives
{
	/// <summary>
	/// Summary description for PageNumber.
	/// </summary>
	public class PageNumber : Text
	{
		public override void Draw(Graphics g, ReportPrintedPage printedPage, Objects.ReportPage page)
		{
			TextToPrint = string.Format("Page {0} of {1}", printedPage.PageNumber, page.Document.PageCount);
			base.Draw (g, printedPage, page);
		}
	}
}
