/*
 * A bank reconciliation screen. On the top panel the user picks an account, a cutoff date and the
 * statement's ending balance, and Begin then locks that panel. Begin loads the account's
 * unreconciled income and expense into two grids, with every row selected. Rows of type 10 are
 * listed one by one with their trans_id. All other rows are merged into one row per batch. Each
 * mouse-up in a grid recalculates the recorded balance from the selected rows. Mark Reconciled is
 * only enabled when that balance displays the same as the statement balance; it records a
 * tblReconcile row and stamps its id on the selected transactions.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Renlabex.Controls;
using Renlabex.Omega.Core.Interfaces;
using Managers = Renlabex.Omega.Core.Managers;

namespace Renlabex.Omega
{
	/// <summary>
	/// Summary description for frmBankReconcile.
	/// </summary>
	public class frmBankReconcile : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Panel pnlScreen;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox bank_id;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button cmdJournalExpense;
		private System.Windows.Forms.Label lblJournalTotal;
		private System.Windows.Forms.Label lblLodgeTotal;
		private System.Windows.Forms.Button cmdJournalIncome;
		private System.Windows.Forms.Panel pnlBegin;
		private System.Windows.Forms.Button cmdBegin;
		private System.Windows.Forms.Panel pnlDetail;
		private Renlabex.Controls.RenlabexGrid lstIncome;
		private Renlabex.Controls.RenlabexGrid lstExpense;
		/// <summary>
		/// Cutoff date captured by Begin. The loads and the reconcile updates use this copy.
		/// </summary>
		private System.DateTime to;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.Button cmdEditJournalExpense;
		private System.Windows.Forms.Button cmdEditJournalIncome;
		private System.Windows.Forms.Label lblTotalIncome;
		private System.Windows.Forms.Label lblTotalExpense;
		/// <summary>
		/// Account id captured by Begin. The journal entry forms and the batch updates in
		/// cmdMarkReconciled_Click use it.
		/// </summary>
		private string bankId;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblBalance;
		private System.Windows.Forms.Label lblIncome;
		private System.Windows.Forms.Label lblExpense;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtEndingBalance;
		private System.Windows.Forms.Label lblStatement;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button cmdMarkReconciled;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblStartingBalance;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdPrevious;
		/// <summary>
		/// Amount of the latest tblReconcile row for the account, or zero. It is the base that
		/// income and expense are added to.
		/// </summary>
		private double starting = 0;
		/// <summary>
		/// Ending balance typed by the user. It is stored as the new reconcile_amount, so it
		/// becomes the next starting balance.
		/// </summary>
		private double statement = 0;
		private double income = 0;
		/// <summary>
		/// Sum of the selected expense rows. It is negative because expense amounts are below zero.
		/// </summary>
		private double expense = 0;
		private double balance = 0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Setup needs the grids and combo box that InitializeComponent creates, so it must run
		/// after it.
		/// </summary>
		public frmBankReconcile()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Setup();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBankReconcile));
			this.pnlScreen = new System.Windows.Forms.Panel();
			this.cmdPrevious = new System.Windows.Forms.Button();
			this.pnlDetail = new System.Windows.Forms.Panel();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.lblStartingBalance = new System.Windows.Forms.Label();
			this.cmdMarkReconciled = new System.Windows.Forms.Button();
			this.lblStatement = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lblBalance = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblIncome = new System.Windows.Forms.Label();
			this.lblExpense = new System.Windows.Forms.Label();
			this.cmdEditJournalExpense = new System.Windows.Forms.Button();
			this.cmdEditJournalIncome = new System.Windows.Forms.Button();
			this.lstExpense = new Renlabex.Controls.RenlabexGrid();
			this.lblTotalIncome = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cmdJournalExpense = new System.Windows.Forms.Button();
			this.lstIncome = new Renlabex.Controls.RenlabexGrid();
			this.lblTotalExpense = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdJournalIncome = new System.Windows.Forms.Button();
			this.lblLodgeTotal = new System.Windows.Forms.Label();
			this.lblJournalTotal = new System.Windows.Forms.Label();
			this.pnlBegin = new System.Windows.Forms.Panel();
			this.txtEndingBalance = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.bank_id = new System.Windows.Forms.ComboBox();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdBegin = new System.Windows.Forms.Button();
			this.pnlScreen.SuspendLayout();
			this.pnlDetail.SuspendLayout();
			this.pnlBegin.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlScreen
			// 
			this.pnlScreen.Controls.Add(this.cmdPrevious);
			this.pnlScreen.Controls.Add(this.pnlDetail);
			this.pnlScreen.Controls.Add(this.pnlBegin);
			this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlScreen.Location = new System.Drawing.Point(0, 0);
			this.pnlScreen.Name = "pnlScreen";
			this.pnlScreen.Size = new System.Drawing.Size(736, 389);
			this.pnlScreen.TabIndex = 0;
			// 
			// cmdPrevious
			// 
			this.cmdPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdPrevious.Location = new System.Drawing.Point(632, 8);
			this.cmdPrevious.Name = "cmdPrevious";
			this.cmdPrevious.Size = new System.Drawing.Size(96, 23);
			this.cmdPrevious.TabIndex = 18;
			this.cmdPrevious.Text = "Previous...";
			this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
			// 
			// pnlDetail
			// 
			this.pnlDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlDetail.Controls.Add(this.cmdCancel);
			this.pnlDetail.Controls.Add(this.label6);
			this.pnlDetail.Controls.Add(this.lblStartingBalance);
			this.pnlDetail.Controls.Add(this.cmdMarkReconciled);
			this.pnlDetail.Controls.Add(this.lblStatement);
			this.pnlDetail.Controls.Add(this.label12);
			this.pnlDetail.Controls.Add(this.lblBalance);
			this.pnlDetail.Controls.Add(this.label10);
			this.pnlDetail.Controls.Add(this.label8);
			this.pnlDetail.Controls.Add(this.label9);
			this.pnlDetail.Controls.Add(this.lblIncome);
			this.pnlDetail.Controls.Add(this.lblExpense);
			this.pnlDetail.Controls.Add(this.cmdEditJournalExpense);
			this.pnlDetail.Controls.Add(this.cmdEditJournalIncome);
			this.pnlDetail.Controls.Add(this.lstExpense);
			this.pnlDetail.Controls.Add(this.lblTotalIncome);
			this.pnlDetail.Controls.Add(this.label5);
			this.pnlDetail.Controls.Add(this.cmdJournalExpense);
			this.pnlDetail.Controls.Add(this.lstIncome);
			this.pnlDetail.Controls.Add(this.lblTotalExpense);
			this.pnlDetail.Controls.Add(this.label2);
			this.pnlDetail.Controls.Add(this.cmdJournalIncome);
			this.pnlDetail.Controls.Add(this.lblLodgeTotal);
			this.pnlDetail.Controls.Add(this.lblJournalTotal);
			this.pnlDetail.Enabled = false;
			this.pnlDetail.Location = new System.Drawing.Point(0, 32);
			this.pnlDetail.Name = "pnlDetail";
			this.pnlDetail.Size = new System.Drawing.Size(728, 352);
			this.pnlDetail.TabIndex = 17;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCancel.Location = new System.Drawing.Point(640, 160);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 23);
			this.cmdCancel.TabIndex = 29;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.Location = new System.Drawing.Point(520, 32);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 23);
			this.label6.TabIndex = 28;
			this.label6.Text = "Starting Balance:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblStartingBalance
			// 
			this.lblStartingBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblStartingBalance.Location = new System.Drawing.Point(616, 32);
			this.lblStartingBalance.Name = "lblStartingBalance";
			this.lblStartingBalance.Size = new System.Drawing.Size(104, 23);
			this.lblStartingBalance.TabIndex = 27;
			this.lblStartingBalance.Text = "Total:";
			this.lblStartingBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmdMarkReconciled
			// 
			this.cmdMarkReconciled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdMarkReconciled.Enabled = false;
			this.cmdMarkReconciled.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdMarkReconciled.Location = new System.Drawing.Point(520, 160);
			this.cmdMarkReconciled.Name = "cmdMarkReconciled";
			this.cmdMarkReconciled.Size = new System.Drawing.Size(112, 23);
			this.cmdMarkReconciled.TabIndex = 26;
			this.cmdMarkReconciled.Text = "Mark Reconciled";
			this.cmdMarkReconciled.Click += new System.EventHandler(this.cmdMarkReconciled_Click);
			// 
			// lblStatement
			// 
			this.lblStatement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblStatement.Location = new System.Drawing.Point(616, 128);
			this.lblStatement.Name = "lblStatement";
			this.lblStatement.Size = new System.Drawing.Size(104, 23);
			this.lblStatement.TabIndex = 25;
			this.lblStatement.Text = "Total:";
			this.lblStatement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label12.Location = new System.Drawing.Point(520, 128);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(104, 24);
			this.label12.TabIndex = 24;
			this.label12.Text = "Statement Balance:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBalance
			// 
			this.lblBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblBalance.Location = new System.Drawing.Point(616, 104);
			this.lblBalance.Name = "lblBalance";
			this.lblBalance.Size = new System.Drawing.Size(104, 23);
			this.lblBalance.TabIndex = 23;
			this.lblBalance.Text = "Total:";
			this.lblBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label10.Location = new System.Drawing.Point(520, 104);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(104, 24);
			this.label10.TabIndex = 22;
			this.label10.Text = "Recorded Balance:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.Location = new System.Drawing.Point(520, 56);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 23);
			this.label8.TabIndex = 20;
			this.label8.Text = "Income:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label9.Location = new System.Drawing.Point(520, 80);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(96, 23);
			this.label9.TabIndex = 21;
			this.label9.Text = "Expense:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIncome
			// 
			this.lblIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblIncome.Location = new System.Drawing.Point(616, 56);
			this.lblIncome.Name = "lblIncome";
			this.lblIncome.Size = new System.Drawing.Size(104, 23);
			this.lblIncome.TabIndex = 18;
			this.lblIncome.Text = "Total:";
			this.lblIncome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblExpense
			// 
			this.lblExpense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblExpense.Location = new System.Drawing.Point(616, 80);
			this.lblExpense.Name = "lblExpense";
			this.lblExpense.Size = new System.Drawing.Size(104, 23);
			this.lblExpense.TabIndex = 19;
			this.lblExpense.Text = "Total:";
			this.lblExpense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmdEditJournalExpense
			// 
			this.cmdEditJournalExpense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdEditJournalExpense.Enabled = false;
			this.cmdEditJournalExpense.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdEditJournalExpense.Location = new System.Drawing.Point(96, 320);
			this.cmdEditJournalExpense.Name = "cmdEditJournalExpense";
			this.cmdEditJournalExpense.Size = new System.Drawing.Size(136, 23);
			this.cmdEditJournalExpense.TabIndex = 16;
			this.cmdEditJournalExpense.Text = "Edit Journal Entry...";
			this.cmdEditJournalExpense.Click += new System.EventHandler(this.cmdEditJournalExpense_Click);
			// 
			// cmdEditJournalIncome
			// 
			this.cmdEditJournalIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdEditJournalIncome.Enabled = false;
			this.cmdEditJournalIncome.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdEditJournalIncome.Location = new System.Drawing.Point(88, 184);
			this.cmdEditJournalIncome.Name = "cmdEditJournalIncome";
			this.cmdEditJournalIncome.Size = new System.Drawing.Size(136, 23);
			this.cmdEditJournalIncome.TabIndex = 17;
			this.cmdEditJournalIncome.Text = "Edit Journal Entry...";
			this.cmdEditJournalIncome.Click += new System.EventHandler(this.cmdEditJournalIncome_Click);
			// 
			// lstExpense
			// 
			this.lstExpense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstExpense.BackColor = System.Drawing.Color.White;
			this.lstExpense.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstExpense.BorderWidth = 1;
			this.lstExpense.DefaultColumnWidth = 100;
			this.lstExpense.DefaultRowHeight = 18;
			this.lstExpense.FireEvents = true;
			this.lstExpense.GridBehaviour = null;
			this.lstExpense.HeadingHeight = 18;
			this.lstExpense.Location = new System.Drawing.Point(8, 216);
			this.lstExpense.Name = "lstExpense";
			this.lstExpense.PrintColumnWidths = "";
			this.lstExpense.PrintLandscape = false;
			this.lstExpense.PrintTitle = "Untitled";
			this.lstExpense.SelectedIndex = -1;
			this.lstExpense.SelectedValue = null;
			this.lstExpense.Size = new System.Drawing.Size(504, 96);
			this.lstExpense.SortColumn = null;
			this.lstExpense.SortDirection = true;
			this.lstExpense.TabIndex = 9;
			this.lstExpense.VScrollPosition = 0;
			this.lstExpense.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstExpense_RowSelected);
			this.lstExpense.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstExpense_MouseUp);
			// 
			// lblTotalIncome
			// 
			this.lblTotalIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTotalIncome.Location = new System.Drawing.Point(432, 184);
			this.lblTotalIncome.Name = "lblTotalIncome";
			this.lblTotalIncome.Size = new System.Drawing.Size(80, 23);
			this.lblTotalIncome.TabIndex = 11;
			this.lblTotalIncome.Text = "Total:";
			this.lblTotalIncome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label5.Location = new System.Drawing.Point(8, 200);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(152, 23);
			this.label5.TabIndex = 8;
			this.label5.Text = "Expense";
			// 
			// cmdJournalExpense
			// 
			this.cmdJournalExpense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdJournalExpense.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdJournalExpense.Location = new System.Drawing.Point(240, 320);
			this.cmdJournalExpense.Name = "cmdJournalExpense";
			this.cmdJournalExpense.Size = new System.Drawing.Size(136, 23);
			this.cmdJournalExpense.TabIndex = 10;
			this.cmdJournalExpense.Text = "Add Journal Entry...";
			this.cmdJournalExpense.Click += new System.EventHandler(this.cmdJournalExpense_Click);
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
			this.lstIncome.FireEvents = true;
			this.lstIncome.GridBehaviour = null;
			this.lstIncome.HeadingHeight = 18;
			this.lstIncome.Location = new System.Drawing.Point(8, 24);
			this.lstIncome.Name = "lstIncome";
			this.lstIncome.PrintColumnWidths = "";
			this.lstIncome.PrintLandscape = false;
			this.lstIncome.PrintTitle = "Untitled";
			this.lstIncome.SelectedIndex = -1;
			this.lstIncome.SelectedValue = null;
			this.lstIncome.Size = new System.Drawing.Size(504, 152);
			this.lstIncome.SortColumn = null;
			this.lstIncome.SortDirection = true;
			this.lstIncome.TabIndex = 0;
			this.lstIncome.VScrollPosition = 0;
			this.lstIncome.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstIncome_RowSelected);
			this.lstIncome.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstIncome_MouseUp);
			// 
			// lblTotalExpense
			// 
			this.lblTotalExpense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTotalExpense.Location = new System.Drawing.Point(432, 320);
			this.lblTotalExpense.Name = "lblTotalExpense";
			this.lblTotalExpense.Size = new System.Drawing.Size(80, 23);
			this.lblTotalExpense.TabIndex = 12;
			this.lblTotalExpense.Text = "Total:";
			this.lblTotalExpense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Income:";
			// 
			// cmdJournalIncome
			// 
			this.cmdJournalIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdJournalIncome.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdJournalIncome.Location = new System.Drawing.Point(232, 184);
			this.cmdJournalIncome.Name = "cmdJournalIncome";
			this.cmdJournalIncome.Size = new System.Drawing.Size(136, 23);
			this.cmdJournalIncome.TabIndex = 15;
			this.cmdJournalIncome.Text = "Add Journal Entry...";
			this.cmdJournalIncome.Click += new System.EventHandler(this.cmdJournalIncome_Click);
			// 
			// lblLodgeTotal
			// 
			this.lblLodgeTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblLodgeTotal.Location = new System.Drawing.Point(392, 184);
			this.lblLodgeTotal.Name = "lblLodgeTotal";
			this.lblLodgeTotal.Size = new System.Drawing.Size(40, 23);
			this.lblLodgeTotal.TabIndex = 13;
			this.lblLodgeTotal.Text = "Total:";
			this.lblLodgeTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblJournalTotal
			// 
			this.lblJournalTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblJournalTotal.Location = new System.Drawing.Point(392, 320);
			this.lblJournalTotal.Name = "lblJournalTotal";
			this.lblJournalTotal.Size = new System.Drawing.Size(40, 23);
			this.lblJournalTotal.TabIndex = 14;
			this.lblJournalTotal.Text = "Total:";
			this.lblJournalTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlBegin
			// 
			this.pnlBegin.Controls.Add(this.txtEndingBalance);
			this.pnlBegin.Controls.Add(this.label3);
			this.pnlBegin.Controls.Add(this.bank_id);
			this.pnlBegin.Controls.Add(this.dtpTo);
			this.pnlBegin.Controls.Add(this.label4);
			this.pnlBegin.Controls.Add(this.label1);
			this.pnlBegin.Controls.Add(this.cmdBegin);
			this.pnlBegin.Location = new System.Drawing.Point(0, 0);
			this.pnlBegin.Name = "pnlBegin";
			this.pnlBegin.Size = new System.Drawing.Size(624, 32);
			this.pnlBegin.TabIndex = 16;
			// 
			// txtEndingBalance
			// 
			this.txtEndingBalance.Location = new System.Drawing.Point(432, 8);
			this.txtEndingBalance.Name = "txtEndingBalance";
			this.txtEndingBalance.Size = new System.Drawing.Size(100, 20);
			this.txtEndingBalance.TabIndex = 19;
			this.txtEndingBalance.Text = "0";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(344, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 23);
			this.label3.TabIndex = 18;
			this.label3.Text = "Ending Balance:";
			// 
			// bank_id
			// 
			this.bank_id.Location = new System.Drawing.Point(72, 8);
			this.bank_id.Name = "bank_id";
			this.bank_id.Size = new System.Drawing.Size(120, 21);
			this.bank_id.TabIndex = 2;
			this.bank_id.SelectedValueChanged += new System.EventHandler(this.bank_id_SelectedValueChanged);
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpTo.Location = new System.Drawing.Point(248, 8);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(88, 20);
			this.dtpTo.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(200, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 23);
			this.label4.TabIndex = 6;
			this.label4.Text = "Up to:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Account:";
			// 
			// cmdBegin
			// 
			this.cmdBegin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdBegin.Location = new System.Drawing.Point(544, 8);
			this.cmdBegin.Name = "cmdBegin";
			this.cmdBegin.Size = new System.Drawing.Size(80, 23);
			this.cmdBegin.TabIndex = 17;
			this.cmdBegin.Text = "Begin";
			this.cmdBegin.Click += new System.EventHandler(this.cmdBegin_Click);
			// 
			// frmBankReconcile
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(736, 389);
			this.Controls.Add(this.pnlScreen);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmBankReconcile";
			this.Text = "Reconcile";
			this.pnlScreen.ResumeLayout(false);
			this.pnlDetail.ResumeLayout(false);
			this.pnlBegin.ResumeLayout(false);
			this.pnlBegin.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		

		private void cmdBegin_Click(object sender, System.EventArgs e)
		{
			Begin();
		}

		/// <summary>
		/// Builds both grids with the same five columns, backed by DataTables, with multiple
		/// selection on. It fills the account list from tblBank.
		/// </summary>
		private void Setup()
		{
			lstIncome.Columns.NewColumn("trans_type_name", "Type");
			lstIncome.Columns.NewColumn("trans_date", "Date", RenlabexGridCellBehaviourType.Date);
			lstIncome.Columns.NewColumn("trans_batch", "Batch");
			lstIncome.Columns.NewColumn("trans_notes", "Notes");
			lstIncome.Columns.NewColumn("trans_amount", "Amount", RenlabexGridCellBehaviourType.Color);
			lstIncome.DataControl = new RenlabexGridDataControlDataTable(lstIncome);
			lstIncome.ColumnWidths = "100,75,75,100%,80";
			(lstIncome.Behaviour as RenlabexGridBehaviourStandard).MultipleSelection = true;

			lstExpense.Columns.NewColumn("trans_type_name", "Type");
			lstExpense.Columns.NewColumn("trans_date", "Date", RenlabexGridCellBehaviourType.Date);
			lstExpense.Columns.NewColumn("trans_batch", "Batch");
			lstExpense.Columns.NewColumn("trans_notes", "Notes");
			lstExpense.Columns.NewColumn("trans_amount", "Amount", RenlabexGridCellBehaviourType.Color);
			lstExpense.DataControl = new RenlabexGridDataControlDataTable(lstExpense);
			lstExpense.ColumnWidths = "100,75,75,100%,80";
			(lstExpense.Behaviour as RenlabexGridBehaviourStandard).MultipleSelection = true;

			// DisplayMember and ValueMember are set before DataSource, so the binding uses
			// bank_name for text and bank_id for SelectedValue.
			DataTable dt = Managers.DataManager.Query("SELECT bank_id, bank_name FROM tblBank ORDER BY bank_name");
			bank_id.DisplayMember = "bank_name";
			bank_id.ValueMember = "bank_id";
			bank_id.DataSource = dt;

			// Defaults the cutoff to the last day of the previous month. For example, on 15 March
			// the first of March minus one day gives the last day of February.
			dtpTo.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0).AddDays(-1);
		}

		/// <summary>
		/// Leaves the screen unchanged if the ending balance is not a number. Otherwise it switches
		/// panels, fixes the inputs into fields, then loads and totals.
		/// </summary>
		private void Begin()
		{
			double parsedStatement;
			// The parse uses the current culture. Text such as "abc" or an empty box shows the
			// warning and keeps pnlBegin enabled.
			if (!double.TryParse(txtEndingBalance.Text, out parsedStatement))
			{
				MessageBox.Show("Please enter a valid ending balance.", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			pnlBegin.Enabled = false;
			pnlDetail.Enabled = true;

			to = dtpTo.Value;
			bankId = bank_id.SelectedValue.ToString();
			
			// The text was checked as a number before the panels were switched.
			statement = double.Parse(txtEndingBalance.Text);
			// Reset to zero first. If the lookup or parse below throws, the empty catch leaves the
			// starting balance at zero.
			starting = 0;

			try
			{
				// Ordering by reconcile_date descending makes the returned value the amount of the
				// most recent reconciliation.
				starting = double.Parse((Managers.DataManager.ReturnValue("SELECT reconcile_amount FROM tblReconcile WHERE bank_id = " + bank_id.SelectedValue.ToString() + " ORDER BY reconcile_date DESC")).ToString());
			}
			catch (Exception){}
			lblStartingBalance.Text = starting.ToString("C");
			lblStatement.Text = statement.ToString("C");

			// Both grids must be loaded before CalculateTotals, because it reads their selections.
			LoadIncome();
			LoadExpense();
			CalculateTotals();
		}

		private void LoadIncome()
		{

			// Unreconciled positive amounts up to the cutoff, excluding type 10, collapsed to one
			// row per batch. For example, a batch with 50 and 25 gives one row of 75 dated at its
			// earliest transaction.
			DataTable  dt = Managers.DataManager.Query("SELECT 'Donation' AS trans_type_name, MIN( trans_date ) AS trans_date, SUM(trans_amount) AS trans_amount, trans_batch, MIN(trans_type) AS trans_type FROM ( tblTransaction LEFT JOIN tblTransactionType ON tblTransaction.trans_type = tblTransactionType.trans_type_id ) WHERE bank_id = " + bank_id.SelectedValue.ToString() + " AND trans_reconciled = 0 AND trans_date <= '" + to.ToShortDateString() + "' AND trans_amount > 0 AND trans_type != 10 GROUP BY trans_batch ORDER BY trans_date");
			// The grouped query has no notes or id columns. Adding them lets the type 10 rows
			// import with their values, while grouped rows leave them empty.
			dt.Columns.Add("trans_notes");
			dt.Columns.Add("trans_id", typeof(int));

			DataTable dt2 = Managers.DataManager.Query("SELECT trans_type_name, trans_date, trans_amount, trans_batch, trans_notes, trans_type, trans_id FROM tblTransaction LEFT JOIN tblTransactionType ON tblTransaction.trans_type = tblTransactionType.trans_type_id WHERE bank_id = " + bank_id.SelectedValue.ToString() + " AND trans_reconciled = 0 AND trans_date <= '" + to.ToShortDateString() + "' AND trans_amount > 0 AND trans_type = 10 ORDER BY trans_date");

			foreach (DataRow dr in dt2.Rows)
			{
				// ImportRow copies values by column name. The type 10 rows therefore come after
				// all grouped rows.
				dt.ImportRow(dr);
			}

			double total = 0;
			foreach (DataRow dr in dt.Rows)
			{
				total += double.Parse(dr["trans_amount"].ToString());
			}

			lstIncome.DataSource = dt;
			lblTotalIncome.Text = total.ToString("C");
			// This total covers every row. CalculateTotals later replaces it with the sum of the
			// selected rows only.
			income = total;

			//Make sure all rows are selected
			Hashtable h = new Hashtable();
			h.Clear();
			// Keys are row positions 0 to n-1. Marking each one selects every row of the new
			// table.
			for (int i = 0; i < dt.Rows.Count;i ++)
			{
				h.Add(i, 1);
			}
			(lstIncome.Behaviour as RenlabexGridBehaviourStandard).SelectionHash = h;
			lstIncome.Refresh();
		}		
		
		/// <summary>
		/// Mirrors LoadIncome for negative amounts. The grouped type name is MIN(trans_type_name)
		/// rather than a fixed label.
		/// </summary>
		private void LoadExpense()
		{
			//List Expenses
			DataTable dt = Managers.DataManager.Query("SELECT MIN(trans_type_name) AS trans_type_name, MIN( trans_date ) AS trans_date, SUM(trans_amount) AS trans_amount, trans_batch, MIN(trans_type) AS trans_type FROM ( tblTransaction LEFT JOIN tblTransactionType ON tblTransaction.trans_type = tblTransactionType.trans_type_id ) WHERE bank_id = " + bank_id.SelectedValue.ToString() +" AND trans_reconciled = 0 AND trans_date <= '" + to.ToShortDateString() + "' AND trans_amount < 0 AND trans_type != 10 GROUP BY trans_batch ORDER BY trans_date");
			dt.Columns.Add("trans_notes");
			dt.Columns.Add("trans_id", typeof(int));

			DataTable dt2 = Managers.DataManager.Query("SELECT trans_type_name, trans_date, trans_amount, trans_batch, trans_notes, trans_type, trans_id FROM tblTransaction LEFT JOIN tblTransactionType ON tblTransaction.trans_type = tblTransactionType.trans_type_id WHERE bank_id = " + bank_id.SelectedValue.ToString() + " AND trans_reconciled = 0 AND trans_date <= '" + to.ToShortDateString() + "' AND trans_amount < 0 AND trans_type = 10 ORDER BY trans_date");

			foreach (DataRow dr in dt2.Rows)
			{
				dt.ImportRow(dr);
			}

			double total = 0;
			foreach (DataRow dr in dt.Rows)
			{
				total += double.Parse(dr["trans_amount"].ToString());
			}

			lstExpense.DataSource = dt;
			
			//Make sure all rows are selected
			Hashtable h = new Hashtable();
			h.Clear();
			for (int i = 0; i < dt.Rows.Count;i ++)
			{
				h.Add(i, 1);
			}
			(lstExpense.Behaviour as RenlabexGridBehaviourStandard).SelectionHash = h;
			lstExpense.Refresh();

			//Calc totals
			lblTotalExpense.Text = total.ToString("C");
			expense = total;
		}

		/// <summary>
		/// Sums trans_amount over the selected rows, read through DefaultView by row index, so
		/// sorting the grid does not mismatch rows.
		/// </summary>
		private void CalculateTotals()
		{
			income = 0;
			foreach (RenlabexGridRow dr in lstIncome.SelectedRows)
			{
				income += double.Parse(lstIncome.DataSource.DefaultView[dr.Index]["trans_amount"].ToString());
			}

			expense = 0;
			foreach (RenlabexGridRow dr in lstExpense.SelectedRows)
			{
				expense += double.Parse(lstExpense.DataSource.DefaultView[dr.Index]["trans_amount"].ToString());
			}

			// Expense is already negative, so it is added. For example, a starting balance of
			// 1000, income of 300 and expense of -450 give 850.
			balance = starting + (income + expense);

			lblIncome.Text = income.ToString("C");
			lblExpense.Text = expense.ToString("C");
			lblBalance.Text = balance.ToString("C");

			// Compares the currency-formatted strings, so values that round to the same cent count
			// as equal. For example, 849.999 and 850 both show as 850.00.
			cmdMarkReconciled.Enabled = lblBalance.Text == lblStatement.Text;
		}

		private void cmdJournalIncome_Click(object sender, System.EventArgs e)
		{
			// Opens a new entry for the captured account with the cutoff date. The income button
			// passes false and the expense button passes true.
			frmJournalEntry jEntry = new frmJournalEntry(false,bankId,dtpTo.Value);

			if (jEntry.ShowDialog() == DialogResult.OK)
			{
				// Keeps the old selection, because LoadIncome replaces it with an all-selected
				// hash. The old keys are reapplied by row position, and the last row is added to
				// them.
				Hashtable h = (lstIncome.Behaviour as RenlabexGridBehaviourStandard).SelectionHash;

				LoadIncome();

				h[lstIncome.DataSource.Rows.Count - 1] = 1;
				(lstIncome.Behaviour as RenlabexGridBehaviourStandard).SelectionHash = h;

				CalculateTotals();
			}
		}

		private void cmdJournalExpense_Click(object sender, System.EventArgs e)
		{
			frmJournalEntry jEntry = new frmJournalEntry(true, bankId,dtpTo.Value);
			if (jEntry.ShowDialog() == DialogResult.OK)
			{
				Hashtable h = (lstExpense.Behaviour as RenlabexGridBehaviourStandard).SelectionHash;

				LoadExpense();

				h[lstExpense.DataSource.Rows.Count - 1] = 1;
				(lstExpense.Behaviour as RenlabexGridBehaviourStandard).SelectionHash = h;

				CalculateTotals();
			}
		}

		private void cmdEditJournalIncome_Click(object sender, System.EventArgs e)
		{
			// The selected row is taken from DefaultView, so the id matches the row the user sees.
			frmJournalEntry jEntry = new frmJournalEntry(lstIncome.DataSource.DefaultView[lstIncome.SelectedIndex]["trans_id"].ToString());
			if (jEntry.ShowDialog() == DialogResult.OK)
			{
				// The reload selects every row again, so totals are recalculated here.
				LoadIncome();
				CalculateTotals();
			}
		}

		private void cmdEditJournalExpense_Click(object sender, System.EventArgs e)
		{
			frmJournalEntry jEntry = new frmJournalEntry(lstExpense.DataSource.DefaultView[lstExpense.SelectedIndex]["trans_id"].ToString());
			if (jEntry.ShowDialog() == DialogResult.OK)
			{
				LoadExpense();
				CalculateTotals();
			}
		}

	
		/// <summary>
		/// Editing is only allowed for type 10 rows, because grouped rows have no trans_id. This
		/// reads Rows by SelectedIndex, not DefaultView.
		/// </summary>
		private void lstIncome_RowSelected(RenlabexGridRow Row)
		{
			cmdEditJournalIncome.Enabled = (lstIncome.DataSource.Rows[lstIncome.SelectedIndex]["trans_type"].ToString() == "10");
		}

		private void lstExpense_RowSelected(RenlabexGridRow Row)
		{
			cmdEditJournalExpense.Enabled = (lstExpense.DataSource.Rows[lstExpense.SelectedIndex]["trans_type"].ToString() == "10");
		}

		private void bank_id_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// SelectedValue can be null while the list is being bound.
			if (bank_id.SelectedValue == null) return;
			try
			{
				string start = ((Managers.DataManager.ReturnValue("SELECT reconcile_date FROM tblReconcile WHERE bank_id = " + bank_id.SelectedValue.ToString() + " ORDER BY reconcile_date DESC")).ToString());
				DateTime startDate = DateTime.Parse(start);
				// Proposes a cutoff one month after the last reconciliation. For example, 31
				// January becomes the last day of February, because AddMonths clamps the day. When
				// there is no earlier reconciliation, the catch leaves the date as it was.
				dtpTo.Value = startDate.AddMonths(1);
			}
			catch (Exception){}
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Reset();
		}

		/// <summary>
		/// Returns to the start panel. It keeps the entered ending balance and date, and it empties
		/// both tables in place rather than replacing them.
		/// </summary>
		private void Reset()
		{
			lblIncome.Text = "";
			lblExpense.Text = "";
			lblBalance.Text = "";
			lblStartingBalance.Text = "";
			lblTotalIncome.Text = "";
			lblTotalExpense.Text = "";
			lblStatement.Text = "";

			lstIncome.DataSource.Rows.Clear();
			lstExpense.DataSource.Rows.Clear();

			pnlBegin.Enabled = true;
			pnlDetail.Enabled = false;
		}

		private void cmdMarkReconciled_Click(object sender, System.EventArgs e)
		{
			// Only Yes continues. No and Cancel both leave everything unchanged.
			if (MessageBox.Show("Are you sure you want to mark these transactions as reconciled?", "Omega.NET", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes) return;

			// Saves the statement balance with the cutoff date. InsertID then gives the new row's
			// id, which marks the transactions.
			Managers.DataManager.Execute("INSERT INTO tblReconcile ( bank_id, reconcile_amount, reconcile_date ) VALUES ( " + bank_id.SelectedValue.ToString() + ", " + statement.ToString() + ", '" + dtpTo.Value.ToShortDateString() + "') ");
			string id = Managers.DataManager.InsertID.ToString();

			// A nonzero trans_reconciled excludes a transaction from later loads, which filter on
			// trans_reconciled = 0.
			foreach (RenlabexGridRow gwr in lstIncome.SelectedRows)
			{
				DataRowView row = lstIncome.DataSource.DefaultView[gwr.Index];
				// A type 10 row is updated by its id. A grouped row is updated through the same
				// filters that built it, so only that batch's positive, unreconciled, non-type-10
				// transactions up to the cutoff are marked.
				if (row["trans_type"].ToString() == "10") Managers.DataManager.Execute("UPDATE tblTransaction SET trans_reconciled = " + id + " WHERE trans_id = " + row["trans_id"].ToString());
				else Managers.DataManager.Execute("UPDATE tblTransaction SET trans_reconciled = " + id + " WHERE trans_batch = " + row["trans_batch"].ToString() + " AND trans_date <= '" + to.ToShortDateString() + "' AND bank_id = " + bankId + " AND trans_reconciled = 0 AND trans_amount > 0 AND trans_type != 10");
			}

			foreach (RenlabexGridRow gwr in lstExpense.SelectedRows)
			{
				DataRowView row = lstExpense.DataSource.DefaultView[gwr.Index];
				// The same as the income loop, but restricted to negative amounts so that only the
				// expense side of each batch is marked.
				if (row["trans_type"].ToString() == "10") Managers.DataManager.Execute("UPDATE tblTransaction SET trans_reconciled = " + id + " WHERE trans_id = " + row["trans_id"].ToString());
				else Managers.DataManager.Execute("UPDATE tblTransaction SET trans_reconciled = " + id + " WHERE trans_batch = " + row["trans_batch"].ToString()+ " AND trans_date <= '" + to.ToShortDateString() + "' AND bank_id = " + bankId + " AND trans_reconciled = 0 AND trans_amount < 0 AND trans_type != 10");
			}

			
			// Runs after every update, so the cleared grids reflect a finished reconciliation.
			Reset();
			MessageBox.Show("Your account has been reconciled successfully", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Clicks change the grid selection, so the totals and the Mark Reconciled state are
		/// refreshed on each mouse-up.
		/// </summary>
		private void lstIncome_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CalculateTotals();
		}

		private void lstExpense_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CalculateTotals();
		}

		private void cmdPrevious_Click(object sender, System.EventArgs e)
		{
			// Opens the "PreviousReconciles" screen through the module manager. This form's state
			// is not passed to it.
			Managers.ModuleManager.LaunchScreen("PreviousReconciles");
		}

	}
}
