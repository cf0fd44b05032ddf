/*
 * Declares a report line class that holds no data and only has an empty constructor.
 */
using Renlabex.Controls;
using Renlabex.Omega.Core;


namespace Renlabex.Omega.Accounts.Reports
{
	public class SofaReportLine
	{
		public SofaReportLine()
		{
		}
	}
}
