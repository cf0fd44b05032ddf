/*
 * Shows the unclosed journal lines of one ledger in a grid with a running balance, lets the user
 * filter them by text or amount, and opens a correction dialog for a chosen line. The ledgerId
 * constructor sets the title, then Setup builds the columns and grid data control, and only then
 * does LoadEntries fill the grid with a fresh DataTable. The parameterless constructor builds only
 * the designer layout. After a correction returns OK, LoadEntries replaces the table, so the new
 * view starts with no filter.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Renlabex.Controls;

using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Tools;

namespace Renlabex.Omega.Accounts.Ledgers
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for ReviewLedgerEntries.
	/// </summary>
	public class ReviewLedgerEntries : OmegaAccountsLibrary.Controls.AccountsBase 
	{
		/// <summary>
		/// Joined unquoted into the SQL text of Setup and LoadEntries, so it must be a value the
		/// SQL accepts as a bare literal.
		/// </summary>
		private string ledgerId;

		private RenlabexGrid lstJournal;
		private System.Windows.Forms.Label lblTitle;
		private ImageButton cmdMakeCorrection;
		private ImageButton imageButton1;
		private Panel pnlSearch;
		private TextBox txtSearch;
		private Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ReviewLedgerEntries()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Allows to setup the UserControl for a specific ledger
		/// </summary>
		/// <param name="ledgerId">The ledgerID of this ledger</param>
		public ReviewLedgerEntries(string ledgerId)
		{
			InitializeComponent();
			this.ledgerId = ledgerId;
			lblTitle.Text = "Reviewing Ledger Entries for: " + Ledger.GetLedgerTitle(ledgerId);
			Setup();
			LoadEntries();
		}

		/// <summary>
		/// Sets up this control
		/// </summary>
		private void Setup()
		{
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
			nfi.NumberDecimalDigits = 2;
			nfi.NumberGroupSeparator = ",";
			
			//Check whether any bank uses this ledger
			string qry = "SELECT COUNT(*) FROM tblBank WHERE ledger_id = " + ledgerId;
			// Number of banks tied to this ledger, as text; any value but "0" adds the reconciled
			// column below.
			string val = DataManager.ReturnValue(qry).ToString();

			lstJournal.Columns.NewColumn("journal_date", "Date", RenlabexGridCellBehaviourType.Date);
			lstJournal.Columns.NewColumn("summary_type", "Type");
			lstJournal.Columns.NewColumn("summary_reference", "Reference");
			lstJournal.Columns.NewColumn("fund_name", "Fund");
			lstJournal.Columns.NewColumn("record_name", "Donor");
			lstJournal.Columns.NewColumn("summary_notes", "Notes");
			RenlabexGridColumn c = lstJournal.Columns.NewColumn("journal_debit", "Debit", RenlabexGridCellBehaviourType.Decimal);
            ((RenlabexGridCellBehaviourDecimal)c.ColumnBehaviour).NumberFormat = nfi;
			c = lstJournal.Columns.NewColumn("journal_credit", "Credit", RenlabexGridCellBehaviourType.Decimal);
            ((RenlabexGridCellBehaviourDecimal)c.ColumnBehaviour).NumberFormat = nfi;
			c = lstJournal.Columns.NewColumn("journal_balance", "Balance", RenlabexGridCellBehaviourType.Decimal);
            ((RenlabexGridCellBehaviourDecimal)c.ColumnBehaviour).NumberFormat = nfi;

			if (val != "0")
			{
				//Add reconciled to the grid
				c = lstJournal.Columns.NewColumn("journal_reconciled", "Rec", RenlabexGridCellBehaviourType.Check);

				// One width per column in the order added: ten here including Rec, nine in the
				// else branch.
				lstJournal.ColumnWidths = "75,60,75,140,200,100%,100,100,100,50";
				lstJournal.PrintColumnWidths = "75,120,220,320,300,600,200,200,200,120";
			}
			else
			{
				lstJournal.ColumnWidths = "75,60,75,140,200,100%,100,100,100";
				lstJournal.PrintColumnWidths = "75,120,220,320,300,600,200,200,200";
			}
			lstJournal.DataControl = new RenlabexGridDataControlDataTable(lstJournal);

			// Double-clicking a row does the same as the Make a Correction button.
			lstJournal.DoubleClick += new EventHandler(cmdMakeCorrection_Click);
		}

		/// <summary>
		/// Gets the transaction entries
		/// </summary>
		private void LoadEntries()
		{
			if (Renlabex.Omega.Core.Managers.Connected)
			{
				try
				{
					DateTime periodStart = Ledger.PeriodStartDate;

					// Rows are ordered by date because the running balance below is accumulated in
					// row order.
					string qry = "SELECT * FROM (((tblJournal INNER JOIN tblJournalSummary ON tblJournal.journal_summary_id = tblJournalSummary.journal_summary_id) " +
						"LEFT JOIN tblFund ON tblJournalSummary.fund_id = tblFund.fund_id) " +
						"LEFT JOIN tblTransaction ON tblJournalSummary.journal_summary_id = tblTransaction.journal_summary_id) " +
						"LEFT JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id " +
						"WHERE ledger_id = " + ledgerId + " AND journal_closed = 0" +
						" ORDER BY journal_date";

					DataTable dt = DataManager.Query(qry);
					// These three columns are not in the query; they are computed per row in the
					// loop below.
					dt.Columns.Add("journal_balance", typeof(double));
					dt.Columns.Add("journal_credit", typeof(double));
					dt.Columns.Add("journal_debit", typeof(double));

					string brought = DataManager.ReturnValue("SELECT ledger_brought_forward FROM tblLedger WHERE ledger_id = " + ledgerId).ToString();
					double runningBalance = 0;
					
					// If the brought-forward text does not parse, TryParse leaves the starting
					// balance at 0.
					double.TryParse(brought, out runningBalance);

					// Example: brought forward 100, amounts 50 then -30 give balances 150 and 120,
					// debit 50 on the first row and credit 30 on the second; an amount of 0 is
					// shown as a debit.
					foreach (DataRow dr in dt.Rows)
					{
						//add the amount to the running balance
						double amt = 0;
						double.TryParse(dr["journal_amount"].ToString(), out amt);
						runningBalance += amt;
						dr["journal_balance"] = runningBalance;
						//Add the debit and credit fields
						if (amt >= 0) 
							dr["journal_debit"] = amt;
						else
							dr["journal_credit"] = -amt;
					}
					lstJournal.DataSource = dt;
				}
				catch (SettingException se)
				{
					// Reached when a SettingException is thrown in the try block; the grid keeps
					// whatever it showed before.
					Prompt.Error("Sorry, the financial year could not be determined. Please contact support.", "General Error");
				}
			}
		}

		private void cmdMakeCorrection_Click(object sender, EventArgs e)
		{
			if (lstJournal.SelectedIndex == -1)
				Prompt.Alert("Sorry, you must first select the transaction you want to correct in the list below.", "Correct Transaction");
			else
			{
				try
				{
					// SelectedIndex is read against DefaultView, so it points into the filtered,
					// sorted rows, not the raw table.
					Form f = new MakeCorrectionDialog(lstJournal.DataSource.DefaultView[lstJournal.SelectedIndex]["journal_summary_id"].ToString());
					if (f.ShowDialog() == DialogResult.OK)
					{
						LoadEntries();
					}
				}
				catch (ArgumentOutOfRangeException ae)
				{
					// This catch must stay above ArgumentException, which it derives from; C#
					// rejects a base-type catch placed first.
					Prompt.Alert("Sorry, this transaction is in a previous year and cannot be modified.", "Transaction Closed");
				}
				catch(ArgumentException ae)
				{
					Prompt.Error("Sorry, the transaction could not be loaded.", "Loading Transaction Failed");
				}
			}
		}

		private void imageButton1_Click(object sender, EventArgs e)
		{
			// Returns the main accounts container to its previous screen.
			Renlabex.Omega.Controls.AccountsContainer.MainInstance.Back();
		}

		private void txtSearch_KeyUp(object sender, KeyEventArgs e)
		{
			string txt = txtSearch.Text;
			DataTable dt = lstJournal.DataSource;

			// An empty box clears the filter and shows every row again.
			if (txt.Length == 0)
			{
				dt.DefaultView.RowFilter = "";
				lstJournal.Invalidate();
			}
			else
			{
				txt = DataManager.ReturnValueAsString(txt, SqlType.String);
				// Keeps all but the first and last character of the formatted value before it is
				// placed inside the LIKE patterns.
				txt = txt.Substring(1, txt.Length - 2);
				string filter = "summary_reference LIKE '%" + txt + "%' OR summary_notes LIKE '%" + txt + "%' OR fund_name LIKE '%" + txt + "%' OR record_name LIKE '%" + txt + "%'";
				double val = 0;
				// The raw box text is parsed, so "12.5" adds matches for 12.5 and -12.5 on both
				// summary_amount and journal_balance.
				if (double.TryParse(txtSearch.Text, out val)) //double searches should be converted to both - and +
				{
					// Invariant culture writes a dot decimal separator, which the DataView filter
					// expression needs.
					string num = val.ToString(System.Globalization.CultureInfo.InvariantCulture);
					val = -val;
					string negNum = val.ToString(System.Globalization.CultureInfo.InvariantCulture);
					filter += " OR summary_amount = " + num + " OR summary_amount = " + negNum + " OR journal_balance = " + num + " OR journal_balance = " + negNum;
				}

				dt.DefaultView.RowFilter = filter;
				// The filter changes how many rows are visible, so the scroll bars are rechecked
				// before repainting.
				lstJournal.Behaviour.TestScrollBars();
				lstJournal.Invalidate();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewLedgerEntries));
			this.lstJournal = new Renlabex.Controls.RenlabexGrid();
			this.lblTitle = new System.Windows.Forms.Label();
			this.cmdMakeCorrection = new Renlabex.Controls.ImageButton();
			this.imageButton1 = new Renlabex.Controls.ImageButton();
			this.pnlSearch = new System.Windows.Forms.Panel();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstJournal
			// 
			this.lstJournal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.lstJournal.BackColor = System.Drawing.Color.White;
			this.lstJournal.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstJournal.BorderWidth = 1;
			this.lstJournal.DefaultColumnWidth = 100;
			this.lstJournal.DefaultRowHeight = 18;
			this.lstJournal.EmptyMessage = "There have been no transactions under this nominal code.";
			this.lstJournal.FireEvents = true;
			this.lstJournal.GridBehaviour = null;
			this.lstJournal.HeadingHeight = 18;
			this.lstJournal.Location = new System.Drawing.Point(0, 61);
			this.lstJournal.Name = "lstJournal";
			this.lstJournal.PrintColumnWidths = "";
			this.lstJournal.PrintLandscape = true;
			this.lstJournal.PrintTitle = "Transaction Review";
			this.lstJournal.SelectedIndex = -1;
			this.lstJournal.SelectedValue = null;
			this.lstJournal.Size = new System.Drawing.Size(799, 210);
			this.lstJournal.SortColumn = null;
			this.lstJournal.SortDirection = true;
			this.lstJournal.TabIndex = 0;
			this.lstJournal.VScrollPosition = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(3, 11);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(168, 16);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Reviewing Transactions in:";
			// 
			// cmdMakeCorrection
			// 
			this.cmdMakeCorrection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdMakeCorrection.BackColor = System.Drawing.Color.Transparent;
			this.cmdMakeCorrection.BorderColor = System.Drawing.Color.Transparent;
			this.cmdMakeCorrection.ButtonText = "Make a Correction";
			this.cmdMakeCorrection.ForeColor = System.Drawing.Color.White;
			this.cmdMakeCorrection.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.document_warning_24_shadow;
			this.cmdMakeCorrection.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.document_warning_24_plain;
			this.cmdMakeCorrection.Location = new System.Drawing.Point(655, 19);
			this.cmdMakeCorrection.Name = "cmdMakeCorrection";
			this.cmdMakeCorrection.RollBorderColor = System.Drawing.Color.Black;
			this.cmdMakeCorrection.RollOverBackColor = System.Drawing.Color.Transparent;
			this.cmdMakeCorrection.Size = new System.Drawing.Size(129, 28);
			this.cmdMakeCorrection.TabIndex = 2;
			this.cmdMakeCorrection.Tooltip = "";
			this.cmdMakeCorrection.Click += new System.EventHandler(this.cmdMakeCorrection_Click);
			// 
			// imageButton1
			// 
			this.imageButton1.BackColor = System.Drawing.Color.Transparent;
			this.imageButton1.BorderColor = System.Drawing.Color.Transparent;
			this.imageButton1.ButtonText = "Back";
			this.imageButton1.ForeColor = System.Drawing.Color.White;
			this.imageButton1.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.arrow_left_green_16_shadow;
			this.imageButton1.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.arrow_left_green_16_plain;
			this.imageButton1.Location = new System.Drawing.Point(5, 37);
			this.imageButton1.Name = "imageButton1";
			this.imageButton1.RollBorderColor = System.Drawing.Color.Black;
			this.imageButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.imageButton1.Size = new System.Drawing.Size(63, 14);
			this.imageButton1.TabIndex = 3;
			this.imageButton1.Tooltip = "";
			this.imageButton1.Click += new System.EventHandler(this.imageButton1_Click);
			// 
			// pnlSearch
			// 
			this.pnlSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlSearch.Controls.Add(this.txtSearch);
			this.pnlSearch.Controls.Add(this.label1);
			this.pnlSearch.Location = new System.Drawing.Point(208, 33);
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Size = new System.Drawing.Size(355, 20);
			this.pnlSearch.TabIndex = 4;
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch.Location = new System.Drawing.Point(130, 0);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(223, 20);
			this.txtSearch.TabIndex = 1;
			this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(-1, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(117, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter some text to filter:";
			// 
			// ReviewLedgerEntries
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.DimGray;
			this.Controls.Add(this.pnlSearch);
			this.Controls.Add(this.imageButton1);
			this.Controls.Add(this.cmdMakeCorrection);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lstJournal);
			this.Name = "ReviewLedgerEntries";
			this.Size = new System.Drawing.Size(799, 287);
			this.pnlSearch.ResumeLayout(false);
			this.pnlSearch.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
