using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for ITableAlteration.
	/// </summary>
	public interface ITableAlteration : IContainerControl
	{
		void Alter(DataTable Table);
		/// <summary>
		/// Write-only setting that controls how Alter changes the table.
		/// </summary>
		string Format{set;}
	}
}
