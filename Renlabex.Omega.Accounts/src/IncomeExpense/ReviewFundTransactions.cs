/*
 * Shows all fund journal lines for one fund in a grid, oldest date first, under a title naming the
 * fund. The constructor normalises the fund id, reads the fund name, then calls Setup and
 * LoadEntries. Setup must run first because it defines the grid columns and data control, while
 * LoadEntries only assigns the table. LoadEntries rewrites each signed amount as an unsigned value
 * plus an In or Out direction. The Back button hands control back to the accounts container.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using Renlabex.Controls;

using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

using Renlabex.Omega.Accounts.IncomeExpense;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
	using static Renlabex.Omega.Core.Managers;
	public class ReviewFundTransactions : UserControl
	{
		private System.Windows.Forms.Label lblTitle;
		private Renlabex.Controls.RenlabexGrid lstFund;
		private Renlabex.Controls.ImageButton imageButton1;
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Accounts.IncomeExpense.ReviewFundTransactions));
			this.lblTitle = new System.Windows.Forms.Label();
			this.lstFund = new Renlabex.Controls.RenlabexGrid();
			this.imageButton1 = new Renlabex.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(69, 18);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(175, 16);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "Reviewing Fund Activity For:";
			// 
			// lstFund
			// 
			this.lstFund.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstFund.BackColor = System.Drawing.Color.White;
			this.lstFund.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstFund.BorderWidth = 1;
			this.lstFund.DefaultColumnWidth = 100;
			this.lstFund.DefaultRowHeight = 18;
			this.lstFund.EmptyMessage = "";
			this.lstFund.FireEvents = true;
			this.lstFund.GridBehaviour = null;
			this.lstFund.HeadingHeight = 18;
			this.lstFund.Location = new System.Drawing.Point(0, 46);
			this.lstFund.Name = "lstFund";
			this.lstFund.PrintColumnWidths = "";
			this.lstFund.PrintLandscape = false;
			this.lstFund.PrintTitle = "Untitled";
			this.lstFund.SelectedIndex = -1;
			this.lstFund.SelectedValue = null;
			this.lstFund.Size = new System.Drawing.Size(408, 210);
			this.lstFund.SortColumn = null;
			this.lstFund.SortDirection = true;
			this.lstFund.TabIndex = 3;
			this.lstFund.VScrollPosition = 0;
			// 
			// imageButton1
			// 
			this.imageButton1.BackColor = System.Drawing.Color.Transparent;
			this.imageButton1.BorderColor = System.Drawing.Color.Transparent;
			this.imageButton1.ButtonText = "Back";
			this.imageButton1.ForeColor = System.Drawing.Color.White;
			this.imageButton1.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.arrow_left_green_16_shadow;
			this.imageButton1.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.arrow_left_green_16_plain;
			this.imageButton1.Location = new System.Drawing.Point(3, 20);
			this.imageButton1.Name = "imageButton1";
			this.imageButton1.RollBorderColor = System.Drawing.Color.Black;
			this.imageButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.imageButton1.Size = new System.Drawing.Size(63, 14);
			this.imageButton1.TabIndex = 4;
			this.imageButton1.Tooltip = "";
			this.imageButton1.Click += new System.EventHandler(this.imageButton1_Click);
			// 
			// ReviewFundTransactions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.DimGray;
			this.Controls.Add(this.imageButton1);
			this.Controls.Add(this.lstFund);
			this.Controls.Add(this.lblTitle);
			this.Name = "ReviewFundTransactions";
			this.Size = new System.Drawing.Size(408, 284);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		#region constructors
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Holds the id as the digits produced by long.ToString, so it can be concatenated into the
		/// SQL text below.
		/// </summary>
		string fundID = "";

		public ReviewFundTransactions( string fundID )
		{
			InitializeComponent();
			long parsedFundID;
			// TryParse leaves parsedFundID at 0 on failure, so an id such as "abc" becomes fundID
			// "0".
			long.TryParse( fundID, out parsedFundID );
			this.fundID = parsedFundID.ToString( CultureInfo.InvariantCulture );
			string Fund_name	= DataManager.ReturnValue( "SELECT fund_name FROM tblFund WHERE fund_id = " + this.fundID ).ToString();
			lblTitle.Text		= "Reviewing Fund Activity For: " + Fund_name;
			Setup();
			LoadEntries();

		}
		#endregion

		#region methods
		private void Setup()
		{
			NumberFormatInfo nfi = new NumberFormatInfo();
			nfi.NumberDecimalDigits = 2;
			nfi.NumberGroupSeparator = ",";

			this.lstFund.Columns.NewColumn( "fund_journal_date" , "Date",RenlabexGridCellBehaviourType.Date );
			this.lstFund.Columns.NewColumn( "summary_reference" , "Reference" );
			this.lstFund.Columns.NewColumn( "summary_notes" , "Notes" );
			RenlabexGridColumn amountColumn = this.lstFund.Columns.NewColumn( "fund_journal_amount" , "Amount",RenlabexGridCellBehaviourType.Decimal );
			(amountColumn.ColumnBehaviour as RenlabexGridCellBehaviourDecimal).NumberFormat = nfi;
			this.lstFund.Columns.NewColumn( "movement" , "Direction" );
			
			// Gives one width per column, in the order the columns were added above; the Notes
			// column takes a percentage width.
			lstFund.ColumnWidths = "75,60,100%,100,60";
			this.lstFund.DataControl = new RenlabexGridDataControlDataTable( lstFund );
		}

		private void LoadEntries()
		{
			
			// With no connection, no query runs and the grid stays empty.
			if( Managers.Connected == false )
			{
				return;
			}
			try
			{
				DateTime PSD			= Tools.Ledger.PeriodStartDate;
				DataTable dt			= DataManager.Query("SELECT * FROM tblFundJournal LEFT JOIN tblJournalSummary ON tblJournalSummary.journal_summary_id = tblFundJournal.journal_summary_id WHERE tblFundJournal.fund_id = " + fundID + " ORDER BY fund_journal_date" );
				// Adds a computed column that is filled in the loop below and bound to the
				// Direction grid column.
				dt.Columns.Add("movement",typeof(string));
				foreach(DataRow dtr in dt.Rows)
				{
					string temp = dtr["fund_journal_amount"].ToString() ;
					// A negative amount is shown as its absolute value marked In: for example,
					// -25.50 becomes 25.5 In. Zero and positive amounts are left unchanged and
					// marked Out.
					if( temp.Contains("-") )
					{  
						dtr["movement"]				= "In";
						dtr["fund_journal_amount"]	= double.Parse(temp.Replace("-","" ));
					}
					else
						dtr["movement"]				= "Out";

					// When the joined summary row is missing or has no notes, the fund journal's
					// own notes are shown instead; a DBNull reads as an empty string here.
					if( dtr["summary_notes"].ToString().Length == 0 )
					{
						dtr["summary_notes"] = dtr["fund_journal_notes"];
					}
				}
				lstFund.DataSource		= dt;
			}
			catch(SettingException)
			{
				Renlabex.Controls.Prompt.Error("Sorry, the financial year could not be determined. Please contact support." ,"General Error");
			}	
			
		}
		#endregion

		private void imageButton1_Click(object sender, System.EventArgs e)
		{
			AccountsContainer.MainInstance.Back();
		}

		
	}
}
