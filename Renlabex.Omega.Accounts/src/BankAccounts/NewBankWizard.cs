/*
 * Runs a four-page wizard that collects a new bank account's name, number, sort code and currency,
 * plus optional contact details for the bank. ValidateStep only lets the user leave the details
 * page once an account name is entered. Save creates a ledger in the bank-accounts category and
 * writes a tblBank row from the form controls, linked to that ledger. It then files the ledger
 * under each chart's first "Cash at Bank" item and refreshes the bank and ledger views.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.BankAccounts
{
	public class NewBankWizard : Renlabex.Omega.Controls.OmegaWizardForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabPage tbIntro;
		private System.Windows.Forms.TabPage tbName;
		private System.Windows.Forms.Label label2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox account_name;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabPage tbContact;
		private Renlabex.Controls.GroupBoxArea groupBoxArea4;
		private System.Windows.Forms.TextBox bank_phone_number;
		private System.Windows.Forms.TextBox bank_email;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox bank_name;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox bank_address_postcode;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TabPage tbFinish;
		private Renlabex.Controls.GroupBoxArea groupBoxArea5;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox account_number;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox sort_code;
        private HelpButton helpButton1;
        private TextBox bank_address;
        private Label label5;
        private Label label7;
        private HelpButton helpButton2;
        private Renlabex.Controls.IconImages.WarningImage warningImage1;
        private CurrencyDropDown bank_currency;

		/// <summary>
		/// Holds the id of the ledger made by the latest Save, which the tblBank row and the chart
		/// inserts both use.
		/// </summary>
		string ledgerID="";

		public NewBankWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // This runs after InitializeComponent because the combo box does not exist before
            // then. It picks the second entry, so the list must hold at least two items.
            bank_currency.SelectedIndex = 1;
		}

		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on an explicit Dispose, not from a finalizer.
			if (disposing && components != null) components.Dispose();
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewBankWizard));
            this.tbIntro = new System.Windows.Forms.TabPage();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TabPage();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.warningImage1 = new Renlabex.Controls.IconImages.WarningImage();
            this.helpButton2 = new Renlabex.Controls.HelpButton();
            this.bank_currency = new Renlabex.Omega.Accounts.Controls.CurrencyDropDown();
            this.account_number = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.sort_code = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.account_name = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbContact = new System.Windows.Forms.TabPage();
            this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.bank_phone_number = new System.Windows.Forms.TextBox();
            this.bank_email = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.bank_address_postcode = new System.Windows.Forms.TextBox();
            this.bank_address = new System.Windows.Forms.TextBox();
            this.bank_name = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tbFinish = new System.Windows.Forms.TabPage();
            this.groupBoxArea5 = new Renlabex.Controls.GroupBoxArea();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tbControl.SuspendLayout();
            this.tbIntro.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.tbName.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.tbContact.SuspendLayout();
            this.groupBoxArea4.SuspendLayout();
            this.tbFinish.SuspendLayout();
            this.groupBoxArea5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tbControl
            // 
            this.tbControl.Controls.Add(this.tbIntro);
            this.tbControl.Controls.Add(this.tbName);
            this.tbControl.Controls.Add(this.tbContact);
            this.tbControl.Controls.Add(this.tbFinish);
            this.tbControl.Size = new System.Drawing.Size(498, 252);
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(498, 64);
            // 
            // tbIntro
            // 
            this.tbIntro.Controls.Add(this.groupBoxArea1);
            this.tbIntro.Location = new System.Drawing.Point(4, 22);
            this.tbIntro.Name = "tbIntro";
            this.tbIntro.Size = new System.Drawing.Size(490, 226);
            this.tbIntro.TabIndex = 0;
            this.tbIntro.Tag = "Introduction";
            this.tbIntro.Text = "Intro";
            this.tbIntro.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.label7);
            this.groupBoxArea1.Controls.Add(this.label12);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(490, 226);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(28, 173);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Click Next to begin";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(28, 124);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(388, 28);
            this.label12.TabIndex = 2;
            this.label12.Text = "Please note not all the information is required, any required fields are marked" +
                " with a star (*).";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(27, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(297, 22);
            this.label2.TabIndex = 1;
            this.label2.Text = "Welcome to the Bank Account Wizard";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(28, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(412, 52);
            this.label1.TabIndex = 0;
            this.label1.Text = "This quick wizard allows you to set up a bank account that can be used in Omega. " +
                "You can reconcile statements for this bank account, record receipts and make pay" +
                "ments from it.";
            // 
            // tbName
            // 
            this.tbName.Controls.Add(this.groupBoxArea2);
            this.tbName.Location = new System.Drawing.Point(4, 22);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(490, 226);
            this.tbName.TabIndex = 1;
            this.tbName.Tag = "Account Name and Details";
            this.tbName.Text = "Basic Details";
            this.tbName.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.warningImage1);
            this.groupBoxArea2.Controls.Add(this.helpButton2);
            this.groupBoxArea2.Controls.Add(this.bank_currency);
            this.groupBoxArea2.Controls.Add(this.account_number);
            this.groupBoxArea2.Controls.Add(this.label5);
            this.groupBoxArea2.Controls.Add(this.label25);
            this.groupBoxArea2.Controls.Add(this.sort_code);
            this.groupBoxArea2.Controls.Add(this.label26);
            this.groupBoxArea2.Controls.Add(this.label6);
            this.groupBoxArea2.Controls.Add(this.account_name);
            this.groupBoxArea2.Controls.Add(this.label4);
            this.groupBoxArea2.Controls.Add(this.label3);
            this.groupBoxArea2.Controls.Add(this.label13);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(490, 226);
            this.groupBoxArea2.TabIndex = 0;
            this.groupBoxArea2.Title = "";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxArea2.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBoxArea2_Paint);
            // 
            // warningImage1
            // 
            this.warningImage1.BackColor = System.Drawing.Color.Transparent;
            this.warningImage1.Image = ((System.Drawing.Image)(resources.GetObject("warningImage1.Image")));
            this.warningImage1.Location = new System.Drawing.Point(18, 58);
            this.warningImage1.Name = "warningImage1";
            this.warningImage1.Size = new System.Drawing.Size(16, 16);
            this.warningImage1.TabIndex = 18;
            this.warningImage1.Tooltip = "";
            // 
            // helpButton2
            // 
            this.helpButton2.BackColor = System.Drawing.Color.Transparent;
            this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.ButtonText = "";
            this.helpButton2.HelpText = "Choose the currency used by this account.";
            this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
            this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
            this.helpButton2.Location = new System.Drawing.Point(269, 181);
            this.helpButton2.Name = "helpButton2";
            this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton2.Size = new System.Drawing.Size(16, 16);
            this.helpButton2.TabIndex = 17;
            this.helpButton2.TabStop = false;
            this.helpButton2.Tooltip = "";
            // 
            // bank_currency
            // 
            this.bank_currency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bank_currency.FormattingEnabled = true;
            this.bank_currency.Location = new System.Drawing.Point(163, 178);
            this.bank_currency.Name = "bank_currency";
            this.bank_currency.Size = new System.Drawing.Size(100, 21);
            this.bank_currency.TabIndex = 4;
            // 
            // account_number
            // 
            this.account_number.ForeColor = System.Drawing.SystemColors.WindowText;
            this.account_number.Location = new System.Drawing.Point(163, 128);
            this.account_number.Name = "account_number";
            this.account_number.Size = new System.Drawing.Size(100, 20);
            this.account_number.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(53, 181);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Currency";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(53, 157);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(54, 13);
            this.label25.TabIndex = 16;
            this.label25.Text = "Sort Code";
            // 
            // sort_code
            // 
            this.sort_code.ForeColor = System.Drawing.SystemColors.WindowText;
            this.sort_code.Location = new System.Drawing.Point(163, 154);
            this.sort_code.Name = "sort_code";
            this.sort_code.Size = new System.Drawing.Size(100, 20);
            this.sort_code.TabIndex = 3;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(53, 131);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(87, 13);
            this.label26.TabIndex = 14;
            this.label26.Text = "Account Number";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(40, 57);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(442, 28);
            this.label6.TabIndex = 11;
            this.label6.Text = "Please note that the account name should be something which will help you easily" +
                " identitfy the correct account when making payments or lodging income.";
            // 
            // account_name
            // 
            this.account_name.Location = new System.Drawing.Point(163, 102);
            this.account_name.Name = "account_name";
            this.account_name.Size = new System.Drawing.Size(161, 20);
            this.account_name.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(53, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Account Name";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(425, 31);
            this.label3.TabIndex = 1;
            this.label3.Text = "Begin by entering a name for the account and the account details.";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label13.Location = new System.Drawing.Point(330, 105);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(13, 16);
            this.label13.TabIndex = 12;
            this.label13.Text = "*";
            // 
            // tbContact
            // 
            this.tbContact.Controls.Add(this.groupBoxArea4);
            this.tbContact.Location = new System.Drawing.Point(4, 22);
            this.tbContact.Name = "tbContact";
            this.tbContact.Size = new System.Drawing.Size(490, 226);
            this.tbContact.TabIndex = 3;
            this.tbContact.Tag = "Enter name, address and contact numbers for the bank";
            this.tbContact.Text = "Contact Details";
            this.tbContact.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea4
            // 
            this.groupBoxArea4.BackColor = System.Drawing.Color.White;
            this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea4.Controls.Add(this.helpButton1);
            this.groupBoxArea4.Controls.Add(this.bank_phone_number);
            this.groupBoxArea4.Controls.Add(this.bank_email);
            this.groupBoxArea4.Controls.Add(this.label23);
            this.groupBoxArea4.Controls.Add(this.label16);
            this.groupBoxArea4.Controls.Add(this.label21);
            this.groupBoxArea4.Controls.Add(this.bank_address_postcode);
            this.groupBoxArea4.Controls.Add(this.bank_address);
            this.groupBoxArea4.Controls.Add(this.bank_name);
            this.groupBoxArea4.Controls.Add(this.label15);
            this.groupBoxArea4.Controls.Add(this.label14);
            this.groupBoxArea4.Controls.Add(this.label19);
            this.groupBoxArea4.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxArea4.Highlighted = false;
            this.groupBoxArea4.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea4.Name = "groupBoxArea4";
            this.groupBoxArea4.Size = new System.Drawing.Size(490, 226);
            this.groupBoxArea4.TabIndex = 0;
            this.groupBoxArea4.Title = "";
            this.groupBoxArea4.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea4.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "Entering the name of the financial institution where the account is held may aid" +
                " in determining the account\'s details later on.";
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(270, 65);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 20;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "The name of your bank or building society.";
            // 
            // bank_phone_number
            // 
            this.bank_phone_number.Location = new System.Drawing.Point(362, 63);
            this.bank_phone_number.Name = "bank_phone_number";
            this.bank_phone_number.Size = new System.Drawing.Size(113, 20);
            this.bank_phone_number.TabIndex = 9;
            // 
            // bank_email
            // 
            this.bank_email.Location = new System.Drawing.Point(362, 86);
            this.bank_email.Name = "bank_email";
            this.bank_email.Size = new System.Drawing.Size(113, 20);
            this.bank_email.TabIndex = 10;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(294, 89);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(32, 13);
            this.label23.TabIndex = 17;
            this.label23.Text = "Email";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(17, 89);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 13);
            this.label16.TabIndex = 4;
            this.label16.Text = "Address ";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(294, 66);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(62, 13);
            this.label21.TabIndex = 14;
            this.label21.Text = "Tel Number";
            // 
            // bank_address_postcode
            // 
            this.bank_address_postcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.bank_address_postcode.Location = new System.Drawing.Point(104, 190);
            this.bank_address_postcode.Name = "bank_address_postcode";
            this.bank_address_postcode.Size = new System.Drawing.Size(100, 20);
            this.bank_address_postcode.TabIndex = 8;
            // 
            // bank_address
            // 
            this.bank_address.AcceptsReturn = true;
            this.bank_address.Location = new System.Drawing.Point(104, 86);
            this.bank_address.Multiline = true;
            this.bank_address.Name = "bank_address";
            this.bank_address.Size = new System.Drawing.Size(160, 98);
            this.bank_address.TabIndex = 7;
            // 
            // bank_name
            // 
            this.bank_name.Location = new System.Drawing.Point(104, 63);
            this.bank_name.Name = "bank_name";
            this.bank_name.Size = new System.Drawing.Size(160, 20);
            this.bank_name.TabIndex = 6;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(17, 66);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(83, 13);
            this.label15.TabIndex = 2;
            this.label15.Text = "Institution Name";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 32);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(392, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "If you wish, you can enter contact details for the bank where this account is hel" +
                "d. ";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(17, 193);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(52, 13);
            this.label19.TabIndex = 10;
            this.label19.Text = "Postcode";
            // 
            // tbFinish
            // 
            this.tbFinish.Controls.Add(this.groupBoxArea5);
            this.tbFinish.Location = new System.Drawing.Point(4, 22);
            this.tbFinish.Name = "tbFinish";
            this.tbFinish.Size = new System.Drawing.Size(688, 282);
            this.tbFinish.TabIndex = 4;
            this.tbFinish.Tag = "Finish and save";
            this.tbFinish.Text = "Finish";
            this.tbFinish.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea5
            // 
            this.groupBoxArea5.BackColor = System.Drawing.Color.White;
            this.groupBoxArea5.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea5.Controls.Add(this.pictureBox1);
            this.groupBoxArea5.Controls.Add(this.label24);
            this.groupBoxArea5.Controls.Add(this.label22);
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
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Renlabex.Omega.Accounts.Properties.Resources.checkbox_plain_24;
            this.pictureBox1.Location = new System.Drawing.Point(26, 38);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 28);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(23, 81);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(386, 37);
            this.label24.TabIndex = 1;
            this.label24.Text = "Congratulations, you are now ready to add this bank account. Click the Finish but" +
                "ton to complete the wizard. ";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label22.Location = new System.Drawing.Point(59, 39);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(196, 22);
            this.label22.TabIndex = 0;
            this.label22.Text = "Add New Bank Complete";
            // 
            // NewBankWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 351);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HideTabs = true;
            this.Name = "NewBankWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Bank Wizard";
            this.WizardIcon = global::Renlabex.Omega.Accounts.Properties.Resources.courthouse;
            this.WizardTitle = "Enter New Bank";
            this.tbControl.ResumeLayout(false);
            this.tbIntro.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.tbName.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea2.PerformLayout();
            this.tbContact.ResumeLayout(false);
            this.groupBoxArea4.ResumeLayout(false);
            this.groupBoxArea4.PerformLayout();
            this.tbFinish.ResumeLayout(false);
            this.groupBoxArea5.ResumeLayout(false);
            this.groupBoxArea5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		public override bool Save()
		{
			Table bank=Managers.RelationshipManager.Tables["tblBank"];
			CategoryInfo cat=Ledger.GetCategoryInfo(PredefinedLedger.BankAccounts);

			// The ledger is created first because the bank row needs its id. Its code is the next
			// free one within the category's Min..Max range, and the category's ledger is its
			// parent.
			ledgerID=Ledger.CreateLedger(account_name.Text.ToString(),(int)LedgerType.Bank,(Ledger.NextAccountCode(cat.Min,cat.Max)).ToString(),cat.LedgerID);

			bank.NewRecord();
			bank.GatherControlData(this);
			// This is set after GatherControlData, so the new ledger's id is stored whatever the
			// gather put in this column.
			bank.CurrentRow["ledger_id"]=ledgerID;
			bank.Save();

			// Grouping by chart with MIN picks one parent per chart even when several items match.
			// For example, a chart with matching items 14 and 20 yields 14.
			System.Data.DataTable results = Managers.DataManager.Query("SELECT chart_id,MIN( item_id ) AS item_id FROM tblChartItems WHERE cat_name LIKE '%Cash at Bank%' GROUP BY chart_id");
			foreach (System.Data.DataRow row in results.Rows)
			{
                // Each chart gets one new child item with item_type 2 that points at the new
                // ledger.
                Managers.DataManager.Execute("INSERT INTO tblChartItems ( item_parent, chart_id, ledger_id, item_type ) VALUES ( " + row["item_id"] + ", " + row["chart_id"] + ", " + ledgerID + ", 2 )");
			}

			Managers.ModuleManager.RefreshData("banks");
			Managers.ModuleManager.RefreshData("ledgerlist");
			MessageBox.Show("Bank Account created successfully!","Omega Accounts",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);			
			// This returns true once every step above has run.
			return true;
		}

		private void groupBoxArea2_Paint(object sender, PaintEventArgs e)
		{

		}

		#region Step Validation
		/// <summary>
		/// The indices follow the page order: 0 is the intro and 1 is Basic Details. Only the move
		/// from 1 to 2 is checked, and every other move passes. A name of only spaces is not empty,
		/// so it passes.
		/// </summary>
		protected override Renlabex.Controls.WizardForm.WizardFormValidation ValidateStep(int from, int to)
		{
			if (from==1 && to==2)
			{
				// from basic details to contact
				if (account_name.Text=="") {
					return new Renlabex.Controls.WizardForm.WizardFormValidation(false,"You must enter a name for this account");
				}
			}

            return new Renlabex.Controls.WizardForm.WizardFormValidation(true, "");
		}
		#endregion
	}
}
