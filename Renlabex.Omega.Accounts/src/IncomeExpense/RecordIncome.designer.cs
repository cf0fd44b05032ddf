namespace Renlabex.Omega.Accounts.IncomeExpense
{
    partial class RecordIncome
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordIncome));
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.label5 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.label25 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.LodgementBank = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
			this.label16 = new System.Windows.Forms.Label();
			this.receipt_date = new Renlabex.Controls.SmartDateTimePicker();
			this.LodgementAmount = new Renlabex.Controls.NumericTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.rbCash = new System.Windows.Forms.RadioButton();
			this.rbDirect = new System.Windows.Forms.RadioButton();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBoxArea5 = new Renlabex.Controls.GroupBoxArea();
			this.label28 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label27 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
			this.pnlCC = new System.Windows.Forms.Panel();
			this.lodgementNumber = new System.Windows.Forms.TextBox();
			this.renlabexGrid1 = new Renlabex.Controls.RenlabexGrid();
			this.label7 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblLodgementAmount = new System.Windows.Forms.Label();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.label15 = new System.Windows.Forms.Label();
			this.lst = new Renlabex.Controls.RenlabexGrid();
			this.label8 = new System.Windows.Forms.Label();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.pnlSingleAmounts = new System.Windows.Forms.Panel();
			this.pnlDirect = new System.Windows.Forms.Panel();
			this.direct_reference = new System.Windows.Forms.TextBox();
			this.Reference = new System.Windows.Forms.Label();
			this.receipt_notes = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.recordId = new Renlabex.Omega.Controls.RecordSearchBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.DirectLedger = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
			this.DirectFund = new Renlabex.Omega.Accounts.Controls.FundComboList();
			this.label18 = new System.Windows.Forms.Label();
			this.tbControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBoxArea5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tabPage5.SuspendLayout();
			this.groupBoxArea4.SuspendLayout();
			this.pnlCC.SuspendLayout();
			this.pnlDirect.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbControl
			// 
			this.tbControl.Controls.Add(this.tabPage1);
			this.tbControl.Controls.Add(this.tabPage2);
			this.tbControl.Controls.Add(this.tabPage5);
			this.tbControl.Controls.Add(this.tabPage4);
			this.tbControl.Size = new System.Drawing.Size(502, 332);
			// 
			// panel1
			// 
			this.panel1.Size = new System.Drawing.Size(502, 64);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBoxArea2);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(494, 306);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Tag = "Welcome";
			this.tabPage1.Text = "Welcome";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.label5);
			this.groupBoxArea2.Controls.Add(this.label24);
			this.groupBoxArea2.Controls.Add(this.label2);
			this.groupBoxArea2.Controls.Add(this.label1);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(494, 306);
			this.groupBoxArea2.TabIndex = 1;
			this.groupBoxArea2.Title = "";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(375, 267);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(102, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "Press Next to begin.";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(21, 152);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(456, 32);
			this.label24.TabIndex = 8;
			this.label24.Text = "Please note you do not need to enter all the information, any required informatio" +
    "n is marked with a star (*).";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(21, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(465, 64);
			this.label2.TabIndex = 1;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(20, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(306, 22);
			this.label1.TabIndex = 0;
			this.label1.Text = "Welcome to the Record Income Wizard";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBoxArea3);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(688, 282);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Tag = "Enter the details of this transaction.";
			this.tabPage2.Text = "Details";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.label25);
			this.groupBoxArea3.Controls.Add(this.label19);
			this.groupBoxArea3.Controls.Add(this.label3);
			this.groupBoxArea3.Controls.Add(this.LodgementBank);
			this.groupBoxArea3.Controls.Add(this.label16);
			this.groupBoxArea3.Controls.Add(this.receipt_date);
			this.groupBoxArea3.Controls.Add(this.LodgementAmount);
			this.groupBoxArea3.Controls.Add(this.label6);
			this.groupBoxArea3.Controls.Add(this.label4);
			this.groupBoxArea3.Controls.Add(this.label9);
			this.groupBoxArea3.Controls.Add(this.rbCash);
			this.groupBoxArea3.Controls.Add(this.rbDirect);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea3.TabIndex = 1;
			this.groupBoxArea3.Title = "";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(263, 174);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(11, 13);
			this.label25.TabIndex = 32;
			this.label25.Text = "*";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(221, 232);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(11, 13);
			this.label19.TabIndex = 31;
			this.label19.Text = "*";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(23, 129);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(436, 34);
			this.label3.TabIndex = 30;
			this.label3.Text = "Select the bank account the money was received into, the date the income was recei" +
    "ved into the account, as well as any notes relating to the income";
			// 
			// LodgementBank
			// 
			this.LodgementBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LodgementBank.FormattingEnabled = true;
			this.LodgementBank.Location = new System.Drawing.Point(136, 176);
			this.LodgementBank.Name = "LodgementBank";
			this.LodgementBank.Size = new System.Drawing.Size(120, 21);
			this.LodgementBank.TabIndex = 3;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(47, 180);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(35, 13);
			this.label16.TabIndex = 28;
			this.label16.Text = "Bank:";
			// 
			// receipt_date
			// 
			this.receipt_date.Location = new System.Drawing.Point(136, 203);
			this.receipt_date.Name = "receipt_date";
			this.receipt_date.Size = new System.Drawing.Size(119, 20);
			this.receipt_date.TabIndex = 4;
			// 
			// LodgementAmount
			// 
			this.LodgementAmount.AllowDecimalValues = true;
			this.LodgementAmount.Location = new System.Drawing.Point(136, 229);
			this.LodgementAmount.Name = "LodgementAmount";
			this.LodgementAmount.Size = new System.Drawing.Size(79, 20);
			this.LodgementAmount.TabIndex = 5;
			this.LodgementAmount.Text = "0.00";
			this.LodgementAmount.TreatBlankAsZero = false;
			this.LodgementAmount.TextChanged += new System.EventHandler(this.LodgementAmount_TextChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(47, 207);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(30, 13);
			this.label6.TabIndex = 24;
			this.label6.Text = "Date";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(47, 232);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(43, 13);
			this.label4.TabIndex = 25;
			this.label4.Text = "Amount";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(23, 37);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(290, 19);
			this.label9.TabIndex = 21;
			this.label9.Text = "Select the correct type of receipt.";
			// 
			// rbCash
			// 
			this.rbCash.AutoSize = true;
			this.rbCash.Location = new System.Drawing.Point(52, 87);
			this.rbCash.Name = "rbCash";
			this.rbCash.Size = new System.Drawing.Size(101, 17);
			this.rbCash.TabIndex = 2;
			this.rbCash.Text = "Cheque or Cash";
			this.rbCash.UseVisualStyleBackColor = true;
			this.rbCash.CheckedChanged += new System.EventHandler(this.rbCash_CheckedChanged);
			// 
			// rbDirect
			// 
			this.rbDirect.AutoSize = true;
			this.rbDirect.Checked = true;
			this.rbDirect.Location = new System.Drawing.Point(52, 64);
			this.rbDirect.Name = "rbDirect";
			this.rbDirect.Size = new System.Drawing.Size(271, 17);
			this.rbDirect.TabIndex = 1;
			this.rbDirect.TabStop = true;
			this.rbDirect.Text = "Direct Transfer (e.g. standing order, direct debit etc.)";
			this.rbDirect.UseVisualStyleBackColor = true;
			this.rbDirect.CheckedChanged += new System.EventHandler(this.rbDirect_CheckedChanged);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.groupBoxArea5);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(688, 282);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Tag = "Finished";
			this.tabPage4.Text = "Ready";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea5
			// 
			this.groupBoxArea5.BackColor = System.Drawing.Color.White;
			this.groupBoxArea5.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea5.Controls.Add(this.label28);
			this.groupBoxArea5.Controls.Add(this.linkLabel1);
			this.groupBoxArea5.Controls.Add(this.label27);
			this.groupBoxArea5.Controls.Add(this.label13);
			this.groupBoxArea5.Controls.Add(this.label12);
			this.groupBoxArea5.Controls.Add(this.pictureBox1);
			this.groupBoxArea5.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea5.Highlighted = false;
			this.groupBoxArea5.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea5.Name = "groupBoxArea5";
			this.groupBoxArea5.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea5.TabIndex = 1;
			this.groupBoxArea5.Title = "";
			this.groupBoxArea5.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea5.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(179, 277);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(257, 13);
			this.label28.TabIndex = 5;
			this.label28.Text = "(The income you have just input will be recorded first)";
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(272, 259);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(162, 13);
			this.linkLabel1.TabIndex = 4;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "&Click here to record more income";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(93, 259);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(184, 13);
			this.label27.TabIndex = 3;
			this.label27.Text = "Click Finish to complete the wizard or ";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.Location = new System.Drawing.Point(59, 63);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(195, 22);
			this.label13.TabIndex = 2;
			this.label13.Text = "Ready to Record Income";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(26, 106);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(376, 31);
			this.label12.TabIndex = 1;
			this.label12.Text = "You are now ready to record this income. ";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Renlabex.Omega.Accounts.Properties.Resources.checkbox_plain_24;
			this.pictureBox1.Location = new System.Drawing.Point(26, 61);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(27, 29);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.groupBoxArea4);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(494, 306);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Tag = "Choose the funds/nominals";
			this.tabPage5.Text = "Funds/Nominals";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea4
			// 
			this.groupBoxArea4.BackColor = System.Drawing.Color.White;
			this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea4.Controls.Add(this.pnlCC);
			this.groupBoxArea4.Controls.Add(this.pnlDirect);
			this.groupBoxArea4.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea4.Highlighted = false;
			this.groupBoxArea4.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea4.Name = "groupBoxArea4";
			this.groupBoxArea4.Size = new System.Drawing.Size(494, 306);
			this.groupBoxArea4.TabIndex = 37;
			this.groupBoxArea4.Title = "";
			this.groupBoxArea4.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea4.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// pnlCC
			// 
			this.pnlCC.Controls.Add(this.lodgementNumber);
			this.pnlCC.Controls.Add(this.label7);
			this.pnlCC.Controls.Add(this.label21);
			this.pnlCC.Controls.Add(this.label14);
			this.pnlCC.Controls.Add(this.label11);
			this.pnlCC.Controls.Add(this.label10);
			this.pnlCC.Controls.Add(this.lblLodgementAmount);
			this.pnlCC.Controls.Add(this.infoImage1);
			this.pnlCC.Controls.Add(this.label15);
			this.pnlCC.Controls.Add(this.label8);
			this.pnlCC.Controls.Add(this.cmdAdd);
			this.pnlCC.Controls.Add(this.pnlSingleAmounts);
			this.pnlCC.Location = new System.Drawing.Point(5, 19);
			this.pnlCC.Name = "pnlCC";
			this.pnlCC.Size = new System.Drawing.Size(486, 285);
			this.pnlCC.TabIndex = 40;
			this.pnlCC.Visible = false;
			// 
			// lodgementNumber
			// 
			this.lodgementNumber.Location = new System.Drawing.Point(123, 12);
			this.lodgementNumber.Name = "lodgementNumber";
			this.lodgementNumber.Size = new System.Drawing.Size(100, 20);
			this.lodgementNumber.TabIndex = 7;
			// 
			// renlabexGrid1
			// 
			this.renlabexGrid1.BackColor = System.Drawing.Color.White;
			this.renlabexGrid1.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.renlabexGrid1.BorderWidth = 1;
			this.renlabexGrid1.DefaultColumnWidth = 100;
			this.renlabexGrid1.DefaultRowHeight = 18;
			this.renlabexGrid1.EmptyMessage = "";
			this.renlabexGrid1.FireEvents = true;
			this.renlabexGrid1.GridBehaviour = null;
			this.renlabexGrid1.HeadingHeight = 18;
			this.renlabexGrid1.Location = new System.Drawing.Point(19, 59);
			this.renlabexGrid1.Name = "renlabexGrid1";
			this.renlabexGrid1.PrintColumnWidths = "";
			this.renlabexGrid1.PrintLandscape = false;
			this.renlabexGrid1.PrintTitle = "Untitled";
			this.renlabexGrid1.SelectedIndex = -1;
			this.renlabexGrid1.SelectedValue = null;
			this.renlabexGrid1.Size = new System.Drawing.Size(336, 95);
			this.renlabexGrid1.SortColumn = null;
			this.renlabexGrid1.SortDirection = true;
			this.renlabexGrid1.TabIndex = 4;
			this.renlabexGrid1.VScrollPosition = 0;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(75, 108);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(31, 13);
			this.label7.TabIndex = 32;
			this.label7.Text = "Fund";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(229, 15);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(11, 13);
			this.label21.TabIndex = 39;
			this.label21.Text = "*";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(217, 108);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(45, 13);
			this.label14.TabIndex = 30;
			this.label14.Text = "Nominal";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(27, 38);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(389, 13);
			this.label11.TabIndex = 5;
			this.label11.Text = "You can spread a lodgement against any number of funds and nominal accounts.";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(8, 108);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(43, 13);
			this.label10.TabIndex = 28;
			this.label10.Text = "Amount";
			// 
			// lblLodgementAmount
			// 
			this.lblLodgementAmount.AutoSize = true;
			this.lblLodgementAmount.Location = new System.Drawing.Point(272, 15);
			this.lblLodgementAmount.Name = "lblLodgementAmount";
			this.lblLodgementAmount.Size = new System.Drawing.Size(61, 13);
			this.lblLodgementAmount.TabIndex = 38;
			this.lblLodgementAmount.Text = "AmountLeft";
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(5, 38);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 35;
			this.infoImage1.Tooltip = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 65);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(239, 34);
			this.label15.TabIndex = 37;
			this.label15.Text = "To Add an amount for each separate fund click \'Add\' and enter the relevant info b" +
    "elow.";
			// 
			// lst
			// 
			this.lst.BackColor = System.Drawing.Color.White;
			this.lst.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lst.BorderWidth = 1;
			this.lst.DefaultColumnWidth = 100;
			this.lst.DefaultRowHeight = 18;
			this.lst.EmptyMessage = "";
			this.lst.FireEvents = true;
			this.lst.GridBehaviour = null;
			this.lst.HeadingHeight = 18;
			this.lst.Location = new System.Drawing.Point(19, 59);
			this.lst.Name = "lst";
			this.lst.PrintColumnWidths = "";
			this.lst.PrintLandscape = false;
			this.lst.PrintTitle = "Untitled";
			this.lst.SelectedIndex = -1;
			this.lst.SelectedValue = null;
			this.lst.Size = new System.Drawing.Size(336, 95);
			this.lst.SortColumn = null;
			this.lst.SortDirection = true;
			this.lst.TabIndex = 4;
			this.lst.VScrollPosition = 0;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 15);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(101, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Lodgement number:";
			// 
			// cmdAdd
			// 
			this.cmdAdd.Image = global::Renlabex.Omega.Accounts.Properties.Resources.add_16_plain;
			this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAdd.Location = new System.Drawing.Point(253, 65);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(75, 23);
			this.cmdAdd.TabIndex = 8;
			this.cmdAdd.Text = "    &Add";
			this.cmdAdd.UseVisualStyleBackColor = true;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// pnlSingleAmounts
			// 
			this.pnlSingleAmounts.AutoScroll = true;
			this.pnlSingleAmounts.Location = new System.Drawing.Point(5, 124);
			this.pnlSingleAmounts.Name = "pnlSingleAmounts";
			this.pnlSingleAmounts.Size = new System.Drawing.Size(481, 158);
			this.pnlSingleAmounts.TabIndex = 36;
			// 
			// pnlDirect
			// 
			this.pnlDirect.Controls.Add(this.direct_reference);
			this.pnlDirect.Controls.Add(this.Reference);
			this.pnlDirect.Controls.Add(this.receipt_notes);
			this.pnlDirect.Controls.Add(this.label26);
			this.pnlDirect.Controls.Add(this.recordId);
			this.pnlDirect.Controls.Add(this.label17);
			this.pnlDirect.Controls.Add(this.label23);
			this.pnlDirect.Controls.Add(this.label30);
			this.pnlDirect.Controls.Add(this.label20);
			this.pnlDirect.Controls.Add(this.label22);
			this.pnlDirect.Controls.Add(this.DirectLedger);
			this.pnlDirect.Controls.Add(this.DirectFund);
			this.pnlDirect.Controls.Add(this.label18);
			this.pnlDirect.Location = new System.Drawing.Point(11, 38);
			this.pnlDirect.Name = "pnlDirect";
			this.pnlDirect.Size = new System.Drawing.Size(414, 174);
			this.pnlDirect.TabIndex = 43;
			// 
			// direct_reference
			// 
			this.direct_reference.Location = new System.Drawing.Point(80, 146);
			this.direct_reference.Name = "direct_reference";
			this.direct_reference.Size = new System.Drawing.Size(143, 20);
			this.direct_reference.TabIndex = 36;
			// 
			// Reference
			// 
			this.Reference.AutoSize = true;
			this.Reference.Location = new System.Drawing.Point(25, 149);
			this.Reference.Name = "Reference";
			this.Reference.Size = new System.Drawing.Size(24, 13);
			this.Reference.TabIndex = 37;
			this.Reference.Text = "Ref";
			// 
			// receipt_notes
			// 
			this.receipt_notes.Location = new System.Drawing.Point(79, 120);
			this.receipt_notes.Name = "receipt_notes";
			this.receipt_notes.Size = new System.Drawing.Size(260, 20);
			this.receipt_notes.TabIndex = 34;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(24, 123);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(35, 13);
			this.label26.TabIndex = 35;
			this.label26.Text = "Notes";
			// 
			// recordId
			// 
			this.recordId.Location = new System.Drawing.Point(79, 94);
			this.recordId.Name = "recordId";
			this.recordId.RecordDisplay = null;
			this.recordId.RecordID = null;
			this.recordId.RecordName = null;
			this.recordId.RecordSearch = null;
			this.recordId.Size = new System.Drawing.Size(260, 20);
			this.recordId.TabIndex = 27;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(3, 10);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(397, 24);
			this.label17.TabIndex = 23;
			this.label17.Text = "Select the fund and the nominal account the income is to be recorded against, ";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(372, 75);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(11, 13);
			this.label23.TabIndex = 26;
			this.label23.Text = "*";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(24, 97);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(36, 13);
			this.label30.TabIndex = 19;
			this.label30.Text = "Donor";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(24, 67);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(45, 13);
			this.label20.TabIndex = 19;
			this.label20.Text = "Nominal";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(372, 45);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(11, 13);
			this.label22.TabIndex = 25;
			this.label22.Text = "*";
			// 
			// DirectLedger
			// 
			this.DirectLedger.AllowCategorySelection = false;
			this.DirectLedger.BackColor = System.Drawing.SystemColors.Window;
			this.DirectLedger.IncludeArchived = false;
			this.DirectLedger.LedgerID = "";
			this.DirectLedger.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.IncomeOnly;
			this.DirectLedger.Location = new System.Drawing.Point(79, 67);
			this.DirectLedger.MaximumSize = new System.Drawing.Size(10000, 21);
			this.DirectLedger.Name = "DirectLedger";
			this.DirectLedger.SelectedNode = null;
			this.DirectLedger.SelectedValue = "";
			this.DirectLedger.SelectNullTags = true;
			this.DirectLedger.Size = new System.Drawing.Size(287, 21);
			this.DirectLedger.TabIndex = 20;
			// 
			// DirectFund
			// 
			this.DirectFund.BackColor = System.Drawing.SystemColors.Window;
			this.DirectFund.FundID = "";
			this.DirectFund.Location = new System.Drawing.Point(79, 37);
			this.DirectFund.MaximumSize = new System.Drawing.Size(10000, 21);
			this.DirectFund.Name = "DirectFund";
			this.DirectFund.SelectedItem = null;
			this.DirectFund.SelectedValue = "";
			this.DirectFund.Size = new System.Drawing.Size(202, 21);
			this.DirectFund.TabIndex = 24;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(24, 37);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(31, 13);
			this.label18.TabIndex = 21;
			this.label18.Text = "Fund";
			// 
			// RecordIncome
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(502, 431);
			this.HideTabs = true;
			this.Name = "RecordIncome";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Record Income";
			this.WizardIcon = global::Renlabex.Omega.Accounts.Properties.Resources.money2_add_48_shadow;
			this.WizardTitle = "Record Income";
			this.tbControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea2.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.groupBoxArea3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.groupBoxArea5.ResumeLayout(false);
			this.groupBoxArea5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tabPage5.ResumeLayout(false);
			this.groupBoxArea4.ResumeLayout(false);
			this.pnlCC.ResumeLayout(false);
			this.pnlCC.PerformLayout();
			this.pnlDirect.ResumeLayout(false);
			this.pnlDirect.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage4;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private Renlabex.Controls.GroupBoxArea groupBoxArea5;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.RadioButton rbCash;
		private System.Windows.Forms.RadioButton rbDirect;
		private System.Windows.Forms.Label label3;
		private Renlabex.Omega.Accounts.Controls.BanksDropDown LodgementBank;
		private System.Windows.Forms.Label label16;
		private Renlabex.Controls.SmartDateTimePicker receipt_date;
		private Renlabex.Controls.NumericTextBox LodgementAmount;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TextBox lodgementNumber;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private Renlabex.Controls.RenlabexGrid renlabexGrid1;
		private Renlabex.Controls.RenlabexGrid lst;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel pnlSingleAmounts;
		private Renlabex.Controls.GroupBoxArea groupBoxArea4;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label lblLodgementAmount;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Panel pnlCC;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Panel pnlDirect;
		private System.Windows.Forms.TextBox direct_reference;
		private System.Windows.Forms.Label Reference;
		private System.Windows.Forms.TextBox receipt_notes;
		private System.Windows.Forms.Label label26;
		private Renlabex.Omega.Controls.RecordSearchBox recordId;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label22;
		private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree DirectLedger;
        private Renlabex.Omega.Accounts.Controls.FundComboList DirectFund;
        private System.Windows.Forms.Label label18;

	}
}
