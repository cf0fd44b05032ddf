/*
 * Walks the page list by index. pos starts at -1, so Current is only valid after the first
 * successful MoveNext.
 */
using System.Collections;
using System.Collections.Generic;

namespace Renlabex.Reports.Layout.Objects {
    public class ReportPageEnumerator : IEnumerator<ReportPage> {

        List<ReportPage> pages;
        int pos = -1;

        public ReportPageEnumerator(List<ReportPage> pages) {
            this.pages = pages;
        }

        #region IEnumerator<ReportPage> Members

        public void Reset() {
            pos = -1;
        }

        public ReportPage Current {
            get { return pages[pos]; }
        }

        public bool MoveNext() {
            // With an empty list, Count - 1 is -1, which equals the starting pos, so MoveNext
            // returns false at once.
            if (pos == pages.Count - 1)
                return false;
            pos++;
            return true;
        }

        public void Dispose() {
            // Nothing to do...
        }

        #endregion

        object System.Collections.IEnumerator.Current {
            get { return pages[pos]; }
        }
    }
}
