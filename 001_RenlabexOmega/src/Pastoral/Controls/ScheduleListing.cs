using Renlabex.Omega.Membership.Controls;

using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Managers;

namespace Renlabex.Omega.Pastoral.Controls
{
}
