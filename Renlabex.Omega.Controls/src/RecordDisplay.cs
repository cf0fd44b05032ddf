using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// A label a RecordSearchBox can be given (its RecordDisplay) to show the chosen record in;
	/// the screens that have search boxes give none.
	/// </summary>
	public class RecordDisplay : Label
	{
	}
}
