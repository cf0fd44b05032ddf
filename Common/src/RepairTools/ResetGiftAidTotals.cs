/*
 * Repair tool that sets gift_aid_report_claim_value to zero on every row of tblGiftAidReport, and
 * shows a confirmation only when upgrade is false.
 */
using Renlabex.Omega.Controls;
using Renlabex.Controls;

namespace Renlabex.Omega.RepairTools
{
	using static Renlabex.Omega.Core.Managers;
    [RepairToolName("Repair Gift Aid Totals")]
    public class ResetGiftAidTotals : RepairTool
    {
        #region Methods (1)

        // Public Methods (1) 

        public override void Repair(bool upgrade)
        {
            DataManager.Execute("UPDATE tblGiftAidReport SET gift_aid_report_claim_value = 0");

            if (!upgrade)
            {
                Prompt.Alert("Gift Aid repaired successfully.", "Repair Gift Aid");
            }
        }

        #endregion Methods
    }
}
