/*
 * Holds the selected ratio type and a dictionary of ScheduleRatio keyed by string. Callers add and
 * remove entries through the exposed dictionary itself.
 */
using System.Collections.Generic;

namespace Renlabex.Omega.Pastoral.Controls
{
	public class ScheduleRatioSettings
	{
		private Dictionary<string, ScheduleRatio> staffSettings = new Dictionary<string, ScheduleRatio>();
		private ScheduleRatioType selectedRatioType;

		public ScheduleRatioType SelectedRatioType
		{
			get { return selectedRatioType; }
			set { selectedRatioType = value; }
		}

		public Dictionary<string, ScheduleRatio> StaffSettings
		{
			get { return staffSettings; }
		}
	}
}
