using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Controls
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Drop-down list of the funds that are not hidden (tblFund), valued by fund_id; reloaded on the
    /// "funds" refresh linkage.
    /// </summary>
    public class FundComboList : Renlabex.Controls.ComboList
    {
        public FundComboList()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            LoadFunds();
            if (Connected) ModuleManager.RegisterRefreshLinkage("funds", new SimpleEventHandler(LoadFunds));
        }

        public void LoadFunds()
        {
            if (!Connected) return;
            string current = FundID;
            DataTable funds = Managers.DataManager.Query("SELECT fund_id, fund_name FROM tblFund WHERE fund_hide = 0 ORDER BY fund_name");
            ((ComboBox)this).DataSource = null;
            DisplayMember = "fund_name";
            ValueMember = "fund_id";
            ((ComboBox)this).DataSource = funds;
            FundID = current;
        }

        /// <summary>
        /// The chosen fund's id, "" when none is chosen; setting an unknown id clears the choice.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string FundID
        {
            get
            {
                object value = ((ComboBox)this).SelectedValue;
                return value == null ? "" : value.ToString();
            }
            set
            {
                int index = -1;
                DataTable funds = ((ComboBox)this).DataSource as DataTable;
                if (funds != null)
                    for (int i = 0; i < funds.Rows.Count; i++)
                        if (funds.Rows[i]["fund_id"].ToString() == value) index = i;
                SelectedIndex = index;
            }
        }
    }
}
