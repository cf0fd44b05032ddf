/*
 * Fills a combo box with one organisation's periods when asked. InvolvementID and RemoveAllPeriod
 * are set first, then Setup queries and binds the periods. PeriodID then reads or sets the choice
 * by period id.
 */
namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
    #region Using directives

    using System;
    using System.Data;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Lists the periods (tblInvolvementPeriod) of one organisation, latest first, after a
    /// "Please Select" row and, unless RemoveAllPeriod is set, followed by "All Periods" (-1).
    /// </summary>
    public class PeriodDropDown : ComboBox
    {
        private bool removeAllPeriod = false;
        private string involvementID = "";

        /// <summary>
        /// The organisation whose periods Setup lists.
        /// </summary>
        public string InvolvementID
        {
            get { return involvementID; }
            set { involvementID = value; }
        }

        public void Setup()
        {
            // When the program is not connected, as in a designer, the list is left unbound.
            if (!OmegaBaseForm.Connected) return;

            // The members are set before DataSource so that the binding uses them.
            ValueMember = "involvement_period_id";
            DisplayMember = "period_name";

            // The id is put into the SQL as a parsed number, so InvolvementID must hold digits;
            // the empty default makes long.Parse throw.
            DataTable dt = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT involvement_period_id, period_name FROM tblInvolvementPeriod WHERE involvement_id = " + long.Parse(involvementID) + " ORDER BY period_end DESC");
            if (!removeAllPeriod)
            {
                // Added after the queried rows, so All Periods sits below the oldest period.
                DataRow r = dt.NewRow();
                r["period_name"] = "All Periods";
                r["involvement_period_id"] = "-1";
                dt.Rows.Add(r);
            }

            DataSource = Service.ReturnBlankRowDataTable(dt, "Please Select");
        }

        public bool RemoveAllPeriod
        {
            // Only read by Setup, so it must be set before Setup runs.
            set { removeAllPeriod = value; }
        }

        public string PeriodID
        {
            // Gives "-1" when All Periods is chosen and null when nothing is selected.
            get { return SelectedValue == null ? null : SelectedValue.ToString(); }
            set
            {
                // Null clears the selection rather than looking up a value.
                if (value == null) SelectedIndex = -1;
                else SelectedValue = value;
            }
        }
    }
}
