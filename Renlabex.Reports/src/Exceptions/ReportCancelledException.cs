/*
 * Declares two exception types that carry no message or data, one deriving from Exception and one
 * from ApplicationException.
 */
using System;

namespace Renlabex.Reports.Exceptions
{
	/// <summary>
	/// Summary description for ReportCancelledException.
	/// </summary>
	public class ReportCancelledException : Exception
	{
		public ReportCancelledException()
		{
		}
	}

	public class LabelSheetInvalidException : System.ApplicationException
	{
		public LabelSheetInvalidException()
		{
			
		}
	}
		

	
}
