namespace Renlabex.Reports.Exceptions
{
	using System;

	/// <summary>
	/// Exception indicating that report loading error has occurred
	/// </summary>
	public class ReportLoadException : System.ApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ReportLoadException()
		{
		}
	}
}
