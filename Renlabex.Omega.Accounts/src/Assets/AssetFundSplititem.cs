/*
 * A row control for one fund in an asset's fund split: it shows the fund's name, an editable
 * amount and a percentage label. Setting FundID looks up the fund name, and setting AssetID
 * afterwards loads any stored amount for that asset and fund pair. Ratio only updates the label
 * and is set from outside. When an edit passes validation, the attached split dialog is told to
 * recalculate, so the dialog and its rows share the amounts through Value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Assets
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Represents an Asset Fund Split Line item
    /// </summary>
    public class AssetFundSplitItem : UserControl
    {
        private System.Windows.Forms.Label lblFundName;
        private Renlabex.Controls.NumericTextBox FundValue;
        private System.Windows.Forms.Label lblPercentage;
        /// <summary>
        /// Raw id as given; besides feeding the name lookup it gates AssetID, which does nothing
        /// while this is null or empty.
        /// </summary>
        private string fundId;
        private string assetId;
        /// <summary>
        /// Owner notified after each accepted edit; may stay null, in which case edits notify no
        /// one.
        /// </summary>
        private AssetFundSplit splitDialog;

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped here and the
            // child controls are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Forms Designer generated code
        private void InitializeComponent()
        {
            this.lblFundName = new System.Windows.Forms.Label();
            this.FundValue = new Renlabex.Controls.NumericTextBox();
            this.lblPercentage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblFundName
            //
            this.lblFundName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFundName.Location = new System.Drawing.Point(3, 2);
            this.lblFundName.Name = "lblFundName";
            this.lblFundName.Size = new System.Drawing.Size(342, 23);
            this.lblFundName.TabIndex = 0;
            this.lblFundName.Text = "Fund Name";
            //
            // FundValue
            //
            this.FundValue.AllowDecimalValues = true;
            this.FundValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FundValue.Location = new System.Drawing.Point(351, 3);
            this.FundValue.Name = "FundValue";
            this.FundValue.Size = new System.Drawing.Size(121, 20);
            this.FundValue.TabIndex = 1;
            this.FundValue.Text = "0.00";
            this.FundValue.TreatBlankAsZero = false;
            this.FundValue.Validating += new System.ComponentModel.CancelEventHandler(this.FundValue_Validating);
            //
            // lblPercentage
            //
            this.lblPercentage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPercentage.AutoSize = true;
            this.lblPercentage.Location = new System.Drawing.Point(478, 6);
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.Size = new System.Drawing.Size(70, 13);
            this.lblPercentage.TabIndex = 2;
            this.lblPercentage.Text = "Percentage%";
            //
            // AssetFundSplitItem
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPercentage);
            this.Controls.Add(this.FundValue);
            this.Controls.Add(this.lblFundName);
            this.Name = "AssetFundSplitItem";
            this.Size = new System.Drawing.Size(557, 27);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public AssetFundSplitItem()
        {
            InitializeComponent();
        }

        public string FundID
        {
            get
            {
                return fundId;
            }
            set
            {
                // The raw string is kept before parsing, so the getter returns exactly what was
                // set and AssetID tests this text rather than the parsed number.
                fundId = value;
                long fundKey;
                // An empty or non-numeric id parses to 0, and only that number goes into the query
                // text.
                long.TryParse(fundId, out fundKey);
                object fundName = DataManager.ReturnValue("SELECT fund_name FROM tblFund WHERE fund_id = " + fundKey);
                lblFundName.Text = fundName.ToString();
            }
        }

        public AssetFundSplitItem(string fundId) : this()
        {
            // Goes through the property so the fund name is looked up as soon as the row is built.
            this.FundID = fundId;
        }

        public string AssetID
        {
            set
            {
                // The fund must be set before the asset. Otherwise the asset id is dropped and no
                // stored share is loaded.
                if (String.IsNullOrEmpty(fundId))
                {
                    return;
                }
                assetId = value;
                long assetKey;
                long fundKey;
                long.TryParse(assetId, out assetKey);
                long.TryParse(fundId, out fundKey);
                DataTable dt = DataManager.Query("SELECT * FROM tblAssetFund WHERE asset_id = " + assetKey + " AND fund_id = " + fundKey);
                // With no stored row, the box keeps its current amount, which is "0.00" on a new
                // row.
                if (dt.Rows.Count > 0)
                {
                    double val = 0;
                    // A stored value that does not parse becomes 0, so the box shows "0".
                    double.TryParse(dt.Rows[0]["asset_fund_value"].ToString(), out val);
                    // Through the Value setter, 1250.5 appears as "1250.5", not padded to two
                    // decimals.
                    Value = val;
                }
            }
        }

        public AssetFundSplit SplitDialog
        {
            get { return splitDialog; }
            set { splitDialog = value; }
        }

        public double Value
        {
            get
            {
                // How the box text becomes a number, including blanks, is up to the
                // NumericTextBox.
                return FundValue.NumberAsDouble;
            }
            set
            {
                FundValue.Text = value.ToString();
            }
        }

        public double Ratio
        {
            set
            {
                // The ratio is shown as given, not scaled: 25 shows "25%" and 0.25 shows "0.25%".
                // NaN shows "0%".
                if (value.ToString() == "NaN")
                    lblPercentage.Text = "0%";
                else
                    lblPercentage.Text = value.ToString() + "%";
            }
        }

        private void FundValue_Validating(object sender, CancelEventArgs e)
        {
            // Skip the recalculation when the entry has already been rejected.
            if (e.Cancel)
            {
                return;
            }
            // A row with no split dialog attached just keeps its amount.
            if (splitDialog != null)
            {
                // Validating runs when focus leaves the box, so totals follow an edit only then,
                // not on each keystroke.
                splitDialog.CalculateTotals();
            }
        }
    }
}
