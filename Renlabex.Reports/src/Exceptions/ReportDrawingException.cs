using System;

namespace Renlabex.Reports.Exceptions
{
    /// <summary>
    /// Generic exception reflecting that the report engine has encountered some problem while drawing.
    /// </summary>
    public class ReportDrawingException : System.ApplicationException
    {
        /// <summary>
        /// Initialises a new ReportDrawingException
        /// </summary>
        public ReportDrawingException()
        {
        }
    }
}
