/*
 * A Windows Forms row control that loads one asset from tblAsset and shows its description, value,
 * depreciation rate, depreciation amount and remaining value. Below those labels it stacks one
 * AssetDepreciationFundItem for each tblAssetFund row of the asset and grows its own height to fit
 * them. The depreciation screen it is given is passed to every fund item. RunDepreciation forwards
 * a date to each fund item.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Renlabex.Omega.Accounts.Assets
{
	using static Renlabex.Omega.Core.Managers;
    public class AssetDepreciationItem : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel pnlFunds;
        private System.Windows.Forms.Label lblAssetName;
        private System.Windows.Forms.Label lblAssetValue;
        private System.Windows.Forms.Label lblDepreciationRate;
        private System.Windows.Forms.Label lblRemaining;
        private System.Windows.Forms.Label lblDepAmount;
        private string assetId;
        private double remaining = 0;
        private AssetDepreciation depreciationScreen;
        private double assetValue;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Builds only the layout, with placeholder label text and no asset, so no fund rows are
        /// loaded.
        /// </summary>
        public AssetDepreciationItem()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
                components.Dispose();

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            pnlFunds = new Panel();
            lblAssetName = new Label();
            lblAssetValue = new Label();
            lblDepreciationRate = new Label();
            lblRemaining = new Label();
            lblDepAmount = new Label();
            SuspendLayout();

            // pnlFunds
            pnlFunds.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlFunds.AutoScroll = true;
            pnlFunds.Location = new Point( 133, 29 );
            pnlFunds.Name = "pnlFunds";
            pnlFunds.Size = new Size( 549, 7 );
            pnlFunds.TabIndex = 0;

            // lblAssetName
            lblAssetName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblAssetName.Location = new Point( 3, 3 );
            lblAssetName.Name = "lblAssetName";
            lblAssetName.Size = new Size( 278, 23 );
            lblAssetName.TabIndex = 1;
            lblAssetName.Text = "Asset Name";

            // lblAssetValue
            lblAssetValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblAssetValue.Location = new Point( 287, 3 );
            lblAssetValue.Name = "lblAssetValue";
            lblAssetValue.Size = new Size( 100, 23 );
            lblAssetValue.TabIndex = 2;
            lblAssetValue.Text = "Value";

            // lblDepreciationRate
            lblDepreciationRate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblDepreciationRate.Location = new Point( 393, 3 );
            lblDepreciationRate.Name = "lblDepreciationRate";
            lblDepreciationRate.Size = new Size( 80, 23 );
            lblDepreciationRate.TabIndex = 2;
            lblDepreciationRate.Text = "Rate";

            // lblRemaining
            lblRemaining.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblRemaining.Location = new Point( 577, 3 );
            lblRemaining.Name = "lblRemaining";
            lblRemaining.Size = new Size( 102, 23 );
            lblRemaining.TabIndex = 2;
            lblRemaining.Text = "Value Remaining";

            // lblDepAmount
            lblDepAmount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblDepAmount.Location = new Point( 479, 3 );
            lblDepAmount.Name = "lblDepAmount";
            lblDepAmount.Size = new Size( 92, 23 );
            lblDepAmount.TabIndex = 2;
            lblDepAmount.Text = "Amount";

            // AssetDepreciationItem
            AutoScaleDimensions = new SizeF( 6f, 13f );
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add( lblDepreciationRate );
            Controls.Add( lblRemaining );
            Controls.Add( lblDepAmount );
            Controls.Add( lblAssetValue );
            Controls.Add( lblAssetName );
            Controls.Add( pnlFunds );
            Name = "AssetDepreciationItem";
            Size = new Size( 685, 39 );
            ResumeLayout( false );
        }

        /// <summary>
        /// Write-only: shows the amount and sets Remaining to assetValue minus it, e.g. value 1000
        /// and depreciation 250 give 750, so assetValue must already be loaded.
        /// </summary>
        internal double TotalDepreciation
        {
            set
            {
                lblDepAmount.Text = value.ToString( "C" );
                Remaining = assetValue - value;
            }
        }

        internal double Remaining
        {
            get => remaining;
            set
            {
                remaining = value;
                lblRemaining.Text = value.ToString( "C" );
            }
        }

        public AssetDepreciationItem( string assetId, AssetDepreciation depreciationScreen )
        {
            Debug.Assert( !string.IsNullOrEmpty( assetId ), "!string.IsNullOrEmpty( assetId )" );
            Debug.Assert( depreciationScreen != null, "depreciationScreen != null" );

            this.depreciationScreen = depreciationScreen;
            this.assetId = assetId;

            InitializeComponent();

            DataTable assetDt = DataManager.Query( "SELECT * FROM tblAsset WHERE asset_id = " + assetId );

            double depreciationAmount = 0;
            assetValue = 0;

            // With no matching asset row the labels keep their placeholder text and the fund panel
            // stays empty.
            if ( assetDt.Rows.Count <= 0 )
                return;

            // TryParse leaves 0 when a value is not numeric, so a bad amount or value shows as
            // zero.
            double.TryParse( assetDt.Rows[ 0 ][ "asset_depreciation_value" ].ToString(), out depreciationAmount );
            double.TryParse( assetDt.Rows[ 0 ][ "asset_value" ].ToString(), out assetValue );

            lblAssetName.Text = assetDt.Rows[ 0 ][ "asset_description" ].ToString();
            // Rounded to two decimals and suffixed with a percent sign, e.g. 7.5 shows as "7.5%".
            lblDepreciationRate.Text = Math.Round( double.Parse( assetDt.Rows[ 0 ][ "asset_depreciation_rate" ].ToString() ), 2 ) + "%";
            lblAssetValue.Text = assetValue.ToString( "C" );

            // Runs after assetValue is parsed so Remaining is computed from the real value.
            TotalDepreciation = depreciationAmount;
            LoadFunds();
        }

        private void LoadFunds()
        {
            DataTable fundDt = DataManager.Query( "SELECT fund_id FROM tblAssetFund WHERE asset_id = " + assetId );

            // Removes earlier fund rows so a reload does not stack duplicates.
            pnlFunds.Controls.Clear();

            // Rows are placed one under another; two 30-pixel rows sit at 0 and 30, the panel
            // becomes 60 high and this control 29 + 60 + 4 = 93.
            int top = 0;
            foreach ( DataRow dr in fundDt.Rows )
            {
                AssetDepreciationFundItem item = new AssetDepreciationFundItem( assetId, dr[ 0 ].ToString() );
                item.Width = pnlFunds.Width - 24;
                item.Top = top;


                item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                item.DepreciationScreen = depreciationScreen;
                pnlFunds.Controls.Add( item );

                top += item.Height;
            }
            pnlFunds.Height = top;
            Height = pnlFunds.Top + pnlFunds.Height + 4;
        }


        internal List<AssetDepreciationFundItem> FundItems
        {
            get
            {
                List<AssetDepreciationFundItem> fundItems = new List<AssetDepreciationFundItem>();

                // Builds a new list each call and casts every panel child, which LoadFunds only
                // ever fills with fund items.
                foreach ( AssetDepreciationFundItem fundItem in pnlFunds.Controls )
                    fundItems.Add( fundItem );

                return fundItems;
            }
        }

        internal void RunDepreciation( DateTime dateTime )
        {
            foreach ( AssetDepreciationFundItem fundItem in pnlFunds.Controls )
                fundItem.RunDepreciation( dateTime );
        }
    }
}
