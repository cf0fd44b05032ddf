/*
 * Lets the user edit an existing journal summary entry and save it as a correction. The
 * constructor stores the id and builds the controls. LoadJournalEntry then reads the summary row,
 * throws to the caller for a missing or closed entry, and fills the edit controls. cmdOK_Click
 * asks for confirmation, with a stronger warning when a journal line of the entry is reconciled,
 * then copies the fields into a JournalEntry, commits it and closes with DialogResult.OK. Cancel
 * closes with DialogResult.Cancel and writes nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using Renlabex.Omega.Core;

using Renlabex.Controls;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Transactions;


namespace Renlabex.Omega.Accounts.Ledgers
{
	using static Renlabex.Omega.Core.Managers;
	public class MakeCorrectionDialog : OmegaBaseForm
	{
		#region declarations
		System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the id of the journal summary being corrected, kept as passed in. It is parsed
		/// only when loading and reused in the reconciliation query and the JournalEntry.
		/// </summary>
		string journalSummaryId;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private Renlabex.Controls.IconImages.WarningImage warningImage1;
		private Renlabex.Controls.NumericTextBox summary_amount;
		private System.Windows.Forms.TextBox summary_notes;
		private System.Windows.Forms.TextBox summary_reference;
		private System.Windows.Forms.DateTimePicker summary_date;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label lblFund;
		private Renlabex.Omega.Accounts.Controls.FundComboList fundId;
		private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree credit_ledger;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox journal_ref;
		private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree debit_ledger;
		private System.Windows.Forms.Label label7;
		private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree ledgerChoiceComboTree1;
		private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree ledgerChoiceComboTree2;
		#endregion

		public MakeCorrectionDialog( string journalSummaryId )
		{
			System.Diagnostics.Debug.Assert( !string.IsNullOrEmpty( journalSummaryId ), "!string.IsNullOrEmpty( journalSummaryId )" );
			// Debug.Assert is compiled out of release builds, so this check is what rejects a null
			// or empty id.
			if ( string.IsNullOrEmpty( journalSummaryId ) )
				throw new ArgumentNullException( "journalSummaryId" );

			this.journalSummaryId = journalSummaryId;

			// The controls must exist before LoadJournalEntry writes into them.
			InitializeComponent();

			try
			{
				LoadJournalEntry();
			}
			catch( ArgumentOutOfRangeException exp )
			{
				throw exp;
			}
			catch( ArgumentException exp )
			{
				throw exp;
			}
		}

		#region class implementation

		private void LoadJournalEntry()
		{
			System.Diagnostics.Debug.Assert( !string.IsNullOrEmpty( journalSummaryId ), "!string.IsNullOrEmpty( journalSummaryId )" );
			if ( string.IsNullOrEmpty( journalSummaryId ) )
				return;

			long parsedId;
			// Parsing first keeps the value spliced into the query numeric; an id such as "12x"
			// fails here with ArgumentException.
			if ( !long.TryParse( journalSummaryId, out parsedId ) )
				throw new ArgumentException( "The journal entry could not be loaded.", "journalSummaryId" );

			Renlabex.Omega.Core.Table tblJournalSummary = RelationshipManager.Tables["tblJournalSummary"];

			tblJournalSummary.Query( "journal_summary_id = " + parsedId.ToString( CultureInfo.InvariantCulture ) );
			if ( tblJournalSummary.Data.Rows.Count == 0 )
				throw new ArgumentException( "The journal entry could not be loaded.", "journalSummaryId" );

			// summary_closed is compared as text, so only a value whose string form is "True"
			// blocks editing.
			if ( tblJournalSummary.CurrentRow["summary_closed"].ToString() == "True" )
				throw new ArgumentOutOfRangeException( "journalSummaryId", "The journal entry is past the year end and cannot be modified." );

			tblJournalSummary.PopulateControlData( this.groupBoxArea1 );

			this.credit_ledger.LedgerID		= tblJournalSummary.CurrentRow["credit_ledger"].ToString();
			this.debit_ledger.LedgerID		= tblJournalSummary.CurrentRow["debit_ledger"].ToString();

			// A fund id of "0" means no fund: the fund picker and its label are hidden, and
			// cmdOK_Click then leaves the entry's Fund unset.
			if ( tblJournalSummary.CurrentRow["fund_id"].ToString() != "0" )
				this.fundId.FundID				= tblJournalSummary.CurrentRow["fund_id"].ToString();
			else
				this.fundId.Visible				= this.lblFund.Visible = false;
		}

		private void cmdOK_Click( object sender, System.EventArgs e )
		{
			System.Diagnostics.Debug.Assert( !string.IsNullOrEmpty( journalSummaryId ), "!string.IsNullOrEmpty( journalSummaryId )" );

			// Counts the journal lines of this entry that are already reconciled; any nonzero
			// count switches to the stronger warning.
			string reconciledCount = DataManager.ReturnValue( "SELECT COUNT(*) FROM tblJournal WHERE journal_summary_id = " + journalSummaryId + " AND journal_reconciled = 1" ).ToString();
			if ( reconciledCount != "0" )
			{
				// Any answer other than Yes returns with the dialog still open and nothing saved.
				if ( Renlabex.Controls.Prompt.YesNo( "This transaction has already been reconciled. Modifying this transaction may cause reconciling difficulties in future. Are you sure you wish to make this correction?", "Confirm Correction" ) != DialogResult.Yes )
					return;
			}
			else
			{
				if ( Renlabex.Controls.Prompt.YesNo( "Are you sure you wish to make this correction?", "Confirm Correction" ) != DialogResult.Yes )
					return;
			}

			JournalEntry entry		= new JournalEntry( journalSummaryId );
			entry.CreditLedgerID	= this.credit_ledger.LedgerID;
			entry.DebitLedgerID		= this.debit_ledger.LedgerID;
			entry.JournalDate		= this.summary_date.Value;
			entry.JournalReference	= this.summary_reference.Text;
			entry.Notes				= this.summary_notes.Text;
			entry.Amount			= this.summary_amount.NumberAsDouble;

			if ( this.fundId.Visible )
				entry.Fund			= this.fundId.FundID;

			entry.CommitEntry();

			// Setting DialogResult tells a ShowDialog caller that the correction was committed.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Accounts.Ledgers.MakeCorrectionDialog));
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.debit_ledger = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
			this.label7 = new System.Windows.Forms.Label();
			this.credit_ledger = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
			this.label5 = new System.Windows.Forms.Label();
			this.lblFund = new System.Windows.Forms.Label();
			this.fundId = new Renlabex.Omega.Accounts.Controls.FundComboList();
			this.summary_amount = new Renlabex.Controls.NumericTextBox();
			this.summary_notes = new System.Windows.Forms.TextBox();
			this.summary_reference = new System.Windows.Forms.TextBox();
			this.summary_date = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.warningImage1 = new Renlabex.Controls.IconImages.WarningImage();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.journal_ref = new System.Windows.Forms.TextBox();
			this.ledgerChoiceComboTree1 = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
			this.ledgerChoiceComboTree2 = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.warningImage1);
			this.screenPanel1.Controls.Add(this.groupBoxArea1);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Controls.Add(this.infoImage1);
			this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.document_warning_24_shadow;
			this.screenPanel1.ScreenName = "Make a Correction";
			this.screenPanel1.Size = new System.Drawing.Size(451, 386);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Controls.Add(this.cmdOK);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 386);
			this.pnlButtonBar.Size = new System.Drawing.Size(451, 50);
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(12, 49);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 0;
			this.infoImage1.Tooltip = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(34, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(375, 78);
			this.label1.TabIndex = 1;
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.debit_ledger);
			this.groupBoxArea1.Controls.Add(this.label7);
			this.groupBoxArea1.Controls.Add(this.credit_ledger);
			this.groupBoxArea1.Controls.Add(this.label5);
			this.groupBoxArea1.Controls.Add(this.lblFund);
			this.groupBoxArea1.Controls.Add(this.fundId);
			this.groupBoxArea1.Controls.Add(this.summary_amount);
			this.groupBoxArea1.Controls.Add(this.summary_notes);
			this.groupBoxArea1.Controls.Add(this.summary_reference);
			this.groupBoxArea1.Controls.Add(this.summary_date);
			this.groupBoxArea1.Controls.Add(this.label6);
			this.groupBoxArea1.Controls.Add(this.label4);
			this.groupBoxArea1.Controls.Add(this.label3);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(12, 149);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(427, 225);
			this.groupBoxArea1.TabIndex = 2;
			this.groupBoxArea1.Title = "Transaction Details:";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// debit_ledger
			// 
			this.debit_ledger.AllowCategorySelection = false;
			this.debit_ledger.BackColor = System.Drawing.SystemColors.Window;
			this.debit_ledger.IncludeArchived = true;
			this.debit_ledger.LedgerID = "";
			this.debit_ledger.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.All;
			this.debit_ledger.Location = new System.Drawing.Point(114, 164);
			this.debit_ledger.MaximumSize = new System.Drawing.Size(10000, 21);
			this.debit_ledger.Name = "debit_ledger";
			this.debit_ledger.SelectedNode = null;
			this.debit_ledger.SelectedValue = "";
			this.debit_ledger.SelectNullTags = true;
			this.debit_ledger.Size = new System.Drawing.Size(260, 21);
			this.debit_ledger.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 168);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(73, 13);
			this.label7.TabIndex = 17;
			this.label7.Text = "Debit Nominal";
			// 
			// credit_ledger
			// 
			this.credit_ledger.AllowCategorySelection = false;
			this.credit_ledger.BackColor = System.Drawing.SystemColors.Window;
			this.credit_ledger.IncludeArchived = true;
			this.credit_ledger.LedgerID = "";
			this.credit_ledger.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.All;
			this.credit_ledger.Location = new System.Drawing.Point(114, 137);
			this.credit_ledger.MaximumSize = new System.Drawing.Size(10000, 21);
			this.credit_ledger.Name = "credit_ledger";
			this.credit_ledger.SelectedNode = null;
			this.credit_ledger.SelectedValue = "";
			this.credit_ledger.SelectNullTags = true;
			this.credit_ledger.Size = new System.Drawing.Size(260, 21);
			this.credit_ledger.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 141);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 13);
			this.label5.TabIndex = 17;
			this.label5.Text = "Credit Nominal";
			// 
			// lblFund
			// 
			this.lblFund.AutoSize = true;
			this.lblFund.Location = new System.Drawing.Point(12, 196);
			this.lblFund.Name = "lblFund";
			this.lblFund.Size = new System.Drawing.Size(31, 13);
			this.lblFund.TabIndex = 16;
			this.lblFund.Text = "Fund";
			// 
			// fundId
			// 
			this.fundId.BackColor = System.Drawing.SystemColors.Window;
			this.fundId.FundID = "";
			this.fundId.Location = new System.Drawing.Point(114, 192);
			this.fundId.MaximumSize = new System.Drawing.Size(10000, 21);
			this.fundId.Name = "fundId";
			this.fundId.SelectedItem = null;
			this.fundId.SelectedValue = "";
			this.fundId.Size = new System.Drawing.Size(200, 21);
			this.fundId.TabIndex = 7;
			// 
			// summary_amount
			// 
			this.summary_amount.AllowDecimalValues = true;
			this.summary_amount.Location = new System.Drawing.Point(114, 83);
			this.summary_amount.Name = "summary_amount";
			this.summary_amount.Size = new System.Drawing.Size(100, 20);
			this.summary_amount.TabIndex = 3;
			this.summary_amount.Text = "0.00";
			this.summary_amount.TreatBlankAsZero = false;
			// 
			// summary_notes
			// 
			this.summary_notes.Location = new System.Drawing.Point(114, 111);
			this.summary_notes.Name = "summary_notes";
			this.summary_notes.Size = new System.Drawing.Size(260, 20);
			this.summary_notes.TabIndex = 4;
			// 
			// summary_reference
			// 
			this.summary_reference.Location = new System.Drawing.Point(114, 58);
			this.summary_reference.Name = "summary_reference";
			this.summary_reference.Size = new System.Drawing.Size(200, 20);
			this.summary_reference.TabIndex = 2;
			// 
			// summary_date
			// 
			this.summary_date.Location = new System.Drawing.Point(114, 28);
			this.summary_date.Name = "summary_date";
			this.summary_date.Size = new System.Drawing.Size(200, 20);
			this.summary_date.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 114);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(35, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Notes";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 86);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(43, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Amount";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Reference";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(30, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Date";
			// 
			// warningImage1
			// 
			this.warningImage1.BackColor = System.Drawing.Color.Transparent;
			this.warningImage1.Image = ((System.Drawing.Image)(resources.GetObject("warningImage1.Image")));
			this.warningImage1.Location = new System.Drawing.Point(12, 103);
			this.warningImage1.Name = "warningImage1";
			this.warningImage1.Size = new System.Drawing.Size(16, 16);
			this.warningImage1.TabIndex = 3;
			this.warningImage1.Tooltip = "";
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(253, 12);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(90, 28);
			this.cmdOK.TabIndex = 10;
			this.cmdOK.Text = "   &OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(349, 12);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(90, 28);
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.Text = "   &Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// journal_ref
			// 
			this.journal_ref.Location = new System.Drawing.Point(114, 58);
			this.journal_ref.Name = "journal_ref";
			this.journal_ref.Size = new System.Drawing.Size(200, 20);
			this.journal_ref.TabIndex = 2;
			// 
			// ledgerChoiceComboTree1
			// 
			this.ledgerChoiceComboTree1.AllowCategorySelection = false;
			this.ledgerChoiceComboTree1.BackColor = System.Drawing.SystemColors.Window;
			this.ledgerChoiceComboTree1.IncludeArchived = false;
			this.ledgerChoiceComboTree1.LedgerID = "";
			this.ledgerChoiceComboTree1.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.All;
			this.ledgerChoiceComboTree1.Location = new System.Drawing.Point(114, 137);
			this.ledgerChoiceComboTree1.MaximumSize = new System.Drawing.Size(10000, 21);
			this.ledgerChoiceComboTree1.Name = "ledgerChoiceComboTree1";
			this.ledgerChoiceComboTree1.SelectedNode = null;
			this.ledgerChoiceComboTree1.SelectedValue = "";
			this.ledgerChoiceComboTree1.SelectNullTags = true;
			this.ledgerChoiceComboTree1.Size = new System.Drawing.Size(260, 21);
			this.ledgerChoiceComboTree1.TabIndex = 18;
			// 
			// ledgerChoiceComboTree2
			// 
			this.ledgerChoiceComboTree2.AllowCategorySelection = false;
			this.ledgerChoiceComboTree2.BackColor = System.Drawing.SystemColors.Window;
			this.ledgerChoiceComboTree2.IncludeArchived = false;
			this.ledgerChoiceComboTree2.LedgerID = "";
			this.ledgerChoiceComboTree2.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.All;
			this.ledgerChoiceComboTree2.Location = new System.Drawing.Point(114, 164);
			this.ledgerChoiceComboTree2.MaximumSize = new System.Drawing.Size(10000, 21);
			this.ledgerChoiceComboTree2.Name = "ledgerChoiceComboTree2";
			this.ledgerChoiceComboTree2.SelectedNode = null;
			this.ledgerChoiceComboTree2.SelectedValue = "";
			this.ledgerChoiceComboTree2.SelectNullTags = true;
			this.ledgerChoiceComboTree2.Size = new System.Drawing.Size(260, 21);
			this.ledgerChoiceComboTree2.TabIndex = 18;
			// 
			// MakeCorrectionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(451, 436);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MakeCorrectionDialog";
			this.Text = "Make a Correction";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
