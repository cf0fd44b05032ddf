/*
 * Filter control contract exposing its FilterQueries, a SqlBooleanType, an invert flag and string
 * settings; FilterRecords takes the DataTable by ref, so it may hand the caller a different table.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for ICustomFilter.
	/// </summary>
	public interface ICustomFilter : IContainerControl
	{
		SqlBooleanType BooleanType{get; set;}
		string FilterSettings{get; set;}
		ArrayList FilterQueries{get;}
        bool InvertFilter{get; set;}
        void FilterRecords(ref DataTable RecordData);
	}
}
