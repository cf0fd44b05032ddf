using System.Collections.Generic;

namespace Renlabex.Reports.Layout.Objects.List
{
    /// <summary>
    /// Represents one column which can be watched against another column so
    /// that it doesn't print the same value over and over.
    /// </summary>
    public class SuppressIfNoChange
    {
        #region Constructor
        /// <summary>
        /// Constructs a new SuppressIfNoChange object.
        /// </summary>
        /// <param name="supressColumn"></param>
        /// <param name="watchColumn"></param>
        public SuppressIfNoChange(string supressColumn, string watchColumn)
        {
            this.supressColumn = supressColumn;
            this.watchColumn = watchColumn;
        }
        #endregion

        #region Properties
        private string supressColumn = "";
        /// <summary>
        /// The column that can be suppressed.
        /// </summary>
        public string SupressColumn
        {
            get { return supressColumn; }
            set { supressColumn = value; }
        }
        private string watchColumn = "";
        /// <summary>
        /// The column to compare for changes.
        /// </summary>
        public string WatchColumn
        {
            get { return watchColumn; }
            set { watchColumn = value; }
        }
        #endregion

        /// <summary>
        /// Starts as null, so the first value seen is never suppressed unless it is also null.
        /// </summary>
        private string lastValue;
        /// <summary>
        /// The value used for comparison last time around.
        /// </summary>
        public string LastValue
        {
            get { return lastValue; }
            set { lastValue = value; }
        }

        #region Reset
        /// <summary>
        /// Reset this particular object.
        /// </summary>
        public void Reset()
        {
            // Reset sets an empty string rather than null, so after a reset a first value that is
            // empty is suppressed.
            lastValue = "";
        }
        #endregion

        #region internal ShouldSupress
        /// <summary>
        /// Returns true when the value matches the previous call, using an ordinal, case-sensitive
        /// comparison. It always stores the new value, so call it exactly once per record and in
        /// record order.
        /// </summary>
        internal bool ShouldSuppress(string newValue)
        {
            bool ret = true;
            if (lastValue != newValue)
                ret = false;
            lastValue = newValue;
            return ret;
        }
        #endregion
    }
}
