/*
 * A combo box that lists every chart, as id and title sorted by title, each time it gets a parent
 * while the application is connected. ChartID then reads the id of the selected row from the bound
 * table.
 */
using System;
using System.Windows.Forms;
using static Renlabex.Omega.Core.Managers;

namespace Renlabex.Omega.Accounts.Controls
{
    public class ChartsDropDown : ComboBox
    {        
        public ChartsDropDown()
        {
            
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Setup runs on every parent change, so moving the control to another container
            // queries the list again.
            Setup();
        }

        private void Setup()
        {
            // Don't load the list unless we are connected
            if (!Connected) return;

            this.ValueMember = "chart_id";
            this.DisplayMember = "chart_title";

            // load all of the charts into the drop down
            DataSource = Renlabex.Omega.Core.Managers.DataManager.Query( "SELECT chart_id, chart_title FROM tblChartAccounts " + 
                                            "ORDER BY chart_title");
        }

        public string ChartID
        {
            get
            {
                // Needs a selection and a DataTable data source; the row is found by
                // SelectedIndex, not by SelectedValue.
                return (DataSource as System.Data.DataTable).Rows[SelectedIndex]["chart_id"].ToString();
            }
        }
    }
}
