/*
 * An enum naming three kinds of membership information: Inactive, Birthday and
 * EnvelopeButNotGiftAider, with underlying values 0, 1 and 2.
 */
using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Omega.DataSelections;
using Renlabex.Reports.Generation;

using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects.List;

namespace Renlabex.Omega.Membership.Controls
{
	using static Renlabex.Omega.Core.Managers;
	public enum InformationType
	{
		Inactive,
		Birthday,
		EnvelopeButNotGiftAider
	}
}
