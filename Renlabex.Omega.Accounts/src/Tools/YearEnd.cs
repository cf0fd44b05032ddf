/*
 * Runs a year-end close as a wizard whose pages prompt for a backup, offer the Statement of
 * Financial Activity and balance sheet reports, apply the close and offer a second backup. When
 * MoveNextTab is called while currentStep is 4, it locks the wizard buttons and control box,
 * shifts the historical ledger balance columns, then calls UpdateJournal. UpdateJournal writes
 * year-end entries into the fund reserve ledgers, closes and posts journals, rolls fund totals and
 * advances the FinancialYear setting. The ButtonStatuses getter reads the disableAllButtons flag
 * that MoveNextTab raises around this work. ValidateStep only warns and never blocks a step.
 */
using System;
using Renlabex.Controls;
using Renlabex.Controls.IconImages;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Transactions;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Reports;


namespace Renlabex.Omega.Accounts.Tools
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Wizard that closes the current financial year.
	/// </summary>
	public class YearEnd : OmegaWizardForm
	{


		/// <summary>
		/// Designer-created pages, group areas, labels and buttons; InitializeComponent builds and
		/// lays them out.
		/// </summary>
		private System.Windows.Forms.TabPage tabPage1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.TabPage tabPage2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.TabPage tabPage3;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage tabPage4;
		private Renlabex.Controls.GroupBoxArea groupBoxArea4;
		private System.Windows.Forms.TabPage tabPage5;
		private Renlabex.Controls.GroupBoxArea groupBoxArea5;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabPage tabPage6;
		private Renlabex.Controls.GroupBoxArea groupBoxArea6;
		private System.Windows.Forms.Button cmdBackupBefore;
		private System.Windows.Forms.Button cmdBackupAfter;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button cmdPrintBalanceSheet;
		private System.Windows.Forms.Button cmdPrintSOFA;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private WarningImage warningImage1;
		private System.Windows.Forms.Label label11;

		

		/// <summary>
		/// Raised by MoveNextTab while the year-end database work runs, so the ButtonStatuses
		/// getter reports every wizard button as off.
		/// </summary>
		private bool disableAllButtons = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// All pages and handlers are wired in InitializeComponent; no year-end work happens until
		/// MoveNextTab.
		/// </summary>
		public YearEnd()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}



		#region Implemented Methods

		/// <summary>
		/// Back is never enabled. Next is on until the last tab, where Finish replaces it; with the
		/// six tabs added here, Finish appears only at currentStep 5.
		/// </summary>
		public override Renlabex.Controls.ButtonStatuses ButtonStatuses 
		{
			get 
			{
				Renlabex.Controls.ButtonStatuses tstatuses = new Renlabex.Controls.ButtonStatuses();

				// Checked first so that a running year end overrides the normal per-step rules,
				// including Cancel.
				if (disableAllButtons) 
				{
					tstatuses.Cancel = false;
					tstatuses.Back = false;
					tstatuses.Next = false;
					tstatuses.Finish = false;

					return tstatuses;
				}
				
				int fTabCount = this.tbControl.TabPages.Count;

				tstatuses.Cancel = true;
				tstatuses.Back = false;
				tstatuses.Next = true;
				tstatuses.Finish = false;

		
				// currentStep is compared as a zero-based index into TabPages.
				if (fTabCount - 1 == this.currentStep) 
				{
					tstatuses.Next = false;
					tstatuses.Finish = true;
				}

				return tstatuses;
			}
		}

		/// <summary>
		/// Nothing is saved here; the year-end changes are written directly by MoveNextTab.
		/// </summary>
		public override bool Save()
		{
			return true;
		}

		/// <summary>
		/// Backs up the database before the close; the suggested file name ends with the current
		/// year number and .bak.
		/// </summary>
		private void cmdBackupBefore_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFile = new SaveFileDialog();
			saveFile.Title = "Save Backup Location";
			saveFile.Filter = "Accounts Backup Files (*.bak)|*.bak";
			saveFile.ValidateNames = true;
			saveFile.FileName = "Before Year End " + DateTime.Now.Year + ".bak";
			// Asks before replacing an existing file of the same name.
			saveFile.OverwritePrompt = true;
			
			if (saveFile.ShowDialog() == DialogResult.OK)
			{
				// Runs only when the user confirms a file name; a cancelled dialog leaves the
				// database untouched and shows no message.
				DataManager.BackupDatabase(saveFile.FileName);
				Prompt.Information("Your backup has been made successfully.", "Backup Complete");
			}
		}

		/// <summary>
		/// Same backup flow as cmdBackupBefore_Click, but the suggested name starts with "After
		/// Year End".
		/// </summary>
		private void cmdBackupAfter_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFile = new SaveFileDialog();
			saveFile.Title = "Save Backup Location";
			saveFile.Filter = "Accounts Backup Files (*.bak)|*.bak";
			saveFile.ValidateNames = true;
			saveFile.FileName = "After Year End " + DateTime.Now.Year + ".bak";

			if (saveFile.ShowDialog() == DialogResult.OK)
			{
				DataManager.BackupDatabase(saveFile.FileName);
				Prompt.Information("Your backup has been made successfully.", "Backup Complete");
			}
		}

		/// <summary>
		/// Wired to cmdPrintSOFA in InitializeComponent; opens the report form modally.
		/// </summary>
		private void imageButton2_Click(object sender, System.EventArgs e)
		{
			frmSofa frmsofa = new frmSofa();
			frmsofa.ShowDialog();
		}

		private void cmdPrintBalanceSheet_Click(object sender, System.EventArgs e)
		{
			frmBalanceSheet frmbalancesheet = new frmBalanceSheet();
			frmbalancesheet.ShowDialog();
		}



		/// <summary>
		/// The year-end work runs only for currentStep 4; on any other step this override does
		/// nothing.
		/// </summary>
		public override void MoveNextTab()
		{
			
			if (this.currentStep == 4) 
			{
				disableAllButtons = true;
				// Called after setting the flag so the ButtonStatuses getter reports every button
				// as off while the work below runs.
				UpdateButtonStatuses();	

				// The backup button and the window's control box are turned off while the work
				// runs and turned back on afterwards.
				cmdBackupAfter.Enabled = false;
				this.ControlBox = false;
				// Balance columns are shifted before UpdateJournal changes ledger_balance, so
				// ledger_balance_year1 keeps the balance as it stood before the year-end journals.
				MoveLedgerBalances();
				UpdateJournal();
				disableAllButtons = false;
				UpdateButtonStatuses();	

				cmdBackupAfter.Enabled = true;
				this.ControlBox = true;
				// Records the close in the database settings only after both steps have returned.
				SettingManager.SetDbSetting("yearEnded", "True");

			}

		}

		/// <summary>
		/// Counts unreconciled expected transactions dated within the current period; any count
		/// other than "0" returns true, and a null result returns false.
		/// </summary>
		private bool CheckAnyRecurringPayments()
		{
			string cSql = "SELECT COUNT(*) FROM tblTransactionExpected " +
				" WHERE trans_reconciled = 0 " +
			    " AND trans_expected_date > = '" + Ledger.PeriodStartDate + "' " +
			 	" AND trans_expected_date <= '" + Ledger.PeriodEndDate + "'";

			object objResult = DataManager.ReturnValue(cSql);

			if (objResult == null) return false;

			if (objResult.ToString() != "0") return true;

			return false;

			
		}


		/// <summary>
		/// The statements run from oldest to newest column. If year1 were copied first, year2 would
		/// receive the new balance instead of last year's, and every older column would end up
		/// holding the same value.
		/// </summary>
		private void MoveLedgerBalances()
		{

			DataManager.Execute("UPDATE tblLedger SET ledger_balance_year5 = ledger_balance_year4");
			DataManager.Execute("UPDATE tblLedger SET ledger_balance_year4 = ledger_balance_year3");
			DataManager.Execute("UPDATE tblLedger SET ledger_balance_year3 = ledger_balance_year2");
			DataManager.Execute("UPDATE tblLedger SET ledger_balance_year2 = ledger_balance_year1");
			DataManager.Execute("UPDATE tblLedger SET ledger_balance_year1 = ledger_balance");

		}


		/// <summary>
		/// Queries every fund type and the ledgers with ledger_type 1 or 2, looks up the three
		/// reserve ledger IDs, then walks those ledgers with a progress dialog.
		/// </summary>
		private void UpdateJournal()
		{

			DataTable fundTypeDt = DataManager.Query("SELECT * FROM tblFundType");
			DataTable dt = DataManager.Query("SELECT * FROM tblLedger WHERE ledger_type = 1 or ledger_type = 2");

			string cUnRestrictedFund = Ledger.GetCategoryInfo(PredefinedLedger.UnrestrictedFundReserveAccount).LedgerID;
			string cRestrictedFund = Ledger.GetCategoryInfo(PredefinedLedger.RestrictedFundReserveAccount).LedgerID;
			string cEndowmentFund = Ledger.GetCategoryInfo(PredefinedLedger.EndowmentFundReserveAccount).LedgerID;

			// setup the progress dialog;

			ProgressDialog fProgressDialog = new ProgressDialog();
			fProgressDialog.StartPosition = FormStartPosition.CenterParent;

			// Max is one more than the number of rows; the same pattern is repeated for each later
			// phase.
			fProgressDialog.Max = dt.Rows.Count + 1;
			fProgressDialog.ProgressText = "Merging Year End Data";
			int i = 0;

			DateTime FromDate = Ledger.PeriodStartDate;
			System.DateTime endDate = Ledger.PeriodEndDate;
			// endDate is the day after the period end, so the "< endDate" filters below include
			// the whole last day.
			endDate = endDate.AddDays(1);
			
			// first we need to reset all the fund_totals data
			DataManager.Execute("UPDATE tblFund SET fund_carried_forward = fund_carried_forward - fund_debits + fund_credits");

			// For each ledger, the fund-type sums are journalled first, then whatever balance
			// remains is moved to the unrestricted reserve.
			foreach (DataRow dr in dt.Rows)
			{

				i++;
				fProgressDialog.Position = i;

				foreach (DataRow drType in fundTypeDt.Rows)
				{
					
					// Sums fund journal amounts for journal summaries that credit or debit this
					// ledger within the period, limited to funds of the current fund_type.
					string cSelect = @"SELECT SUM(fund_journal_amount) AS SumAmount, MIN(tblJournalSummary.fund_id) As FundID 
                    FROM tblJournalSummary INNER JOIN tblFundJournal ON tblJournalSummary.journal_summary_id = tblFundJournal.journal_summary_id
                    INNER JOIN tblFund ON tblJournalSummary.fund_id = tblFund.fund_id
                    WHERE ( tblJournalSummary.credit_ledger = " + dr["ledger_id"].ToString() +
					" OR tblJournalSummary.debit_ledger = " + dr["ledger_id"].ToString() + " ) " +
					@"AND tblJournalSummary.summary_date >='" + FromDate + @"'
                    AND tblJournalSummary.summary_date < '" + endDate + @"'
                    AND tblFund.fund_type = " + drType["fund_type"].ToString();

					DataTable fundDt = DataManager.Query(cSelect);

					// An aggregate query normally returns one row even when nothing matches;
					// SumAmount is then null and is handled below.
					if (fundDt.Rows.Count == 0) continue;

					// create a fund adjustment journal entry
					string cAmount = fundDt.Rows[0]["SumAmount"].ToString();
					double nAmount = 0;
					// A null or non-numeric SumAmount gives an empty or unparsable string, which
					// leaves nAmount at 0, so no entry is made.
					double.TryParse(cAmount, out nAmount);

					if (nAmount != 0)
					{
						// this moves the fund totals of the ledger account into the matching fund reserve account
						JournalEntry jEntry = new JournalEntry();

						jEntry.Amount = nAmount;

						string cFundAccount = "1";

						// fund_type 1, 2 and 3 pick the unrestricted, restricted and endowment
						// reserve ledgers; any other value leaves the debit ledger as "1".
						switch (drType["fund_type"].ToString())
						{
							case "1":
								cFundAccount = cUnRestrictedFund;
								break;
							case "2":
								cFundAccount =cRestrictedFund;
								break;
							case "3":
								cFundAccount =cEndowmentFund;
								break;
						}
						
						// Debits the reserve and credits the ledger for the summed amount.
						jEntry.DebitLedgerID = cFundAccount;
						jEntry.CreditLedgerID = dr["ledger_id"].ToString();
						// endDate is one day past the period end, so subtracting a day dates the
						// entry on the period's last day.
						jEntry.JournalDate = endDate.AddDays(-1);
						jEntry.Notes = "Year End";
						jEntry.CommitEntry();

					}
				}
			

				// the following works out the balance of the ledger account.  If non zero, it creates a journal entry to carry the expense of carry revenue into the reserve account.

				double nYearEndAmount = 0;
				// Reads the balance after the fund adjustments above have been committed. Any
				// remaining balance goes to the unrestricted fund reserve account.
				string cYearEndAmount = DataManager.ReturnValue("SELECT ledger_balance FROM tblLedger WHERE ledger_id = " + dr["ledger_id"].ToString()).ToString();
				// An unparsable value leaves nYearEndAmount at 0, and no entry is made.
				double.TryParse(cYearEndAmount, out nYearEndAmount);

				if (nYearEndAmount != 0)
				{
					JournalEntry jEntry2 = new JournalEntry();

					jEntry2.Amount = nYearEndAmount;
							
					jEntry2.DebitLedgerID = cUnRestrictedFund;
					jEntry2.CreditLedgerID = dr["ledger_id"].ToString();
					jEntry2.JournalDate = endDate.AddDays(-1);
					jEntry2.Notes = "Year End";
					jEntry2.CommitEntry();

				}

				
		
			}

			// Marks every unclosed journal dated before endDate as closed, including any dated
			// before the period start.
			string cSelect2 =@"SELECT journal_id                   
                        FROM tblJournal
                        WHERE tblJournal.journal_date < '" + endDate + @"'
                        AND journal_closed = 0";

			DataTable journalDt = DataManager.Query(cSelect2);

			// The progress dialog is reused, with its maximum and text reset for each phase.
			fProgressDialog.Max = journalDt.Rows.Count + 1;
			fProgressDialog.ProgressText = "Closing Journal Data";
			i = 0;

			foreach(DataRow dr in journalDt.Rows)
			{
				i++;
				fProgressDialog.Position = i;

				// One UPDATE per journal row.
				DataManager.Execute("UPDATE tblJournal SET journal_closed = 1 WHERE journal_id = " + dr["journal_id"].ToString());

			}


			// now we need to reset all the fund debits and credits
			DataManager.Execute("UPDATE tblFund SET fund_credits = 0, fund_debits = 0");

			// update the ledger_brought_forward column
			DataManager.Execute("UPDATE tblLedger SET ledger_brought_forward = ledger_balance");


			// set the year to be one greater

			SettingManager.SetDbSetting("FinancialYear", Ledger.PeriodStartDate.AddYears(1).Year.ToString());

			// now post all the journal transactions

			string cSQL =  @"SELECT * FROM tblJournal WHERE journal_posted = 0   
                                    AND journal_date > = '" + Ledger.PeriodStartDate + @"'
                                    AND journal_date < '" + Ledger.PeriodEndDate.AddDays(1) + "'";

			// Posts unposted journals dated within the period, which includes the year-end entries
			// committed above.
			DataTable dt1 = DataManager.Query(cSQL);

			fProgressDialog.Max = dt1.Rows.Count + 1;
			fProgressDialog.ProgressText = "Posting Journal Data";
			i = 0;

			foreach(DataRow dr in dt1.Rows)
			{
				i++;
				fProgressDialog.Position = i;

				double nNewBalance = 0;
				double.TryParse(dr["journal_amount"].ToString(), out nNewBalance);

				DataManager.Execute("UPDATE tblJournal SET journal_posted = 1 WHERE journal_id = " + dr["journal_id"].ToString());
				// Posting subtracts journal_amount from ledger_balance; an amount of 25 lowers the
				// balance by 25, and a negative amount raises it.
				DataManager.Execute("UPDATE tblLedger SET ledger_balance = ledger_balance - " + nNewBalance + " WHERE ledger_id = " +  dr["ledger_id"].ToString());

			}

			// now post all the fund journal transactions

			cSQL =  @"SELECT * FROM tblFundJournal WHERE fund_journal_posted = 0   
                                    AND fund_journal_date > = '" + Ledger.PeriodStartDate + @"'
                                    AND fund_journal_date < '" + Ledger.PeriodEndDate.AddDays(1) + "'";

			// Posts unposted fund journals within the period into the fund credit and debit totals
			// that were zeroed above.
			DataTable dt2 = DataManager.Query(cSQL);

			fProgressDialog.Max = dt2.Rows.Count + 1;
			fProgressDialog.ProgressText = "Posting Fund Journal Data";
			i = 0;

			foreach(DataRow dr in dt2.Rows)
			{
				i++;
				fProgressDialog.Position = i;

				DataManager.Execute("UPDATE tblFundJournal SET fund_journal_posted = 1 WHERE fund_journal_id = " + dr["fund_journal_id"].ToString());

				double nNewBalance = 0;
				double.TryParse(dr["fund_journal_amount"].ToString(), out nNewBalance);

				// Positive amounts are added to fund_credits; zero and negative amounts are added
				// to fund_debits, so -50 changes fund_debits by -50.
				string cDebitCredit = nNewBalance > 0 ? "fund_credits" : "fund_debits";

				DataManager.Execute("UPDATE tblFund SET " + cDebitCredit + " = " + cDebitCredit + " + " + nNewBalance + " WHERE fund_id = " + dr["fund_id"].ToString());

			}

			fProgressDialog.Close();

			// Raised after all database changes, once the progress dialog has closed.
			Ledger.TriggerAccountingPeriodChanged();
		}

		/// <summary>
		/// The check runs only when moving from the first page to the second. The alert is advisory
		/// only, because a valid result is returned in every case.
		/// </summary>
		protected override WizardFormValidation ValidateStep(int from, int to)
		{
			if (from == 0 && to == 1)
			{
				if (CheckAnyRecurringPayments())
				{
					Prompt.Alert("Caution: There are recurring payments not yet processed for the current financial year. These should be processed or removed before running the Year End.", "Year End");
				}


			}

			return new WizardFormValidation(true, "");
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only when called from Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YearEnd));
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.label7 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.cmdBackupBefore = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.label8 = new System.Windows.Forms.Label();
			this.cmdPrintBalanceSheet = new System.Windows.Forms.Button();
			this.cmdPrintSOFA = new System.Windows.Forms.Button();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.groupBoxArea5 = new Renlabex.Controls.GroupBoxArea();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.groupBoxArea6 = new Renlabex.Controls.GroupBoxArea();
			this.cmdBackupAfter = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.warningImage1 = new Renlabex.Controls.IconImages.WarningImage();
			this.tbControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBoxArea4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tabPage5.SuspendLayout();
			this.groupBoxArea5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.groupBoxArea6.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbControl
			// 
			this.tbControl.Controls.Add(this.tabPage1);
			this.tbControl.Controls.Add(this.tabPage2);
			this.tbControl.Controls.Add(this.tabPage3);
			this.tbControl.Controls.Add(this.tabPage5);
			this.tbControl.Controls.Add(this.tabPage6);
			this.tbControl.Controls.Add(this.tabPage4);
			this.tbControl.Size = new System.Drawing.Size(453, 253);
			// 
			// panel1
			// 
			this.panel1.Size = new System.Drawing.Size(453, 64);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBoxArea1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(445, 227);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Tag = "Welcome";
			this.tabPage1.Text = "Welcome";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.warningImage1);
			this.groupBoxArea1.Controls.Add(this.label11);
			this.groupBoxArea1.Controls.Add(this.label7);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(445, 227);
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Title = "";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(322, 194);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 13);
			this.label7.TabIndex = 7;
			this.label7.Text = "Click Next to begin";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(21, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(259, 22);
			this.label2.TabIndex = 5;
			this.label2.Text = "Welcome to the Year End Wizard";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(22, 79);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(396, 52);
			this.label1.TabIndex = 4;
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBoxArea2);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(688, 282);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Tag = "Backup";
			this.tabPage2.Text = "Backup";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.cmdBackupBefore);
			this.groupBoxArea2.Controls.Add(this.label4);
			this.groupBoxArea2.Controls.Add(this.label3);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea2.TabIndex = 0;
			this.groupBoxArea2.Title = "";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdBackupBefore
			// 
			this.cmdBackupBefore.Image = global::Renlabex.Omega.Accounts.Properties.Resources.data_disk_plain_16;
			this.cmdBackupBefore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdBackupBefore.Location = new System.Drawing.Point(30, 159);
			this.cmdBackupBefore.Name = "cmdBackupBefore";
			this.cmdBackupBefore.Size = new System.Drawing.Size(131, 23);
			this.cmdBackupBefore.TabIndex = 2;
			this.cmdBackupBefore.Text = "Backup Now";
			this.cmdBackupBefore.UseVisualStyleBackColor = true;
			this.cmdBackupBefore.Click += new System.EventHandler(this.cmdBackupBefore_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(27, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(383, 39);
			this.label4.TabIndex = 1;
			this.label4.Text = "Click Backup Now to name the backup and choose the location where you wish to sav" +
				"e the backup to.";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(27, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(391, 38);
			this.label3.TabIndex = 0;
			this.label3.Text = "Before continuing any further we recommend you make a backup of your data before" +
				" you complete the year end.";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBoxArea3);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(688, 282);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Tag = "Reports";
			this.tabPage3.Text = "Reports";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.label8);
			this.groupBoxArea3.Controls.Add(this.cmdPrintBalanceSheet);
			this.groupBoxArea3.Controls.Add(this.cmdPrintSOFA);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea3.TabIndex = 0;
			this.groupBoxArea3.Title = "";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(26, 55);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(392, 32);
			this.label8.TabIndex = 7;
			this.label8.Text = "At the end of the financial year we recommend you Print your Statement of Financi" +
				"al Activity and Balance Sheet. Click each of the buttons below to do this.";
			// 
			// cmdPrintBalanceSheet
			// 
			this.cmdPrintBalanceSheet.Image = global::Renlabex.Omega.Accounts.Properties.Resources.scales_plain_16;
			this.cmdPrintBalanceSheet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPrintBalanceSheet.Location = new System.Drawing.Point(28, 158);
			this.cmdPrintBalanceSheet.Name = "cmdPrintBalanceSheet";
			this.cmdPrintBalanceSheet.Size = new System.Drawing.Size(238, 23);
			this.cmdPrintBalanceSheet.TabIndex = 6;
			this.cmdPrintBalanceSheet.Text = "Print Balance Sheet";
			this.cmdPrintBalanceSheet.UseVisualStyleBackColor = true;
			this.cmdPrintBalanceSheet.Click += new System.EventHandler(this.cmdPrintBalanceSheet_Click);
			// 
			// cmdPrintSOFA
			// 
			this.cmdPrintSOFA.Image = global::Renlabex.Omega.Accounts.Properties.Resources.note_view_plain_16;
			this.cmdPrintSOFA.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPrintSOFA.Location = new System.Drawing.Point(28, 114);
			this.cmdPrintSOFA.Name = "cmdPrintSOFA";
			this.cmdPrintSOFA.Size = new System.Drawing.Size(237, 23);
			this.cmdPrintSOFA.TabIndex = 5;
			this.cmdPrintSOFA.Text = "Print Statement of Financial Activity";
			this.cmdPrintSOFA.UseVisualStyleBackColor = true;
			this.cmdPrintSOFA.Click += new System.EventHandler(this.imageButton2_Click);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.groupBoxArea4);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(688, 282);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Tag = "Finish";
			this.tabPage4.Text = "Finish";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea4
			// 
			this.groupBoxArea4.BackColor = System.Drawing.Color.White;
			this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea4.Controls.Add(this.pictureBox1);
			this.groupBoxArea4.Controls.Add(this.label24);
			this.groupBoxArea4.Controls.Add(this.label22);
			this.groupBoxArea4.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea4.Highlighted = false;
			this.groupBoxArea4.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea4.Name = "groupBoxArea4";
			this.groupBoxArea4.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea4.TabIndex = 0;
			this.groupBoxArea4.Title = "";
			this.groupBoxArea4.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea4.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Renlabex.Omega.Accounts.Properties.Resources.checkbox_plain_24;
			this.pictureBox1.Location = new System.Drawing.Point(24, 43);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(35, 28);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(21, 86);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(386, 37);
			this.label24.TabIndex = 4;
			this.label24.Text = "The year end process is now complete. Click the Finish button to begin using Omeg" +
				"a Accounts for the new Financial Year. ";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label22.Location = new System.Drawing.Point(57, 44);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(216, 22);
			this.label22.TabIndex = 3;
			this.label22.Text = "Year End Process Complete";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.groupBoxArea5);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(688, 282);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Tag = "Reset Year figures";
			this.tabPage5.Text = "Reset Year figures";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea5
			// 
			this.groupBoxArea5.BackColor = System.Drawing.Color.White;
			this.groupBoxArea5.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea5.Controls.Add(this.label10);
			this.groupBoxArea5.Controls.Add(this.label9);
			this.groupBoxArea5.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea5.Highlighted = false;
			this.groupBoxArea5.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea5.Name = "groupBoxArea5";
			this.groupBoxArea5.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea5.TabIndex = 0;
			this.groupBoxArea5.Title = "";
			this.groupBoxArea5.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea5.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(30, 57);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(347, 43);
			this.label10.TabIndex = 1;
			this.label10.Text = "This step is to setup your fund reserve accounts with the appropriate amounts fro" +
				"m the financial year which has just ended.";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(213, 154);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(178, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Clik Next to apply these Changes.";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.groupBoxArea6);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(688, 282);
			this.tabPage6.TabIndex = 5;
			this.tabPage6.Tag = "Backup";
			this.tabPage6.Text = "Backup";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea6
			// 
			this.groupBoxArea6.BackColor = System.Drawing.Color.White;
			this.groupBoxArea6.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea6.Controls.Add(this.cmdBackupAfter);
			this.groupBoxArea6.Controls.Add(this.label5);
			this.groupBoxArea6.Controls.Add(this.label6);
			this.groupBoxArea6.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea6.Highlighted = false;
			this.groupBoxArea6.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea6.Name = "groupBoxArea6";
			this.groupBoxArea6.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea6.TabIndex = 0;
			this.groupBoxArea6.Title = "";
			this.groupBoxArea6.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea6.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdBackupAfter
			// 
			this.cmdBackupAfter.Image = global::Renlabex.Omega.Accounts.Properties.Resources.data_disk_plain_16;
			this.cmdBackupAfter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdBackupAfter.Location = new System.Drawing.Point(31, 168);
			this.cmdBackupAfter.Name = "cmdBackupAfter";
			this.cmdBackupAfter.Size = new System.Drawing.Size(131, 23);
			this.cmdBackupAfter.TabIndex = 5;
			this.cmdBackupAfter.Text = "Backup Now";
			this.cmdBackupAfter.UseVisualStyleBackColor = true;
			this.cmdBackupAfter.Click += new System.EventHandler(this.cmdBackupAfter_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(28, 109);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(383, 39);
			this.label5.TabIndex = 4;
			this.label5.Text = "Click Backup Now to name the backup and choose the location where you wish to sav" +
				"e the backup to.";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(28, 52);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(373, 38);
			this.label6.TabIndex = 3;
			this.label6.Text = "To finish the year end we recommend you to make a backup of your data before you " +
				"start the new year in your accounts.";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(47, 135);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(390, 44);
			this.label11.TabIndex = 8;
			this.label11.Text = "Have you posted your depreciation for the current year? If not you must do this b" +
				"efore running the Year End.";
			// 
			// warningImage1
			// 
			this.warningImage1.BackColor = System.Drawing.Color.Transparent;
			this.warningImage1.Image = ((System.Drawing.Image)(resources.GetObject("warningImage1.Image")));
			this.warningImage1.Location = new System.Drawing.Point(25, 135);
			this.warningImage1.Name = "warningImage1";
			this.warningImage1.Size = new System.Drawing.Size(16, 16);
			this.warningImage1.TabIndex = 9;
			this.warningImage1.Tooltip = "";
			// 
			// YearEnd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(453, 352);
			this.HideTabs = true;
			this.Name = "YearEnd";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Year End Wizard";
			this.WizardIcon = global::Renlabex.Omega.Accounts.Properties.Resources.calendar_preferences_plain_48;
			this.WizardTitle = "Year End";
			this.tbControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.groupBoxArea4.ResumeLayout(false);
			this.groupBoxArea4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tabPage5.ResumeLayout(false);
			this.groupBoxArea5.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.groupBoxArea6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
