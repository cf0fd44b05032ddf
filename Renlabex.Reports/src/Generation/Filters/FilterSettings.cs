using System;

namespace Renlabex.Reports.Generation.Filters {
    /// <summary>
    /// Stores the filters that have been selected.
    /// </summary>
    [Serializable()]
    public class FilterSettings {

        /// <summary>
        /// Create a new filter settings object.
        /// </summary>
        public FilterSettings() {
        }
    }
}
