/*
 * Sets the "from" and "to" calendar boxes found in the panel passed as Param[0] to the current
 * date and time, and returns null.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Controls;


namespace Renlabex.Omega
{
	public class SetDailyIncomeDefaults : Renlabex.Omega.Core.Interfaces.IMethod
	{
		public object Invoke(object[] Param)
		{
			
			Panel parentPanel = Param[0] as Panel;
			// Both controls must exist and be calendar text boxes; otherwise the as-cast yields
			// null and setting Date throws.
			Renlabex.Controls.RenlabexCalendarTextBox from = (Renlabex.Omega.Controls.Service.ReturnControl(parentPanel.Controls, "from", true) as Renlabex.Controls.RenlabexCalendarTextBox);
			Renlabex.Controls.RenlabexCalendarTextBox to = (Renlabex.Omega.Controls.Service.ReturnControl(parentPanel.Controls, "to", true) as Renlabex.Controls.RenlabexCalendarTextBox);
			from.Date = DateTime.Now;
			to.Date = DateTime.Now;

			return null;
		}
	}
}
