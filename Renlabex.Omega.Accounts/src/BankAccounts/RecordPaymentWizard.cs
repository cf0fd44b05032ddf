/*
 * Runs a four-page wizard that records a payment out of a bank account, or an unposted cheque
 * request when built with the cheque-request constructor. Each constructor runs
 * InitializeComponent and then Setup, which picks a default fund and clears the inputs.
 * ValidateStep checks the bank page and the amount page before the user can move on. Save, or the
 * "record another" link, calls ProcessSave. ProcessSave writes one tblBankPayment row, then one
 * tblBankPaymentItems row per split, and posts a journal entry for each split unless this is a
 * cheque request. The splits list is shared: cmdSplit_Click replaces it from a dialog, and
 * ProcessSave adds one split itself when it is empty.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Reports;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Controls;


namespace Renlabex.Omega.Accounts.BankAccounts
{
	using static Renlabex.Omega.Core.Managers;
    public class RecordPaymentWizard : OmegaWizardForm
    {
		private System.Windows.Forms.TabPage tabPage1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private Label label2;
		private Label label1;
		private TabPage tbStep1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private Label label5;
		private Label label4;
        private Label label3;
		private TabPage tbStep2;
		private TabPage tbFinish;
		private System.Windows.Forms.TextBox JournalReference;
		private System.Windows.Forms.Label lblRefName;
        private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox JournalNotes;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private Renlabex.Controls.NumericTextBox JournalAmount;
		private Renlabex.Controls.GroupBoxArea groupBoxArea4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private Renlabex.Controls.SmartDateTimePicker PaymentDate;
        private Renlabex.Omega.Accounts.Controls.BanksDropDown BankID;
        private System.Windows.Forms.LinkLabel linkLabel1;
		private Label label18;
		private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
		private Label label24;
		private LedgerChoiceComboTree DebitLedgerID;
		private Renlabex.Omega.Accounts.Controls.FundComboList fundId;
		private Label label20;
		private Label label19;
		private Label label21;
		private LinkLabel linkLabel2;
		private Label label22;
		private RadioButton radioButton2;
		private RadioButton rbCheque;
		private Label label23;
		private Button cmdSplit;
		/// <summary>
		/// When true, ProcessSave stores the payment as an unposted request with no journal
		/// entries, and Setup renames the wizard. Only the third constructor sets it.
		/// </summary>
		private bool isChequeRequest = false;
		/// <summary>
		/// Written to request_type only when isChequeRequest is true.
		/// </summary>
		private string requestType = "0";
		private Renlabex.Controls.HelpButton helpButton1;
		private Panel pnlChequeDetails;
		private TextBox payee;
		private Label label6;
		private Renlabex.Controls.HelpButton helpButton2;
		private Label label25;
		/// <summary>
		/// An empty list means ProcessSave builds a single split from the page-2 fields. Only
		/// linkLabel2_LinkClicked clears it, after a successful save.
		/// </summary>
		private List<SplitInfo> splits = new List<SplitInfo>();

		/// <summary>
		/// Required designer variable.
		/// </summary>

		private System.ComponentModel.IContainer components = null;
		private string bankID = "";
		
		/// <summary>
		/// InitializeComponent must run before the bank combo can be preselected. An empty bankID
		/// leaves the combo unselected.
		/// </summary>
		public RecordPaymentWizard(string bankID)
		{
			this.bankID = bankID;
			InitializeComponent();
			if (bankID != "")
				Renlabex.Controls.Toolkit.SelectItemInCombo(BankID, bankID);
			this.Setup();
		}

        public RecordPaymentWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.Setup();
		}


		public RecordPaymentWizard(bool isChequeRequest, string requestType)
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.isChequeRequest = isChequeRequest;
			this.requestType = requestType;

			// Setup reads isChequeRequest, so the flags must be assigned before it runs.
			this.Setup();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordPaymentWizard));
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.label24 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label18 = new System.Windows.Forms.Label();
			this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tbStep1 = new System.Windows.Forms.TabPage();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.PaymentDate = new Renlabex.Controls.SmartDateTimePicker();
			this.label11 = new System.Windows.Forms.Label();
			this.pnlChequeDetails = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.payee = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.JournalReference = new System.Windows.Forms.TextBox();
			this.lblRefName = new System.Windows.Forms.Label();
			this.rbCheque = new System.Windows.Forms.RadioButton();
			this.BankID = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
			this.label10 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tbStep2 = new System.Windows.Forms.TabPage();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.fundId = new Renlabex.Omega.Accounts.Controls.FundComboList();
			this.helpButton2 = new Renlabex.Controls.HelpButton();
			this.label25 = new System.Windows.Forms.Label();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.cmdSplit = new System.Windows.Forms.Button();
			this.DebitLedgerID = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
			this.JournalNotes = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.JournalAmount = new Renlabex.Controls.NumericTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.tbFinish = new System.Windows.Forms.TabPage();
			this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.label17 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label16 = new System.Windows.Forms.Label();
			this.tbControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.tbStep1.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.tbStep2.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			this.tbFinish.SuspendLayout();
			this.groupBoxArea4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// tbControl
			// 
			this.tbControl.Controls.Add(this.tabPage1);
			this.tbControl.Controls.Add(this.tbStep1);
			this.tbControl.Controls.Add(this.tbStep2);
			this.tbControl.Controls.Add(this.tbFinish);
			this.tbControl.Size = new System.Drawing.Size(430, 264);
			// 
			// panel1
			// 
			this.panel1.Size = new System.Drawing.Size(430, 64);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBoxArea1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(422, 238);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Tag = "Introduction";
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.label24);
			this.groupBoxArea1.Controls.Add(this.linkLabel1);
			this.groupBoxArea1.Controls.Add(this.label18);
			this.groupBoxArea1.Controls.Add(this.ideaImage1);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(422, 238);
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Title = "";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(18, 181);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(384, 28);
			this.label24.TabIndex = 7;
			this.label24.Text = "Please note you do not need to enter all the information, any required information is marked with a star (*).";
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(48, 154);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(58, 13);
			this.linkLabel1.TabIndex = 4;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Pay a bill...";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(48, 122);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(370, 32);
			this.label18.TabIndex = 3;
			this.label18.Text = "Please note that if you want to pay a bill which has already been lodged on your system, you should do so through the bills and payments section.";
			// 
			// ideaImage1
			// 
			this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
			this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
			this.ideaImage1.Location = new System.Drawing.Point(21, 122);
			this.ideaImage1.Name = "ideaImage1";
			this.ideaImage1.Size = new System.Drawing.Size(16, 16);
			this.ideaImage1.TabIndex = 2;
			this.ideaImage1.Tooltip = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(18, 66);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(384, 42);
			this.label2.TabIndex = 1;
			this.label2.Text = "This simple wizard allows you to record a payment from one of your bank accounts. You can specify the date and amount of payment, and what nominal it is to be recorded against.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(17, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(311, 22);
			this.label1.TabIndex = 0;
			this.label1.Text = "Welcome to the Record Expense Wizard";
			// 
			// tbStep1
			// 
			this.tbStep1.Controls.Add(this.groupBoxArea2);
			this.tbStep1.Location = new System.Drawing.Point(4, 22);
			this.tbStep1.Name = "tbStep1";
			this.tbStep1.Size = new System.Drawing.Size(422, 238);
			this.tbStep1.TabIndex = 1;
			this.tbStep1.Tag = "Bank account, payment date and payment reference";
			this.tbStep1.Text = "tabPage2";
			this.tbStep1.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.PaymentDate);
			this.groupBoxArea2.Controls.Add(this.label11);
			this.groupBoxArea2.Controls.Add(this.pnlChequeDetails);
			this.groupBoxArea2.Controls.Add(this.label4);
			this.groupBoxArea2.Controls.Add(this.radioButton2);
			this.groupBoxArea2.Controls.Add(this.payee);
			this.groupBoxArea2.Controls.Add(this.label6);
			this.groupBoxArea2.Controls.Add(this.JournalReference);
			this.groupBoxArea2.Controls.Add(this.lblRefName);
			this.groupBoxArea2.Controls.Add(this.rbCheque);
			this.groupBoxArea2.Controls.Add(this.BankID);
			this.groupBoxArea2.Controls.Add(this.label10);
			this.groupBoxArea2.Controls.Add(this.label5);
			this.groupBoxArea2.Controls.Add(this.label23);
			this.groupBoxArea2.Controls.Add(this.label3);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(422, 238);
			this.groupBoxArea2.TabIndex = 0;
			this.groupBoxArea2.Title = "";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// PaymentDate
			// 
			this.PaymentDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.PaymentDate.Location = new System.Drawing.Point(110, 189);
			this.PaymentDate.Name = "PaymentDate";
			this.PaymentDate.Size = new System.Drawing.Size(129, 20);
			this.PaymentDate.TabIndex = 2;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.Location = new System.Drawing.Point(245, 191);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(13, 16);
			this.label11.TabIndex = 8;
			this.label11.Text = "*";
			// 
			// pnlChequeDetails
			// 
			this.pnlChequeDetails.Location = new System.Drawing.Point(8, 225);
			this.pnlChequeDetails.Name = "pnlChequeDetails";
			this.pnlChequeDetails.Size = new System.Drawing.Size(256, 10);
			this.pnlChequeDetails.TabIndex = 10;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(18, 193);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(74, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Payment Date";
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(188, 114);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(179, 17);
			this.radioButton2.TabIndex = 9;
			this.radioButton2.Text = "Direct Debit, Standing Order etc.";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// payee
			// 
			this.payee.Location = new System.Drawing.Point(110, 163);
			this.payee.Name = "payee";
			this.payee.Size = new System.Drawing.Size(206, 20);
			this.payee.TabIndex = 3;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(18, 166);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(37, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "Payee";
			// 
			// JournalReference
			// 
			this.JournalReference.Location = new System.Drawing.Point(110, 137);
			this.JournalReference.Name = "JournalReference";
			this.JournalReference.Size = new System.Drawing.Size(129, 20);
			this.JournalReference.TabIndex = 3;
			// 
			// lblRefName
			// 
			this.lblRefName.AutoSize = true;
			this.lblRefName.Location = new System.Drawing.Point(18, 140);
			this.lblRefName.Name = "lblRefName";
			this.lblRefName.Size = new System.Drawing.Size(84, 13);
			this.lblRefName.TabIndex = 5;
			this.lblRefName.Text = "Cheque Number";
			// 
			// rbCheque
			// 
			this.rbCheque.AutoSize = true;
			this.rbCheque.Checked = true;
			this.rbCheque.Location = new System.Drawing.Point(110, 114);
			this.rbCheque.Name = "rbCheque";
			this.rbCheque.Size = new System.Drawing.Size(62, 17);
			this.rbCheque.TabIndex = 9;
			this.rbCheque.TabStop = true;
			this.rbCheque.Text = "Cheque";
			this.rbCheque.UseVisualStyleBackColor = true;
			this.rbCheque.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// BankID
			// 
			this.BankID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BankID.FormattingEnabled = true;
			this.BankID.Location = new System.Drawing.Point(110, 82);
			this.BankID.Name = "BankID";
			this.BankID.Size = new System.Drawing.Size(121, 21);
			this.BankID.TabIndex = 1;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(237, 87);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(13, 16);
			this.label10.TabIndex = 7;
			this.label10.Text = "*";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(18, 37);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(392, 37);
			this.label5.TabIndex = 4;
			this.label5.Text = "Begin by selecting the bank account the payment is to come from, the payment date and a cheque number ( if applicaple )";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(18, 116);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(75, 13);
			this.label23.TabIndex = 2;
			this.label23.Text = "Payment Type";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 85);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(75, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Bank Account";
			// 
			// tbStep2
			// 
			this.tbStep2.Controls.Add(this.groupBoxArea3);
			this.tbStep2.Location = new System.Drawing.Point(4, 22);
			this.tbStep2.Name = "tbStep2";
			this.tbStep2.Size = new System.Drawing.Size(422, 238);
			this.tbStep2.TabIndex = 2;
			this.tbStep2.Tag = "Expense Ledger, payment amount and notes";
			this.tbStep2.Text = "tabPage3";
			this.tbStep2.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.fundId);
			this.groupBoxArea3.Controls.Add(this.helpButton2);
			this.groupBoxArea3.Controls.Add(this.label25);
			this.groupBoxArea3.Controls.Add(this.helpButton1);
			this.groupBoxArea3.Controls.Add(this.cmdSplit);
			this.groupBoxArea3.Controls.Add(this.DebitLedgerID);
			this.groupBoxArea3.Controls.Add(this.JournalNotes);
			this.groupBoxArea3.Controls.Add(this.label8);
			this.groupBoxArea3.Controls.Add(this.label20);
			this.groupBoxArea3.Controls.Add(this.label15);
			this.groupBoxArea3.Controls.Add(this.label14);
			this.groupBoxArea3.Controls.Add(this.label13);
			this.groupBoxArea3.Controls.Add(this.label12);
			this.groupBoxArea3.Controls.Add(this.JournalAmount);
			this.groupBoxArea3.Controls.Add(this.label9);
			this.groupBoxArea3.Controls.Add(this.label19);
			this.groupBoxArea3.Controls.Add(this.label7);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(422, 238);
			this.groupBoxArea3.TabIndex = 0;
			this.groupBoxArea3.Title = "";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// fundId
			// 
			this.fundId.BackColor = System.Drawing.SystemColors.Window;
			this.fundId.FundID = "";
			this.fundId.Location = new System.Drawing.Point(116, 173);
			this.fundId.MaximumSize = new System.Drawing.Size(10000, 21);
			this.fundId.Name = "fundId";
			this.fundId.SelectedItem = null;
			this.fundId.SelectedValue = "";
			this.fundId.Size = new System.Drawing.Size(260, 21);
			this.fundId.TabIndex = 13;
			// 
			// helpButton2
			// 
			this.helpButton2.BackColor = System.Drawing.Color.Transparent;
			this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.ButtonText = "";
			this.helpButton2.HelpText = "Funds cannot be attached to transfers of money between two asset and/or liability nominal accounts.";
			this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
			this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
			this.helpButton2.Location = new System.Drawing.Point(152, 176);
			this.helpButton2.Name = "helpButton2";
			this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton2.Size = new System.Drawing.Size(16, 16);
			this.helpButton2.TabIndex = 19;
			this.helpButton2.Tooltip = "";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(119, 177);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(27, 13);
			this.label25.TabIndex = 18;
			this.label25.Text = "N/A";
			// 
			// helpButton1
			// 
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = "To split this cheque across multiple funds and nominal codes, use the Split function.";
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(197, 122);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(16, 16);
			this.helpButton1.TabIndex = 17;
			this.helpButton1.Tooltip = "";
			this.helpButton1.Click += new System.EventHandler(this.helpButton1_Click);
			// 
			// cmdSplit
			// 
			this.cmdSplit.Image = Renlabex.Omega.Accounts.Properties.Resources.pie_chart_16_plain;
			this.cmdSplit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSplit.Location = new System.Drawing.Point(116, 119);
			this.cmdSplit.Name = "cmdSplit";
			this.cmdSplit.Size = new System.Drawing.Size(75, 23);
			this.cmdSplit.TabIndex = 16;
			this.cmdSplit.Text = "   &Split...";
			this.cmdSplit.UseVisualStyleBackColor = true;
			this.cmdSplit.Click += new System.EventHandler(this.cmdSplit_Click);
			// 
			// DebitLedgerID
			// 
			this.DebitLedgerID.AllowCategorySelection = false;
			this.DebitLedgerID.BackColor = System.Drawing.SystemColors.Window;
			this.DebitLedgerID.IncludeArchived = false;
			this.DebitLedgerID.LedgerID = "";
			this.DebitLedgerID.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.All;
			this.DebitLedgerID.Location = new System.Drawing.Point(116, 146);
			this.DebitLedgerID.MaximumSize = new System.Drawing.Size(10000, 21);
			this.DebitLedgerID.Name = "DebitLedgerID";
			this.DebitLedgerID.SelectedNode = null;
			this.DebitLedgerID.SelectedValue = "";
			this.DebitLedgerID.SelectNullTags = true;
			this.DebitLedgerID.Size = new System.Drawing.Size(260, 21);
			this.DebitLedgerID.TabIndex = 12;
			this.DebitLedgerID.NodeSelected += new Renlabex.Controls.ComboTree.NodeSelectedHandler(this.DebitLedgerID_NodeSelected);
			// 
			// JournalNotes
			// 
			this.JournalNotes.Location = new System.Drawing.Point(116, 198);
			this.JournalNotes.Name = "JournalNotes";
			this.JournalNotes.Size = new System.Drawing.Size(200, 20);
			this.JournalNotes.TabIndex = 15;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(26, 201);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(35, 13);
			this.label8.TabIndex = 11;
			this.label8.Text = "Notes";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label20.Location = new System.Drawing.Point(382, 178);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(13, 16);
			this.label20.TabIndex = 10;
			this.label20.Text = "*";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(382, 146);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(13, 16);
			this.label15.TabIndex = 10;
			this.label15.Text = "*";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label14.Location = new System.Drawing.Point(189, 145);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(13, 16);
			this.label14.TabIndex = 9;
			this.label14.Text = "*";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(17, 42);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(368, 30);
			this.label13.TabIndex = 8;
			this.label13.Text = "Choose the nominal and fund to record this payment against, the amount of the payment and any notes relevent to the payment";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(103, 96);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(13, 13);
			this.label12.TabIndex = 7;
			this.label12.Text = "£";
			// 
			// JournalAmount
			// 
			this.JournalAmount.AllowDecimalValues = true;
			this.JournalAmount.Location = new System.Drawing.Point(116, 93);
			this.JournalAmount.Name = "JournalAmount";
			this.JournalAmount.Size = new System.Drawing.Size(76, 20);
			this.JournalAmount.TabIndex = 14;
			this.JournalAmount.Text = "0.00";
			this.JournalAmount.TreatBlankAsZero = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(26, 96);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(43, 13);
			this.label9.TabIndex = 4;
			this.label9.Text = "Amount";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(26, 177);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(31, 13);
			this.label19.TabIndex = 1;
			this.label19.Text = "Fund";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(26, 148);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(45, 13);
			this.label7.TabIndex = 1;
			this.label7.Text = "Nominal";
			// 
			// tbFinish
			// 
			this.tbFinish.Controls.Add(this.groupBoxArea4);
			this.tbFinish.Location = new System.Drawing.Point(4, 22);
			this.tbFinish.Name = "tbFinish";
			this.tbFinish.Size = new System.Drawing.Size(688, 282);
			this.tbFinish.TabIndex = 3;
			this.tbFinish.Tag = "Finish";
			this.tbFinish.Text = "tabPage4";
			this.tbFinish.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea4
			// 
			this.groupBoxArea4.BackColor = System.Drawing.Color.White;
			this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea4.Controls.Add(this.label22);
			this.groupBoxArea4.Controls.Add(this.label21);
			this.groupBoxArea4.Controls.Add(this.linkLabel2);
			this.groupBoxArea4.Controls.Add(this.label17);
			this.groupBoxArea4.Controls.Add(this.pictureBox1);
			this.groupBoxArea4.Controls.Add(this.label16);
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
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(157, 213);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(263, 13);
			this.label22.TabIndex = 5;
			this.label22.Text = "(The expense you have just input will be recorded first)";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(53, 195);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(181, 13);
			this.label21.TabIndex = 4;
			this.label21.Text = "Click Finish to complete the wizard or";
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(233, 195);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(181, 13);
			this.linkLabel2.TabIndex = 3;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "&Click here to record another expense";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(26, 80);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(209, 13);
			this.label17.TabIndex = 2;
			this.label17.Text = "You are now ready to record this payment. ";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = Renlabex.Omega.Accounts.Properties.Resources.checkbox_plain_24;
			this.pictureBox1.Location = new System.Drawing.Point(29, 39);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(26, 28);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.Location = new System.Drawing.Point(56, 40);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(205, 22);
			this.label16.TabIndex = 0;
			this.label16.Text = "Record Expense Complete";
			// 
			// RecordPaymentWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(430, 363);
			this.HideTabs = true;
			this.Name = "RecordPaymentWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Record Expense Wizard";
			this.WizardIcon = Renlabex.Omega.Accounts.Properties.Resources.money_envelope_add_plain_48;
			this.WizardTitle = "Record an Expense";
			this.tbControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.tbStep1.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea2.PerformLayout();
			this.tbStep2.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.groupBoxArea3.PerformLayout();
			this.tbFinish.ResumeLayout(false);
			this.groupBoxArea4.ResumeLayout(false);
			this.groupBoxArea4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Setup()
		{
			try
			{
				// Any exception from this lookup or from ToString is swallowed, which leaves the
				// fund picker without a default.
				var fundID = DataManager.ReturnValue("SELECT fund_id FROM tblFund WHERE fund_name = 'General Fund'");
				this.fundId.FundID = fundID.ToString();
			}
			catch (Exception ex)
			{
			}

			//clear values
			this.JournalReference.Clear();
			this.JournalAmount.Text = "0";
			this.JournalNotes.Clear();

			// Cheque requests hide the cheque details panel and show request titles instead of
			// expense titles.
			if (this.isChequeRequest) {
				pnlChequeDetails.Visible = false;
				this.WizardTitle = "New Cheque Request";
				this.Text = "New Cheque Request";
				label1.Text = "Welcome to the New Cheque Request Wizard";
			}
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// This wizard closes with Cancel, recording nothing, before the bill wizard opens
			// modally.
			this.DialogResult = DialogResult.Cancel;
			this.Visible = false;
			this.Close();

            Renlabex.Omega.Accounts.Suppliers.PayBillWizard wiz = new Renlabex.Omega.Accounts.Suppliers.PayBillWizard("");
			wiz.ShowDialog();
		}

		/// <summary>
		/// Save the data in this wizard
		/// </summary>
		/// <returns>True if data was saved. False otherwise.</returns>
		public override bool Save()
		{
			return this.ProcessSave();
		}

		private bool ProcessSave()
		{
			try
			{
				// validate the financial period
				if (!Renlabex.Omega.Accounts.Tools.Ledger.CheckDateWithinFinancialPeriod(this.PaymentDate.Value, true))
				{
					return false;
				}

				// save the payment record

				Table record = RelationshipManager.Tables["tblBankPayment"];
				// NewRecord starts a fresh row, and the CurrentRow assignments below fill it
				// before Save writes it.
				record.NewRecord();

				record.CurrentRow["payment_number"] = this.JournalReference.Text;
				record.CurrentRow["payment_date"] = this.PaymentDate.Value;

				// A normal payment is posted at once, while a cheque request stays unposted and
				// keeps its request type.
				if (!isChequeRequest)
				{
					record.CurrentRow["payment_posted"] = true;
					record.CurrentRow["cheque_request"] = false;

				}
				else
				{
					record.CurrentRow["payment_posted"] = false;
					record.CurrentRow["cheque_request"] = true;
					record.CurrentRow["request_type"] = requestType;
				}

				record.CurrentRow["payment_date_raised"] = DateTime.Now;
				record.CurrentRow["payment_amount"] = this.JournalAmount.NumberAsDouble;
				// 1 marks a cheque; 0 marks the other payment types, such as a direct debit.
				record.CurrentRow["payment_type"] = (rbCheque.Checked ? 1 : 0);
				record.CurrentRow["payment_payee"] = this.payee.Text;
				// ValidateStep already refused an empty bank selection when leaving page 1.
				record.CurrentRow["bank_id"] = this.BankID.SelectedValue.ToString();

				record.Save();

				// create the journal entries

				// get the ledger id of the bank
				string bankLedgerID = Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT ledger_id FROM tblBank WHERE bank_id = " + long.Parse(BankID.SelectedValue.ToString())).ToString();

				if (this.splits.Count == 0)
				{
					// if we haven't specified any splits, we add one for the whole cheque
					var split = new SplitInfo();
					split.Amount = this.JournalAmount.NumberAsDouble;
					var ledgerType = Renlabex.Omega.Accounts.Tools.Ledger.GetLedgerType(this.DebitLedgerID.LedgerID);
					// A fund is attached only for ledger types "1" and "2", the same rule that
					// DebitLedgerID_NodeSelected uses to show the fund picker.
					split.FundID = (ledgerType == "1" || ledgerType == "2") ? this.fundId.FundID : "";
					split.LedgerID = this.DebitLedgerID.LedgerID;
					split.Notes = JournalNotes.Text;
					splits.Add(split);
				}

				Table itemRecord = RelationshipManager.Tables["tblBankPaymentItems"];

				// Each split credits the bank ledger and debits its own ledger by its own amount.
				// The journal notes come from the page, while the item notes come from the split.
				foreach (var item in this.splits)
				{
					itemRecord.NewRecord();

					if (!isChequeRequest)
					{
						Renlabex.Omega.Accounts.Transactions.JournalEntry journalEntry = new Renlabex.Omega.Accounts.Transactions.JournalEntry();
						journalEntry.CreditLedgerID = bankLedgerID;
						journalEntry.DebitLedgerID = item.LedgerID;
						journalEntry.Amount = item.Amount;
						journalEntry.JournalDate = this.PaymentDate.Value;
						journalEntry.JournalReference = this.JournalReference.Text;
						journalEntry.Notes = this.JournalNotes.Text;
						journalEntry.JournalType = "EXP";
						journalEntry.CashDirection = Renlabex.Omega.Accounts.Transactions.CashDirection.Debit;
						journalEntry.Fund = item.FundID;
						journalEntry.CommitEntry();

						// Links this item row to the journal it created. Cheque requests leave
						// this column unset.
						itemRecord.CurrentRow["journal_summary_id"] = journalEntry.JournalSummaryID;
					}
					// Ties every item row to the payment row saved above.
					itemRecord.CurrentRow["payment_id"] = record.CurrentRow["payment_id"];
					itemRecord.CurrentRow["payment_item_amount"] = item.Amount;
					// A split with no fund leaves fund_id unset instead of writing an empty
					// string.
					if (!string.IsNullOrEmpty(item.FundID))
					{
						itemRecord.CurrentRow["fund_id"] = item.FundID;
					}
					itemRecord.CurrentRow["ledger_id"] = item.LedgerID;
					itemRecord.CurrentRow["payment_item_notes"] = item.Notes;
					itemRecord.Save();
				}



				MessageBox.Show("Bank payment recorded successfully", "Omega Accounts", MessageBoxButtons.OK, MessageBoxIcon.Information);

				// Fund balances shown elsewhere are refreshed after the new journals.
				ModuleManager.RefreshData("funds");

				return true;
			}
			catch (SettingException exp)
			{
				Renlabex.Controls.Prompt.Error("Sorry, this transaction could not be saved as your system does not have a valid Financial Period. Please contact support.", "Error Posting Transaction");
				return false;
			}
		}

		protected override Renlabex.Controls.WizardForm.WizardFormValidation ValidateStep(int from, int to)
		{
			// Only two forward moves are checked: from page 1 (bank) to page 2, and from page 2
			// (amount) to the finish page. Every other move passes.
			if (from == 1 && to == 2)
			{
				// make sure the user has entered/selected a bank
				if (BankID.Text == "")
				{
					return new Renlabex.Controls.WizardForm.WizardFormValidation(false, "Sorry, you must select a bank account");
				}
			}
			else
				if (from == 2 && to == 3)
			{
				// make sure the user has selected a nominal
				if (DebitLedgerID.SelectedValue == "")
				{
					return new Renlabex.Controls.WizardForm.WizardFormValidation(false, "Sorry, you must select a nominal code.");
				}

				// make sure the user has selected a fund
				if (fundId.Visible && fundId.FundID == "")
				{
					return new Renlabex.Controls.WizardForm.WizardFormValidation(false, "Sorry, you must select a fund.");
				}
				
				// check the amount
				if (this.JournalAmount.NumberAsDouble == 0)
				{
					return new Renlabex.Controls.WizardForm.WizardFormValidation(false, "Sorry, you must enter an amount greater than 0");
				}
			
				// check the amount has no more than 2 decimal places
				string[] chunks = JournalAmount.Text.Split('.');
				if (chunks.GetLength(0) == 2 && chunks[1].Length > 2)
				{
					return new Renlabex.Controls.WizardForm.WizardFormValidation(false, "Sorry, the amount does not appear to be a valid currency value");
				}
			}

			return new Renlabex.Controls.WizardForm.WizardFormValidation(true, "");

		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The current entry is saved first; if that fails, the wizard stays where it is.
			if (!this.ProcessSave())
				return;
			// Setup resets the fields, and clearing the splits makes the next save start from a
			// single split again. ChangeStep then returns the user to the bank page.
			this.Setup();
			this.splits.Clear();
			this.ChangeStep(1, false);
		}

		/// <summary>
		/// Both radio buttons share this handler, so the label follows whichever one is checked.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, EventArgs e) {
			lblRefName.Text = this.rbCheque.Checked ? "Cheque Number" : "Reference";
		}

		private void cmdSplit_Click(object sender, EventArgs e)
		{
			// The dialog receives the current amount and the existing split list.
			SplitChequeDialog dlg = new SplitChequeDialog(JournalAmount.NumberAsDouble);
			dlg.Splits = this.splits;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The page-2 boxes show the first split's fund and ledger, and the amount becomes
				// the total of all splits. For example, splits of 40 and 60.5 set the amount to
				// 100.5 and disable both boxes because there are two splits.
				this.splits = dlg.Splits;

				// get the total amount and set the amount box
				double amount =0;
				bool nominalSet = false;
				foreach (var item in this.splits)
				{
					if (!nominalSet)
					{
						fundId.FundID = item.FundID;
						DebitLedgerID.LedgerID = item.LedgerID;
						nominalSet = true;
					}

					amount += item.Amount;
				}

				JournalAmount.Text = amount.ToString();

				// if we have more than one split, disable the fund and nominal boxes
				if (this.splits.Count > 1)
				{
					fundId.Enabled = false;
					DebitLedgerID.Enabled = false;
				}
				else
				{
					fundId.Enabled = true;
					DebitLedgerID.Enabled = true;
				}
			}
		}

		private void helpButton1_Click(object sender, EventArgs e)
		{

		}

		#region Event Handlers


		/// <summary>
		/// An empty ledger selection leaves the fund picker's visibility unchanged. Otherwise the
		/// picker and its star appear only for ledger types "1" and "2".
		/// </summary>
		private void DebitLedgerID_NodeSelected(System.Windows.Forms.TreeNode node)
		{
			if (!string.IsNullOrEmpty(DebitLedgerID.LedgerID))
			{
				var ledgerType = Renlabex.Omega.Accounts.Tools.Ledger.GetLedgerType(DebitLedgerID.LedgerID);
				this.fundId.Visible = ledgerType == "1" || ledgerType == "2";
				this.label20.Visible = ledgerType == "1" || ledgerType == "2";
			}
		}
		#endregion

	}
}
