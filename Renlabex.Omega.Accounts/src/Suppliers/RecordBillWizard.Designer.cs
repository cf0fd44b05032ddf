namespace Renlabex.Omega.Accounts.Suppliers
{
	partial class RecordBillWizard: Renlabex.Omega.Controls.OmegaWizardForm
	{
		private System.Windows.Forms.TabPage tbIntro;
		private System.Windows.Forms.TabPage tbSecondPage;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox bill_ref;
		private System.Windows.Forms.ComboBox cmbSuppliers;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabPage tbThirdPage;
		private System.Windows.Forms.TabPage tbFinish;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label14;
		private Renlabex.Controls.HelpButton helpButton1;
		private Renlabex.Controls.NumericTextBox bill_amount;
		private System.Windows.Forms.Label label12;
		private Renlabex.Controls.HelpButton helpButton2;
		private System.Windows.Forms.Label label15;
		private Renlabex.Controls.GroupBoxArea groupBoxArea4;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label24;
		private Renlabex.Controls.SmartDateTimePicker bill_date;
		private Omega.Accounts.Controls.LedgerChoiceComboTree ledgerChoiceComboTree1;
		private Accounts.Controls.FundComboList fundId;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox bill_supplier_text;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox bill_description;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label8;
		private Renlabex.Controls.HelpButton helpButton3;
		private System.Windows.Forms.Button cmdSplit;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RecordBillWizard ) );
			this.tbIntro = new System.Windows.Forms.TabPage();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.label24 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tbSecondPage = new System.Windows.Forms.TabPage();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.label21 = new System.Windows.Forms.Label();
			this.bill_description = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.bill_date = new Renlabex.Controls.SmartDateTimePicker();
			this.label19 = new System.Windows.Forms.Label();
			this.helpButton2 = new Renlabex.Controls.HelpButton();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.bill_supplier_text = new System.Windows.Forms.TextBox();
			this.bill_ref = new System.Windows.Forms.TextBox();
			this.cmbSuppliers = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tbThirdPage = new System.Windows.Forms.TabPage();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.helpButton3 = new Renlabex.Controls.HelpButton();
			this.cmdSplit = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.fundId = new Renlabex.Omega.Accounts.Controls.FundComboList();
			this.label13 = new System.Windows.Forms.Label();
			this.ledgerChoiceComboTree1 = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
			this.label20 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.bill_amount = new Renlabex.Controls.NumericTextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.tbFinish = new System.Windows.Forms.TabPage();
			this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tbControl.SuspendLayout();
			this.tbIntro.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.tbSecondPage.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.tbThirdPage.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			this.tbFinish.SuspendLayout();
			this.groupBoxArea4.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
			this.SuspendLayout();
			// 
			// tbControl
			// 
			this.tbControl.Controls.Add( this.tbIntro );
			this.tbControl.Controls.Add( this.tbSecondPage );
			this.tbControl.Controls.Add( this.tbThirdPage );
			this.tbControl.Controls.Add( this.tbFinish );
			this.tbControl.Size = new System.Drawing.Size( 445, 258 );
			this.tbControl.SelectedIndexChanged += new System.EventHandler( this.tbControl_SelectedIndexChanged );
			// 
			// panel1
			// 
			this.panel1.Size = new System.Drawing.Size( 445, 64 );
			// 
			// tbIntro
			// 
			this.tbIntro.Controls.Add( this.groupBoxArea1 );
			this.tbIntro.Location = new System.Drawing.Point( 4, 22 );
			this.tbIntro.Name = "tbIntro";
			this.tbIntro.Size = new System.Drawing.Size( 437, 232 );
			this.tbIntro.TabIndex = 0;
			this.tbIntro.Tag = "Introduction";
			this.tbIntro.Text = "Introduction";
			this.tbIntro.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add( this.label24 );
			this.groupBoxArea1.Controls.Add( this.label3 );
			this.groupBoxArea1.Controls.Add( this.label2 );
			this.groupBoxArea1.Controls.Add( this.label1 );
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point( 0, 0 );
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size( 437, 232 );
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Title = "";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point( 23, 143 );
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size( 387, 32 );
			this.label24.TabIndex = 6;
			this.label24.Text = "Please note you do not need to enter all the information, any required information is marked with a star (*).";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 23, 106 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 379, 32 );
			this.label3.TabIndex = 5;
			this.label3.Text = "It is recommended that you have a supplier set up for any bills you record, but you can still record bills without first creating a supplier if you so wish. ";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label2.Location = new System.Drawing.Point( 23, 70 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 387, 30 );
			this.label2.TabIndex = 4;
			this.label2.Text = "This wizard will guide you through the process of recording bills and invoices that you receive from suppliers.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font( "Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label1.Location = new System.Drawing.Point( 22, 35 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 288, 22 );
			this.label1.TabIndex = 3;
			this.label1.Text = "Welcome to the Record a Bill Wizard";
			// 
			// tbSecondPage
			// 
			this.tbSecondPage.Controls.Add( this.groupBoxArea2 );
			this.tbSecondPage.Location = new System.Drawing.Point( 4, 22 );
			this.tbSecondPage.Name = "tbSecondPage";
			this.tbSecondPage.Size = new System.Drawing.Size( 437, 232 );
			this.tbSecondPage.TabIndex = 1;
			this.tbSecondPage.Tag = "Select supplier and enter date and reference";
			this.tbSecondPage.Text = "Second Page";
			this.tbSecondPage.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add( this.label21 );
			this.groupBoxArea2.Controls.Add( this.bill_description );
			this.groupBoxArea2.Controls.Add( this.label11 );
			this.groupBoxArea2.Controls.Add( this.bill_date );
			this.groupBoxArea2.Controls.Add( this.label19 );
			this.groupBoxArea2.Controls.Add( this.helpButton2 );
			this.groupBoxArea2.Controls.Add( this.label7 );
			this.groupBoxArea2.Controls.Add( this.label6 );
			this.groupBoxArea2.Controls.Add( this.label5 );
			this.groupBoxArea2.Controls.Add( this.bill_supplier_text );
			this.groupBoxArea2.Controls.Add( this.bill_ref );
			this.groupBoxArea2.Controls.Add( this.cmbSuppliers );
			this.groupBoxArea2.Controls.Add( this.label4 );
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point( 0, 0 );
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size( 437, 232 );
			this.groupBoxArea2.TabIndex = 0;
			this.groupBoxArea2.Title = "";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label21.Location = new System.Drawing.Point( 252, 79 );
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size( 18, 13 );
			this.label21.TabIndex = 16;
			this.label21.Text = "Or";
			// 
			// bill_description
			// 
			this.bill_description.Location = new System.Drawing.Point( 95, 111 );
			this.bill_description.Name = "bill_description";
			this.bill_description.Size = new System.Drawing.Size( 149, 20 );
			this.bill_description.TabIndex = 3;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point( 22, 114 );
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size( 60, 13 );
			this.label11.TabIndex = 14;
			this.label11.Text = "Description";
			// 
			// bill_date
			// 
			this.bill_date.Location = new System.Drawing.Point( 95, 146 );
			this.bill_date.Name = "bill_date";
			this.bill_date.Size = new System.Drawing.Size( 149, 20 );
			this.bill_date.TabIndex = 4;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label19.Location = new System.Drawing.Point( 208, 182 );
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size( 15, 20 );
			this.label19.TabIndex = 11;
			this.label19.Text = "*";
			// 
			// helpButton2
			// 
			this.helpButton2.BackColor = System.Drawing.Color.Transparent;
			this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.ButtonText = "";
			this.helpButton2.HelpText = "The reference is usually the invoice number but can be anything you want to help" +
				" you refer to this bill";
			this.helpButton2.ImageOff = ( (System.Drawing.Image)( resources.GetObject( "helpButton2.ImageOff" ) ) );
			this.helpButton2.ImageOn = ( (System.Drawing.Image)( resources.GetObject( "helpButton2.ImageOn" ) ) );
			this.helpButton2.Location = new System.Drawing.Point( 184, 180 );
			this.helpButton2.Name = "helpButton2";
			this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton2.Size = new System.Drawing.Size( 16, 16 );
			this.helpButton2.TabIndex = 10;
			this.helpButton2.TabStop = false;
			this.helpButton2.Tooltip = "";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point( 22, 78 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 45, 13 );
			this.label7.TabIndex = 7;
			this.label7.Text = "Supplier";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point( 22, 147 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 68, 13 );
			this.label6.TabIndex = 6;
			this.label6.Text = "Invoice Date";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point( 22, 181 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 57, 13 );
			this.label5.TabIndex = 5;
			this.label5.Text = "Reference";
			// 
			// bill_supplier_text
			// 
			this.bill_supplier_text.Location = new System.Drawing.Point( 280, 75 );
			this.bill_supplier_text.Name = "bill_supplier_text";
			this.bill_supplier_text.Size = new System.Drawing.Size( 138, 20 );
			this.bill_supplier_text.TabIndex = 2;
			// 
			// bill_ref
			// 
			this.bill_ref.Location = new System.Drawing.Point( 95, 179 );
			this.bill_ref.Name = "bill_ref";
			this.bill_ref.Size = new System.Drawing.Size( 80, 20 );
			this.bill_ref.TabIndex = 5;
			// 
			// cmbSuppliers
			// 
			this.cmbSuppliers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSuppliers.FormattingEnabled = true;
			this.cmbSuppliers.Location = new System.Drawing.Point( 95, 75 );
			this.cmbSuppliers.Name = "cmbSuppliers";
			this.cmbSuppliers.Size = new System.Drawing.Size( 149, 21 );
			this.cmbSuppliers.TabIndex = 1;
			this.cmbSuppliers.SelectedIndexChanged += new System.EventHandler( this.cmbSuppliers_SelectedIndexChanged );
			this.cmbSuppliers.SelectedValueChanged += new System.EventHandler( this.cmbSuppliers_SelectedValueChanged );
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point( 22, 40 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 388, 31 );
			this.label4.TabIndex = 0;
			this.label4.Text = "Begin by selecting a supplier or entering a supplier name.";
			// 
			// tbThirdPage
			// 
			this.tbThirdPage.Controls.Add( this.groupBoxArea3 );
			this.tbThirdPage.Location = new System.Drawing.Point( 4, 22 );
			this.tbThirdPage.Name = "tbThirdPage";
			this.tbThirdPage.Size = new System.Drawing.Size( 437, 232 );
			this.tbThirdPage.TabIndex = 2;
			this.tbThirdPage.Tag = "Select ledger entry and enter details of invoice";
			this.tbThirdPage.Text = "Third Page";
			this.tbThirdPage.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add( this.helpButton3 );
			this.groupBoxArea3.Controls.Add( this.cmdSplit );
			this.groupBoxArea3.Controls.Add( this.label8 );
			this.groupBoxArea3.Controls.Add( this.fundId );
			this.groupBoxArea3.Controls.Add( this.label13 );
			this.groupBoxArea3.Controls.Add( this.ledgerChoiceComboTree1 );
			this.groupBoxArea3.Controls.Add( this.label20 );
			this.groupBoxArea3.Controls.Add( this.label15 );
			this.groupBoxArea3.Controls.Add( this.label14 );
			this.groupBoxArea3.Controls.Add( this.helpButton1 );
			this.groupBoxArea3.Controls.Add( this.bill_amount );
			this.groupBoxArea3.Controls.Add( this.label12 );
			this.groupBoxArea3.Controls.Add( this.label10 );
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point( 0, 0 );
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size( 437, 232 );
			this.groupBoxArea3.TabIndex = 0;
			this.groupBoxArea3.Title = "";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
			// 
			// helpButton3
			// 
			this.helpButton3.BackColor = System.Drawing.Color.Transparent;
			this.helpButton3.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton3.ButtonText = "";
			this.helpButton3.HelpText = "To split this cheque across multiple funds and nominal codes, use the Split func" +
				"tion.";
			this.helpButton3.ImageOff = ( (System.Drawing.Image)( resources.GetObject( "helpButton3.ImageOff" ) ) );
			this.helpButton3.ImageOn = ( (System.Drawing.Image)( resources.GetObject( "helpButton3.ImageOn" ) ) );
			this.helpButton3.Location = new System.Drawing.Point( 195, 125 );
			this.helpButton3.Name = "helpButton3";
			this.helpButton3.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton3.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton3.Size = new System.Drawing.Size( 16, 16 );
			this.helpButton3.TabIndex = 19;
			this.helpButton3.Tooltip = "";
			// 
			// cmdSplit
			// 
			this.cmdSplit.Image = global::Renlabex.Omega.Accounts.Properties.Resources.pie_chart_16_plain;
			this.cmdSplit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSplit.Location = new System.Drawing.Point( 114, 122 );
			this.cmdSplit.Name = "cmdSplit";
			this.cmdSplit.Size = new System.Drawing.Size( 75, 23 );
			this.cmdSplit.TabIndex = 18;
			this.cmdSplit.Text = "   &Split...";
			this.cmdSplit.UseVisualStyleBackColor = true;
			this.cmdSplit.Click += new System.EventHandler( this.cmdSplit_Click );
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label8.Location = new System.Drawing.Point( 373, 184 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 15, 20 );
			this.label8.TabIndex = 15;
			this.label8.Text = "*";
			// 
			// fundId
			// 
			this.fundId.BackColor = System.Drawing.SystemColors.Window;
			this.fundId.FundID = "";
			this.fundId.Location = new System.Drawing.Point( 114, 179 );
			this.fundId.MaximumSize = new System.Drawing.Size( 10000, 21 );
			this.fundId.Name = "fundId";
			this.fundId.SelectedItem = null;
			this.fundId.SelectedValue = "";
			this.fundId.Size = new System.Drawing.Size( 254, 21 );
			this.fundId.TabIndex = 12;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point( 20, 182 );
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size( 31, 13 );
			this.label13.TabIndex = 14;
			this.label13.Text = "Fund";
			// 
			// ledgerChoiceComboTree1
			// 
			this.ledgerChoiceComboTree1.AllowCategorySelection = false;
			this.ledgerChoiceComboTree1.BackColor = System.Drawing.SystemColors.Window;
			this.ledgerChoiceComboTree1.LedgerID = "";
			this.ledgerChoiceComboTree1.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.ExpenseAndAssets;
			this.ledgerChoiceComboTree1.Location = new System.Drawing.Point( 114, 151 );
			this.ledgerChoiceComboTree1.MaximumSize = new System.Drawing.Size( 10000, 21 );
			this.ledgerChoiceComboTree1.Name = "ledgerChoiceComboTree1";
			this.ledgerChoiceComboTree1.SelectedNode = null;
			this.ledgerChoiceComboTree1.SelectedValue = "";
			this.ledgerChoiceComboTree1.SelectNullTags = true;
			this.ledgerChoiceComboTree1.Size = new System.Drawing.Size( 254, 21 );
			this.ledgerChoiceComboTree1.TabIndex = 11;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label20.Location = new System.Drawing.Point( 396, 155 );
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size( 15, 20 );
			this.label20.TabIndex = 10;
			this.label20.Text = "*";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label15.Location = new System.Drawing.Point( 201, 99 );
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size( 15, 20 );
			this.label15.TabIndex = 9;
			this.label15.Text = "*";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point( 21, 49 );
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size( 397, 27 );
			this.label14.TabIndex = 8;
			this.label14.Text = "Enter the amount for the bill, the nominal it is to be debited from and the fund " +
				"the bill is being recorded against";
			// 
			// helpButton1
			// 
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = "This is the expense account that this invoice is being debited to. It will defau" +
				"lt to the one you selected when setting up the supplier, but can be changed if " +
				"required. ";
			this.helpButton1.ImageOff = ( (System.Drawing.Image)( resources.GetObject( "helpButton1.ImageOff" ) ) );
			this.helpButton1.ImageOn = ( (System.Drawing.Image)( resources.GetObject( "helpButton1.ImageOn" ) ) );
			this.helpButton1.Location = new System.Drawing.Point( 374, 154 );
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size( 16, 16 );
			this.helpButton1.TabIndex = 7;
			this.helpButton1.TabStop = false;
			this.helpButton1.Tooltip = "";
			// 
			// bill_amount
			// 
			this.bill_amount.AllowDecimalValues = true;
			this.bill_amount.Location = new System.Drawing.Point( 114, 96 );
			this.bill_amount.Name = "bill_amount";
			this.bill_amount.Size = new System.Drawing.Size( 81, 20 );
			this.bill_amount.TabIndex = 10;
			this.bill_amount.Text = "0.00";
			this.bill_amount.TreatBlankAsZero = false;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point( 21, 99 );
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size( 43, 13 );
			this.label12.TabIndex = 4;
			this.label12.Text = "Amount";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point( 21, 154 );
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size( 48, 13 );
			this.label10.TabIndex = 0;
			this.label10.Text = "Nominal ";
			// 
			// tbFinish
			// 
			this.tbFinish.Controls.Add( this.groupBoxArea4 );
			this.tbFinish.Location = new System.Drawing.Point( 4, 22 );
			this.tbFinish.Name = "tbFinish";
			this.tbFinish.Size = new System.Drawing.Size( 688, 282 );
			this.tbFinish.TabIndex = 3;
			this.tbFinish.Tag = "Finish";
			this.tbFinish.Text = "Finish";
			this.tbFinish.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea4
			// 
			this.groupBoxArea4.BackColor = System.Drawing.Color.White;
			this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea4.Controls.Add( this.label18 );
			this.groupBoxArea4.Controls.Add( this.label17 );
			this.groupBoxArea4.Controls.Add( this.label16 );
			this.groupBoxArea4.Controls.Add( this.pictureBox1 );
			this.groupBoxArea4.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea4.Highlighted = false;
			this.groupBoxArea4.Location = new System.Drawing.Point( 0, 0 );
			this.groupBoxArea4.Name = "groupBoxArea4";
			this.groupBoxArea4.Size = new System.Drawing.Size( 688, 282 );
			this.groupBoxArea4.TabIndex = 0;
			this.groupBoxArea4.Title = "";
			this.groupBoxArea4.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea4.TitleFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point( 34, 120 );
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size( 227, 13 );
			this.label18.TabIndex = 3;
			this.label18.Text = "Click the Finish button to complete this wizard. ";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point( 34, 77 );
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size( 376, 34 );
			this.label17.TabIndex = 2;
			this.label17.Text = "Congratulations, you are ready to record this bill. You can make a payment for th" +
				"is bill at any time using the \"Pay a Bill\" wizard. ";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font( "Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.label16.Location = new System.Drawing.Point( 69, 34 );
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size( 168, 22 );
			this.label16.TabIndex = 1;
			this.label16.Text = "Ready to Record Bill ";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Renlabex.Omega.Accounts.Properties.Resources.checkbox_plain_24;
			this.pictureBox1.Location = new System.Drawing.Point( 37, 32 );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size( 26, 26 );
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// RecordBillWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.ClientSize = new System.Drawing.Size( 445, 357 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HideTabs = true;
			this.Name = "RecordBillWizard";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Record Bill Wizard";
			this.WizardIcon = global::Renlabex.Omega.Accounts.Properties.Resources.document_dirty_plain_48;
			this.WizardTitle = "Record a bill";
			this.tbControl.ResumeLayout( false );
			this.tbIntro.ResumeLayout( false );
			this.groupBoxArea1.ResumeLayout( false );
			this.groupBoxArea1.PerformLayout();
			this.tbSecondPage.ResumeLayout( false );
			this.groupBoxArea2.ResumeLayout( false );
			this.groupBoxArea2.PerformLayout();
			this.tbThirdPage.ResumeLayout( false );
			this.groupBoxArea3.ResumeLayout( false );
			this.groupBoxArea3.PerformLayout();
			this.tbFinish.ResumeLayout( false );
			this.groupBoxArea4.ResumeLayout( false );
			this.groupBoxArea4.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
			this.ResumeLayout( false );

		}
		#endregion
	}
}
