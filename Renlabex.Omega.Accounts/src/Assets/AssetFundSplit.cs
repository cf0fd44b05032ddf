/*
 * Shows a dialog that spreads an asset's purchase price across funds, with one row per fund.
 * Setting FundSplits queries the fund table, rebuilds the rows in pnlFunds from the given amounts
 * and recomputes the totals. Reading FundSplits collects each row's fund id and amount.
 * CalculateTotals sums the rows into total and gives each row its percentage of purchasePrice. OK
 * closes the dialog only when that total matches purchasePrice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace Renlabex.Omega.Accounts.Assets {
	using static Renlabex.Omega.Core.Managers;
    public class AssetFundSplit : Renlabex.Omega.Controls.OmegaBaseForm {
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private Label label1;
        private Button cmdCancel;
        private Button cmdOK;
        private Panel pnlFunds;

        #region Constructors

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetFundSplit));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFunds = new System.Windows.Forms.Panel();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblPurchasePrice = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.lblPurchasePrice);
            this.screenPanel1.Controls.Add(this.lblTotal);
            this.screenPanel1.Controls.Add(this.pnlFunds);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.car_sedan_grey_24_shadow;
            this.screenPanel1.ScreenName = "Asset Fund Split";
            this.screenPanel1.Size = new System.Drawing.Size(474, 297);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 297);
            this.pnlButtonBar.Size = new System.Drawing.Size(474, 50);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(372, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 28);
            this.cmdCancel.TabIndex = 15;
            this.cmdCancel.Text = "   &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(276, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(90, 28);
            this.cmdOK.TabIndex = 14;
            this.cmdOK.Text = "   &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 50);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 0;
            this.infoImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(34, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(428, 54);
            this.label1.TabIndex = 1;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // pnlFunds
            // 
            this.pnlFunds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFunds.AutoScroll = true;
            this.pnlFunds.Location = new System.Drawing.Point(12, 123);
            this.pnlFunds.Name = "pnlFunds";
            this.pnlFunds.Size = new System.Drawing.Size(450, 138);
            this.pnlFunds.TabIndex = 2;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(296, 273);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(34, 13);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "Total:";
            // 
            // lblPurchasePrice
            // 
            this.lblPurchasePrice.AutoSize = true;
            this.lblPurchasePrice.Location = new System.Drawing.Point(68, 273);
            this.lblPurchasePrice.Name = "lblPurchasePrice";
            this.lblPurchasePrice.Size = new System.Drawing.Size(111, 13);
            this.lblPurchasePrice.TabIndex = 3;
            this.lblPurchasePrice.Text = "Asset Purchase Price:";
            // 
            // AssetFundSplit
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(474, 347);
            this.Name = "AssetFundSplit";
            this.Text = "Asset Fund Split";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IContainer components = null;

        /// <summary>
        /// Without an asset id, the list holds only funds that are not hidden.
        /// </summary>
        public AssetFundSplit(Dictionary<string, double> splits) {
            InitializeComponent();

            this.FundSplits = splits;
        }
        public AssetFundSplit(Dictionary<string, double> splits, string assetId) {
            InitializeComponent();

            // assetId must be set before FundSplits, because the setter reads it when building the
            // fund query.
            this.assetId = assetId;
            this.FundSplits = splits;
        }

        #endregion

        private string assetId;

        private Label lblTotal;
        private double total = 0;
        private double purchasePrice = 0;
        private Label lblPurchasePrice;
        private double target;
       
        /// <summary>
        /// This property can only be written. It sets the value that the ratios and the OK check
        /// divide by or compare against. Its label uses plain ToString, not currency format, and
        /// the ratios are recomputed right away, so setting it after FundSplits fixes ratios that
        /// were computed against 0.
        /// </summary>
        public double PurchasePrice {
            set {
                purchasePrice = value;
                lblPurchasePrice.Text = "Asset Purchase Price: " + value.ToString();
                CalculateTotals();
            }
        }
        /// <summary>
        /// This changes only the stored target and the label text, shown as currency. It does not
        /// change purchasePrice, so the ratios and the OK check ignore it.
        /// </summary>
        public double Target {
            get {
                return target;
            }
            set {
                target = value;
                lblPurchasePrice.Text = "Asset Purchase Price: " + target.ToString("C");
            }
        }

        public void CalculateTotals() {
            // Resetting to 0 keeps repeated calls from adding onto the previous sum. For example,
            // rows of 600 and 400 give a total of 1000 each time the method runs.
            total = 0;

            // Every control in pnlFunds must be an AssetFundSplitItem, or this cast throws.
            foreach (AssetFundSplitItem control in pnlFunds.Controls) {
                total += control.Value;
            }

            foreach (AssetFundSplitItem control in pnlFunds.Controls) {
                // Each fund's share is a percentage rounded to two places, so 250 of 1000 shows as
                // 25. With a purchase price of 0, the double division gives infinity or NaN rather
                // than throwing.
                control.Ratio = Math.Round((control.Value/purchasePrice)*100, 2);       
            }

            // The label shows the sum of the rows, not the purchase price.
            lblTotal.Text = "Total: " + total.ToString("C");
        }

        public Dictionary<string, double> FundSplits {
            get {
                // A new dictionary is built on each read. Every listed fund appears, including
                // funds at 0, so it can hold more keys than the dictionary that was set.
                Dictionary<string, double> output = new Dictionary<string, double>();

                foreach (AssetFundSplitItem control in pnlFunds.Controls) {
                    output.Add(control.FundID, control.Value);
                }

                return output;
            }
            set {
                string sql = "SELECT * FROM tblFund WHERE fund_hide = 0";

                long assetKey;
                // Adds funds already linked to this asset even if they are hidden. Only an id that
                // parses as a long is appended to the SQL text.
                if (!string.IsNullOrEmpty(assetId) && long.TryParse(assetId, out assetKey)) {
                    sql = sql + " OR fund_id IN ( SELECT fund_id FROM tblAssetFund WHERE asset_id = " + assetKey.ToString() + " )";
                }

                // Sorting by name sets the top-to-bottom order of the rows.
                sql = sql + " ORDER BY fund_name";


                DataTable dtFunds = DataManager.Query(sql);

                // Clearing first keeps repeated sets from stacking duplicate rows.
                pnlFunds.Controls.Clear();

                // Rows are stacked by adding each row's height to this offset, starting at the top
                // of the panel.
                int itemTop = 0;

                foreach (DataRow dr in dtFunds.Rows) {
                    string key = dr["fund_id"].ToString();
                    double amount = 0;
                    // Listed funds missing from the dictionary start at 0. Keys with no matching
                    // fund row are dropped.
                    if (value.ContainsKey(key)) {
                        amount = value[key];
                    }
                    AssetFundSplitItem newItem = new AssetFundSplitItem(dr["fund_id"].ToString());
                    newItem.Value = amount;
                    newItem.SplitDialog = this;
                    // Each row is 24 pixels narrower than the panel.
                    newItem.Width = pnlFunds.Width - 24;
                    newItem.Top = itemTop;

                    pnlFunds.Controls.Add(newItem);

                    itemTop += newItem.Height;
                }

                // Ratios here use whatever purchasePrice holds now. That is 0 unless PurchasePrice
                // was set before FundSplits.
                this.CalculateTotals();
            }
        }

        /// <summary>
        /// The check compares against purchasePrice, not Target.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e) {
            // Accepts the split when the total is within half a cent of the purchase price, which
            // absorbs double rounding from summing amounts. For example, 999.996 against 1000
            // passes, but 999.99 does not.
            if (Math.Abs(total - purchasePrice) > 0.005) {
                Renlabex.Controls.Prompt.Alert("Sorry, the total value distributed across the funds does not match your asset's purchase price. Please adjust your totals and try again.", "Asset purchase price not reached.");
            }
            else {
                // Setting DialogResult before Close lets the caller of ShowDialog see OK. Cancel
                // gets its result from the button's DialogResult setting instead.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
