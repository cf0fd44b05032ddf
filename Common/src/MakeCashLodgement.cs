/*
 * Runs a three-step wizard that records a bank lodgement for batches that have not been lodged
 * yet. The constructor builds the form and calls Setup. Setup gives two grids the same columns
 * and, when connected, fills the available grid with matching batches and the selected grid with
 * an empty copy of that table. The >> and << handlers move one row between the two tables and
 * refresh the total through CalculateTotal. ValidateStep gates the forward steps. Save writes the
 * lodgement, commits a journal, marks the selected batches and their transactions, then stores the
 * journal id on the lodgement.
 */
namespace Renlabex.Omega
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using Renlabex.Controls;
	using Renlabex.Omega.Controls;
	using Renlabex.Omega.Core;

	public class MakeCashLodgement : Renlabex.Omega.Controls.OmegaWizardForm
	{
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdExclude;
		private System.Windows.Forms.Button cmdInclude;
		private System.Windows.Forms.Label lblTotal;
		private Renlabex.Controls.RenlabexGrid lstSelected;
		private Renlabex.Controls.RenlabexGrid lstAvailable;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label7;
		private Renlabex.Controls.HelpButton helpButton2;
		private Renlabex.Controls.SmartDateTimePicker lodgement_date;
		private Renlabex.Omega.Accounts.Controls.BanksDropDown bank_id;
		private Renlabex.Controls.HelpButton helpButton1;
		private System.Windows.Forms.TextBox lodgement_number;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private Renlabex.Controls.HelpButton helpButton3;
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeCashLodgement));
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.lodgement_date = new Renlabex.Controls.SmartDateTimePicker();
			this.bank_id = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.lodgement_number = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.helpButton3 = new Renlabex.Controls.HelpButton();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.helpButton2 = new Renlabex.Controls.HelpButton();
			this.cmdExclude = new System.Windows.Forms.Button();
			this.cmdInclude = new System.Windows.Forms.Button();
			this.lblTotal = new System.Windows.Forms.Label();
			this.lstSelected = new Renlabex.Controls.RenlabexGrid();
			this.lstAvailable = new Renlabex.Controls.RenlabexGrid();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.tbControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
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
			this.tbControl.Size = new System.Drawing.Size(621, 338);
			// 
			// panel1
			// 
			this.panel1.Size = new System.Drawing.Size(621, 64);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBoxArea1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(613, 312);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Tag = "Welcome";
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.lodgement_date);
			this.groupBoxArea1.Controls.Add(this.bank_id);
			this.groupBoxArea1.Controls.Add(this.helpButton1);
			this.groupBoxArea1.Controls.Add(this.lodgement_number);
			this.groupBoxArea1.Controls.Add(this.label6);
			this.groupBoxArea1.Controls.Add(this.label8);
			this.groupBoxArea1.Controls.Add(this.label3);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Empty;
			this.groupBoxArea1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(613, 312);
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Tag = "Welcome";
			this.groupBoxArea1.Title = "";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// lodgement_date
			// 
			this.lodgement_date.CustomFormat = "ddd dd/MM/yyyy";
			this.lodgement_date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.lodgement_date.Location = new System.Drawing.Point(153, 200);
			this.lodgement_date.Name = "lodgement_date";
			this.lodgement_date.Size = new System.Drawing.Size(138, 20);
			this.lodgement_date.TabIndex = 13;
			// 
			// bank_id
			// 
			this.bank_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.bank_id.FormattingEnabled = true;
			this.bank_id.Location = new System.Drawing.Point(153, 163);
			this.bank_id.Name = "bank_id";
			this.bank_id.Size = new System.Drawing.Size(207, 21);
			this.bank_id.TabIndex = 12;
			// 
			// helpButton1
			// 
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = "Enter the lodgement number from your paying in slip. The lodgement number can conta" +
				"in both letters and numbers.";
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(259, 129);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(16, 16);
			this.helpButton1.TabIndex = 11;
			this.helpButton1.TabStop = false;
			this.helpButton1.Tooltip = "";
			// 
			// lodgement_number
			// 
			this.lodgement_number.Location = new System.Drawing.Point(153, 126);
			this.lodgement_number.Name = "lodgement_number";
			this.lodgement_number.Size = new System.Drawing.Size(100, 20);
			this.lodgement_number.TabIndex = 10;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(28, 206);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(89, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = "Lodgement Date:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(28, 166);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(78, 13);
			this.label8.TabIndex = 8;
			this.label8.Text = "Bank Account:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(28, 129);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(103, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "Lodgement Number:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(27, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(547, 51);
			this.label2.TabIndex = 2;
			this.label2.Text = "This wizard allows you to lodge money already recorded through cheques and cash i" +
				"nto a bank account.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(26, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(360, 22);
			this.label1.TabIndex = 1;
			this.label1.Text = "Welcome to the Make Cash Lodgement Wizard";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBoxArea2);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(613, 312);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Tag = "Select batches to lodge ";
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.helpButton3);
			this.groupBoxArea2.Controls.Add(this.label10);
			this.groupBoxArea2.Controls.Add(this.label9);
			this.groupBoxArea2.Controls.Add(this.helpButton2);
			this.groupBoxArea2.Controls.Add(this.cmdExclude);
			this.groupBoxArea2.Controls.Add(this.cmdInclude);
			this.groupBoxArea2.Controls.Add(this.lblTotal);
			this.groupBoxArea2.Controls.Add(this.lstSelected);
			this.groupBoxArea2.Controls.Add(this.lstAvailable);
			this.groupBoxArea2.Controls.Add(this.label5);
			this.groupBoxArea2.Controls.Add(this.label4);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Empty;
			this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(613, 312);
			this.groupBoxArea2.TabIndex = 1;
			this.groupBoxArea2.Tag = "Select Batches";
			this.groupBoxArea2.Title = "";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// helpButton3
			// 
			this.helpButton3.BackColor = System.Drawing.Color.Transparent;
			this.helpButton3.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton3.ButtonText = "";
			this.helpButton3.HelpText = "This list shows any batches in this lodgement. To unselect any batches to lodge, f" +
				"irst click on the batch and then press the << button.";
			this.helpButton3.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOff")));
			this.helpButton3.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOn")));
			this.helpButton3.Location = new System.Drawing.Point(484, 89);
			this.helpButton3.Name = "helpButton3";
			this.helpButton3.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton3.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton3.Size = new System.Drawing.Size(16, 16);
			this.helpButton3.TabIndex = 9;
			this.helpButton3.TabStop = false;
			this.helpButton3.Tooltip = "";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(343, 90);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(135, 13);
			this.label10.TabIndex = 8;
			this.label10.Text = "Batches in this Lodgement:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(15, 38);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(547, 34);
			this.label9.TabIndex = 7;
			this.label9.Text = "You must select the batches you wish to lodge. Note that if you are lodging cheq" +
				"ues which are not found in this list of batches, please record these as a separ" +
				"ate lodgement in the accounts section.";
			// 
			// helpButton2
			// 
			this.helpButton2.BackColor = System.Drawing.Color.Transparent;
			this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.ButtonText = "";
			this.helpButton2.HelpText = "This list shows any recent unlodged batches. Select batches to lodge by first cli" +
				"cking on the batch and then pressing the >> button.";
			this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
			this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
			this.helpButton2.Location = new System.Drawing.Point(142, 89);
			this.helpButton2.Name = "helpButton2";
			this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton2.Size = new System.Drawing.Size(16, 16);
			this.helpButton2.TabIndex = 6;
			this.helpButton2.TabStop = false;
			this.helpButton2.Tooltip = "";
			// 
			// cmdExclude
			// 
			this.cmdExclude.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmdExclude.Location = new System.Drawing.Point(286, 164);
			this.cmdExclude.Name = "cmdExclude";
			this.cmdExclude.Size = new System.Drawing.Size(38, 23);
			this.cmdExclude.TabIndex = 5;
			this.cmdExclude.Text = "<<";
			this.cmdExclude.UseVisualStyleBackColor = true;
			this.cmdExclude.Click += new System.EventHandler(this.cmdExclude_Click);
			// 
			// cmdInclude
			// 
			this.cmdInclude.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmdInclude.Location = new System.Drawing.Point(286, 135);
			this.cmdInclude.Name = "cmdInclude";
			this.cmdInclude.Size = new System.Drawing.Size(38, 23);
			this.cmdInclude.TabIndex = 5;
			this.cmdInclude.Text = ">>";
			this.cmdInclude.UseVisualStyleBackColor = true;
			this.cmdInclude.Click += new System.EventHandler(this.cmdInclude_Click);
			// 
			// lblTotal
			// 
			this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblTotal.AutoSize = true;
			this.lblTotal.Location = new System.Drawing.Point(139, 271);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new System.Drawing.Size(108, 13);
			this.lblTotal.TabIndex = 4;
			this.lblTotal.Text = "No Batches Selected";
			// 
			// lstSelected
			// 
			this.lstSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.lstSelected.BackColor = System.Drawing.Color.White;
			this.lstSelected.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstSelected.BorderWidth = 1;
			this.lstSelected.DefaultColumnWidth = 100;
			this.lstSelected.DefaultRowHeight = 18;
			this.lstSelected.EmptyMessage = "";
			this.lstSelected.FireEvents = true;
			this.lstSelected.GridBehaviour = null;
			this.lstSelected.HeadingHeight = 18;
			this.lstSelected.Location = new System.Drawing.Point(346, 112);
			this.lstSelected.Name = "lstSelected";
			this.lstSelected.PrintColumnWidths = "";
			this.lstSelected.PrintLandscape = false;
			this.lstSelected.PrintTitle = "Untitled";
			this.lstSelected.SelectedIndex = -1;
			this.lstSelected.SelectedValue = null;
			this.lstSelected.Size = new System.Drawing.Size(249, 144);
			this.lstSelected.SortColumn = null;
			this.lstSelected.SortDirection = true;
			this.lstSelected.TabIndex = 3;
			this.lstSelected.VScrollPosition = 0;
			// 
			// lstAvailable
			// 
			this.lstAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.lstAvailable.BackColor = System.Drawing.Color.White;
			this.lstAvailable.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstAvailable.BorderWidth = 1;
			this.lstAvailable.DefaultColumnWidth = 100;
			this.lstAvailable.DefaultRowHeight = 18;
			this.lstAvailable.EmptyMessage = "";
			this.lstAvailable.FireEvents = true;
			this.lstAvailable.GridBehaviour = null;
			this.lstAvailable.HeadingHeight = 18;
			this.lstAvailable.Location = new System.Drawing.Point(18, 112);
			this.lstAvailable.Name = "lstAvailable";
			this.lstAvailable.PrintColumnWidths = "";
			this.lstAvailable.PrintLandscape = false;
			this.lstAvailable.PrintTitle = "Untitled";
			this.lstAvailable.SelectedIndex = -1;
			this.lstAvailable.SelectedValue = null;
			this.lstAvailable.Size = new System.Drawing.Size(249, 144);
			this.lstAvailable.SortColumn = null;
			this.lstAvailable.SortDirection = true;
			this.lstAvailable.TabIndex = 2;
			this.lstAvailable.VScrollPosition = 0;
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(15, 271);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(102, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "Lodgement Amount:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(15, 90);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(123, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Select Batches to lodge:";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBoxArea3);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(688, 282);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Tag = "Finish";
			this.tabPage3.Text = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.pictureBox1);
			this.groupBoxArea3.Controls.Add(this.label16);
			this.groupBoxArea3.Controls.Add(this.label7);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Empty;
			this.groupBoxArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea3.TabIndex = 1;
			this.groupBoxArea3.Tag = "Finished";
			this.groupBoxArea3.Title = "";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Renlabex.Omega.Properties.Resources.checkbox_plain_24;
			this.pictureBox1.Location = new System.Drawing.Point(28, 45);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(26, 28);
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.Location = new System.Drawing.Point(55, 46);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(261, 22);
			this.label16.TabIndex = 6;
			this.label16.Text = "Ready to record your lodgement.";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(56, 86);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(213, 13);
			this.label7.TabIndex = 5;
			this.label7.Text = "Simply press Finish to create the lodgement.";
			// 
			// MakeCashLodgement
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(621, 437);
			this.HideTabs = true;
			this.Name = "MakeCashLodgement";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Make Cash Lodgement";
			this.WizardIcon = global::Renlabex.Omega.Properties.Resources.courthouse_48_shadow;
			this.WizardTitle = "Make Cash Lodgement";
			this.tbControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.groupBoxArea3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		public MakeCashLodgement()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Setup must come after InitializeComponent because it configures the grids created
			// there.
			this.Setup();
		}

		private void Setup()
		{
			// setup our grids
			this.lstAvailable.Columns.NewColumn("batch_number", "Batch Number");
			this.lstAvailable.Columns.NewColumn("batch_date", "Batch Date");
			this.lstAvailable.Columns.NewColumn("batch_total", "Batch Total", RenlabexGridCellBehaviourType.Currency);
			this.lstAvailable.ColumnWidths = "50,75,75";
			this.lstAvailable.DataControl = new RenlabexGridDataControlDataTable( this.lstAvailable );

			this.lstSelected.Columns.NewColumn("batch_number", "Batch Number");
			this.lstSelected.Columns.NewColumn("batch_date", "Batch Date");
			this.lstSelected.Columns.NewColumn("batch_total", "Batch Total", RenlabexGridCellBehaviourType.Currency);
			this.lstSelected.ColumnWidths = "50,75,75";
			this.lstSelected.DataControl = new RenlabexGridDataControlDataTable( this.lstSelected );

			// Without a connection Setup returns before any data source is assigned, so the grids
			// have columns but no data tables.
			if (!Core.Managers.Connected)
				return;

			// load our batches
			System.Data.DataTable dt = Core.Managers.DataManager.Query( "SELECT * FROM tblBatch WHERE ( batch_type = 0 OR batch_type = 5 OR batch_type = 7 OR batch_type = 1 ) AND batch_total != 0 AND ( batch_lodgement IS NULL OR batch_lodgement = '' OR batch_lodgement = '0') ORDER BY batch_number DESC" );
			// The query takes batches of types 0, 1, 5 and 7 that have a nonzero total and no
			// lodgement number, highest batch number first.
			this.lstAvailable.DataSource = dt;
			// Clone copies only the schema, so the selected grid starts empty but shares its
			// columns with the available grid, which lets ImportRow carry rows either way.
			System.Data.DataTable dt2 = dt.Clone();
			this.lstSelected.DataSource = dt2;
		}

		private void cmdInclude_Click(object sender, System.EventArgs e)
		{
			// are we selecting a proper row
			if ( this.lstAvailable.SelectedIndex == -1 )
			{
				// no
				Renlabex.Controls.Prompt.Alert( "Sorry, you must first select a batch from the available list.", "No Batch Selected" );
			}
			else
			{
				// yes
				System.Data.DataRow dr = this.lstAvailable.DataSource.DefaultView[ this.lstAvailable.SelectedIndex ].Row;
				// The row comes from DefaultView so that the grid's selected index maps to the row
				// in displayed order. It is copied into the selected table first and only then
				// removed from the available one.
				this.lstSelected.DataSource.ImportRow(dr);
				this.lstAvailable.DataSource.Rows.Remove(dr);
				
				// Both grids are repainted because their tables were changed directly.
				this.lstAvailable.Invalidate();
				this.lstSelected.Invalidate();

				// update our lodgement amount
				this.CalculateTotal();
			}

		}

		private void cmdExclude_Click(object sender, System.EventArgs e)
		{
			if ( this.lstSelected.SelectedIndex == -1 )
			{
				// no
				Renlabex.Controls.Prompt.Alert( "Sorry, you must first select a batch from the selected list.", "No Batch Selected" );
			}
			else
			{
				// yes
				System.Data.DataRow dr = this.lstSelected.DataSource.DefaultView[ this.lstSelected.SelectedIndex ].Row;
				// Same move as in cmdInclude_Click, in the other direction.
				this.lstAvailable.DataSource.ImportRow(dr);
				this.lstSelected.DataSource.Rows.Remove(dr);
				
				this.lstSelected.Invalidate();
				this.lstAvailable.Invalidate();

				// update our lodgement amount
				this.CalculateTotal();
			}
		}

		/// <summary>
		/// Adds up batch_total over the selected rows, shows the sum in currency format and returns
		/// it. For example, rows of 120.50 and 79.50 give 200. An empty selection resets the label
		/// and returns 0.
		/// </summary>
		private double CalculateTotal()
		{
			if ( this.lstSelected.DataSource.Rows.Count == 0 )
			{
				this.lblTotal.Text = "No Batches Selected";
				return 0;
			}
			
			double total = 0;

			foreach( System.Data.DataRow dr in this.lstSelected.DataSource.Rows )
			{
				double val = 0;
				// A value that does not parse, including an empty string from a null field, leaves
				// val at 0 and adds nothing.
				double.TryParse( dr["batch_total"].ToString(), out val );

				total += val;
			}

			this.lblTotal.Text = total.ToString( "C" );
			return total;
		}

		/// <summary>
		/// Checks only the forward moves from step 0 to 1 and from step 1 to 2; every other move
		/// goes straight to the base class.
		/// </summary>
		protected override Renlabex.Controls.WizardForm.WizardFormValidation ValidateStep(int from, int to)
		{
			if( from == 0 && to == 1 )
			{
				if ( string.IsNullOrEmpty( lodgement_number.Text ) )
					return new Renlabex.Controls.WizardForm.WizardFormValidation( false, "Sorry, you must supply a lodgement number to continue." );

				if ( this.bank_id.SelectedValue == null )
					return new Renlabex.Controls.WizardForm.WizardFormValidation( false, "Sorry, you must select a bank to continue." );
			}

			if( from == 1 && to == 2 )
			{
				// A zero total blocks the step both when nothing is selected and when the selected
				// totals cancel out, such as 50 and -50.
				if ( CalculateTotal() == 0 )
					return new Renlabex.Controls.WizardForm.WizardFormValidation( false, "Sorry, you have not selected any batches to lodge." );
			}

			return base.ValidateStep (from, to);
		}

		public override bool Save()
		{
			// These asserts repeat the ValidateStep checks and run only in debug builds.
			System.Diagnostics.Debug.Assert( !string.IsNullOrEmpty( lodgement_number.Text ), "!string.IsNullOrEmpty( lodgement_number.Text )" );
			System.Diagnostics.Debug.Assert( this.bank_id.SelectedValue != null, "bank_id.SelectedValue != null" );

			// The total is recomputed from the selected rows rather than read from the label.
			double total = CalculateTotal();
			System.Diagnostics.Debug.Assert( total != 0, "CalculateTotal() != 0" );

			// record our lodgement
			Core.Table t = Core.Managers.RelationshipManager.Tables[ "tblLodgement" ];
			// The lodgement is saved before the journal so that its lodgement_id exists for the
			// batch updates and for removal if the journal fails.
			t.NewRecord();

			// setup our fields
			t.CurrentRow["lodgement_number"] = this.lodgement_number.Text;
			t.CurrentRow["lodgement_date"] = this.lodgement_date.Value;
			t.CurrentRow["lodgement_amount"] = total;
			t.CurrentRow["bank_id"] = this.bank_id.SelectedValue.ToString();

			// save
			t.Save();

			// journalise this bank lodgement
			Renlabex.Omega.Accounts.Transactions.JournalEntry je = new Renlabex.Omega.Accounts.Transactions.JournalEntry();
			je.Amount = total;
			// Crediting the cash ledger and debiting the bank's ledger moves the total from cash
			// to the bank.
			je.CreditLedgerID = Renlabex.Omega.Accounts.Tools.Ledger.CashAccount;
			je.DebitLedgerID = this.bank_id.LedgerID;
			je.JournalDate = this.lodgement_date.Value;
			je.JournalReference = lodgement_number.Text;
			je.JournalType = "LDG";
			je.Notes = "Bank Lodgement";
			
			// Only SettingException is caught. On that path the batches are left unmarked and Save
			// returns false, and any other exception passes to the caller.
			try
			{
				je.CommitEntry();
			}
			catch ( SettingException )
			{
				Renlabex.Controls.Prompt.Error( "Sorry, the Financial Year could not be determined. This is a serious error - please contact support.", "No Financial Year" );
				// the lodgement saved above has no journal, so it is taken out again
				Core.Managers.DataManager.Execute( "DELETE FROM tblLodgement WHERE lodgement_id = " + t.CurrentRow[ "lodgement_id" ].ToString() );
				return false;
			}

			// mark the selected batches as lodged
			foreach( System.Data.DataRow dr in this.lstSelected.DataSource.Rows )
			{
				// update
				Core.Managers.DataManager.Execute( "UPDATE tblBatch SET lodgement_id = " + t.CurrentRow[ "lodgement_id" ].ToString() + ", batch_lodgement = " + Core.Managers.DataManager.ReturnValueAsString( this.lodgement_number.Text, Core.SqlType.FieldString ) + " WHERE batch_number = " + Core.Managers.DataManager.ReturnValueAsString( dr[ "batch_number" ].ToString(), Core.SqlType.FieldString ) );
				// this is a fudge because some transactions are invisible
				Core.Managers.DataManager.Execute("UPDATE tblTransaction SET trans_lodged = 1 WHERE trans_batch = " + dr[ "batch_number" ].ToString() );
				// long.Parse throws if the bank value or the batch number is not numeric.
				Core.Managers.DataManager.Execute( "UPDATE tblTransaction SET bank_id = " + long.Parse( this.bank_id.SelectedValue.ToString() ) + " WHERE trans_batch = " + long.Parse( dr[ "batch_number" ].ToString() ) );
			}

			// update lodgement info
			t.CurrentRow[ "journal_summary_id" ] = je.JournalSummaryID;
			// The second save stores the journal summary id, which exists only after CommitEntry.
			t.Save();

			return true;
		}
	}
}
