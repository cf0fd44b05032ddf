using System;
using System.Collections.Generic;

using Renlabex.Controls;

using Renlabex.Reports;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Layout;

namespace Renlabex.Reports.Output.Csv
{
    /// <summary>
    /// Settings for exporting to a CSV file.
    /// </summary>
    [global::System.Serializable]
    public class CsvOutputSettings
    {
        #region Export fields
        /// <summary>
        /// There is no setter, so callers edit this list in place. It is serialized with the rest
        /// of the settings.
        /// </summary>
        private System.Collections.Generic.List<string> fieldNames = new System.Collections.Generic.List<string>();
        /// <summary>
        /// The fields to export.
        /// </summary>
        public List<string> FieldNames
        {
            get { return fieldNames; }
        }
        #endregion

        #region Export instead of open
        /// <summary>
        /// Defaults to false for new settings.
        /// </summary>
        private bool exportInsteadOfOpen = false;
        /// <summary>
        /// Should the CSV export just export the file, or should it open it up
        /// when it's done?
        /// </summary>
        public bool ExportInsteadOfOpen
        {
            get { return exportInsteadOfOpen; }
            set { exportInsteadOfOpen = value; }
        }
        #endregion

        #region Always redisplay dialog
        /// <summary>
        /// Defaults to false, so a new settings object does not ask for the dialog on every output.
        /// </summary>
        private bool alwaysRedisplayDialog = false;
        /// <summary>
        /// Should the output item settings be displayed every time the
        /// report is output?
        /// </summary>
        public bool AlwaysRedisplayDialog
        {
            get { return alwaysRedisplayDialog; }
            set { alwaysRedisplayDialog = value; }
        }
        #endregion
    }
}
