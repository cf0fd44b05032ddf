using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Managers;
using Renlabex.Omega.DataSelections;
using Renlabex.Reports.Generation;

using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects.Text;
using Renlabex.Reports.Layout.Objects.List;

namespace Renlabex.Omega.Membership.Controls
{
	/// <summary>
	/// Kind of visitor information listing, including envelope users who have not made a gift aid
	/// declaration.
	/// </summary>
	public enum InformationType
	{
		Inactive,
		Birthday,
		EnvelopeButNotGiftAider
	}
}
