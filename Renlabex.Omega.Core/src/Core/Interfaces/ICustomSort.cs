using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for ICustomSort.
	/// </summary>
	public interface ICustomSort : IContainerControl
	{
		/// <summary>
		/// Sorts the given table in place and returns a success flag.
		/// </summary>
		bool Sort(DataTable Table);
	}
}
