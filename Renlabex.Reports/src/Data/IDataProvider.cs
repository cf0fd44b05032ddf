using System;
using System.Data;

namespace Renlabex.Reports.Data
{
	/// <summary>
	/// Serves report objects the rows of a table and the row being printed.
	/// </summary>
	public interface IDataProvider
	{
		DataView GetDataView(string table);
		DataRow GetCurrentRow(string table);
		event EventHandler DataFiltered;
	}
}
