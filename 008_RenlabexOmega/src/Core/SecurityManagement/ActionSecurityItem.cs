using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using Renlabex.Omega.Core.Managers;

namespace Renlabex.Omega.Core.SecurityManagement
{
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
