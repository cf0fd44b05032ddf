/*
 * Drives a three-step standing-order reconcile screen. Start picks a bank and loads its
 * outstanding expected transactions into tblReconcileResults and the grid. The user then ticks,
 * amends, skips or re-prices rows, or imports a CSV bank statement whose lines are matched to grid
 * rows by display name, amount and date. Mark Reconciled applies the changes and processes the
 * ticked rows into one new standing-order batch. tblReconcileResults holds all working state
 * between steps and is emptied whenever a session starts, is cancelled or completes, while
 * LockScreen and UnLockScreen signals bracket the session.
 */
using System;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using Renlabex.Omega.Core.General;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public partial class frmStandingReconcile : System.Windows.Forms.Form
    {
        public ScreenPanel pnlScreen;
        private RenlabexGrid lstIncome;
        private GroupBoxArea gbFinish;
        private Label label8;
        private Button cmdMarkReconciled;
        private Label label2;
        private Button cmdSkip;
        private Label label6;
        private Button cmdAmend;
        private ComboBox bank_id;
        private TextBox txtSearch;
        private FocusArea focusArea2;
        private HelpButton helpButton3;
        private GroupBoxArea gbStart;
        private GroupBoxArea gbTransactions;
        private FocusArea focusArea3;
        private FocusArea focusArea1;
        private Button cmdStart;
        private Button cmdCancel;
        private Label label3;
        private Label label4;
        private Label label16;
        private SplitContainer splitContainer1;
        private Label lblTotal;
        private Label label12;
        private ImageButton cmdStandingOrders;
        private FocusArea focusArea4;
        private Button cmChooseStatement;
        private Label label1;
        private SplitContainer splitContainer2;
        private ComboBox cmbType;
        private Button cmdResults;
        private System.ComponentModel.Container components = null;

        #region Constructor

        /// <summary>
        /// Grid rows already claimed by the current statement import, keyed by trans_expected_id.
        /// It is cleared at the start of each import, so later statement lines with the same
        /// display name move on to the next candidate.
        /// </summary>
        Dictionary<string, RenlabexGridRow> ticked = new Dictionary<string, RenlabexGridRow>();

        public frmStandingReconcile()
        {
            InitializeComponent();

            // The first four columns are reached by index, and row[0] is parsed as a date in
            // several places. The rest are reached by the keys given here.
            lstIncome.Columns.NewColumn("Expected By");
            lstIncome.Columns.NewColumn("Fund");
            lstIncome.Columns.NewColumn("Bank");
            lstIncome.Columns.NewColumn("Record");
            lstIncome.Columns.NewColumn("standing_display", "Display");

            // Only the amount and reconciled columns are editable. The amount's validator rejects
            // non-numbers before EditFinished writes the value to new_amount.
            RenlabexGridColumn c = lstIncome.Columns.NewColumn("amt", "Amount", RenlabexGridCellBehaviourType.Currency);
            (c.ColumnBehaviour as RenlabexGridCellBehaviourText).EditFinished += new EventHandler(frmStandingReconcile_EditFinished);
            (c.ColumnBehaviour as RenlabexGridCellBehaviourText).CellValidating += new RenlabexGridCellValidatingHandler(frmStandingReconcile_CellValidating);

            c = lstIncome.Columns.NewColumn("rec", "Reconciled", RenlabexGridCellBehaviourType.Checkbox);
            (c.ColumnBehaviour as RenlabexGridCellBehaviourCheckBox).EditFinished += new EventHandler(frmStandingReconcileRec_EditFinished);

            lstIncome.ColumnWidths = "75,125,90,130,100%,80,80";

            RenlabexGridBehaviourStandard behaviour = lstIncome.Behaviour as RenlabexGridBehaviourStandard;
            behaviour.AllowColumnEdit("amt");
            (lstIncome.Behaviour as RenlabexGridBehaviourStandard).AllowColumnEdit("rec");

            LoadBanks();
            LoadStatements();

            // Step 1 starts active, and step 2 stays disabled until Start accepts a bank.
            gbStart.Highlight();
            gbTransactions.Enabled = false;

            // Registers LoadStatements against the 'statementTypes' refresh linkage so the combo
            // can be rebuilt when that linkage fires.
            ModuleManager.RegisterRefreshLinkage("statementTypes", new SimpleEventHandler( LoadStatements ));
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStandingReconcile));
            this.pnlScreen = new ScreenPanel();
            this.cmdStandingOrders = new ImageButton();
            this.gbTransactions = new GroupBoxArea();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.focusArea3 = new FocusArea();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdSkip = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.focusArea1 = new FocusArea();
            this.cmdAmend = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.focusArea4 = new FocusArea();
            this.cmdResults = new System.Windows.Forms.Button();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.cmChooseStatement = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lstIncome = new RenlabexGrid();
            this.focusArea2 = new FocusArea();
            this.helpButton3 = new HelpButton();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.gbStart = new GroupBoxArea();
            this.cmdStart = new System.Windows.Forms.Button();
            this.bank_id = new System.Windows.Forms.ComboBox();
            this.gbFinish = new GroupBoxArea();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdMarkReconciled = new System.Windows.Forms.Button();
            this.pnlScreen.SuspendLayout();
            this.gbTransactions.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.focusArea3.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.focusArea1.SuspendLayout();
            this.focusArea4.SuspendLayout();
            this.focusArea2.SuspendLayout();
            this.gbStart.SuspendLayout();
            this.gbFinish.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.cmdStandingOrders);
            this.pnlScreen.Controls.Add(this.gbTransactions);
            this.pnlScreen.Controls.Add(this.gbStart);
            this.pnlScreen.Controls.Add(this.gbFinish);
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.HelpTopic = "";
            this.pnlScreen.Icon = Properties.Resources.preferences_shadow_24;
            this.pnlScreen.Location = new System.Drawing.Point(0, 0);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Reconcile Standing Orders";
            this.pnlScreen.SecurityCode = "Finance\\Income Recording\\Recording";
            this.pnlScreen.Size = new System.Drawing.Size(883, 565);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 5;
            // 
            // cmdStandingOrders
            // 
            this.cmdStandingOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdStandingOrders.BackColor = System.Drawing.Color.Transparent;
            this.cmdStandingOrders.BorderColor = System.Drawing.Color.Transparent;
            this.cmdStandingOrders.ButtonText = "Manage Standing Orders";
            this.cmdStandingOrders.ImageOff = Properties.Resources.form_yellow_shadow_24;
            this.cmdStandingOrders.ImageOn = Properties.Resources.form_yellow_24_plain;
            this.cmdStandingOrders.Location = new System.Drawing.Point(710, 3);
            this.cmdStandingOrders.Name = "cmdStandingOrders";
            this.cmdStandingOrders.RollBorderColor = System.Drawing.Color.Black;
            this.cmdStandingOrders.RollOverBackColor = System.Drawing.Color.AliceBlue;
            this.cmdStandingOrders.Size = new System.Drawing.Size(163, 28);
            this.cmdStandingOrders.TabIndex = 60;
            this.cmdStandingOrders.Tooltip = "";
            this.cmdStandingOrders.Click += new System.EventHandler(this.cmdStandingOrders_Click);
            // 
            // gbTransactions
            // 
            this.gbTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTransactions.BackColor = System.Drawing.Color.White;
            this.gbTransactions.BarColor = System.Drawing.Color.DarkRed;
            this.gbTransactions.Controls.Add(this.splitContainer1);
            this.gbTransactions.Controls.Add(this.lstIncome);
            this.gbTransactions.Controls.Add(this.focusArea2);
            this.gbTransactions.DisabledBarColor = System.Drawing.Color.Transparent;
            this.gbTransactions.Highlighted = false;
            this.gbTransactions.Location = new System.Drawing.Point(254, 46);
            this.gbTransactions.Name = "gbTransactions";
            this.gbTransactions.Size = new System.Drawing.Size(619, 512);
            this.gbTransactions.TabIndex = 56;
            this.gbTransactions.Title = "Step 2: Choose the transactions";
            this.gbTransactions.TitleColor = System.Drawing.Color.White;
            this.gbTransactions.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(3, 357);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.focusArea3);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(613, 152);
            this.splitContainer1.SplitterDistance = 181;
            this.splitContainer1.TabIndex = 57;
            // 
            // focusArea3
            // 
            this.focusArea3.BackColor = System.Drawing.Color.Transparent;
            this.focusArea3.BarColor = System.Drawing.Color.Teal;
            this.focusArea3.Controls.Add(this.label2);
            this.focusArea3.Controls.Add(this.cmdSkip);
            this.focusArea3.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.focusArea3.Icon = Properties.Resources.redo;
            this.focusArea3.Location = new System.Drawing.Point(0, 0);
            this.focusArea3.Name = "focusArea3";
            this.focusArea3.Size = new System.Drawing.Size(181, 152);
            this.focusArea3.TabIndex = 55;
            this.focusArea3.Title = "Skip a period";
            this.focusArea3.TitleColor = System.Drawing.Color.White;
            this.focusArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(4, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(174, 58);
            this.label2.TabIndex = 2;
            this.label2.Text = "If a standing order is not coming in for the current period, select the transaction and press 'Skip' below.";
            // 
            // cmdSkip
            // 
            this.cmdSkip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSkip.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSkip.Image = Properties.Resources.redo;
            this.cmdSkip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSkip.Location = new System.Drawing.Point(81, 121);
            this.cmdSkip.Name = "cmdSkip";
            this.cmdSkip.Size = new System.Drawing.Size(88, 24);
            this.cmdSkip.TabIndex = 3;
            this.cmdSkip.Text = "   S&kip";
            this.cmdSkip.UseVisualStyleBackColor = false;
            this.cmdSkip.Click += new System.EventHandler(this.cmdSkip_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.focusArea1);
            this.splitContainer2.Panel2.Controls.Add(this.focusArea4);
            this.splitContainer2.Size = new System.Drawing.Size(428, 152);
            this.splitContainer2.SplitterDistance = 190;
            this.splitContainer2.TabIndex = 57;
            // 
            // focusArea1
            // 
            this.focusArea1.BackColor = System.Drawing.Color.Transparent;
            this.focusArea1.BarColor = System.Drawing.Color.Teal;
            this.focusArea1.Controls.Add(this.cmdAmend);
            this.focusArea1.Controls.Add(this.label6);
            this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.focusArea1.Icon = Properties.Resources.edit_shadow_24;
            this.focusArea1.Location = new System.Drawing.Point(0, 0);
            this.focusArea1.Name = "focusArea1";
            this.focusArea1.Size = new System.Drawing.Size(190, 152);
            this.focusArea1.TabIndex = 56;
            this.focusArea1.Title = "Amend a Transaction";
            this.focusArea1.TitleColor = System.Drawing.Color.White;
            this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdAmend
            // 
            this.cmdAmend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAmend.BackColor = System.Drawing.SystemColors.Control;
            this.cmdAmend.Image = Properties.Resources.edit;
            this.cmdAmend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAmend.Location = new System.Drawing.Point(90, 122);
            this.cmdAmend.Name = "cmdAmend";
            this.cmdAmend.Size = new System.Drawing.Size(88, 24);
            this.cmdAmend.TabIndex = 4;
            this.cmdAmend.Text = "   A&mend";
            this.cmdAmend.UseVisualStyleBackColor = false;
            this.cmdAmend.Click += new System.EventHandler(this.cmdAmend_Click);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(4, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 59);
            this.label6.TabIndex = 2;
            this.label6.Text = "If you need to change the data or amount of a standing order, select the entry above and press 'Amend'";
            // 
            // focusArea4
            // 
            this.focusArea4.BackColor = System.Drawing.Color.Transparent;
            this.focusArea4.BarColor = System.Drawing.Color.Teal;
            this.focusArea4.Controls.Add(this.cmdResults);
            this.focusArea4.Controls.Add(this.cmbType);
            this.focusArea4.Controls.Add(this.cmChooseStatement);
            this.focusArea4.Controls.Add(this.label1);
            this.focusArea4.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.focusArea4.Icon = Properties.Resources.gear_ok_shadow_24;
            this.focusArea4.Location = new System.Drawing.Point(0, 0);
            this.focusArea4.Name = "focusArea4";
            this.focusArea4.Size = new System.Drawing.Size(234, 152);
            this.focusArea4.TabIndex = 58;
            this.focusArea4.Title = "Automatic Reconcile";
            this.focusArea4.TitleColor = System.Drawing.Color.White;
            this.focusArea4.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdResults
            // 
            this.cmdResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdResults.BackColor = System.Drawing.SystemColors.Control;
            this.cmdResults.Image = Properties.Resources.find_plain_16;
            this.cmdResults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdResults.Location = new System.Drawing.Point(133, 110);
            this.cmdResults.Name = "cmdResults";
            this.cmdResults.Size = new System.Drawing.Size(98, 24);
            this.cmdResults.TabIndex = 61;
            this.cmdResults.Text = "    &View Results";
            this.cmdResults.UseVisualStyleBackColor = false;
            this.cmdResults.Click += new System.EventHandler(this.cmdResults_Click);
            // 
            // cmbType
            // 
            this.cmbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            "CSV"});
            this.cmbType.Location = new System.Drawing.Point(6, 83);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(121, 21);
            this.cmbType.TabIndex = 2;
            // 
            // cmChooseStatement
            // 
            this.cmChooseStatement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmChooseStatement.BackColor = System.Drawing.SystemColors.Control;
            this.cmChooseStatement.Image = Properties.Resources.gear_ok_plain_16;
            this.cmChooseStatement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmChooseStatement.Location = new System.Drawing.Point(133, 81);
            this.cmChooseStatement.Name = "cmChooseStatement";
            this.cmChooseStatement.Size = new System.Drawing.Size(98, 24);
            this.cmChooseStatement.TabIndex = 1;
            this.cmChooseStatement.Text = "    &Automatic";
            this.cmChooseStatement.UseVisualStyleBackColor = false;
            this.cmChooseStatement.Click += new System.EventHandler(this.cmChooseStatement_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(3, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(228, 59);
            this.label1.TabIndex = 0;
            this.label1.Text = "Choose a bank statement from the list below and click 'Automatic' to begin. Setup new statement types unders Tools -> Configure";
            // 
            // lstIncome
            // 
            this.lstIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstIncome.BackColor = System.Drawing.Color.White;
            this.lstIncome.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstIncome.BorderWidth = 1;
            this.lstIncome.DefaultColumnWidth = 100;
            this.lstIncome.DefaultRowHeight = 18;
            this.lstIncome.EmptyMessage = "";
            this.lstIncome.FireEvents = true;
            this.lstIncome.GridBehaviour = null;
            this.lstIncome.HeadingHeight = 18;
            this.lstIncome.Location = new System.Drawing.Point(7, 101);
            this.lstIncome.Name = "lstIncome";
            this.lstIncome.PrintColumnWidths = "";
            this.lstIncome.PrintLandscape = false;
            this.lstIncome.PrintTitle = "Untitled";
            this.lstIncome.SelectedIndex = -1;
            this.lstIncome.SelectedValue = null;
            this.lstIncome.Size = new System.Drawing.Size(609, 237);
            this.lstIncome.SortColumn = null;
            this.lstIncome.SortDirection = false;
            this.lstIncome.TabIndex = 0;
            this.lstIncome.VScrollPosition = 0;
            // 
            // focusArea2
            // 
            this.focusArea2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea2.BackColor = System.Drawing.Color.Transparent;
            this.focusArea2.BarColor = System.Drawing.Color.Teal;
            this.focusArea2.Controls.Add(this.helpButton3);
            this.focusArea2.Controls.Add(this.txtSearch);
            this.focusArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea2.Icon = Properties.Resources.find_shadow_24;
            this.focusArea2.Location = new System.Drawing.Point(7, 25);
            this.focusArea2.Name = "focusArea2";
            this.focusArea2.Size = new System.Drawing.Size(609, 70);
            this.focusArea2.TabIndex = 54;
            this.focusArea2.Title = "Search By Record or Display Name";
            this.focusArea2.TitleColor = System.Drawing.Color.White;
            this.focusArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // helpButton3
            // 
            this.helpButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton3.BackColor = System.Drawing.Color.Transparent;
            this.helpButton3.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.ButtonText = "";
            this.helpButton3.HelpText = "To quickly find an entry enter either the entry name or the display name. Please note this will discard any 'ticks' in the reconciliation panel.";
            this.helpButton3.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOff")));
            this.helpButton3.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOn")));
            this.helpButton3.Location = new System.Drawing.Point(575, 40);
            this.helpButton3.Name = "helpButton3";
            this.helpButton3.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton3.Size = new System.Drawing.Size(16, 16);
            this.helpButton3.TabIndex = 55;
            this.helpButton3.TabStop = false;
            this.helpButton3.Tooltip = "";
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearch.Location = new System.Drawing.Point(9, 39);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(555, 20);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // gbStart
            // 
            this.gbStart.BackColor = System.Drawing.Color.White;
            this.gbStart.BarColor = System.Drawing.Color.DarkRed;
            this.gbStart.Controls.Add(this.cmdStart);
            this.gbStart.Controls.Add(this.bank_id);
            this.gbStart.DisabledBarColor = System.Drawing.Color.Transparent;
            this.gbStart.Highlighted = false;
            this.gbStart.Location = new System.Drawing.Point(11, 46);
            this.gbStart.Name = "gbStart";
            this.gbStart.Size = new System.Drawing.Size(237, 95);
            this.gbStart.TabIndex = 55;
            this.gbStart.Title = "Step 1: Choose the bank account";
            this.gbStart.TitleColor = System.Drawing.Color.White;
            this.gbStart.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdStart
            // 
            this.cmdStart.BackColor = System.Drawing.SystemColors.Control;
            this.cmdStart.Image = Properties.Resources.check2_plain_16;
            this.cmdStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdStart.Location = new System.Drawing.Point(14, 58);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new System.Drawing.Size(210, 24);
            this.cmdStart.TabIndex = 2;
            this.cmdStart.Text = "    &Start";
            this.cmdStart.UseVisualStyleBackColor = false;
            this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
            // 
            // bank_id
            // 
            this.bank_id.Location = new System.Drawing.Point(14, 25);
            this.bank_id.Name = "bank_id";
            this.bank_id.Size = new System.Drawing.Size(210, 21);
            this.bank_id.TabIndex = 1;
            // 
            // gbFinish
            // 
            this.gbFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbFinish.BackColor = System.Drawing.Color.White;
            this.gbFinish.BarColor = System.Drawing.Color.DarkRed;
            this.gbFinish.Controls.Add(this.lblTotal);
            this.gbFinish.Controls.Add(this.label12);
            this.gbFinish.Controls.Add(this.label4);
            this.gbFinish.Controls.Add(this.label16);
            this.gbFinish.Controls.Add(this.cmdCancel);
            this.gbFinish.Controls.Add(this.label3);
            this.gbFinish.Controls.Add(this.label8);
            this.gbFinish.Controls.Add(this.cmdMarkReconciled);
            this.gbFinish.DisabledBarColor = System.Drawing.Color.Transparent;
            this.gbFinish.Highlighted = false;
            this.gbFinish.Location = new System.Drawing.Point(11, 330);
            this.gbFinish.Name = "gbFinish";
            this.gbFinish.Size = new System.Drawing.Size(237, 228);
            this.gbFinish.TabIndex = 40;
            this.gbFinish.Title = "Step 3: Reconcile or Cancel";
            this.gbFinish.TitleColor = System.Drawing.Color.White;
            this.gbFinish.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(161, 97);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(73, 20);
            this.lblTotal.TabIndex = 52;
            this.lblTotal.Text = "£";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(5, 92);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(154, 23);
            this.label12.TabIndex = 51;
            this.label12.Tag = "";
            this.label12.Text = "Total Marked Reconciled:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(146, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Mark Reconciled:";
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(5, 156);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(146, 16);
            this.label16.TabIndex = 35;
            this.label16.Text = "Cancel:";
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancel.Image = Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(80, 195);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(144, 24);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "    &Cancel Reconciliation";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 172);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(198, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = "To cancel press Cancel Reconciliation";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(231, 41);
            this.label8.TabIndex = 2;
            this.label8.Text = "To reconcile received standing orders with your bank statement, check the boxes in the list on the right and click 'Mark Reconciled'";
            // 
            // cmdMarkReconciled
            // 
            this.cmdMarkReconciled.BackColor = System.Drawing.SystemColors.Control;
            this.cmdMarkReconciled.Image = Properties.Resources.check;
            this.cmdMarkReconciled.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdMarkReconciled.Location = new System.Drawing.Point(80, 118);
            this.cmdMarkReconciled.Name = "cmdMarkReconciled";
            this.cmdMarkReconciled.Size = new System.Drawing.Size(144, 24);
            this.cmdMarkReconciled.TabIndex = 5;
            this.cmdMarkReconciled.Text = "   Mark &Reconciled";
            this.cmdMarkReconciled.UseVisualStyleBackColor = false;
            this.cmdMarkReconciled.Click += new System.EventHandler(this.cmdMarkReconciled_Click);
            // 
            // frmStandingReconcile
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(883, 565);
            this.Controls.Add(this.pnlScreen);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStandingReconcile";
            this.Text = "frmStandingReconcile";
            this.pnlScreen.ResumeLayout(false);
            this.gbTransactions.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.focusArea3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.focusArea1.ResumeLayout(false);
            this.focusArea4.ResumeLayout(false);
            this.focusArea2.ResumeLayout(false);
            this.focusArea2.PerformLayout();
            this.gbStart.ResumeLayout(false);
            this.gbFinish.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Event Handlers

        private void cmdStart_Click(object sender, EventArgs e)
        {
            // A null selected value or a value of 0 is treated as no bank chosen.
            if ((bank_id.SelectedValue == null) || (bank_id.SelectedValue.ToString() == "0"))
            {
                MessageBox.Show("You must select a bank before you can reconcile any transactions.", "Reconcile Standing Orders", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                DataManager.Execute("DELETE FROM tblReconcileResults");
                gbTransactions.Highlight();
                gbTransactions.Enabled = true;
                gbStart.Enabled = false;
                // The standing-orders button stays disabled while a session is open;
                // cmdCancel_Click and cmdMarkReconciled_Click re-enable it.
                cmdStandingOrders.Enabled = false;

                BeginManualReconcile();

                focusArea4.Enabled = true;

                // Sends the LockScreen signal with the message shown on leaving; cancel and Mark
                // Reconciled send the matching UnLockScreen.
                ModuleManager.Signal("LockScreen", "Please save or discard your changes before leaving");
                txtSearch.Focus();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Undoes everything Start set up: empties the grid and tblReconcileResults, reloads
            // the banks, shows a zero total and returns to step 1.
            autoReconciling = false;

            gbFinish.Highlight();
            lstIncome.Rows.Clear();
            gbTransactions.Enabled = false;
            gbStart.Enabled = true;
            cmdStandingOrders.Enabled = true;
            LoadBanks();
            DataManager.Execute("DELETE FROM tblReconcileResults");
            SumTotal();
            gbStart.Highlight();

            ModuleManager.Signal("UnLockScreen", null);
        }

        /// <summary>
        /// Applies the session in two passes that share one batch from Income.ReturnNewBatch. The
        /// first pass handles ticked rows tied directly to an expected transaction, and the second
        /// handles the 'Multiple Entry' rows from a statement import. Batch count and total are
        /// updated once after both passes, then the screen resets to step 1.
        /// </summary>
        private void cmdMarkReconciled_Click(object sender, EventArgs e)
        {
            ProgressDialog pd = new ProgressDialog();

            gbFinish.Highlight();

            // 'Multiple Entry' rows and rows whose trans_expected_id is 0 or less are excluded
            // here; the second pass handles the former.
            DataTable dt = DataManager.Query("SELECT * FROM tblReconcileResults INNER JOIN tblTransactionExpected ON tblReconcileResults.trans_expected_id = tblTransactionExpected.trans_expected_id WHERE reconcile_result != 'Multiple Entry' AND tblReconcileResults.trans_expected_id > 0 AND reconcile = 1 ORDER BY statement_date");
            pd.ProgressText = "Processing Standing Orders";
            pd.Max = dt.Rows.Count;

            int batch = Income.ReturnNewBatch((int)Accounts.Transactions.TransactionType.StandingOrder);

            int done = 0;

            foreach (DataRow dr in dt.Rows)
            {
                done++;
                pd.Position = done;

                string transId = dr["trans_expected_id"].ToString();

                // Values are compared as text. A changed amount is also written to the standing
                // order, so its standing_amount matches the reconciled figure.
                if (dr["new_amount"].ToString() != dr["trans_amount"].ToString())
                    DataManager.Execute("UPDATE tblStandingOrder SET standing_amount = " + dr["new_amount"].ToString() + " WHERE standing_id = " + dr["trans_ref"].ToString());

                // The expected transaction is rewritten before the handler processes it whenever
                // the amount or the date differs. E.g. expected 20.00 edited to 25.00 updates both
                // the standing order and this transaction to 25.00.
                if ((dr["new_amount"].ToString() != dr["trans_amount"].ToString()) || (dr["new_date"].ToString() != dr["trans_expected_date"].ToString()))
                {
                    DataManager.Execute("UPDATE tblTransactionExpected SET trans_expected_date = '" + dr["new_date"].ToString() + "', trans_amount = " + dr["new_amount"].ToString() + " WHERE trans_expected_id = " + dr["trans_expected_id"].ToString());
                }

                Accounts.ExpectedTransactionHandlers.StandingOrderHandler sh = new Accounts.ExpectedTransactionHandlers.StandingOrderHandler();
                sh.ProcessExpectedTransaction(batch.ToString(), transId);
            }

            // Second pass: each 'Multiple Entry' row names, through dupe_trans_expected_id, a grid
            // row whose display name matched the statement line.
            dt = DataManager.Query("SELECT * FROM tblReconcileResults INNER JOIN tblTransactionExpected ON tblReconcileResults.dupe_trans_expected_id = tblTransactionExpected.trans_expected_id WHERE reconcile_result = 'Multiple Entry' AND tblReconcileResults.dupe_trans_expected_id > 0 ORDER BY statement_date");
            pd = new ProgressDialog();
            pd.ProgressText = "Processing Auto Reconcile Dupes";
            pd.Max = dt.Rows.Count;

            done = 0;

            double clearedBatchTotal = 0;

            foreach (DataRow dr in dt.Rows)
            {
                done++;
                pd.Position = done;

                double rowAmount = 0;
                double.TryParse(dr["new_amount"].ToString(), out rowAmount);

                clearedBatchTotal += rowAmount;

                string transId = dr["dupe_trans_expected_id"].ToString();

                // The dupe id only identifies the standing order. The transaction actually
                // processed is that standing order's type 1 expected transaction with
                // trans_received = 0, earliest date first, which may not be the grid row that
                // matched.
                string standing = DataManager.ReturnValue("SELECT trans_ref FROM tblTransactionExpected WHERE trans_expected_id = " + transId).ToString();
                transId = DataManager.ReturnValue("SELECT trans_expected_id FROM tblTransactionExpected WHERE trans_type = 1 AND trans_ref = " + standing + " AND trans_received = 0 ORDER BY trans_expected_date ASC").ToString();

                // Unlike the first pass, amount and date are written unconditionally.
                DataManager.Execute("UPDATE tblStandingOrder SET standing_amount = " + dr["new_amount"].ToString() + " WHERE standing_id = " + standing);
                DataManager.Execute("UPDATE tblTransactionExpected SET trans_expected_date = '" + dr["new_date"].ToString() + "', trans_amount = " + dr["new_amount"].ToString() + " WHERE trans_expected_id = " + transId);

                Accounts.ExpectedTransactionHandlers.StandingOrderHandler sh = new Accounts.ExpectedTransactionHandlers.StandingOrderHandler();
                sh.ProcessExpectedTransaction(batch.ToString(), transId);
            }

            // Count and total are recalculated once, after both passes have added all their
            // transactions.
            Accounts.Tools.Ledger.UpdateBatchCount(batch.ToString());
            Accounts.Tools.Ledger.UpdateBatchTotal(batch.ToString());

            Prompt.Alert("Reconciling Complete", "Automatic Reconcile");

            LogManager.LogMessage("2003", batch.ToString());

            DataManager.Execute("DELETE FROM tblReconcileResults");
            SumTotal();

            txtSearch.Text = "";
            lstIncome.Rows.Clear();
            gbTransactions.Enabled = false;
            gbStart.Enabled = true;
            gbStart.Highlight();
            cmdStandingOrders.Enabled = true;
            LoadBanks();

            autoReconciling = false;

            ModuleManager.Signal("UnLockScreen", null);
        }

        /// <summary>
        /// Skips the selected period. The expected transaction is marked not received but
        /// reconciled, which keeps it out of BeginManualReconcile's filter, and
        /// StandingOrderRenewed is invoked with the standing order id and the row's date. The row
        /// is then dropped from tblReconcileResults and the grid is reloaded.
        /// </summary>
        private void cmdSkip_Click(object sender, EventArgs e)
        {
            if (lstIncome.SelectedIndex == -1)
                return;

            if (MessageBox.Show("Are you sure you want to skip this payment?", "Reconcile Standing Orders", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            DataTable dt = DataManager.Query("SELECT * FROM tblTransactionExpected WHERE trans_expected_id = " + lstIncome.SelectedRow.Value.ToString());

            DataRow dr = dt.Rows[0];

            string standing = dr["trans_ref"].ToString();

            DataManager.Execute("UPDATE tblTransactionExpected SET trans_received = " + DataManager.ReturnValueAsString(false, SqlType.Bool) + ", trans_reconciled = " + DataManager.ReturnValueAsString(true, SqlType.Bool) + " WHERE trans_expected_id = " + lstIncome.SelectedRow.Value.ToString());

            // The date comes from the grid's short-date text, i.e. the row's new_date, not from
            // the tblTransactionExpected row read above.
            DateTime date = DateTime.Parse(lstIncome.SelectedRow[0].Value.ToString());

            StandingOrderRenewed renewal = new StandingOrderRenewed();
            renewal.Invoke(new object[] { standing, date });

            DataManager.Execute("DELETE FROM tblReconcileResults WHERE trans_expected_id = " + lstIncome.SelectedRow.Value.ToString());

            LoadExpected();
        }

        private void cmdAmend_Click(object sender, EventArgs e)
        {
            if (lstIncome.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you have not selected a transaction to edit!", "Reconcile Standing Orders");
                return;
            }

            if (MessageBox.Show("Are you sure you want to amend this payment?", "Reconcile Standing Orders", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Passes the row's trans_expected_id; the grid is reloaded only when the dialog
            // returns OK.
            frmAmendStandingTransaction form = new frmAmendStandingTransaction(lstIncome.SelectedValue.ToString());

            if (form.ShowDialog() == DialogResult.OK)
            {
                LoadExpected();
            }
        }

        private void frmStandingReconcile_EditFinished(object sender, EventArgs e)
        {
            try
            {
                RenlabexGridCellBehaviourCurrency txtCell = sender as RenlabexGridCellBehaviourCurrency;

                // NumberStyles.Any accepts currency symbols and group separators, e.g. '£1,250.50'
                // parses to 1250.5 under a UK culture. Any failure is ignored, and the total is
                // still refreshed.
                double amt = double.Parse(txtCell.Value.ToString(), System.Globalization.NumberStyles.Any);

                string id = lstIncome.SelectedRow.Value.ToString();

                DataManager.Execute("UPDATE tblReconcileResults SET new_amount = " + amt.ToString() + " WHERE trans_expected_id = " + id);
            }
            catch (Exception) { }

            SumTotal();
        }

        private void frmStandingReconcile_CellValidating(RenlabexGridCell Cell, object CellData, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Uses the same parse rules as EditFinished, so a value accepted here also parses
                // there.
                double.Parse(CellData.ToString(), System.Globalization.NumberStyles.Any);
            }
            catch (Exception)
            {
                e.Cancel = true;

                MessageBox.Show("Please enter a valid number.", "Reconcile Standing Orders", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void SumTotal()
        {
            double total = 0;

            // Sums new_amount over directly ticked rows plus every 'Multiple Entry' row, mirroring
            // the two sets Mark Reconciled processes. When there are no rows, the text doesn't
            // parse and the total shows as zero.
            string totalText = DataManager.ReturnValue("SELECT SUM( new_amount) FROM tblReconcileResults WHERE ( trans_expected_id > 0 AND reconcile = 1 ) OR dupe_trans_expected_id > 0").ToString();

            double.TryParse(totalText, out total);

            // Formatted as currency in the current culture.
            lblTotal.Text = total.ToString("C");
        }

        private void frmStandingReconcileRec_EditFinished(object sender, EventArgs e)
        {
            // Compares the cell text with true.ToString(), i.e. 'True'. Ticking marks the result
            // row 'Success' with reconcile = 1, unticking clears both, and the total is recomputed
            // either way.
            if (lstIncome.SelectedRow["rec"].Value.ToString() == true.ToString())
            {
                DataManager.Execute("UPDATE tblReconcileResults SET reconcile_result = 'Success', reconcile = 1 WHERE trans_expected_id = " + lstIncome.SelectedValue.ToString());
            }
            else
            {
                DataManager.Execute("UPDATE tblReconcileResults SET reconcile_result = '', reconcile = 0 WHERE trans_expected_id = " + lstIncome.SelectedValue.ToString());
            }

            SumTotal();
        }

        #endregion

        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Every key release reruns the search query and rebuilds the grid.
            LoadExpected();
        }

        private void cmdStandingOrders_Click( Object sender, System.EventArgs e )
        {
            ModuleManager.LaunchScreen( "ManageStandingOrders" );
        }

        /// <summary>
        /// A parsed statement line: its date and all its comma-split fields. CompareTo puts later
        /// dates first, so Sort gives newest first.
        /// </summary>
        internal class ImportEntry : IComparable
        {
            internal DateTime date;
            internal string[] data;

            public int CompareTo(object obj)
            {
                ImportEntry entry = obj as ImportEntry;

                if (entry.date > this.date)
                {
                    return 1;
                }
                else if (entry.date < this.date)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Imports a CSV bank statement using the chosen statement type's 1-based person, amount
        /// and date column numbers, processing lines oldest first. A blank person gives 'Not
        /// Found'. A match found by FindRow is marked 'Success' and ticked. When every row with
        /// that display name is already ticked, the result is 'Multiple Entry', and with no such
        /// row it is 'Error'.
        /// </summary>
        private void cmChooseStatement_Click(object sender, EventArgs e)
        {
            if (autoReconciling)
            {
                if (Prompt.YesNo("There is already an automatic reconcile in progress. Are you sure you wish to continue?", "Automatic Reconcile") == DialogResult.No)
                    return;
            }

            // Removes records from an earlier import that aren't tied to an expected transaction,
            // its 'Multiple Entry' rows included, and keeps the rows created by Start.
            DataManager.Execute("DELETE FROM tblReconcileResults WHERE trans_expected_id = 0 OR trans_expected_id IS NULL");

            // Clearing the search and reloading puts every row back in the grid, because matching
            // only looks at rows currently shown.
            if (txtSearch.Text != "")
            {
                txtSearch.Text = "";
                txtSearch_KeyUp(sender, new KeyEventArgs(Keys.A));
            }

            Table reconcileTable = RelationshipManager.Tables["tblReconcileResults"];

            OpenFileDialog of = new OpenFileDialog();
            of.Title = "Select Bank Statement";
            of.Filter = "CSV Files (*.csv)|*.csv";

            // A value of 0 means no statement type was chosen.
            if (cmbType.SelectedValue.ToString() == "0")
            {
                Prompt.Alert("Sorry you have not selected a valid format!", "Automatic Reconciling");
                return;
            }

            int personColumn = 0, amountColumn = 0, dateColumn = 0;

            try
            {
                // If a lookup throws, the columns already read keep their values and the rest stay
                // 0.
                personColumn = (int)DataManager.ReturnValue("SELECT statement_person_column FROM tblStatement WHERE statement_id = " + cmbType.SelectedValue.ToString());
                amountColumn = (int)DataManager.ReturnValue("SELECT statement_amount_column FROM tblStatement WHERE statement_id = " + cmbType.SelectedValue.ToString());
                dateColumn = (int)DataManager.ReturnValue("SELECT statement_date_column FROM tblStatement WHERE statement_id = " + cmbType.SelectedValue.ToString());
            }
            catch (Exception)
            {
            }

            if (of.ShowDialog() != DialogResult.OK)
                return;

            // With any column number still 0, the file is not read and the results report is shown
            // instead.
            if ((personColumn == 0) || (amountColumn == 0) || (dateColumn == 0))
            {
                cmdResults_Click(sender, e);
                return;
            }

            ticked.Clear();
                
            StreamReader r = null;

            try
            {
                r = new StreamReader(of.FileName);
            }
            catch( Exception )
            {

            }

            // Construction errors are swallowed above, leaving r null, and reported here as a file
            // that could not be opened.
            if (r == null)
            {
                Prompt.Error("Sorry, your statement file could not be opened. Please check it is not currently in use and try again.", "Error opening statement");
                return;
            }

            List<RenlabexGridRow> rows = new List<RenlabexGridRow>();

            List<ImportEntry> entries = new List<ImportEntry>();

            while (!r.EndOfStream)
            {
                string line = r.ReadLine();

                // Split on every comma with no quote handling; lines with fewer than six fields,
                // or whose date field doesn't parse, are skipped.
                string[] cols = line.Split(',');

                if (cols.Length < 6)
                {
                   
                    continue;
                }

                DateTime date = DateTime.MaxValue;

                try
                {
                    date = DateTime.Parse(cols[dateColumn - 1].ToString());
                }
                catch (Exception)
                {
                    
                    continue;
                }

                if (date != DateTime.MinValue)
                {
                    ImportEntry n = new ImportEntry();
                    n.date = date;
                    n.data = cols;
                    entries.Add(n);
                }
            }

            // Set only once the whole file has been read.
            autoReconciling = true;

            entries.Sort();
            // Reversing the newest-first sort processes the statement oldest first.
            entries.Reverse();

            ProgressDialog pd = new ProgressDialog();
            pd.Max = entries.Count;
            pd.ProgressText = "Processing Statement...";

            foreach (ImportEntry next in entries)
            {
                pd.Position++;

                // The new record is started before parsing; a line whose person or amount can't be
                // read is skipped without Save.
                reconcileTable.NewRecord();

                DateTime date = next.date;
                string[] columns = next.data;

                string name = "";
                string person = "";
                double amount = 0;

                try
                {
                    person = columns[personColumn - 1].ToString();
                    string value = columns[amountColumn - 1].ToString();

                    // Default number parsing, so an amount carrying a currency symbol skips the
                    // line.
                    if (!double.TryParse(value, out amount))
                    {
                        continue;
                    }
                }
                catch (Exception)
                {
                    continue;
                }

                // Defaults store the line as 'Not Found' with statement and new values equal,
                // which is what a blank person is saved as.
                reconcileTable.CurrentRow["reconcile_name"] = person;
                reconcileTable.CurrentRow["reconcile_result"] = "Not Found";
                reconcileTable.CurrentRow["statement_amount"] = amount;
                reconcileTable.CurrentRow["statement_date"] = date;
                reconcileTable.CurrentRow["new_amount"] = amount;
                reconcileTable.CurrentRow["new_date"] = date;

                name = person;

                if (name.Trim().Length == 0)
                {
                    reconcileTable.Save();
                    continue;
                }

                // Lower-cased because FindRows compares against each grid row's lower-cased
                // display name; there is no trimming, so surrounding spaces prevent a match.
                name = name.ToLower();

                RenlabexGridRow matched = FindRow(name, date, amount);

                if (matched != null)
                {
                    // Moves to the result row Start created for that trans_expected_id and
                    // overwrites its new values with the statement's. Mark Reconciled will then
                    // update the transaction to the statement amount and date.
                    reconcileTable.Query("trans_expected_id = " + matched.Value.ToString());

                    reconcileTable.CurrentRow["reconcile_name"] = person;
                    reconcileTable.CurrentRow["new_date"] = date;
                    reconcileTable.CurrentRow["statement_amount"] = amount;
                    reconcileTable.CurrentRow["statement_date"] = date;
                    reconcileTable.CurrentRow["new_amount"] = amount;
                    reconcileTable.CurrentRow["new_date"] = date;

                    reconcileTable.CurrentRow["reconcile_result"] = "Success";
                    reconcileTable.CurrentRow["reconcile"] = true;

                    // Recording the match stops later lines from claiming the same transaction.
                    ticked.Add(matched.Value.ToString(), matched);
                }
                else
                {
                    List<RenlabexGridRow> all = FindRows(name);

                    if (all.Count > 0)
                    {
                       
                        // Only the first same-name row is stored. The second pass of Mark
                        // Reconciled uses it just to find the standing order.
                        reconcileTable.CurrentRow["dupe_trans_expected_id"] = all[0].Value.ToString();

                        reconcileTable.CurrentRow["reconcile_name"] = person;
                        reconcileTable.CurrentRow["new_date"] = date;
                        reconcileTable.CurrentRow["statement_amount"] = amount;
                        reconcileTable.CurrentRow["statement_date"] = date;
                        reconcileTable.CurrentRow["new_amount"] = amount;
                        reconcileTable.CurrentRow["new_date"] = date;


                        reconcileTable.CurrentRow["reconcile"] = true;
                        reconcileTable.CurrentRow["reconcile_result"] = "Multiple Entry";
                    }
                    else
                        reconcileTable.CurrentRow["reconcile_result"] = "Error";
                }

                reconcileTable.Save();
            }

            pd.Close();

            r.Close();

            Renlabex.Omega.IncomeRecording.frmAutomaticRenconcileReport report = new Renlabex.Omega.IncomeRecording.frmAutomaticRenconcileReport(bank_id.SelectedValue.ToString());
            report.ShowDialog();

            // Reloads so the ticks written by the import appear in the grid.
            LoadExpected();
        }

        /// <summary>
        /// Exact match against the lower-cased display text of every row in the grid; the caller
        /// must pass a lower-cased name.
        /// </summary>
        private List<RenlabexGridRow> FindRows(string displayName)
        {
            List<RenlabexGridRow> rows = new List<RenlabexGridRow>();

            for (int i = 0; i < lstIncome.Rows.Count; i++)
            {
                RenlabexGridRow row = lstIncome.Rows[i];

                if (row["standing_display"].Value.ToString().ToLower() == displayName)
                    rows.Add(row);
            }

            return rows;
        }

        /// <summary>
        /// Chooses among unticked rows with the same display name: an exact date and amount match
        /// wins, otherwise the rows with the smallest amount difference are kept and the closest
        /// date wins. E.g. for 25.00 on 3 May with candidates 20.00 on 1 May, 30.00 on 10 May and
        /// 24.00 on 20 May, the differences 5, 5 and 1 pick 24.00. Returns null only for a blank
        /// name or when no unticked candidate exists.
        /// </summary>
        private RenlabexGridRow FindRow(string displayName, DateTime date, double amount)
        {
            if (displayName.Trim() == "")
                return null;

            List<RenlabexGridRow> all = FindRows(displayName);

            foreach( RenlabexGridRow row in all )
            {
                if (ticked.ContainsKey(row.Value.ToString()))
                    continue;

                double ramount = 0;
                double.TryParse(row["amt"].Value.ToString(), out ramount);

                // Equality is to the tick and the grid date is at midnight, so a statement date
                // carrying a time never matches here and goes to the nearest search.
                DateTime rdate = DateTime.Parse(row[0].Value.ToString());
                {
                    if (rdate == date && amount == ramount)
                    {
                        return row;
                    }
                }
            }

            List<RowAmount> sorted = new List<RowAmount>();

            foreach( RenlabexGridRow row in all )
            {
                if (ticked.ContainsKey(row.Value.ToString()))
                    continue;

                RowAmount ra = new RowAmount();

                ra.row = row;
                ra.amount = Math.Abs(amount - double.Parse(row["amt"].Value.ToString()));

                sorted.Add(ra);
            }

            sorted.Sort();
            // RowAmount sorts the largest difference first, so after the reverse the smallest
            // difference is at index 0.
            sorted.Reverse();

            if (sorted.Count > 0)
            {
                RowAmount first = sorted[0];

                List<RowTimeSpan> spans = new List<RowTimeSpan>();

                RowTimeSpan span = new RowTimeSpan();

                span.row = first.row;
                DateTime rdate = DateTime.Parse(first.row[0].Value.ToString());
                TimeSpan ts = rdate.Subtract(date);
                span.ticks = Math.Abs(ts.TotalDays);

                spans.Add(span);

                // Starts at sorted[0] itself and collects every row tied with the smallest
                // difference; because the list is ordered, the first larger difference ends the
                // loop.
                foreach (RowAmount ra in sorted)
                {
                    if (ra.amount == first.amount)
                    {
                        RowTimeSpan span2 = new RowTimeSpan();

                        span2.row = ra.row;
                         rdate = DateTime.Parse(ra.row[0].Value.ToString());
                         ts = rdate.Subtract(date);
                        span2.ticks = Math.Abs(ts.TotalDays);

                        spans.Add(span2);
                    }
                    else
                        break;
                }

                spans.Sort();
                // After the reverse, spans[0] has the fewest days between grid date and statement
                // date; among equal gaps the sort defines no winner.
                spans.Reverse();

                return spans[0].row;
            };

            return null;
        }

        /// <summary>
        /// Pairs a grid row with its absolute amount difference from a statement line; CompareTo
        /// orders larger differences first.
        /// </summary>
        internal class RowAmount : IComparable
        {
            internal RenlabexGridRow row;
            internal double amount;

            public int CompareTo(object obj)
            {
                RowAmount obj2 = (RowAmount)obj;

                if (obj2.amount > this.amount)
                {
                    return 1;
                }
                else if (obj2.amount < this.amount)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        internal class RowTimeSpan : IComparable
        {
            internal RenlabexGridRow row;
            /// <summary>
            /// Holds a day count, possibly fractional, from TotalDays, not TimeSpan ticks;
            /// CompareTo orders larger gaps first.
            /// </summary>
            internal double ticks;

            public int CompareTo(object obj)
            {
                RowTimeSpan obj2 = (RowTimeSpan)obj;

                if (obj2.ticks > this.ticks)
                {
                    return 1;
                }
                else if (obj2.ticks < this.ticks)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        #region Data Manipulation

        /// <summary>
        /// Maps a type code to a label: '1' is 'Standing Order', '2' and '3' are both 'Order
        /// Payment', and anything else, null included, is 'Unknown'.
        /// </summary>
        private string returnType(string Type)
        {
            switch (Type)
            {
                case "1":
                    return "Standing Order";
                case "2":
                    return "Order Payment";
                case "3":
                    return "Order Payment";
                default:
                    return "Unknown";
            }
       }

        #endregion

        private void cmdResults_Click(object sender, EventArgs e)
        {
            // Shows the automatic reconcile report for the selected bank, then reloads the grid
            // from tblReconcileResults.
            Renlabex.Omega.IncomeRecording.frmAutomaticRenconcileReport form = new Renlabex.Omega.IncomeRecording.frmAutomaticRenconcileReport(bank_id.SelectedValue.ToString());
            form.ShowDialog();

            LoadExpected();
        }
    }
}
