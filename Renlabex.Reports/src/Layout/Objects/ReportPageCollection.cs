/*
 * Ordered list of report pages tied to one ReportDocument: pages stored through Add or the indexer
 * setter get that document assigned first, and enumeration runs a ReportPageEnumerator over the
 * internal list.
 */
using System.Collections.Generic;

namespace Renlabex.Reports.Layout.Objects
{
    public class ReportPageCollection : IEnumerable<ReportPage>
    {
        private List<ReportPage> pages;
        private ReportDocument document;

        public ReportPageCollection(ReportDocument document)
        {
            this.document = document;
            pages = new List<ReportPage>();
        }

        public int Count
        {
            get { return pages.Count; }
        }

        /// <summary>
        /// Links the page to the owning document, as the indexer setter does.
        /// </summary>
        public void Add(ReportPage page)
        {
            page.Document = this.document;
            pages.Add(page);
        }

        public void Clear()
        {
            // Clear does not reset the Document of the removed pages.
            pages.Clear();
        }

        public ReportPage this[int x]
        {
            // An index outside 0 to Count - 1 throws, as List indexing does; a null value in the
            // setter throws before anything is stored.
            get { return pages[x]; }
            set { value.Document = this.document; pages[x] = value; }
        }
        public IEnumerator<ReportPage> GetEnumerator()
        {
            return new ReportPageEnumerator(pages);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new ReportPageEnumerator(pages);
        }
    }
}
