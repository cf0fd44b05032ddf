/*
 * A Windows Forms dialog that creates or edits a standing order together with its matching
 * outstanding expected-transaction row. Both constructors call Setup to fill the fund, bank and
 * frequency lists and to attach the record search. The edit constructor then loads both rows by
 * standing id, while the parameterless one starts new rows. cmdOK_Click checks the entries, saves
 * the standing order, then saves the expected transaction, whose trans_ref is copied from the
 * standing order's standing_id. The two Table fields come from RelationshipManager and hold their
 * current rows from construction until save.
 */
namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using Renlabex.Omega.Controls;
	using Renlabex.Omega.Core;
	using Renlabex.Omega.Accounts.Tools;

	public class frmStandingAdd : Renlabex.Omega.Controls.OmegaBaseForm
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox standing_display;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox bank_id;
		private System.Windows.Forms.ComboBox standing_frequency;
		private Renlabex.Controls.NumericTextBox standing_amount;
		private System.Windows.Forms.ComboBox fund_id;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.CheckBox standing_claimable;
		private System.Windows.Forms.Button cmdCancel;
		private Renlabex.Omega.Controls.RecordSearchBox record_id;
		private System.Windows.Forms.Label Frequency;
		private System.Windows.Forms.DateTimePicker standing_started;
		private System.Windows.Forms.DateTimePicker trans_expected_date;
		private System.Windows.Forms.Label lblNextDue;
		/// <summary>
		/// Set only by the edit constructor; its text is placed directly into the filters of both
		/// table queries.
		/// </summary>
		private string StandingID;
		private Renlabex.Omega.Core.Table tblStandingOrder;
		private Renlabex.Controls.HelpButton helpButton1;
		private System.Windows.Forms.Label lblLedger;
		private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree ledger_id;
		/// <summary>
		/// Holds the expected-transaction row tied to the standing order through trans_ref.
		/// </summary>
		private Renlabex.Omega.Core.Table tblTransactionExpected;

		private void Setup()
		{
			// The record box searches with the RecordSearch definition named CRNSearch, found
			// under the module's RecordSearches node.
			Renlabex.Omega.Core.XmlNode rsTree = (Renlabex.Omega.Core.XmlNode)Renlabex.Omega.Core.Managers.ModuleInventory.Node.ReturnNodeByType( "RecordSearches" );
			Renlabex.Omega.Controls.RecordSearch RsCRN = new Renlabex.Omega.Controls.RecordSearch( rsTree.ReturnNode( "RecordSearch", "CRNSearch" ) );
			record_id.RecordSearch = RsCRN;

			// The boolean literal is rendered by DataManager to match the database, and funds come
			// back with the highest fund_priority first.
			System.Data.DataTable dtFund = Renlabex.Omega.Core.Managers.DataManager.Query( "SELECT fund_id,fund_name FROM tblFund WHERE fund_hide = "+Renlabex.Omega.Core.Managers.DataManager.ReturnValueAsString( false, Renlabex.Omega.Core.SqlType.Boolean )+" ORDER BY fund_priority DESC" );
			// Each list gets a blank row from ReturnBlankRowDataTable; cmdOK_Click refuses a
			// selection that is null or "0".
			fund_id.DataSource    = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable( dtFund );
			fund_id.DisplayMember = "fund_name";
			fund_id.ValueMember   = "fund_id";

			System.Data.DataTable dtBank = Renlabex.Omega.Core.Managers.DataManager.Query( "SELECT bank_id, account_name FROM tblBank WHERE "+Renlabex.Omega.Core.Managers.DataManager.ReturnExpressionAsString( "bank_hide", false, Renlabex.Omega.Core.SqlExpression.Equal, Renlabex.Omega.Core.SqlType.Boolean )+" ORDER BY bank_name" );
			bank_id.DataSource    = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable( dtBank );
			bank_id.DisplayMember = "account_name";
			bank_id.ValueMember   = "bank_id";

			System.Data.DataTable dtFreq = Renlabex.Omega.Core.Managers.DataManager.Query( "SELECT standing_freq_id,standing_freq_name FROM tblStandingFrequency ORDER BY standing_freq_name" );
			standing_frequency.DataSource    = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable( dtFreq );
			standing_frequency.DisplayMember = "standing_freq_name";
			standing_frequency.ValueMember   = "standing_freq_id";

			standing_amount.Focus();

			// The nominal ledger picker and its label are shown only when Ledger.AccountsReady is
			// true.
			if ( Renlabex.Omega.Accounts.Tools.Ledger.AccountsReady == false )
			{
				lblLedger.Visible = false;
				ledger_id.Visible = false;
			}
			else
			{
				lblLedger.Visible = true;
				ledger_id.Visible = true;
			}
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool newRecord = false;

		public frmStandingAdd(string StandingID)
		{
			newRecord = false;
			InitializeComponent();
			Setup();
			screenPanel1.ScreenName = "Edit Standing Order";
			this.StandingID = StandingID;
			// When editing, the record and start date are locked, and the next-due picker, hidden
			// by default, is shown.
			record_id.Enabled = false;
			standing_started.Enabled = false;
			lblNextDue.Visible = true;
			trans_expected_date.Visible = true;

			tblStandingOrder    = RelationshipManager.Tables["tblStandingOrder"];
			tblStandingOrder.Query( "standing_id = "+this.StandingID );
			tblStandingOrder.PopulateControlData( this );
			tblTransactionExpected = RelationshipManager.Tables["tblTransactionExpected"];
			// Only the open expected payment is loaded: trans_type 1, not reconciled, and
			// referencing this standing id.
			tblTransactionExpected.Query( "trans_ref = "+this.StandingID+" AND trans_reconciled = 0 AND trans_type = 1" );
			// If no such row exists, a new one is started and next-due defaults to today, so
			// saving writes a fresh expected transaction.
			if ( tblTransactionExpected.Data.Rows.Count == 0 )
			{
				tblTransactionExpected.NewRecord();
				trans_expected_date.Value = System.DateTime.Today;
			}
			else
			{
				// The stored date is read back through its string form, which DateTime.Parse
				// interprets with the current culture.
				trans_expected_date.Value = System.DateTime.Parse( tblTransactionExpected.CurrentRow["trans_expected_date"].ToString() );
			}
		}

		public frmStandingAdd()
		{
			newRecord = true;
			InitializeComponent();
			Setup();
			screenPanel1.ScreenName = "New Standing Order";
			// New orders start as claimable.
			standing_claimable.Checked = true;

			try
			{
				// Tries to preselect the bank linked to the fund selected after Setup. Any
				// failure, such as a null SelectedValue or a null query result, is swallowed and
				// the bank choice is left unchanged.
				string the_bank = Renlabex.Omega.Core.Managers.DataManager.ReturnValue( "SELECT bank_id FROM tblFund WHERE fund_id = "+fund_id.SelectedValue.ToString() ).ToString();
				Service.SelectItemInCombo( bank_id, the_bank );
			}
			catch(Exception)
			{
			}

			// Frequency defaults to the item whose value is "1".
			Service.SelectItemInCombo( standing_frequency, "1" );

			tblStandingOrder    = RelationshipManager.Tables["tblStandingOrder"];
			tblStandingOrder.NewRecord();
			tblTransactionExpected = RelationshipManager.Tables["tblTransactionExpected"];
			tblTransactionExpected.NewRecord();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStandingAdd));
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.standing_display = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.bank_id = new System.Windows.Forms.ComboBox();
			this.standing_frequency = new System.Windows.Forms.ComboBox();
			this.standing_amount = new Renlabex.Controls.NumericTextBox();
			this.fund_id = new System.Windows.Forms.ComboBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.standing_claimable = new System.Windows.Forms.CheckBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.record_id = new Renlabex.Omega.Controls.RecordSearchBox();
			this.Frequency = new System.Windows.Forms.Label();
			this.standing_started = new System.Windows.Forms.DateTimePicker();
			this.trans_expected_date = new System.Windows.Forms.DateTimePicker();
			this.lblNextDue = new System.Windows.Forms.Label();
			this.lblLedger = new System.Windows.Forms.Label();
			this.ledger_id = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.ledger_id);
			this.screenPanel1.Controls.Add(this.trans_expected_date);
			this.screenPanel1.Controls.Add(this.lblNextDue);
			this.screenPanel1.Controls.Add(this.standing_started);
			this.screenPanel1.Controls.Add(this.standing_frequency);
			this.screenPanel1.Controls.Add(this.standing_amount);
			this.screenPanel1.Controls.Add(this.helpButton1);
			this.screenPanel1.Controls.Add(this.Frequency);
			this.screenPanel1.Controls.Add(this.label4);
			this.screenPanel1.Controls.Add(this.record_id);
			this.screenPanel1.Controls.Add(this.label7);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Controls.Add(this.standing_claimable);
			this.screenPanel1.Controls.Add(this.standing_display);
			this.screenPanel1.Controls.Add(this.lblLedger);
			this.screenPanel1.Controls.Add(this.label3);
			this.screenPanel1.Controls.Add(this.fund_id);
			this.screenPanel1.Controls.Add(this.label6);
			this.screenPanel1.Controls.Add(this.label5);
			this.screenPanel1.Controls.Add(this.bank_id);
			this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.form_yellow_edit_shadow_24;
			this.screenPanel1.ScreenName = "Standing Order Details";
			this.screenPanel1.Size = new System.Drawing.Size(334, 367);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdOK);
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 367);
			this.pnlButtonBar.Size = new System.Drawing.Size(334, 50);
			// 
			// helpButton1
			// 
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = "Enter what will be displayed on the statement from the bank for this person";
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(305, 115);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(16, 16);
			this.helpButton1.TabIndex = 37;
			this.helpButton1.Tooltip = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(10, 43);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(75, 24);
			this.label4.TabIndex = 25;
			this.label4.Text = "Amount(£)";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(10, 107);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 24);
			this.label7.TabIndex = 36;
			this.label7.Text = "Displayed As";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 24);
			this.label1.TabIndex = 21;
			this.label1.Text = "Record";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// standing_display
			// 
			this.standing_display.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.standing_display.Location = new System.Drawing.Point(91, 111);
			this.standing_display.Name = "standing_display";
			this.standing_display.Size = new System.Drawing.Size(208, 20);
			this.standing_display.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 140);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 24);
			this.label3.TabIndex = 23;
			this.label3.Text = "Fund";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 210);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(59, 23);
			this.label6.TabIndex = 34;
			this.label6.Text = "Bank A/C";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 230);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 24);
			this.label5.TabIndex = 26;
			this.label5.Text = "Start Date";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bank_id
			// 
			this.bank_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.bank_id.Location = new System.Drawing.Point(90, 207);
			this.bank_id.Name = "bank_id";
			this.bank_id.Size = new System.Drawing.Size(139, 21);
			this.bank_id.TabIndex = 4;
			// 
			// standing_frequency
			// 
			this.standing_frequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.standing_frequency.Location = new System.Drawing.Point(91, 263);
			this.standing_frequency.Name = "standing_frequency";
			this.standing_frequency.Size = new System.Drawing.Size(138, 21);
			this.standing_frequency.TabIndex = 6;
			// 
			// standing_amount
			// 
			this.standing_amount.AllowDecimalValues = true;
			this.standing_amount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.standing_amount.Location = new System.Drawing.Point(91, 47);
			this.standing_amount.Name = "standing_amount";
			this.standing_amount.Size = new System.Drawing.Size(100, 20);
			this.standing_amount.TabIndex = 0;
			this.standing_amount.Text = "0.00";
			this.standing_amount.TreatBlankAsZero = false;
			// 
			// fund_id
			// 
			this.fund_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fund_id.Location = new System.Drawing.Point(91, 143);
			this.fund_id.Name = "fund_id";
			this.fund_id.Size = new System.Drawing.Size(138, 21);
			this.fund_id.TabIndex = 3;
			// 
			// cmdOK
			// 
			this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(131, 10);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(88, 28);
			this.cmdOK.TabIndex = 9;
			this.cmdOK.Text = "    &OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// standing_claimable
			// 
			this.standing_claimable.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.standing_claimable.Location = new System.Drawing.Point(91, 290);
			this.standing_claimable.Name = "standing_claimable";
			this.standing_claimable.Size = new System.Drawing.Size(104, 24);
			this.standing_claimable.TabIndex = 7;
			this.standing_claimable.Text = "Claimable";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(225, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(98, 28);
			this.cmdCancel.TabIndex = 10;
			this.cmdCancel.Text = "   &Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// record_id
			// 
			this.record_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.record_id.Location = new System.Drawing.Point(91, 79);
			this.record_id.Name = "record_id";
			this.record_id.RecordDisplay = null;
			this.record_id.RecordID = null;
			this.record_id.RecordName = null;
			this.record_id.RecordSearch = null;
			this.record_id.Size = new System.Drawing.Size(208, 20);
			this.record_id.TabIndex = 1;
			// 
			// Frequency
			// 
			this.Frequency.Location = new System.Drawing.Point(10, 260);
			this.Frequency.Name = "Frequency";
			this.Frequency.Size = new System.Drawing.Size(96, 24);
			this.Frequency.TabIndex = 29;
			this.Frequency.Text = "Frequency";
			this.Frequency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// standing_started
			// 
			this.standing_started.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.standing_started.Location = new System.Drawing.Point(91, 237);
			this.standing_started.Name = "standing_started";
			this.standing_started.Size = new System.Drawing.Size(138, 20);
			this.standing_started.TabIndex = 5;
			// 
			// trans_expected_date
			// 
			this.trans_expected_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.trans_expected_date.Location = new System.Drawing.Point(91, 320);
			this.trans_expected_date.Name = "trans_expected_date";
			this.trans_expected_date.Size = new System.Drawing.Size(138, 20);
			this.trans_expected_date.TabIndex = 8;
			this.trans_expected_date.Visible = false;
			// 
			// lblNextDue
			// 
			this.lblNextDue.Location = new System.Drawing.Point(10, 316);
			this.lblNextDue.Name = "lblNextDue";
			this.lblNextDue.Size = new System.Drawing.Size(75, 24);
			this.lblNextDue.TabIndex = 39;
			this.lblNextDue.Text = "Next Due";
			this.lblNextDue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblNextDue.Visible = false;
			// 
			// lblLedger
			// 
			this.lblLedger.Location = new System.Drawing.Point(10, 174);
			this.lblLedger.Name = "lblLedger";
			this.lblLedger.Size = new System.Drawing.Size(48, 24);
			this.lblLedger.TabIndex = 23;
			this.lblLedger.Text = "Nominal:";
			this.lblLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ledger_id
			// 
			this.ledger_id.AllowCategorySelection = false;
			this.ledger_id.BackColor = System.Drawing.SystemColors.Window;
			this.ledger_id.IncludeArchived = false;
			this.ledger_id.LedgerID = "";
			this.ledger_id.LedgerTypes = ((Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes)((Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.IncomeLedgerType | Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.ExpenditureLedgerType)));
			this.ledger_id.Location = new System.Drawing.Point(90, 177);
			this.ledger_id.MaximumSize = new System.Drawing.Size(10000, 21);
			this.ledger_id.Name = "ledger_id";
			this.ledger_id.SelectedNode = null;
			this.ledger_id.SelectedValue = "";
			this.ledger_id.SelectNullTags = true;
			this.ledger_id.Size = new System.Drawing.Size(209, 21);
			this.ledger_id.TabIndex = 3;
			// 
			// frmStandingAdd
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(334, 417);
			this.MaximizeBox = false;
			this.Name = "frmStandingAdd";
			this.Text = "Standing Order Details";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void record_id_RecordSelected(object sender, System.EventArgs e)
		{
			fund_id.Focus();
		}
      
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Lets a caller prefill the record before the dialog is shown.
		/// </summary>
		public string RecordID
		{
			set
			{
				record_id.RecordID = value;
			}
		}

		/// <summary>
		/// Writes the double's default string form, so 12.5 becomes "12.5".
		/// </summary>
		public double Amount
		{
			set
			{
				standing_amount.Text = value.ToString();
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// The checks run in order, and the first failure shows a message and returns without
			// saving anything.
			if ( record_id.RecordID == "" || record_id.RecordID == null )
			{
				MessageBox.Show("Please select a record to continue.", "Standing Order", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				return;
			}
			if ( fund_id.SelectedValue == null || fund_id.SelectedValue.ToString() == "0" )
			{
				Renlabex.Controls.Prompt.Alert( "Sorry you must select a fund for the standing order.", "No Fund" );
				return;
			}
			if ( bank_id.SelectedValue == null || bank_id.SelectedValue.ToString() == "0" )
			{
				Renlabex.Controls.Prompt.Alert( "Sorry you must select a bank account for the standing order.", "No Bank Account" );
				return;
			}
			if ( standing_frequency.SelectedValue == null || standing_frequency.SelectedValue.ToString() == "0" )
			{
				Renlabex.Controls.Prompt.Alert( "Sorry you must select a frequency for the standing order.", "No Frequency" );
				return;
			}
			// The amount must be above zero, so the default "0.00" is rejected.
			if ( standing_amount.NumberAsDouble <= 0 )
			{
				Renlabex.Controls.Prompt.Alert( "Sorry you have not setup the value of this standing order.", "No Amount" );
				return;
			}

			// For a new order the hidden next-due picker takes the start date, so the first
			// expected payment falls on the start date. Edits keep the next-due date the user
			// entered.
			if ( newRecord == true )
			{
				trans_expected_date.Value = standing_started.Value;
				tblStandingOrder.CurrentRow["standing_cancelled"] = false;
			}
			
			// The order's standing_due mirrors the expected date written to the transaction row
			// below.
			tblStandingOrder.CurrentRow["standing_due"] = trans_expected_date.Value;

			tblStandingOrder.GatherControlData( this );
			// The standing order is saved first, so trans_ref below reads standing_id from the
			// saved row.
			tblStandingOrder.Save();

			// save the transaction expected record
			tblTransactionExpected.CurrentRow["record_id"]      = record_id.RecordID;
			// The amount is stored as the text typed into the box.
			tblTransactionExpected.CurrentRow["trans_amount"]   = standing_amount.Text;
			tblTransactionExpected.CurrentRow["trans_expected_date"] = trans_expected_date.Value;
			// A received value of 0, trans_type 1 and reconciled 0 match the filter the edit
			// constructor uses, so the edit dialog can find this row again.
			tblTransactionExpected.CurrentRow["trans_received"] = 0;
			tblTransactionExpected.CurrentRow["trans_type"]     = 1;
			tblTransactionExpected.CurrentRow["trans_ref"]      = tblStandingOrder.CurrentRow["standing_id"].ToString();
			tblTransactionExpected.CurrentRow["trans_reconciled"] = 0;
			tblTransactionExpected.CurrentRow["trans_summary"]    = "Standing Order";
			tblTransactionExpected.CurrentRow["trans_fund"]       = fund_id.SelectedValue.ToString();
			tblTransactionExpected.Save();

			// Returning OK lets the caller read GetStandingID and FundID after the dialog closes.
			this.DialogResult = DialogResult.OK;
			Close();
		}	

		public string GetStandingID
		{
			get
			{
				// This is meaningful once the row has been loaded or saved.
				return tblStandingOrder.CurrentRow["standing_id"].ToString();
			}
		}
		public string FundID
		{
			get
			{
				// With no fund selected, SelectedValue is null and ToString throws.
				return this.fund_id.SelectedValue.ToString();
			}
		}
	}
}
