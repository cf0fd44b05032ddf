/*
 * Edits one asset record. The parameterless constructor starts a new tblAsset record, while the
 * other loads an existing asset and reads its per-fund values into currentAmounts. The fund split
 * dialog replaces that dictionary only when it returns OK. On OK the form checks the required
 * fields and requires the fund values to add up to the purchase price. It then saves the asset
 * with a computed depreciation value and rewrites the asset's tblAssetFund rows from
 * currentAmounts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Renlabex.Omega.Controls;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Assets
{
	using static Renlabex.Omega.Core.Managers;
	public partial class AssetDetails : OmegaBaseForm
	{
		private String assetId;
		private Table tblAsset;
        /// <summary>
        /// Maps a fund id to the part of the purchase price assigned to that fund; it stays empty
        /// for a new asset until the fund split dialog returns OK.
        /// </summary>
        private Dictionary<string, double> currentAmounts = new Dictionary<string,double>();

		public AssetDetails()
		{
            InitializeComponent();
            tblAsset = RelationshipManager.Tables["tblAsset"];
            tblAsset.NewRecord();
        }

		public AssetDetails(String assetId)
		{
			InitializeComponent();
            this.assetId = assetId;
            tblAsset = RelationshipManager.Tables["tblAsset"];
            // Loads the row into the shared tblAsset table, so that PopulateControlData can copy
            // its columns into the form's matching controls.
            tblAsset.Query("asset_id = " + ToSqlId(assetId));
            tblAsset.PopulateControlData(this);
            
            System.Data.DataTable dtFunds = DataManager.Query("SELECT * FROM tblAssetFund WHERE asset_id = " + ToSqlId(assetId));
            foreach (System.Data.DataRow dr in dtFunds.Rows)
            {
                // A repeated fund_id overwrites the earlier entry.
                currentAmounts[dr["fund_id"].ToString()] = double.Parse(dr["asset_fund_value"].ToString());
            }
		}

        private static string ToSqlId(string value)
        {
            long id;
            // Any value that does not parse as a whole number becomes the literal NULL, so "42"
            // gives 42 while "" or null gives NULL.
            return long.TryParse(value, out id) ? id.ToString(CultureInfo.InvariantCulture) : "NULL";
        }

        private void cmdFundSplit_Click(object sender, EventArgs e)
        {
            AssetFundSplit af;
            if (!string.IsNullOrEmpty(assetId))
            {
                af = new AssetFundSplit(currentAmounts, assetId);
            }
            else
            {
                af = new AssetFundSplit(currentAmounts, assetId);
            }

            // Passes the price as it is currently typed, so the split works against unsaved edits.
            af.PurchasePrice = asset_purchase_price.NumberAsDouble;

            if (af.ShowDialog() == DialogResult.OK)
            {
                // On cancel the earlier split is kept unchanged.
                currentAmounts = af.FundSplits;
            }
        }
        
		private void cmdOK_Click(object sender, EventArgs e)
		{
            // The checks run in order and stop at the first failure, so the user sees one message
            // at a time.
            if (asset_description.Text.Trim() == "")
            {
                Prompt.Alert("Sorry, you must enter a description", "Asset Details");
                return;
            }

            if (asset_purchase_price.NumberAsDouble == 0)
            {
                Prompt.Alert("Sorry, you must enter a purchase price", "Asset Details");
                return;
            }

            if (asset_value.NumberAsDouble == 0)
            {
                Prompt.Alert("Sorry, you must enter a current value.", "Asset Details");
                return;
            }

            if (asset_bs_ledger.LedgerID == "")
            {
                Prompt.Alert("Sorry, you must select a balance sheet nominal account.", "Asset Details");
                return;
            }

            if (asset_ie_ledger.LedgerID == "")
            {
                Prompt.Alert("Sorry, you must select an income/expense nominal account.", "Asset Details");
                return;
            }

            // Check that the total split values are equal to the purchase price
            double total = 0;
            foreach (string fund_id in currentAmounts.Keys)
            {
                double fundTotal = currentAmounts[fund_id];
                total += fundTotal;
            }

            // With no split entered the total is 0, so a non-zero price blocks saving until the
            // Fund Split dialog has been completed.
            if (total != asset_purchase_price.NumberAsDouble)
            {
                Prompt.Alert("Sorry, you have not yet split the full purchase price across your funds. Press 'Fund Split' to continue.", "Purchase Price Error");
                return;
            }


            // What about the depreciation
            double depvalue = asset_purchase_price.NumberAsDouble * (asset_depreciation_rate.NumberAsDouble / 100);

            // The depreciation value is the price times the rate over 100, so a price of 1000 at
            // 25 gives 250. It is set on the row after the control data is gathered and before
            // Save.
            tblAsset.GatherControlData(this);
            tblAsset.CurrentRow["asset_depreciation_value"] = depvalue;
			tblAsset.Save();

            // Now for the asset splits
            assetId = tblAsset.CurrentRow["asset_id"].ToString();
            // Removes every existing fund row for the asset before inserting one row per non-zero
            // fund, so the table ends up matching currentAmounts.
            DataManager.Execute("DELETE FROM tblAssetFund WHERE asset_id = " + ToSqlId(assetId));
            foreach (string fund_id in currentAmounts.Keys)
            {
                double fundTotal = currentAmounts[fund_id];
                if (fundTotal == 0) continue;
                // Each fund's share as a percentage of the price, so 250 of 1000 gives 25.
                double ratio = (fundTotal / asset_purchase_price.NumberAsDouble) * 100;
                DataManager.Execute("INSERT INTO tblAssetFund ( asset_id, fund_id, asset_fund_ratio, asset_fund_value ) VALUES ( " + ToSqlId(assetId) + ", " + ToSqlId(fund_id) + ", " + ratio + "," + fundTotal + ")");
            }

            DialogResult = DialogResult.OK;
            Close();
		}

        private void asset_purchase_price_Leave(object sender, EventArgs e)
        {
            // Copies the purchase price into the current value only while that value is still
            // zero, so a value the user already entered is kept.
            if (asset_value.NumberAsDouble == 0)
            {
                asset_value.Text = asset_purchase_price.Text;
            }
        }
    }
}
