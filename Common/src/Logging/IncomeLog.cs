/*
 * Defines the income log type, pairing six codes with descriptions in its attribute; it does no
 * extra processing and turns log data into a batch reference.
 */
using Renlabex.Omega.Controls.Core.Logging;

namespace Renlabex.Omega.Logging
{
    [Log("2001", "Weekly income recorded", "2002", "Sundry income recorded", "2003", "Standing orders reconciled", "2004", "Weekly income batch cancelled", "2005", "Sundry income batch cancelled", "2006", "Postal income recorded")]
    public class IncomeLog : LogBase
    {
        #region Initialisation

        public IncomeLog(string code, string name)
            : base(code, name)
        {
        }

        #endregion

        #region Public methods

        public override void Process(string data)
        {
            // No further processing
        }

        #endregion

        #region Protected methods

        protected override string InterpretLogData(string data)
        {
            // Data "42" gives "Batch # 42"; null or empty data gives null instead of a bare
            // prefix.
            if (!string.IsNullOrEmpty(data))
            {
                // We only log the reference for an income log
                return "Batch # " + data;
            }

            return null;
        }

        #endregion
    }
}
