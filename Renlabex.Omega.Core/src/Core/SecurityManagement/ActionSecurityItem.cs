/*
 * Security item whose GetItems override returns a newly created, empty ArrayList on every call, so
 * it contributes no items.
 */
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Renlabex.Omega.Core.SecurityManagement
{
	using static Renlabex.Omega.Core.Managers;
	public class ActionSecurityItem : SecurityItem
	{
		public ActionSecurityItem()
		{
		}

		public override System.Collections.ArrayList GetItems()
		{
			ArrayList pairItemList = new ArrayList();

			return pairItemList;
		}

	}
}
