/*
 * A Windows Forms screen that lists income batches, filters them by a search phrase, and shows the
 * transactions of whichever batch row is selected. The constructor defines both grids' columns and
 * then calls LoadBatches. Typing in the search box, a module signal naming this screen's panel,
 * and several successful edits call LoadBatches again, which also empties the transaction grid.
 * Selecting a batch row refills that grid through LoadTransactions. Delete paths check the gift
 * aid reported and lodged flags, void any linked journal entry by committing it with a zero
 * amount, delete the rows and then rewrite the batch's total and count.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Reports;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.Objects.Triggers;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Controls.IconImages;
#endregion

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The visible content lives in pnlScreen, which is public; ModuleManager_Signalled matches the
	/// panel's reference string to decide whether a signal concerns this screen.
	/// </summary>
	public class frmReviewBatches : Form
	{
		private RenlabexGrid lstBatches;
		private RenlabexGrid lstTransactions;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Button cmdAmendtransaction;
		private Button cmdDeleteTransaction;
		private Button cmdRecordLodgement;
		public ScreenPanel pnlScreen;
		private Label label5;
		private Label label6;
		private InfoImage infoImage1;
		private ImageButton cmdPrintBtach;
		private ImageButton cmdThankYou;
		private GroupBoxArea groupBoxArea2;
		private GroupBoxArea groupBoxArea1;
		private FocusArea focusArea1;
		private HelpButton helpButton1;
		private Label label4;
		/// <summary>
		/// Search box whose text LoadBatches turns into an extra WHERE filter; each key release in
		/// it reloads the batch list.
		/// </summary>
		private TextBox s;
		private GroupBoxArea groupBoxArea3;
		private Button cmdDeleteBatch;
		private Button cmdAmendBatch;
		private Label label3;
		private LinkLabel lnkPreviousLodgements;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Grid columns are defined after InitializeComponent has created the grids, and each field
		/// name must match a column returned by the queries in LoadBatches or LoadTransactions.
		/// </summary>
		public frmReviewBatches()  {
			InitializeComponent();

			lstBatches.Columns.NewColumn( "batch_number", "#" );
			RenlabexGridColumn date = lstBatches.Columns.NewColumn( "batch_date", "Date", RenlabexGridCellBehaviourType.DateTime );
			RenlabexGridCellBehaviourDateTime dateFormat = date.ColumnBehaviour as RenlabexGridCellBehaviourDateTime;
			dateFormat.Format = RenlabexGridDateTimeFormat.AsDate;
			
			lstBatches.Columns.NewColumn( "batch_transaction_count", "Number of Txs" );
			lstBatches.Columns.NewColumn( "batch_total", "Total", RenlabexGridCellBehaviourType.Currency );
			lstBatches.Columns.NewColumn( "batch_lodgement", "Lodgement #" );

			// Five widths for the five columns added above, in the same order.
			lstBatches.ColumnWidths = "50,85,100,100%,100";

			lstBatches.DataControl = new RenlabexGridDataControlDataTable( lstBatches );

			RenlabexGridBehaviourStandard b = lstBatches.Behaviour as RenlabexGridBehaviourStandard;
			b.BeforeDrawRow += new RenlabexGridRowHandler(b_BeforeDrawRow);

			date = lstTransactions.Columns.NewColumn( "trans_date", "Date", RenlabexGridCellBehaviourType.DateTime );
			dateFormat = date.ColumnBehaviour as RenlabexGridCellBehaviourDateTime;
			dateFormat.Format = RenlabexGridDateTimeFormat.AsDate;
			
			lstTransactions.Columns.NewColumn( "trans_recorded_date", "Recorded On", RenlabexGridCellBehaviourType.DateTime );
			lstTransactions.Columns.NewColumn( "fund_name", "Fund" );
			// The Nominal and Lodged To columns are added only when accounts are enabled, matching
			// the ledger_title and bank_name columns that only the accounts query in
			// LoadTransactions returns.
			if(Renlabex.Omega.Accounts.Tools.Ledger.AccountsEnabled) {
				lstTransactions.Columns.NewColumn( "ledger_title", "Nominal" );
				lstTransactions.Columns.NewColumn( "bank_name", "Lodged To" );
			}
			lstTransactions.Columns.NewColumn( "record_name", "Record" );
			lstTransactions.Columns.NewColumn( "trans_amount", "Amount", RenlabexGridCellBehaviourType.Currency );

			// Seven widths when the two accounts columns are present, five otherwise, so each list
			// must stay in step with the column set chosen above.
			if(Renlabex.Omega.Accounts.Tools.Ledger.AccountsEnabled) {
				lstTransactions.ColumnWidths = "75,75,120,130,130,100%,100";
			} else {
				lstTransactions.ColumnWidths = "85,85,120,100%,100";
			}
			lstTransactions.DataControl = new RenlabexGridDataControlDataTable( lstTransactions );

			RenlabexGridBehaviourStandard c = lstTransactions.Behaviour as RenlabexGridBehaviourStandard;
			// Multiple selection is switched on, but the amend and delete handlers act only on
			// SelectedValue.
			c.MultipleSelection = true;

			LoadBatches();

			// The thank-you letters button is shown only when a module keyed "CharityCore" is
			// installed.
			if( ! ModuleInventory.Modules.ContainsKey( "CharityCore" ) )
				cmdThankYou.Visible = false;

			ModuleManager.Signalled += new Renlabex.Omega.Core.Interfaces.ModuleSignalEventHandler( ModuleManager_Signalled );
		}

		/// <summary>
		/// Handles only the "afterScreenLaunchedRef" signal whose data names this screen's panel,
		/// reloading the batch list; every signal gets null back.
		/// </summary>
		private object ModuleManager_Signalled(string SignalCode, object SignalData)
		{
				switch(SignalCode)
			{
				case "afterScreenLaunchedRef":
				{
					if(
						SignalData.ToString() == "Common.frmReviewBatches.pnlScreen"
						) {
							LoadBatches();
						}
					break;
				}
			}
			return null;
		}

		/// <summary>
		/// Builds an OR filter from the search text. For "25" the text parses as both a double and
		/// an int, giving batch_total = 25 OR batch_number = 25 OR the lodgement contains clause;
		/// for "abc" only the lodgement clause is added.
		/// </summary>
		public void LoadBatches() {
			string sqlString = "";
			if(s.Text.Trim() != "") {
				double totalWanted = 0.0d;
				if(double.TryParse(s.Text, out totalWanted))
					sqlString += " tblBatch.batch_total = " + totalWanted.ToString() + " OR ";
				int batchNum = 0;
				if(int.TryParse(s.Text, out batchNum))
					sqlString += " tblBatch.batch_number = " + DataManager.ReturnValueAsString(batchNum, SqlType.Number) + " OR ";
				sqlString += " " + DataManager.ReturnExpressionAsString("batch_lodgement", s.Text, SqlExpression.Contains) + " OR ";
			}
			// Drops the trailing " OR " (four characters) and wraps the rest as " AND ( ... )";
			// with empty search text sqlString stays empty and this step is skipped.
			if(sqlString.Length > 4) {
				sqlString = sqlString.Substring(0, sqlString.Length - 4);
				sqlString = " AND ( " + sqlString + ")";
			}
			// Only batches with a transaction count above zero are listed, so a batch emptied by
			// cmdDeleteBatch_Click drops out of the list.
			DataTable dt = DataManager.Query(
				"SELECT batch_number, batch_date, batch_transaction_count, batch_total, batch_lodgement FROM tblBatch " +
				"WHERE tblBatch.batch_transaction_count > 0 " + sqlString +  " " +
				"GROUP BY tblBatch.batch_number, batch_date, batch_lodgement, batch_total, batch_transaction_count"
				);
			// Sorting the default view puts the highest batch number first; lstBatches_RowSelected
			// indexes this view, not the table's row order.
			dt.DefaultView.Sort = "batch_number DESC";
			lstBatches.DataSource = dt;

			// The transaction grid is emptied on every reload, so callers that want it filled must
			// call LoadTransactions afterwards.
			lstTransactions.DataSource = new DataTable();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReviewBatches));
			this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.cmdDeleteBatch = new System.Windows.Forms.Button();
			this.cmdAmendBatch = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.label4 = new System.Windows.Forms.Label();
			this.s = new System.Windows.Forms.TextBox();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.cmdDeleteTransaction = new System.Windows.Forms.Button();
			this.cmdAmendtransaction = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.lnkPreviousLodgements = new System.Windows.Forms.LinkLabel();
			this.cmdRecordLodgement = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.cmdThankYou = new Renlabex.Controls.ImageButton();
			this.cmdPrintBtach = new Renlabex.Controls.ImageButton();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.label2 = new System.Windows.Forms.Label();
			this.lstBatches = new Renlabex.Controls.RenlabexGrid();
			this.lstTransactions = new Renlabex.Controls.RenlabexGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlScreen.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			this.focusArea1.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlScreen
			// 
			this.pnlScreen.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlScreen.Controls.Add(this.groupBoxArea3);
			this.pnlScreen.Controls.Add(this.focusArea1);
			this.pnlScreen.Controls.Add(this.groupBoxArea2);
			this.pnlScreen.Controls.Add(this.groupBoxArea1);
			this.pnlScreen.Controls.Add(this.cmdThankYou);
			this.pnlScreen.Controls.Add(this.cmdPrintBtach);
			this.pnlScreen.Controls.Add(this.infoImage1);
			this.pnlScreen.Controls.Add(this.label2);
			this.pnlScreen.Controls.Add(this.lstBatches);
			this.pnlScreen.Controls.Add(this.lstTransactions);
			this.pnlScreen.Controls.Add(this.label1);
			this.pnlScreen.HelpTopic = "";
			this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.index_view_shadow_24;
			this.pnlScreen.Location = new System.Drawing.Point(0, 1);
			this.pnlScreen.Name = "pnlScreen";
			this.pnlScreen.ScreenName = "Review Batches";
			this.pnlScreen.SecurityCode = "Finance\\Income Recording\\View";
			this.pnlScreen.Size = new System.Drawing.Size(900, 578);
			this.pnlScreen.SplitPanelBorders = false;
			this.pnlScreen.TabIndex = 6;
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.cmdDeleteBatch);
			this.groupBoxArea3.Controls.Add(this.cmdAmendBatch);
			this.groupBoxArea3.Controls.Add(this.label3);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(678, 268);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(209, 97);
			this.groupBoxArea3.TabIndex = 23;
			this.groupBoxArea3.Title = "Amend/Delete a Batch";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdDeleteBatch
			// 
			this.cmdDeleteBatch.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdDeleteBatch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdDeleteBatch.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdDeleteBatch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdDeleteBatch.Location = new System.Drawing.Point(109, 61);
			this.cmdDeleteBatch.Name = "cmdDeleteBatch";
			this.cmdDeleteBatch.Size = new System.Drawing.Size(90, 24);
			this.cmdDeleteBatch.TabIndex = 9;
			this.cmdDeleteBatch.Text = "    &Delete";
			this.cmdDeleteBatch.UseVisualStyleBackColor = false;
			this.cmdDeleteBatch.Click += new System.EventHandler(this.cmdDeleteBatch_Click);
			// 
			// cmdAmendBatch
			// 
			this.cmdAmendBatch.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdAmendBatch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdAmendBatch.Image = global::Renlabex.Omega.Properties.Resources.edit;
			this.cmdAmendBatch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAmendBatch.Location = new System.Drawing.Point(12, 61);
			this.cmdAmendBatch.Name = "cmdAmendBatch";
			this.cmdAmendBatch.Size = new System.Drawing.Size(90, 24);
			this.cmdAmendBatch.TabIndex = 8;
			this.cmdAmendBatch.Text = "    &Amend";
			this.cmdAmendBatch.UseVisualStyleBackColor = false;
			this.cmdAmendBatch.Click += new System.EventHandler(this.cmdAmendBatch_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(9, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(194, 32);
			this.label3.TabIndex = 11;
			this.label3.Text = "Select the batch from the list opposite and press Amend or Delete.";
			// 
			// focusArea1
			// 
			this.focusArea1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.focusArea1.BackColor = System.Drawing.Color.Transparent;
			this.focusArea1.BarColor = System.Drawing.Color.Teal;
			this.focusArea1.Controls.Add(this.helpButton1);
			this.focusArea1.Controls.Add(this.label4);
			this.focusArea1.Controls.Add(this.s);
			this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
			this.focusArea1.Location = new System.Drawing.Point(6, 75);
			this.focusArea1.Name = "focusArea1";
			this.focusArea1.Size = new System.Drawing.Size(884, 68);
			this.focusArea1.TabIndex = 24;
			this.focusArea1.Title = "Search";
			this.focusArea1.TitleColor = System.Drawing.Color.White;
			this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = "Search batch number, lodgement number or batch totals by entering a number.";
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(672, 39);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(16, 16);
			this.helpButton1.TabIndex = 2;
			this.helpButton1.TabStop = false;
			this.helpButton1.Tooltip = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 42);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(114, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "Enter a Search Phrase";
			// 
			// s
			// 
			this.s.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.s.Location = new System.Drawing.Point(126, 39);
			this.s.Name = "s";
			this.s.Size = new System.Drawing.Size(540, 20);
			this.s.TabIndex = 0;
			this.s.KeyUp += new System.Windows.Forms.KeyEventHandler(this.s_KeyUp);
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.cmdDeleteTransaction);
			this.groupBoxArea2.Controls.Add(this.cmdAmendtransaction);
			this.groupBoxArea2.Controls.Add(this.label5);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(678, 371);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(209, 106);
			this.groupBoxArea2.TabIndex = 22;
			this.groupBoxArea2.Title = "Amend/Delete a Transaction";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdDeleteTransaction
			// 
			this.cmdDeleteTransaction.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdDeleteTransaction.BackColor = System.Drawing.SystemColors.Control;
			this.cmdDeleteTransaction.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdDeleteTransaction.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdDeleteTransaction.Location = new System.Drawing.Point(109, 61);
			this.cmdDeleteTransaction.Name = "cmdDeleteTransaction";
			this.cmdDeleteTransaction.Size = new System.Drawing.Size(90, 24);
			this.cmdDeleteTransaction.TabIndex = 9;
			this.cmdDeleteTransaction.Text = "    &Delete";
			this.cmdDeleteTransaction.UseVisualStyleBackColor = false;
			this.cmdDeleteTransaction.Click += new System.EventHandler(this.cmdDeleteTransaction_Click);
			// 
			// cmdAmendtransaction
			// 
			this.cmdAmendtransaction.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdAmendtransaction.BackColor = System.Drawing.SystemColors.Control;
			this.cmdAmendtransaction.Image = global::Renlabex.Omega.Properties.Resources.edit;
			this.cmdAmendtransaction.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAmendtransaction.Location = new System.Drawing.Point(12, 61);
			this.cmdAmendtransaction.Name = "cmdAmendtransaction";
			this.cmdAmendtransaction.Size = new System.Drawing.Size(90, 24);
			this.cmdAmendtransaction.TabIndex = 8;
			this.cmdAmendtransaction.Text = "    &Amend";
			this.cmdAmendtransaction.UseVisualStyleBackColor = false;
			this.cmdAmendtransaction.Click += new System.EventHandler(this.cmdAmendtransaction_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(9, 26);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(194, 32);
			this.label5.TabIndex = 11;
			this.label5.Text = "Select the transaction from the list opposite and press Amend or Delete.";
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.lnkPreviousLodgements);
			this.groupBoxArea1.Controls.Add(this.cmdRecordLodgement);
			this.groupBoxArea1.Controls.Add(this.label6);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(678, 149);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(209, 113);
			this.groupBoxArea1.TabIndex = 21;
			this.groupBoxArea1.Title = "Record a Lodgement";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// lnkPreviousLodgements
			// 
			this.lnkPreviousLodgements.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.lnkPreviousLodgements.AutoSize = true;
			this.lnkPreviousLodgements.Location = new System.Drawing.Point(51, 93);
			this.lnkPreviousLodgements.Name = "lnkPreviousLodgements";
			this.lnkPreviousLodgements.Size = new System.Drawing.Size(148, 13);
			this.lnkPreviousLodgements.TabIndex = 12;
			this.lnkPreviousLodgements.TabStop = true;
			this.lnkPreviousLodgements.Text = "Review Previous Lodgements";
			this.lnkPreviousLodgements.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lnkPreviousLodgements.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPreviousLodgements_LinkClicked);
			// 
			// cmdRecordLodgement
			// 
			this.cmdRecordLodgement.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdRecordLodgement.BackColor = System.Drawing.SystemColors.Control;
			this.cmdRecordLodgement.Image = global::Renlabex.Omega.Properties.Resources.form_yellow_edit_plain_16;
			this.cmdRecordLodgement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRecordLodgement.Location = new System.Drawing.Point(52, 54);
			this.cmdRecordLodgement.Name = "cmdRecordLodgement";
			this.cmdRecordLodgement.Size = new System.Drawing.Size(145, 24);
			this.cmdRecordLodgement.TabIndex = 10;
			this.cmdRecordLodgement.Text = "    &Record a Lodgement";
			this.cmdRecordLodgement.UseVisualStyleBackColor = false;
			this.cmdRecordLodgement.Click += new System.EventHandler(this.cmdRecordLodgement_Click);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 28);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(194, 34);
			this.label6.TabIndex = 11;
			this.label6.Text = "Lodge multiple batches to an account.";
			// 
			// cmdThankYou
			// 
			this.cmdThankYou.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdThankYou.BackColor = System.Drawing.Color.Transparent;
			this.cmdThankYou.BorderColor = System.Drawing.Color.Transparent;
			this.cmdThankYou.ButtonText = "Thank You Letters";
			this.cmdThankYou.ImageOff = global::Renlabex.Omega.Properties.Resources.mail_new_shadow_24;
			this.cmdThankYou.ImageOn = global::Renlabex.Omega.Properties.Resources.mail_new_plain_24;
			this.cmdThankYou.Location = new System.Drawing.Point(772, 5);
			this.cmdThankYou.Name = "cmdThankYou";
			this.cmdThankYou.RollBorderColor = System.Drawing.Color.Black;
			this.cmdThankYou.RollOverBackColor = System.Drawing.Color.AliceBlue;
			this.cmdThankYou.Size = new System.Drawing.Size(125, 28);
			this.cmdThankYou.TabIndex = 20;
			this.cmdThankYou.Tooltip = "";
			this.cmdThankYou.Click += new System.EventHandler(this.cmdThankYou_Click);
			// 
			// cmdPrintBtach
			// 
			this.cmdPrintBtach.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdPrintBtach.BackColor = System.Drawing.Color.Transparent;
			this.cmdPrintBtach.BorderColor = System.Drawing.Color.Transparent;
			this.cmdPrintBtach.ButtonText = "Print Batch";
			this.cmdPrintBtach.ImageOff = global::Renlabex.Omega.Properties.Resources.printer3_shadow_24;
			this.cmdPrintBtach.ImageOn = global::Renlabex.Omega.Properties.Resources.printer3_plain_24;
			this.cmdPrintBtach.Location = new System.Drawing.Point(669, 5);
			this.cmdPrintBtach.Name = "cmdPrintBtach";
			this.cmdPrintBtach.RollBorderColor = System.Drawing.Color.Black;
			this.cmdPrintBtach.RollOverBackColor = System.Drawing.Color.AliceBlue;
			this.cmdPrintBtach.Size = new System.Drawing.Size(97, 28);
			this.cmdPrintBtach.TabIndex = 19;
			this.cmdPrintBtach.Tooltip = "";
			this.cmdPrintBtach.Click += new System.EventHandler(this.cmdDetail_Click);
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(6, 48);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 15;
			this.infoImage1.Tooltip = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 352);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(167, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Transactions:";
			// 
			// lstBatches
			// 
			this.lstBatches.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lstBatches.BackColor = System.Drawing.Color.White;
			this.lstBatches.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstBatches.BorderWidth = 1;
			this.lstBatches.DefaultColumnWidth = 100;
			this.lstBatches.DefaultRowHeight = 18;
			this.lstBatches.EmptyMessage = "";
			this.lstBatches.FireEvents = true;
			this.lstBatches.GridBehaviour = null;
			this.lstBatches.HeadingHeight = 18;
			this.lstBatches.Location = new System.Drawing.Point(6, 149);
			this.lstBatches.Name = "lstBatches";
			this.lstBatches.PrintColumnWidths = "";
			this.lstBatches.PrintLandscape = false;
			this.lstBatches.PrintTitle = "Batches";
			this.lstBatches.SelectedIndex = -1;
			this.lstBatches.SelectedValue = null;
			this.lstBatches.Size = new System.Drawing.Size(666, 195);
			this.lstBatches.SortColumn = null;
			this.lstBatches.SortDirection = false;
			this.lstBatches.TabIndex = 1;
			this.lstBatches.VScrollPosition = 0;
			this.lstBatches.RowSelected += new RenlabexGridRowHandler(this.lstBatches_RowSelected);
			// 
			// lstTransactions
			// 
			this.lstTransactions.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lstTransactions.BackColor = System.Drawing.Color.White;
			this.lstTransactions.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstTransactions.BorderWidth = 1;
			this.lstTransactions.DefaultColumnWidth = 100;
			this.lstTransactions.DefaultRowHeight = 18;
			this.lstTransactions.EmptyMessage = "";
			this.lstTransactions.FireEvents = true;
			this.lstTransactions.GridBehaviour = null;
			this.lstTransactions.HeadingHeight = 18;
			this.lstTransactions.Location = new System.Drawing.Point(6, 371);
			this.lstTransactions.Name = "lstTransactions";
			this.lstTransactions.PrintColumnWidths = "";
			this.lstTransactions.PrintLandscape = false;
			this.lstTransactions.PrintTitle = "Transactions in batch.";
			this.lstTransactions.SelectedIndex = -1;
			this.lstTransactions.SelectedValue = null;
			this.lstTransactions.Size = new System.Drawing.Size(666, 196);
			this.lstTransactions.SortColumn = null;
			this.lstTransactions.SortDirection = false;
			this.lstTransactions.TabIndex = 2;
			this.lstTransactions.VScrollPosition = 0;
			this.lstTransactions.DoubleClick += new System.EventHandler(this.lstTransactions_DoubleClick);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.label1.Location = new System.Drawing.Point(29, 49);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(757, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "Review batches by selecting one in the list below. Transactions will be shown in" +
				" the list underneath for the selected batch.";
			// 
			// frmReviewBatches
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(902, 580);
			this.Controls.Add(this.pnlScreen);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmReviewBatches";
			this.Text = "frmReviewBatches";
			this.pnlScreen.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.focusArea1.ResumeLayout(false);
			this.focusArea1.PerformLayout();
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private void b_BeforeDrawRow(RenlabexGridRow Row)
		{
		}

		/// <summary>
		/// batchID is placed directly into the WHERE clause as a number. Both queries inner join
		/// tblFund, so a transaction whose fund is missing is not listed, and rows are ordered by
		/// record name.
		/// </summary>
		private void LoadTransactions( string batchID ) {
			string sql = "";
			if(Renlabex.Omega.Accounts.Tools.Ledger.AccountsEnabled) {
				// The accounts query left joins the journal summary, the credit ledger, the batch,
				// its lodgement and the bank, so transactions without these links still appear
				// with empty Nominal and Lodged To values; ledger_title is built from the ledger
				// code and title.
				sql = "SELECT trans_id, tblTransaction.*, tblRecord.record_name, fund_name, ledger_code + ' ' + ledger_title AS ledger_title, bank_name FROM (tblTransaction LEFT JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id) INNER JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id LEFT JOIN tblJournalSummary ON tblJournalSummary.journal_summary_id = tblTransaction.journal_summary_id LEFT JOIN tblLedger ON credit_ledger = tblLedger.ledger_id LEFT JOIN tblBatch ON trans_batch = tblBatch.batch_number LEFT JOIN tblLodgement ON tblBatch.lodgement_id = tblLodgement.lodgement_id LEFT JOIN tblBank ON tblLodgement.bank_id = tblBank.bank_id WHERE trans_batch = " + batchID + " ORDER BY tblRecord.record_name ASC";
			} else {
				sql = "SELECT trans_id, tblTransaction.*, tblRecord.record_name, fund_name FROM (tblTransaction LEFT JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id) INNER JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id WHERE trans_batch = " + batchID + " ORDER BY tblRecord.record_name ASC";
			}

			DataTable dt = DataManager.Query( sql );
			lstTransactions.DataSource = dt;
		}

		private void lstBatches_RowSelected(RenlabexGridRow Row) {
			// Row.Index is taken against the sorted DefaultView, which matches the order the grid
			// shows.
			LoadTransactions( lstBatches.DataSource.DefaultView[Row.Index]["batch_number"].ToString() );
		}

		private void cmdThankYou_Click(object sender, System.EventArgs e) {
			ModuleManager.LaunchScreen( "ThankYous" );
		}

		private void cmdDetail_Click(object sender, System.EventArgs e)
		{
			if(lstBatches.SelectedIndex == -1) {
				MessageBox.Show("Please select a batch first.", "Review Batches", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// This local s hides the search box field inside this method.
			SelectedIncomeCriteria s = new SelectedIncomeCriteria();
			s.Batch = lstBatches.SelectedRow["batch_number"].Value.ToString();
			DataTable tDT = s.TransactionData;
			tDT.TableName = "Transactions";

			OmegaReportDocument ReportForm = new OmegaReportDocument();
			ReportForm.Title = "Batch Listing";
			ReportForm.FilterText = "Batch: " + lstBatches.SelectedRow["batch_number"].Value.ToString();
			ReportPage page = ReportForm.ReportPages[0];
		
			
			// One formatter serves both the amount column and the batch total: two decimal places,
			// thousands separator, pound symbol, zero still shown and negatives printed as
			// positive.
			FormatNumber n = new FormatNumber();
			n.DecimalPlaces = 2;
			n.ThousandsSeperator = ",";
			n.DisplayWhenZero = true;
			n.ConvertNegativeToPositive = true;
			n.Symbol = "£";

			LabelObject sLabel = new LabelObject();
			sLabel.Text = "Fund:";
			sLabel.X = 60;
			sLabel.Y = 20;
			sLabel.Width = 40;
			page.Detail.Objects.Add(sLabel);

			FieldObject f = new FieldObject();
			f.TableName = "Transactions";
			f.FieldName = "fund_name";
			f.X = 100;
			f.Y = 20;
			f.Width = 200;
			page.Detail.Objects.Add(f);

			ListObject tList = new ListObject();
			tList.X = 200;
			tList.Y = 60;
			// The list is 120 narrower than the page and 180 shorter (120 plus its 60 offset from
			// the top).
			tList.Width = page.PageSize.Width - 120;
			tList.Height = page.PageSize.Height - 120 - 60;
			tList.TableName = "Transactions";
			page.Detail.Objects.Add(tList);

			Column c = new Column( tList );
			c.Text = "Envelope";
			c.FieldName = "trans_crn";
			c.TableName = "Transactions";
			c.ColumnWidth = 120;
			c.FontStyle = FontStyle.Bold;
			c.FontFamily = "Arial";
			c.FontSize = 9.0f;
			tList.AddColumn( c );

			c = new Column( tList );
			c.Text = "Batch";
			c.FieldName = "trans_batch";
			c.TableName = "Transactions";
			c.ColumnWidth = 160;
			c.FontStyle = FontStyle.Bold;
			c.FontFamily = "Arial";
			c.FontSize = 9.0f;
			tList.AddColumn( c );

			c = new Column( tList );
			c.Text = "Amount";
			c.FieldName = "trans_amount";
			c.TableName = "Transactions";
			c.ColumnWidth = 100;
			c.FontStyle = FontStyle.Bold;
			c.FontFamily = "Arial";
			c.FontSize = 9.0f;
			tList.AddColumn( c );
			(c.LinkedObject as FieldObject).Formatter = n;
			(c.LinkedObject as FieldObject).HorizontalAlignment = StringAlignment.Far;
			// The same SumTrigger is set as the amount field's print pump and later added to the
			// page as the total cell, so the one object feeds and prints the total.
			SumTrigger sTrigger = new SumTrigger();
			(c.LinkedObject as FieldObject).PrintPump = sTrigger;
			c.HorizontalAlignment = StringAlignment.Far;

			LineObject hl = new LineObject();
			hl.X = 375;
			hl.Y = 80;
			hl.Width = 220;
			page.Detail.Objects.Add(hl);

			sLabel = new LabelObject();
			sLabel.Text = "Batch Total:";
			sLabel.X = 380;
			sLabel.Y = 80;
			sLabel.Width = 100;
			page.Detail.Objects.Add(sLabel);

			sTrigger.X = 480;
			sTrigger.Y = 80;
			sTrigger.Width = 100;
			sTrigger.Formatter = n;
			sTrigger.HorizontalAlignment = StringAlignment.Far;
			page.Detail.Objects.Add(sTrigger);

			// The listing is ordered by trans_crn, the Envelope column.
			tDT.DefaultView.Sort = " trans_crn ASC";

			// The table's name "Transactions" must match the TableName set on the field, list and
			// columns above for the report to bind to it.
			DataSet ds = new DataSet();
			ds.Tables.Add( tDT );
			page.ReportData = ds;

			Renlabex.Reports.Layout.PrintPreviewDialog dialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
			dialog.Document = ReportForm;
			dialog.ShowDialog();
 
		}

		private void cmdDeleteTransaction_Click(object sender, System.EventArgs e) {
			if(lstTransactions.SelectedIndex != -1) {
				// Counts the transaction only if it is neither gift-aid reported nor lodged, so a
				// result of "0" means it must not be deleted.
				string shouldDel = DataManager.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE trans_gift_aid_reported = 0 AND trans_lodged = 0 AND trans_id = " + lstTransactions.SelectedValue).ToString();
				if(shouldDel == "0") {
					MessageBox.Show("Sorry, this transaction can not be deleted as it has either been lodged to a bank account or reported on in a gift aid report.", "Delete Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				if(MessageBox.Show("Are you sure you want to delete this transaction?", "Review Batches", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
					return;

				string jeID = DataManager.ReturnValue("SELECT journal_summary_id FROM tblTransaction WHERE trans_id = " + lstTransactions.SelectedValue).ToString();
				// A journal_summary_id of "0" means no journal entry is linked; otherwise the
				// entry is voided by committing it with a zero amount and a "VOID" reference
				// stamped with today's date.
				if(jeID != "0") {
					// we need to VOID this journal entry
					JournalEntry je = new JournalEntry(jeID);
					je.Amount = 0.0d;
					je.JournalReference = "VOID " + System.DateTime.Today;
					je.CommitEntry();
				}
				DataManager.Execute("Delete From tblTransaction WHERE trans_id = " + lstTransactions.SelectedValue);
				// Totals the batch after the delete; with no rows left SUM yields no value, whose
				// text is empty, so it is replaced with "0" before going into the UPDATE.
				object transAmountSummed = DataManager.ReturnValue("SELECT SUM( trans_amount ) FROM tblTransaction WHERE trans_batch = " + lstBatches.SelectedValue);
				string sTransAmountSummed = transAmountSummed.ToString();
				if(sTransAmountSummed == "")
					sTransAmountSummed = "0";
				// The transaction count is decremented by one rather than recounted from
				// tblTransaction.
				DataManager.Execute("UPDATE tblBatch SET batch_total = " + sTransAmountSummed + ", batch_transaction_count = batch_transaction_count-1 WHERE batch_number = " + lstBatches.SelectedValue);
				// LoadBatches empties the transaction grid, so LoadTransactions has to run after
				// it to show the batch again.
				LoadBatches();
				LoadTransactions( lstBatches.SelectedValue.ToString() );
			} else
				MessageBox.Show("Select Transaction to Delete!", "Review Batches", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
		}

		/// <summary>
		/// A gift-aid-reported transaction is refused outright, while a lodged one only triggers a
		/// warning. shouldDel then holds the lodged check's result, and "0" there stops the amend
		/// form from changing the amount.
		/// </summary>
		private void cmdAmendtransaction_Click(object sender, System.EventArgs e) {
			if(lstTransactions.SelectedIndex != -1) {
				string shouldDel = DataManager.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE trans_gift_aid_reported = 0 AND trans_id = " + lstTransactions.SelectedValue).ToString();
				if(shouldDel == "0") {
					MessageBox.Show("Sorry, this transaction can no longer be altered as it has been reported on in a gift aid report.", "Amend Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				shouldDel = DataManager.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE trans_lodged = 0 AND trans_id = " + lstTransactions.SelectedValue).ToString();
				if(shouldDel == "0") {
					MessageBox.Show("This transaction can been lodged to a bank account. As such you will not be able to amend the amount of the transaction.", "Amend Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

				if(MessageBox.Show("Are you sure you want to make alterations to this transaction?", "Review Batches", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					return;
				frmAmendTransaction i = new frmAmendTransaction(lstTransactions.SelectedValue.ToString());
				if(shouldDel == "0") {
					i.AllowChangeAmount = false;
				}
				if(i.ShowDialog() == DialogResult.OK) {
					LoadBatches();
					LoadTransactions( lstBatches.SelectedValue.ToString() );	
				}

			} else
				MessageBox.Show("Please select a transaction to amend", "Review Batches", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );	
		}

		/// <summary>
		/// Same checks as the Amend button but without the confirmation question; the amend form is
		/// created before the lodged warning so the amount lock can be set on it.
		/// </summary>
		private void lstTransactions_DoubleClick(object sender, System.EventArgs e)
		{
			if( lstTransactions.SelectedValue != null) {
				string shouldDel = DataManager.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE trans_gift_aid_reported = 0 AND trans_id = " + lstTransactions.SelectedValue).ToString();
				if(shouldDel == "0") {
					MessageBox.Show("Sorry, this transaction can no longer be altered as it has been reported on in a gift aid report.", "Amend Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				shouldDel = DataManager.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE trans_lodged = 0 AND trans_id = " + lstTransactions.SelectedValue).ToString();
				frmAmendTransaction i = new frmAmendTransaction(lstTransactions.SelectedValue.ToString());
				if(shouldDel == "0") {
					MessageBox.Show("This transaction can been lodged to a bank account. As such you will not be able to amend the amount of the transaction.", "Amend Transaction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					i.AllowChangeAmount = false;
				}
				if(i.ShowDialog() == DialogResult.OK) {
					LoadBatches();
					LoadTransactions( lstBatches.SelectedValue.ToString() );	
				}
			}
		}

		private void cmdRecordLodgement_Click(object sender, System.EventArgs e)
		{
			// Lodgements need AccountsReady, a separate flag from the AccountsEnabled used to
			// choose grid columns.
			if(!Renlabex.Omega.Accounts.Tools.Ledger.AccountsReady) {
				Prompt.Alert("Sorry, you have not yet enabled the accounts module of Omega so lodgements cannot be made.", "Accounts module not setup.");
				return;
			}

			MakeCashLodgement l = new MakeCashLodgement();
			if(l.ShowDialog() == DialogResult.OK)
				LoadBatches();
		}

		private void s_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Every key release, including navigation keys, rebuilds the filter and queries again.
			LoadBatches();
		}

		/// <summary>
		/// After a successful batch amend only the transactions are reloaded, so the batch grid
		/// keeps its current values until the next LoadBatches.
		/// </summary>
		private void cmdAmendBatch_Click(object sender, System.EventArgs e) {
			if(lstBatches.SelectedIndex == -1) {
				Prompt.Alert("Please select a batch from the list", "Review Batches");
			} else {
				Renlabex.Omega.IncomeRecording.frmAmendBatch x = new Renlabex.Omega.IncomeRecording.frmAmendBatch(lstBatches.SelectedValue.ToString());
				x.ShowDialog();
				if(x.DialogResult == DialogResult.OK)
					LoadTransactions(lstBatches.SelectedValue.ToString());
			}
		}

		private void cmdDeleteBatch_Click(object sender, System.EventArgs e) {
			if(lstBatches.SelectedIndex == -1)
				Prompt.Alert("Please select a batch from the list", "Review Batches");
			else {
				// Counts the transactions in the batch that are gift-aid reported or lodged. The
				// delete is refused unless that count is 0.
				string shouldDel = DataManager.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE (trans_gift_aid_reported <> 0 OR trans_lodged <> 0) AND trans_batch = " + lstBatches.SelectedValue).ToString();
				if(shouldDel != "0") {
					MessageBox.Show("Sorry, this transaction can no longer be altered as it has either been lodged to a bank account or reported on in a gift aid report.", "Review Batches", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				if(MessageBox.Show("Are you sure you want to delete this batch, and all the transactions within? Please be sure before proceeding as this action cannot be undone!", "Review Batches", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					// Each transaction of the batch is handled one at a time, voiding its journal
					// entry when one is linked and then deleting the row.
					DataTable data = DataManager.Query("SELECT * FROM tblTransaction WHERE trans_batch = " + lstBatches.SelectedValue);
					foreach(DataRow r in data.Rows)
					{
						// The journal id is read again from tblTransaction for each row, and "0"
						// again means no linked entry.
						string jeID = DataManager.ReturnValue("SELECT journal_summary_id FROM tblTransaction WHERE trans_id = " + r["trans_id"].ToString()).ToString();
						if(jeID != "0") {
							// we need to VOID this journal entry
							JournalEntry je = new JournalEntry(jeID);
							je.Amount = 0.0d;
							je.JournalReference = "VOID " + System.DateTime.Today;
							je.CommitEntry();
						}
						DataManager.Execute("Delete From tblTransaction WHERE trans_id = " + r["trans_id"].ToString());
					}
					// The batch row itself is kept but zeroed, and LoadBatches' count filter then
					// hides it from the list.
					DataManager.Execute("UPDATE tblBatch SET batch_total = 0, batch_transaction_count = 0 WHERE batch_number = " + lstBatches.SelectedValue);
					this.LoadBatches();
					this.LoadTransactions(lstBatches.SelectedValue.ToString());
				}
			}
		}

		private void lnkPreviousLodgements_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			if(!Renlabex.Omega.Accounts.Tools.Ledger.AccountsReady) {
				Prompt.Alert("Sorry, you have not yet enabled the accounts module of Omega so lodgements cannot be made.", "Accounts module not setup.");
				return;
			}
			Renlabex.Omega.IncomeRecording.ReviewLodgements l = new Renlabex.Omega.IncomeRecording.ReviewLodgements();
			// The lodgement review opens with Show, so it is modeless and this screen does not
			// wait for it or reload afterwards.
			l.Show();
		}
	}
}
