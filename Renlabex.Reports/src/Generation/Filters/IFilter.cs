using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Reports.Generation.Filters
{
	/// <summary>
	/// One entry of a filter list: a single filter or a group of filters.
	/// </summary>
	public interface IFilter : IReportGui
	{
		Control FilterControl { get; }
		void AfterDeserialize();
		void SetupProgresses(DataSet reportData);
		/// <summary>Returns the rows of reportData that the filter takes out.</summary>
		ArrayList Filter(DataTable reportData);
	}

	/// <summary>
	/// The input control of a field's filter.
	/// </summary>
	public interface IFilterControl
	{
		FilterItemSettings FilterItemSettings { get; set; }
		ArrayList Filter(DataTable reportData, Field field);
		Dictionary<string, string> ControlSettings { get; set; }
	}
}
