/*
 * Builds a scrolling list of the assets whose asset_value is above zero, one AssetDepreciationItem
 * each, and posts their depreciation when Run is clicked. UpdateTotals sums each item's fund
 * amounts into its TotalDepreciation and reports whether any item's Remaining has gone below zero.
 * The constructor calls it once after filling the list, and cmdRun_Click calls it again before
 * posting. After posting, the form refreshes "ledgers" and closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Assets
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// The depreciation run: one AssetDepreciationItem per asset that still has a value, each split
    /// over the asset's funds; Run posts the amounts on the chosen date.
    /// </summary>
    public class AssetDepreciation : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private Panel pnlAssets = new Panel();
        private DateTimePicker depreciationDate = new DateTimePicker();

        public AssetDepreciation()
        {
            screenPanel1.ScreenName = "Asset Depreciation";
            ClientSize = new System.Drawing.Size(720, 460);
            int y = 40;
            depreciationDate.Format = DateTimePickerFormat.Short;
            DialogLayout.Row(screenPanel1, "Depreciation Date", depreciationDate, ref y);
            // The panel runs from just below the date row to the bottom of screenPanel1 with 5 px
            // margins, and its anchors let it grow with the form.
            pnlAssets.SetBounds(5, y, screenPanel1.Width - 10, screenPanel1.Height - y - 5);
            pnlAssets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlAssets.AutoScroll = true;
            screenPanel1.Controls.Add(pnlAssets);
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            // DialogResult.None keeps the form open when the check in cmdRun_Click fails; that
            // handler sets OK itself once everything is posted.
            DialogLayout.Button(pnlButtonBar, "Run", DialogResult.None, cmdRun_Click);

            // Without a connection, the form keeps its date and buttons but the list stays empty.
            if (!Connected) return;
            int top = 0;
            foreach (DataRow row in DataManager.Query("SELECT asset_id FROM tblAsset WHERE asset_value > 0 ORDER BY asset_description").Rows)
            {
                AssetDepreciationItem item = new AssetDepreciationItem(row[0].ToString(), this);
                // Items are stacked by the running top, so items 60 px high land at 0, 60, 120,
                // and so on. Each is 20 px narrower than the panel.
                item.SetBounds(0, top, pnlAssets.Width - 20, item.Height);
                item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                pnlAssets.Controls.Add(item);
                top += item.Height;
            }
            UpdateTotals();
        }

        /// <summary>
        /// Totals each asset's fund amounts; false when any asset would be left with a negative
        /// value.
        /// </summary>
        public bool UpdateTotals()
        {
            bool valid = true;
            // Each control in pnlAssets is cast to AssetDepreciationItem, which holds only because
            // the constructor adds nothing else to this panel.
            foreach (AssetDepreciationItem item in pnlAssets.Controls)
            {
                double total = 0;
                foreach (AssetDepreciationFundItem fundItem in item.FundItems)
                    total += fundItem.Amount;
                item.TotalDepreciation = total;
                // The loop does not stop at the first negative: every item still gets its total
                // refreshed.
                if (item.Remaining < 0) valid = false;
            }
            return valid;
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            // Totals are recomputed here so the check sees the amounts as they stand when Run is
            // pressed.
            if (!UpdateTotals())
            {
                Renlabex.Controls.Prompt.Alert("Sorry, the amounts would leave an asset with a negative balance.", "Invalid amount");
                return;
            }
            foreach (AssetDepreciationItem item in pnlAssets.Controls)
                item.RunDepreciation(depreciationDate.Value.Date);
            ModuleManager.RefreshData("ledgers");
            DialogResult = DialogResult.OK;
        }
    }
}
