/*
 * Fills a combo box with currency codes and names from the database each time its parent changes,
 * then preselects the stored default currency when that setting is not empty.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;

#endregion

namespace Renlabex.Omega.Accounts.Controls
{
	public class CurrencyDropDown : ComboBox
	{
		#region GENERAL

		public CurrencyDropDown() : base()
		{
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged (e);

			// This runs again on every parent change, so re-parenting reloads the list and
			// reapplies the default.
			this.Setup();
		}
		#endregion

		#region CONTROL_LOADER

		private void Setup()
		{
			if(Managers.Connected == false)
				return;

			this.ValueMember = "currency_code";
			this.DisplayMember = "currency_name";

			// Setup Data
			DataTable dtSettings = Managers.DataManager.Query("SELECT currency_code, currency_name FROM tblCurrency ORDER BY currency_code");
			this.DataSource = dtSettings;

			string defaultCurrency = SettingManager.ReturnDbSetting("DefaultCurrency", "");
			if (defaultCurrency != "")
			{
				Core.Managers.ControlManager.SelectItemInCombo(
					this, defaultCurrency);
			}
		}
		#endregion
	}
}
