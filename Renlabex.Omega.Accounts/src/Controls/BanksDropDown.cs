using System;
using System.Data;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for BanksDropDown.
	/// </summary>
	public class BanksDropDown : ComboBox
	{
		/// <summary>
		/// Creates a new bank accounts drop-down
		/// </summary>
		public BanksDropDown()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Overriden OnParentChanged method
		/// </summary>
		/// <param name="e"></param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged (e);
			Setup();
		}

		/// <summary>
		/// Sets up this user control
		/// </summary>
		private void Setup()
		{
			// Without a connection the list is left unbound and empty.
			if (!Renlabex.Omega.Core.Managers.Connected) return;

			this.ValueMember = "bank_id";
			this.DisplayMember = "account_name";

            DataTable table = Managers.DataManager.Query("SELECT bank_id, ledger_id, account_name FROM tblBank WHERE bank_hide = 0 ORDER BY bank_name");
			this.DataSource = table;

			//Select default bank account
			object retVal = Managers.DataManager.ReturnValue("SELECT bank_id FROM tblBank WHERE bank_default = 1");
			//It is acceptible for there to not be a default bank - particularly when no banks are present in the list.
			if (retVal != null) Toolkit.SelectItemInCombo(this, retVal.ToString());
		}

		/// <summary>
		/// Gets the ledgerId of the bank which was selected
		/// </summary>
		public string LedgerID
		{
			get
			{
				// SelectedIndex indexes the bound table directly, so this relies on the list
				// showing rows in table order; with nothing selected the index is -1.
				if (this.SelectedIndex < 0) return "";
				return (this.DataSource as DataTable).Rows[this.SelectedIndex]["ledger_id"].ToString();
			}
		}
	}
}
