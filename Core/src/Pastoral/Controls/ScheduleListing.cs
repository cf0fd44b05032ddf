using Renlabex.Omega.Membership.Controls;

using Renlabex.Omega.Core;

namespace Renlabex.Omega.Pastoral.Controls
{
	using static Renlabex.Omega.Core.Managers;
}
