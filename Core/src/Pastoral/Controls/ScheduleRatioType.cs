/*
 * An enum of four schedule ratio kinds: Even, Percentage, Surname and District, valued 0 to 3.
 */
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.DataSelections;

using Renlabex.Omega.Pastoral.Controls;

namespace Renlabex.Omega.Pastoral.Controls
{
	public enum ScheduleRatioType
	{
		Even,
		Percentage,
		Surname,
		District
	}
}
