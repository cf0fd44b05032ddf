using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Controls
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Drop-down list of the funds that are not hidden (tblFund), valued by fund_id.
    /// </summary>
    public class FundComboList : Renlabex.Controls.ComboList
    {
        public FundComboList()
        {
            LoadFunds();
        }

        public void LoadFunds()
        {
            if (!Connected) return;
            string current = FundID;
            DataTable funds = Managers.DataManager.Query("SELECT fund_id, fund_name FROM tblFund WHERE fund_hide = 0 ORDER BY fund_name");
            // The rows are the items themselves, so a fund can be chosen before the list is shown.
            DisplayMember = "fund_name";
            ValueMember = "fund_id";
            Items.Clear();
            foreach (DataRowView fund in funds.DefaultView) Items.Add(fund);
            FundID = current;
        }

        /// <summary>
        /// The chosen fund's id, "" when none is chosen; setting an unknown id clears the choice.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string FundID
        {
            get { return SelectedValue ?? ""; }
            set { SelectedValue = value; }
        }
    }
}
