/*
 * Shows one fund's share of an asset's depreciation as an editable amount, and posts that amount
 * when depreciation is run. The constructor taking ids reads the asset and asset-fund rows, keeps
 * the asset's reference, description and ledgers in fields, and fills the labels and the amount
 * box. Each validation of the amount asks the hosting AssetDepreciation screen to recheck its
 * totals, and cancels the edit if the check fails. RunDepreciation journals the current amount
 * against the fund and lowers the asset's stored value by it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;

namespace Renlabex.Omega.Accounts.Assets
{
	/// <summary>
	/// Summary description for AssetDepreciationFundItem.
	/// </summary>
	public class AssetDepreciationFundItem : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblFundName;
		private System.Windows.Forms.Label lblFundRatio;
		private Renlabex.Controls.NumericTextBox depretiationValue;
		private string assetId;
		private string fundId;
		/// <summary>
		/// While this is null, edits to the amount are accepted without any totals check.
		/// </summary>
		private AssetDepreciation depreciationScreen;
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFundName = new System.Windows.Forms.Label();
            this.lblFundRatio = new System.Windows.Forms.Label();
            this.depretiationValue = new Renlabex.Controls.NumericTextBox();
            this.SuspendLayout();
            // 
            // lblFundName
            // 
            this.lblFundName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFundName.Location = new System.Drawing.Point(2, 1);
            this.lblFundName.Name = "lblFundName";
            this.lblFundName.Size = new System.Drawing.Size(200, 23);
            this.lblFundName.TabIndex = 0;
            this.lblFundName.Text = "Fund Name";
            // 
            // lblFundRatio
            // 
            this.lblFundRatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFundRatio.Location = new System.Drawing.Point(208, 1);
            this.lblFundRatio.Name = "lblFundRatio";
            this.lblFundRatio.Size = new System.Drawing.Size(61, 23);
            this.lblFundRatio.TabIndex = 0;
            this.lblFundRatio.Text = "(0%)";
            // 
            // depretiationValue
            // 
            this.depretiationValue.AllowDecimalValues = true;
            this.depretiationValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.depretiationValue.Location = new System.Drawing.Point(275, 1);
            this.depretiationValue.Name = "depretiationValue";
            this.depretiationValue.Size = new System.Drawing.Size(106, 20);
            this.depretiationValue.TabIndex = 1;
            this.depretiationValue.Text = "0.00";
            this.depretiationValue.TreatBlankAsZero = false;
            // 
            // AssetDepreciationFundItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.depretiationValue);
            this.Controls.Add(this.lblFundRatio);
            this.Controls.Add(this.lblFundName);
            this.Name = "AssetDepreciationFundItem";
            this.Size = new System.Drawing.Size(502, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Create a new, empty AssetDepreciationFundItem
		/// </summary>
		public AssetDepreciationFundItem()
		{
			// The ids stay null, the labels keep their designer text and no Validating handler is
			// attached.
			InitializeComponent();
		}

		/// <summary>
		/// Our Fund id
		/// </summary>
		public string FundID
		{
			get { return fundId; }
		}

		/// <summary>
		/// Get or set the <see cref="AssetDepreciation"/> screen
		/// over which this control is hosted. This screen is used
		/// to indicate the depreciation is beening or has become 
		/// invalid.
		/// </summary>
		public AssetDepreciation DepreciationScreen
		{
			get { return depreciationScreen; }
			set { depreciationScreen = value; }
		}


		/// <summary>
		/// Create a new AssetDepreciationFundItem for the given
		/// asset and fund
		/// </summary>
		/// <param name="assetId"></param>
		/// <param name="fundId"></param>
		public AssetDepreciationFundItem(string assetId, string fundId)
		{
			Debug.Assert( !string.IsNullOrEmpty(assetId), "!string.IsNullOrEmpty( assetId )" );
			Debug.Assert( !string.IsNullOrEmpty(fundId), "!string.IsNullOrEmpty( fundId )" );

			this.assetId = assetId;
			this.fundId = fundId;

			// This must run before the lines below, because it creates the labels and the amount
			// box that they fill.
			InitializeComponent();

			// Both ids pass through SqlId, so a non-numeric id becomes NULL, the queries find no
			// rows, and the defaults below are kept.
			DataTable assetData = Core.Managers.DataManager.Query("SELECT * FROM tblAsset WHERE asset_id = "+SqlId(assetId));
			DataTable fundData = Core.Managers.DataManager.Query("SELECT * FROM tblAssetFund INNER JOIN tblFund ON tblAssetFund.fund_id = tblFund.fund_id WHERE asset_id = "+SqlId(assetId)+" AND tblAssetFund.fund_id = "+SqlId(fundId));

			double depreciationValue = 0;

			if ( assetData.Rows.Count > 0 )
			{
				assetReference = assetData.Rows[0]["asset_reference"].ToString();
				assetDescription = assetData.Rows[0]["asset_description"].ToString();
				bsLedger = assetData.Rows[0]["asset_bs_ledger"].ToString();
				ieLedger = assetData.Rows[0]["asset_ie_ledger"].ToString();

				// TryParse leaves 0 when the column is empty or not a number, so this fund's share
				// is then 0.
				double.TryParse( assetData.Rows[0]["asset_depreciation_value"].ToString(), out depreciationValue );
			}

			double fundRatio = 0;

			if ( fundData.Rows.Count > 0 )
			{
				double.TryParse( fundData.Rows[0]["asset_fund_ratio"].ToString(), out fundRatio );
				lblFundName.Text = fundData.Rows[0]["fund_name"].ToString();
			}
				
			// For example, a ratio of 33.333 shows as "33.33%" in place of the designer's "(0%)".
			lblFundRatio.Text = Math.Round( fundRatio, 2 ).ToString()+"%";
			// This fund's share: a depreciation value of 1200 with a ratio of 25 gives 1200 * (25
			// / 100) = 300.
			depretiationValue.Text = ( depreciationValue * ( fundRatio / 100 ) ).ToString();
			depretiationValue.Validating += new CancelEventHandler(depretiationValue_Validating);
		}

		/// <summary>
		/// These initializers run before the constructor body, so if no asset row is found the
		/// journal text and ledgers stay empty strings.
		/// </summary>
		private string assetReference = "";
		private string assetDescription = "";
		private string bsLedger = "";
		private string ieLedger = "";

		/// <summary>
		/// Returns the id as a number for use in SQL, or NULL
		/// when it is not a valid number.
		/// </summary>
		private static string SqlId(string value)
		{
			long id;
			// For example, "42" gives "42", while null, "" or "4a" give "NULL".
			return long.TryParse(value, out id) ? id.ToString() : "NULL";
		}

		private void depretiationValue_Validating(object sender, CancelEventArgs e)
		{
			if ( e.Cancel )
				return;

			if ( depreciationScreen != null )
			{
				// A false result is reported as a negative asset balance, and cancelling keeps
				// focus in the box until the value passes.
				bool valid = depreciationScreen.UpdateTotals(); 
				if ( !valid )
				{
					Renlabex.Controls.Prompt.Alert("Sorry, that value would cause this asset to have a negative balance.", "Invalid amount");
		
					e.Cancel = true;
				}
			}
		}

		public double Amount
		{
			// This reads the box as it stands now, so a user's edit replaces the share computed in
			// the constructor.
			get { return depretiationValue.NumberAsDouble; }
		}

		internal void RunDepreciation( DateTime dateTime )
		{
			Transactions.JournalEntry journalEntry = new Transactions.JournalEntry();
			journalEntry.Fund = fundId;
			journalEntry.CashDirection = Transactions.CashDirection.Debit;
			journalEntry.JournalDate = dateTime;
			journalEntry.JournalReference = assetReference;
			journalEntry.JournalType = "DEP";
			journalEntry.Notes = "Depreciation on "+assetDescription;
			// The amount is debited to ieLedger and credited to bsLedger.
			journalEntry.Amount = depretiationValue.NumberAsDouble;
			journalEntry.DebitLedgerID = ieLedger;
			journalEntry.CreditLedgerID = bsLedger;
			journalEntry.CommitEntry();

			// This runs after CommitEntry. The invariant culture makes the SQL always use a point,
			// for example 300.5 and not 300,5.
			Core.Managers.DataManager.Execute("UPDATE tblAsset SET asset_value = asset_value - "+depretiationValue.NumberAsDouble.ToString(System.Globalization.CultureInfo.InvariantCulture)+" WHERE asset_id = "+SqlId(assetId));
		}
	}
}
