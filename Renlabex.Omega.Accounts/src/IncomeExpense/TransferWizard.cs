/*
 * A three-page wizard form that records a transfer of money between two bank ledgers and, if the
 * user asks, between two funds as well. A constructor either starts a new tblTransfer row or loads
 * an existing one into the controls. ValidateStep checks the details page before the wizard moves
 * on. Save writes the row and, unless the wizard was opened as a request, also posts a journal
 * entry, optional fund journal rows and fund totals. Defining DEBUG here keeps the Debug.Assert
 * call in this file compiled in.
 */
#define DEBUG
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Renlabex.Controls;

using Renlabex.Omega.Accounts;
using Renlabex.Omega.Accounts.Reports;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

using Prompt = Renlabex.Controls.Prompt;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
	public class TransferWizard : Renlabex.Omega.Controls.OmegaWizardForm
	{
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private Renlabex.Controls.NumericTextBox transfer_amount;
		private Renlabex.Omega.Accounts.Controls.FundComboList funds_to;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private Renlabex.Omega.Accounts.Controls.FundComboList fund_from;
		private System.Windows.Forms.Label label6;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Panel pnlFunds;
		private System.Windows.Forms.CheckBox transfer_funds;
		private System.Windows.Forms.RadioButton transfer_direct;
		private System.Windows.Forms.RadioButton transfer_cheque;
		private System.Windows.Forms.Label label13;
		private Renlabex.Omega.Accounts.Controls.BanksDropDown transfer_to;
		private Renlabex.Omega.Accounts.Controls.BanksDropDown transfer_from;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox transfer_cheque_number;
		private Renlabex.Controls.HelpButton helpButton1;
		private System.Windows.Forms.TextBox transfer_notes;
		private System.Windows.Forms.Label label15;
		private Renlabex.Controls.SmartDateTimePicker transfer_date;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
	
		/// <summary>
		/// Row holder for the transfer, fetched by name from the relationship manager; every
		/// constructor sets it before Save reads or writes its current row.
		/// </summary>
		private Renlabex.Omega.Core.Table tblTransfer;
	
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferWizard));
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.label24 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.transfer_date = new Renlabex.Controls.SmartDateTimePicker();
			this.transfer_cheque_number = new System.Windows.Forms.TextBox();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.transfer_direct = new System.Windows.Forms.RadioButton();
			this.transfer_notes = new System.Windows.Forms.TextBox();
			this.transfer_cheque = new System.Windows.Forms.RadioButton();
			this.label14 = new System.Windows.Forms.Label();
			this.transfer_funds = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.pnlFunds = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.funds_to = new Renlabex.Omega.Accounts.Controls.FundComboList();
			this.label5 = new System.Windows.Forms.Label();
			this.fund_from = new Renlabex.Omega.Accounts.Controls.FundComboList();
			this.label6 = new System.Windows.Forms.Label();
			this.transfer_to = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
			this.label11 = new System.Windows.Forms.Label();
			this.transfer_from = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.transfer_amount = new Renlabex.Controls.NumericTextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.label17 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tbControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.pnlFunds.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// tbControl
			// 
			this.tbControl.Controls.Add(this.tabPage1);
			this.tbControl.Controls.Add(this.tabPage2);
			this.tbControl.Controls.Add(this.tabPage3);
			this.tbControl.Size = new System.Drawing.Size(635, 330);
			// 
			// panel1
			// 
			this.panel1.Size = new System.Drawing.Size(635, 64);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBoxArea1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(627, 304);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Tag = "Welcome";
			this.tabPage1.Text = "Welcome";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.label24);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(627, 304);
			this.groupBoxArea1.TabIndex = 5;
			this.groupBoxArea1.Title = "";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(27, 104);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(255, 24);
			this.label24.TabIndex = 9;
			this.label24.Text = "Any required information is marked with a star (*).";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(27, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(522, 69);
			this.label2.TabIndex = 3;
			this.label2.Text = "This wizard will allow you to transfer amounts between different funds and/or acc" +
				"ounts.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(26, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(304, 22);
			this.label1.TabIndex = 2;
			this.label1.Text = "Welcome to the Funds Transfer Wizard";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBoxArea2);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(627, 304);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Tag = "Select your funds";
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.label21);
			this.groupBoxArea2.Controls.Add(this.label20);
			this.groupBoxArea2.Controls.Add(this.label19);
			this.groupBoxArea2.Controls.Add(this.transfer_date);
			this.groupBoxArea2.Controls.Add(this.transfer_cheque_number);
			this.groupBoxArea2.Controls.Add(this.helpButton1);
			this.groupBoxArea2.Controls.Add(this.transfer_direct);
			this.groupBoxArea2.Controls.Add(this.transfer_notes);
			this.groupBoxArea2.Controls.Add(this.transfer_cheque);
			this.groupBoxArea2.Controls.Add(this.label14);
			this.groupBoxArea2.Controls.Add(this.transfer_funds);
			this.groupBoxArea2.Controls.Add(this.label13);
			this.groupBoxArea2.Controls.Add(this.pnlFunds);
			this.groupBoxArea2.Controls.Add(this.transfer_to);
			this.groupBoxArea2.Controls.Add(this.label11);
			this.groupBoxArea2.Controls.Add(this.transfer_from);
			this.groupBoxArea2.Controls.Add(this.label8);
			this.groupBoxArea2.Controls.Add(this.label9);
			this.groupBoxArea2.Controls.Add(this.transfer_amount);
			this.groupBoxArea2.Controls.Add(this.label12);
			this.groupBoxArea2.Controls.Add(this.label15);
			this.groupBoxArea2.Controls.Add(this.label18);
			this.groupBoxArea2.Controls.Add(this.label7);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(627, 304);
			this.groupBoxArea2.TabIndex = 6;
			this.groupBoxArea2.Title = "";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(308, 214);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(11, 13);
			this.label21.TabIndex = 18;
			this.label21.Text = "*";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(308, 190);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(11, 13);
			this.label20.TabIndex = 18;
			this.label20.Text = "*";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(308, 146);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(11, 13);
			this.label19.TabIndex = 17;
			this.label19.Text = "*";
			// 
			// transfer_date
			// 
			this.transfer_date.Location = new System.Drawing.Point(142, 142);
			this.transfer_date.Name = "transfer_date";
			this.transfer_date.Size = new System.Drawing.Size(162, 20);
			this.transfer_date.TabIndex = 2;
			// 
			// transfer_cheque_number
			// 
			this.transfer_cheque_number.Location = new System.Drawing.Point(142, 264);
			this.transfer_cheque_number.Name = "transfer_cheque_number";
			this.transfer_cheque_number.Size = new System.Drawing.Size(120, 20);
			this.transfer_cheque_number.TabIndex = 7;
			// 
			// helpButton1
			// 
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = "Entering a note is not required however will make understanding your accounts mu" +
				"ch easier when reviewed later in the year.";
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(484, 113);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(16, 16);
			this.helpButton1.TabIndex = 16;
			this.helpButton1.TabStop = false;
			this.helpButton1.Tooltip = "";
			// 
			// transfer_direct
			// 
			this.transfer_direct.AutoSize = true;
			this.transfer_direct.Checked = true;
			this.transfer_direct.Location = new System.Drawing.Point(142, 238);
			this.transfer_direct.Name = "transfer_direct";
			this.transfer_direct.Size = new System.Drawing.Size(95, 17);
			this.transfer_direct.TabIndex = 5;
			this.transfer_direct.TabStop = true;
			this.transfer_direct.Text = "Direct Transfer";
			this.transfer_direct.UseVisualStyleBackColor = true;
			// 
			// transfer_notes
			// 
			this.transfer_notes.Location = new System.Drawing.Point(142, 113);
			this.transfer_notes.Name = "transfer_notes";
			this.transfer_notes.Size = new System.Drawing.Size(336, 20);
			this.transfer_notes.TabIndex = 1;
			// 
			// transfer_cheque
			// 
			this.transfer_cheque.AutoSize = true;
			this.transfer_cheque.Location = new System.Drawing.Point(243, 238);
			this.transfer_cheque.Name = "transfer_cheque";
			this.transfer_cheque.Size = new System.Drawing.Size(62, 17);
			this.transfer_cheque.TabIndex = 6;
			this.transfer_cheque.Text = "Cheque";
			this.transfer_cheque.UseVisualStyleBackColor = true;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(45, 267);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(87, 13);
			this.label14.TabIndex = 10;
			this.label14.Text = "Cheque Number:";
			// 
			// transfer_funds
			// 
			this.transfer_funds.AutoSize = true;
			this.transfer_funds.Location = new System.Drawing.Point(348, 200);
			this.transfer_funds.Name = "transfer_funds";
			this.transfer_funds.Size = new System.Drawing.Size(225, 17);
			this.transfer_funds.TabIndex = 8;
			this.transfer_funds.Text = "I also want to move money between funds";
			this.transfer_funds.UseVisualStyleBackColor = true;
			this.transfer_funds.CheckedChanged += new System.EventHandler(this.chkFunds_CheckedChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(87, 240);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(49, 13);
			this.label13.TabIndex = 10;
			this.label13.Text = "This is a ";
			// 
			// pnlFunds
			// 
			this.pnlFunds.Controls.Add(this.label10);
			this.pnlFunds.Controls.Add(this.funds_to);
			this.pnlFunds.Controls.Add(this.label5);
			this.pnlFunds.Controls.Add(this.fund_from);
			this.pnlFunds.Controls.Add(this.label6);
			this.pnlFunds.Enabled = false;
			this.pnlFunds.Location = new System.Drawing.Point(343, 223);
			this.pnlFunds.Name = "pnlFunds";
			this.pnlFunds.Size = new System.Drawing.Size(265, 61);
			this.pnlFunds.TabIndex = 11;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(244, 36);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(11, 13);
			this.label10.TabIndex = 9;
			this.label10.Text = "*";
			// 
			// funds_to
			// 
			this.funds_to.BackColor = System.Drawing.SystemColors.Window;
			this.funds_to.FundID = "";
			this.funds_to.Location = new System.Drawing.Point(72, 33);
			this.funds_to.MaximumSize = new System.Drawing.Size(10000, 21);
			this.funds_to.Name = "funds_to";
			this.funds_to.SelectedItem = null;
			this.funds_to.SelectedValue = "";
			this.funds_to.Size = new System.Drawing.Size(166, 21);
			this.funds_to.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(2, 35);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 13);
			this.label5.TabIndex = 6;
			this.label5.Text = "Funds To:";
			// 
			// fund_from
			// 
			this.fund_from.BackColor = System.Drawing.SystemColors.Window;
			this.fund_from.FundID = "";
			this.fund_from.Location = new System.Drawing.Point(72, 1);
			this.fund_from.MaximumSize = new System.Drawing.Size(10000, 21);
			this.fund_from.Name = "fund_from";
			this.fund_from.SelectedItem = null;
			this.fund_from.SelectedValue = "";
			this.fund_from.Size = new System.Drawing.Size(166, 21);
			this.fund_from.TabIndex = 0;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(2, 4);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 13);
			this.label6.TabIndex = 4;
			this.label6.Text = "Funds From:";
			// 
			// transfer_to
			// 
			this.transfer_to.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.transfer_to.FormattingEnabled = true;
			this.transfer_to.Location = new System.Drawing.Point(142, 211);
			this.transfer_to.Name = "transfer_to";
			this.transfer_to.Size = new System.Drawing.Size(162, 21);
			this.transfer_to.TabIndex = 4;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(223, 83);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(11, 13);
			this.label11.TabIndex = 10;
			this.label11.Text = "*";
			// 
			// transfer_from
			// 
			this.transfer_from.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.transfer_from.FormattingEnabled = true;
			this.transfer_from.Location = new System.Drawing.Point(142, 187);
			this.transfer_from.Name = "transfer_from";
			this.transfer_from.Size = new System.Drawing.Size(162, 21);
			this.transfer_from.TabIndex = 3;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(30, 38);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(492, 29);
			this.label8.TabIndex = 7;
			this.label8.Text = "Select the two funds you want to transfer money between, and the amount to be tra" +
				"nsferred";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(30, 219);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(55, 13);
			this.label9.TabIndex = 8;
			this.label9.Text = "Funds To:";
			// 
			// transfer_amount
			// 
			this.transfer_amount.AllowDecimalValues = true;
			this.transfer_amount.Location = new System.Drawing.Point(142, 80);
			this.transfer_amount.Name = "transfer_amount";
			this.transfer_amount.Size = new System.Drawing.Size(72, 20);
			this.transfer_amount.TabIndex = 0;
			this.transfer_amount.Text = "0.00";
			this.transfer_amount.TreatBlankAsZero = false;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(30, 188);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(65, 13);
			this.label12.TabIndex = 7;
			this.label12.Text = "Funds From:";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(30, 116);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(38, 13);
			this.label15.TabIndex = 6;
			this.label15.Text = "Notes:";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(30, 148);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(33, 13);
			this.label18.TabIndex = 6;
			this.label18.Text = "Date:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(30, 83);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(46, 13);
			this.label7.TabIndex = 6;
			this.label7.Text = "Amount:";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBoxArea3);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(688, 282);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Tag = "Ready to transfer";
			this.tabPage3.Text = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.label17);
			this.groupBoxArea3.Controls.Add(this.pictureBox1);
			this.groupBoxArea3.Controls.Add(this.label16);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea3.TabIndex = 6;
			this.groupBoxArea3.Title = "";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(21, 82);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(369, 13);
			this.label17.TabIndex = 8;
			this.label17.Text = "You are now ready to record this transfer. Click Finish to complete the wizard.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Renlabex.Omega.Accounts.Properties.Resources.checkbox_plain_24;
			this.pictureBox1.Location = new System.Drawing.Point(24, 41);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(26, 28);
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
			this.label16.Location = new System.Drawing.Point(51, 42);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(198, 22);
			this.label16.TabIndex = 6;
			this.label16.Text = "Funds Transfer Complete";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(27, 73);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(403, 42);
			this.label3.TabIndex = 3;
			this.label3.Text = "This wizard will allow you to transfer amounts between different funds.";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(26, 42);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(304, 22);
			this.label4.TabIndex = 2;
			this.label4.Text = "Welcome to the Funds Transfer Wizard";
			// 
			// TransferWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(635, 429);
			this.HideTabs = true;
			this.Name = "TransferWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Funds Transfer Wizard";
			this.WizardIcon = global::Renlabex.Omega.Accounts.Properties.Resources.replace2_48_shadow;
			this.WizardTitle = "Funds Transfer Wizard";
			this.tbControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea2.PerformLayout();
			this.pnlFunds.ResumeLayout(false);
			this.pnlFunds.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.groupBoxArea3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// When true, the fund controls are hidden and Save stores only the transfer row, posting
		/// nothing.
		/// </summary>
		private bool isRequest = false;
		/// <summary>
		/// Set only by the loading constructor; stays empty for new transfers.
		/// </summary>
		private string transferId = "";
		/// <summary>
		/// Touches designer controls, so it must run after InitializeComponent. Hiding the checkbox
		/// does not uncheck it.
		/// </summary>
		private void HideFundOptions()
		{
			this.transfer_funds.Visible = !isRequest;
			this.pnlFunds.Visible = !isRequest;
		}
		/// <summary>
		/// Starts a new, non-request transfer row stamped with the current time as its raised date.
		/// </summary>
		public TransferWizard()
		{
			InitializeComponent();
			tblTransfer = Managers.RelationshipManager.Tables["tblTransfer"];
			tblTransfer.NewRecord();
			tblTransfer.CurrentRow["transfer_date_raised"] = DateTime.Now;
		}

		public TransferWizard(bool isRequest)
		{
			InitializeComponent();
			this.isRequest = isRequest;
			HideFundOptions();
			tblTransfer = Managers.RelationshipManager.Tables["tblTransfer"];
			tblTransfer.NewRecord();
			tblTransfer.CurrentRow["transfer_date_raised"] = DateTime.Now;
		}

		/// <summary>
		/// Loads the row whose transfer_id matches and pushes its values into the controls. The
		/// raised date is left as stored.
		/// </summary>
		public TransferWizard( string transferId, bool isRequest )
		{
			InitializeComponent();
			Debug.Assert( !string.IsNullOrEmpty( transferId ), "!string.IsNullOrEmpty( transferId )" );
			this.isRequest = isRequest;
			this.transferId = transferId;
			HideFundOptions();
			tblTransfer = Managers.RelationshipManager.Tables["tblTransfer"];
			tblTransfer.Query( "transfer_id = " + transferId );
			tblTransfer.PopulateControlData( this );
		}

		/// <summary>
		/// Order matters: the row is saved first, and the journal entry must be committed before
		/// its JournalSummaryID is copied into the fund rows and back onto the transfer row.
		/// </summary>
		public override bool Save()
		{
			tblTransfer.GatherControlData( this );
			tblTransfer.Save();

			if ( !this.isRequest )
			{
				JournalEntry journalEntry = new JournalEntry();
				journalEntry.Amount = transfer_amount.NumberAsDouble;
				// Money leaves the "from" ledger as a credit and arrives in the "to" ledger as a
				// debit.
				journalEntry.CreditLedgerID = transfer_from.LedgerID;
				journalEntry.DebitLedgerID = transfer_to.LedgerID;
				journalEntry.JournalDate = transfer_date.Value;
				// Notes "rent" give "Transfer: rent"; blank or whitespace-only notes leave just
				// "Transfer". The trim is used only for the test, so the appended text keeps its
				// spaces.
				string Notes = "Transfer";
				if (!string.IsNullOrEmpty(transfer_notes.Text.Trim()))
				{
					Notes += ": " + transfer_notes.Text;
				}
				journalEntry.Notes = Notes;
				// The journal reference is the typed cheque number for a cheque, otherwise the
				// word "Direct".
				if (transfer_cheque.Checked)
				{
					journalEntry.JournalReference = transfer_cheque_number.Text;
				}
				else
				{
					journalEntry.JournalReference = "Direct";
				}
				journalEntry.JournalType = "TRANS";
				journalEntry.CommitEntry();

				// Two mirrored fund rows are written. For an amount of 50, the source fund gets
				// +50 with direction 1 and its fund_debits rise by 50. The destination gets -50
				// with direction 0 and its fund_credits rise by 50.
				if ( this.transfer_funds.Checked )
				{
					Table tblFundJournal = Managers.RelationshipManager.Tables["tblFundJournal"];
					tblFundJournal.NewRecord();
					tblFundJournal.CurrentRow["fund_id"] = fund_from.FundID;
					tblFundJournal.CurrentRow["fund_journal_amount"] = this.transfer_amount.NumberAsDouble;
					tblFundJournal.CurrentRow["fund_cash_direction"] = 1;
					tblFundJournal.CurrentRow["fund_journal_date"] = DateTime.Now;
					tblFundJournal.CurrentRow["fund_journal_posted"] = true;
					tblFundJournal.CurrentRow["fund_journal_recorded_date"] = DateTime.Now;
					// SelectedItem is read for its display text; the validation step requires a
					// destination fund before this point.
					tblFundJournal.CurrentRow["fund_journal_notes"] = "Transfer of funds to " + funds_to.SelectedItem.ToString();
					tblFundJournal.CurrentRow["journal_summary_id"] = journalEntry.JournalSummaryID;
					tblFundJournal.Save();

					Managers.DataManager.Execute( "UPDATE tblFund SET fund_debits = fund_debits + " 
						+ this.transfer_amount.NumberAsDouble + " WHERE fund_id = " + fund_from.FundID );

					tblFundJournal.NewRecord();
					tblFundJournal.CurrentRow["fund_id"] = funds_to.FundID;
					tblFundJournal.CurrentRow["fund_journal_amount"] = -this.transfer_amount.NumberAsDouble;
					tblFundJournal.CurrentRow["fund_cash_direction"] = 0;
					tblFundJournal.CurrentRow["fund_journal_date"] = DateTime.Now;
					tblFundJournal.CurrentRow["fund_journal_posted"] = true;
					tblFundJournal.CurrentRow["fund_journal_recorded_date"] = DateTime.Now;
					tblFundJournal.CurrentRow["fund_journal_notes"] = "Transfer of funds from " + fund_from.SelectedItem.ToString();
					tblFundJournal.CurrentRow["journal_summary_id"] = journalEntry.JournalSummaryID;
					tblFundJournal.Save();

					Managers.DataManager.Execute( "UPDATE tblFund SET fund_credits = fund_credits + " 
						+ this.transfer_amount.NumberAsDouble + " WHERE fund_id = " + funds_to.FundID );
				}

				// The second save marks the transfer as posted and links it to the journal
				// summary.
				tblTransfer.CurrentRow["journal_summary_id"] = journalEntry.JournalSummaryID;
				tblTransfer.CurrentRow["transfer_posted"] = true;
				tblTransfer.Save();

				Prompt.Information( "Funds transferred successfully.", "Funds Transferred" );
				Managers.ModuleManager.RefreshData( "funds" );
			}

			// Both the request and posting paths end with the base form's save result.
			return base.Save();
		}

		/// <summary>
		/// Only the move forward from step 1 to step 2 is checked; going back or any other move
		/// always passes. Funds are checked first, then bank accounts, then the amount, and the
		/// first failure's message is returned.
		/// </summary>
		protected override WizardFormValidation ValidateStep( int from, int to )
		{
			if ( from == 1 && to == 2 )
			{
				// Fund choices matter only when the fund checkbox is ticked.
				if ( this.transfer_funds.Checked )
				{
					if ( fund_from.FundID == "" )
						return new WizardFormValidation( false, "Sorry, you must select a fund to transfer from." );
					else if ( funds_to.FundID == "" )
						return new WizardFormValidation( false, "Sorry, you must select a fund to transfer to." );
				}

				if ( this.transfer_from.LedgerID == "" )
					return new WizardFormValidation( false, "Sorry, you must select a bank account to transfer from." );
				if ( this.transfer_to.LedgerID == "" )
					return new WizardFormValidation( false, "Sorry, you must select a bank account to transfer to." );


				// Text that is blank or not a number does not parse, so it ends the step with a
				// validation message rather than an exception.
				decimal amount;
				// A zero amount is rejected, but a negative one passes this test.
				if ( !decimal.TryParse( transfer_amount.Text, out amount ) || amount == 0 )
					return new WizardFormValidation( false, "You must enter an amount." );

				// Rejects more than two decimal places. "12.345" splits into "12" and "345", so it
				// fails; "12.5" and "12" pass.
				string[] words = transfer_amount.Text.Split( '.' );
				if ( words.GetLength( 0 ) == 2 && words[ 1 ].Length > 2 )
					return new WizardFormValidation( false, "The Amount does not appear to be a valid currency value." );
			}

			return new WizardFormValidation( true, "" );
		}

		/// <summary>
		/// Wired in InitializeComponent. The fund panel starts disabled and follows the checkbox
		/// state.
		/// </summary>
		private void chkFunds_CheckedChanged( object sender, EventArgs e )
		{
			this.pnlFunds.Enabled = this.transfer_funds.Checked;
		}
	}
}
