namespace Renlabex.Omega.Accounts.BankAccounts
{
    partial class frmReconcileBankAccount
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReconcileBankAccount));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.reconcile_amount = new Renlabex.Controls.NumericTextBox();
            this.cmdBegin = new System.Windows.Forms.Button();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.statement_number = new System.Windows.Forms.TextBox();
            this.statement_date = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.focusArea2 = new Renlabex.Omega.Controls.FocusArea();
            this.cmdReconcile = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblStartingBalance = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblTotalOut = new System.Windows.Forms.Label();
            this.lblTotalIn = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblEndBalance = new System.Windows.Forms.Label();
            this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
            this.cmdRecordLodgement = new System.Windows.Forms.Button();
            this.cmdRecordPayment = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lstTransactions = new Renlabex.Controls.RenlabexGrid();
            this.bank_id = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.focusArea2.SuspendLayout();
            this.focusArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.Controls.Add(this.groupBoxArea2);
            this.screenPanel1.Icon = Renlabex.Omega.Accounts.Properties.Resources.row_preferences_24_shadow;
            this.screenPanel1.ScreenName = "Reconcile Bank Account";
            this.screenPanel1.Size = new System.Drawing.Size(776, 549);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 549);
            this.pnlButtonBar.Size = new System.Drawing.Size(776, 50);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(665, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(99, 28);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "   &Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.bank_id);
            this.groupBoxArea1.Controls.Add(this.reconcile_amount);
            this.groupBoxArea1.Controls.Add(this.cmdBegin);
            this.groupBoxArea1.Controls.Add(this.ideaImage1);
            this.groupBoxArea1.Controls.Add(this.statement_number);
            this.groupBoxArea1.Controls.Add(this.statement_date);
            this.groupBoxArea1.Controls.Add(this.label6);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(6, 41);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(761, 151);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Step 1 - Choose Bank and Statement Options";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // reconcile_amount
            // 
            this.reconcile_amount.AllowDecimalValues = true;
            this.reconcile_amount.Location = new System.Drawing.Point(127, 116);
            this.reconcile_amount.Name = "reconcile_amount";
            this.reconcile_amount.Size = new System.Drawing.Size(81, 20);
            this.reconcile_amount.TabIndex = 3;
            this.reconcile_amount.Text = "0.00";
            this.reconcile_amount.TreatBlankAsZero = false;
            // 
            // cmdBegin
            // 
            this.cmdBegin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdBegin.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdBegin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdBegin.Location = new System.Drawing.Point(214, 114);
            this.cmdBegin.Name = "cmdBegin";
            this.cmdBegin.Size = new System.Drawing.Size(75, 23);
            this.cmdBegin.TabIndex = 4;
            this.cmdBegin.Text = "   &Begin";
            this.cmdBegin.UseVisualStyleBackColor = true;
            this.cmdBegin.Click += new System.EventHandler(this.cmdBegin_Click);
            // 
            // ideaImage1
            // 
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(316, 31);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 4;
            this.ideaImage1.Tooltip = "";
            // 
            // statement_number
            // 
            this.statement_number.Location = new System.Drawing.Point(127, 89);
            this.statement_number.Name = "statement_number";
            this.statement_number.Size = new System.Drawing.Size(81, 20);
            this.statement_number.TabIndex = 2;
            // 
            // statement_date
            // 
            this.statement_date.Location = new System.Drawing.Point(127, 60);
            this.statement_date.Name = "statement_date";
            this.statement_date.Size = new System.Drawing.Size(137, 20);
            this.statement_date.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 119);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Statement Balance:";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(338, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(408, 106);
            this.label4.TabIndex = 1;
            this.label4.Text = "You can also reconcile your statements page by page. Simply add a slash \'/\' follo" +
                "wed by the page number into the statement number box above.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Statement Number:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Statement Date:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Bank Account:";
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.focusArea2);
            this.groupBoxArea2.Controls.Add(this.focusArea1);
            this.groupBoxArea2.Controls.Add(this.lstTransactions);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(6, 195);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(761, 351);
            this.groupBoxArea2.TabIndex = 1;
            this.groupBoxArea2.Title = "Step 2 - Tick transactions which appear on your statement.";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // focusArea2
            // 
            this.focusArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea2.BackColor = System.Drawing.Color.Transparent;
            this.focusArea2.BarColor = System.Drawing.Color.Teal;
            this.focusArea2.Controls.Add(this.cmdReconcile);
            this.focusArea2.Controls.Add(this.label11);
            this.focusArea2.Controls.Add(this.label10);
            this.focusArea2.Controls.Add(this.lblStartingBalance);
            this.focusArea2.Controls.Add(this.label9);
            this.focusArea2.Controls.Add(this.lblTotalOut);
            this.focusArea2.Controls.Add(this.lblTotalIn);
            this.focusArea2.Controls.Add(this.label8);
            this.focusArea2.Controls.Add(this.lblTarget);
            this.focusArea2.Controls.Add(this.label7);
            this.focusArea2.Controls.Add(this.lblEndBalance);
            this.focusArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea2.Icon = Renlabex.Omega.Accounts.Properties.Resources.row_preferences_24_shadow;
            this.focusArea2.Location = new System.Drawing.Point(475, 138);
            this.focusArea2.Name = "focusArea2";
            this.focusArea2.Size = new System.Drawing.Size(283, 210);
            this.focusArea2.TabIndex = 2;
            this.focusArea2.Title = "Reconcile Progress";
            this.focusArea2.TitleColor = System.Drawing.Color.White;
            this.focusArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdReconcile
            // 
            this.cmdReconcile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdReconcile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdReconcile.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdReconcile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdReconcile.Location = new System.Drawing.Point(155, 180);
            this.cmdReconcile.Name = "cmdReconcile";
            this.cmdReconcile.Size = new System.Drawing.Size(105, 23);
            this.cmdReconcile.TabIndex = 0;
            this.cmdReconcile.Text = "   &Reconcile";
            this.cmdReconcile.UseVisualStyleBackColor = true;
            this.cmdReconcile.Click += new System.EventHandler(this.cmdReconcile_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Starting Balance:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 93);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(83, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Total Payments:";
            // 
            // lblStartingBalance
            // 
            this.lblStartingBalance.AutoSize = true;
            this.lblStartingBalance.Location = new System.Drawing.Point(122, 42);
            this.lblStartingBalance.Name = "lblStartingBalance";
            this.lblStartingBalance.Size = new System.Drawing.Size(0, 13);
            this.lblStartingBalance.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 67);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Total Receipts:";
            // 
            // lblTotalOut
            // 
            this.lblTotalOut.AutoSize = true;
            this.lblTotalOut.Location = new System.Drawing.Point(122, 93);
            this.lblTotalOut.Name = "lblTotalOut";
            this.lblTotalOut.Size = new System.Drawing.Size(0, 13);
            this.lblTotalOut.TabIndex = 0;
            // 
            // lblTotalIn
            // 
            this.lblTotalIn.AutoSize = true;
            this.lblTotalIn.Location = new System.Drawing.Point(122, 67);
            this.lblTotalIn.Name = "lblTotalIn";
            this.lblTotalIn.Size = new System.Drawing.Size(0, 13);
            this.lblTotalIn.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(85, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Ending Balance:";
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTarget.Location = new System.Drawing.Point(122, 148);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(0, 13);
            this.lblTarget.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 148);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Target:";
            // 
            // lblEndBalance
            // 
            this.lblEndBalance.AutoSize = true;
            this.lblEndBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndBalance.Location = new System.Drawing.Point(122, 117);
            this.lblEndBalance.Name = "lblEndBalance";
            this.lblEndBalance.Size = new System.Drawing.Size(0, 13);
            this.lblEndBalance.TabIndex = 0;
            // 
            // focusArea1
            // 
            this.focusArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea1.BackColor = System.Drawing.Color.Transparent;
            this.focusArea1.BarColor = System.Drawing.Color.Teal;
            this.focusArea1.Controls.Add(this.cmdRecordLodgement);
            this.focusArea1.Controls.Add(this.cmdRecordPayment);
            this.focusArea1.Controls.Add(this.label5);
            this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea1.Icon = Renlabex.Omega.Accounts.Properties.Resources.help2_24_shadow;
            this.focusArea1.Location = new System.Drawing.Point(475, 24);
            this.focusArea1.Name = "focusArea1";
            this.focusArea1.Size = new System.Drawing.Size(283, 108);
            this.focusArea1.TabIndex = 1;
            this.focusArea1.Title = "Spotted something you haven\'t recorded?";
            this.focusArea1.TitleColor = System.Drawing.Color.Empty;
            this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdRecordLodgement
            // 
            this.cmdRecordLodgement.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRecordLodgement.Image = global::Renlabex.Omega.Accounts.Properties.Resources.arrow_left_green_16_plain;
            this.cmdRecordLodgement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRecordLodgement.Location = new System.Drawing.Point(47, 76);
            this.cmdRecordLodgement.Name = "cmdRecordLodgement";
            this.cmdRecordLodgement.Size = new System.Drawing.Size(102, 23);
            this.cmdRecordLodgement.TabIndex = 0;
            this.cmdRecordLodgement.Text = "   &Receipt";
            this.cmdRecordLodgement.UseVisualStyleBackColor = true;
            this.cmdRecordLodgement.Click += new System.EventHandler(this.cmdRecordLodgement_Click);
            // 
            // cmdRecordPayment
            // 
            this.cmdRecordPayment.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRecordPayment.Image = global::Renlabex.Omega.Accounts.Properties.Resources.arrow_right_green_16_plain;
            this.cmdRecordPayment.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRecordPayment.Location = new System.Drawing.Point(155, 76);
            this.cmdRecordPayment.Name = "cmdRecordPayment";
            this.cmdRecordPayment.Size = new System.Drawing.Size(102, 23);
            this.cmdRecordPayment.TabIndex = 1;
            this.cmdRecordPayment.Text = "   &Payment";
            this.cmdRecordPayment.UseVisualStyleBackColor = true;
            this.cmdRecordPayment.Click += new System.EventHandler(this.cmdRecordPayment_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(215, 35);
            this.label5.TabIndex = 1;
            this.label5.Text = "To record a new transaction select one of the following options:";
            // 
            // lstTransactions
            // 
            this.lstTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTransactions.BackColor = System.Drawing.Color.White;
            this.lstTransactions.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstTransactions.BorderWidth = 1;
            this.lstTransactions.DefaultColumnWidth = 100;
            this.lstTransactions.DefaultRowHeight = 18;
            this.lstTransactions.EmptyMessage = "";
            this.lstTransactions.FireEvents = true;
            this.lstTransactions.GridBehaviour = null;
            this.lstTransactions.HeadingHeight = 18;
            this.lstTransactions.Location = new System.Drawing.Point(3, 24);
            this.lstTransactions.Name = "lstTransactions";
            this.lstTransactions.PrintColumnWidths = "";
            this.lstTransactions.PrintLandscape = false;
            this.lstTransactions.PrintTitle = "Untitled";
            this.lstTransactions.SelectedIndex = -1;
            this.lstTransactions.SelectedValue = null;
            this.lstTransactions.Size = new System.Drawing.Size(466, 324);
            this.lstTransactions.SortColumn = null;
            this.lstTransactions.SortDirection = true;
            this.lstTransactions.TabIndex = 0;
            this.lstTransactions.VScrollPosition = 0;
            // 
            // bank_id
            // 
            this.bank_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bank_id.FormattingEnabled = true;
            this.bank_id.Location = new System.Drawing.Point(127, 30);
            this.bank_id.Name = "bank_id";
            this.bank_id.Size = new System.Drawing.Size(137, 21);
            this.bank_id.TabIndex = 0;
            this.bank_id.SelectedValueChanged += new System.EventHandler(this.bank_id_SelectedValueChanged);
            // 
            // frmReconcileBankAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(776, 599);
            this.Name = "frmReconcileBankAccount";
            this.Text = "Reconcile Bank Account";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.groupBoxArea2.ResumeLayout(false);
            this.focusArea2.ResumeLayout(false);
            this.focusArea2.PerformLayout();
            this.focusArea1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdBegin;
        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private System.Windows.Forms.TextBox statement_number;
        private System.Windows.Forms.DateTimePicker statement_date;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private Renlabex.Controls.RenlabexGrid lstTransactions;
        private Renlabex.Omega.Controls.FocusArea focusArea1;
        private System.Windows.Forms.Button cmdRecordPayment;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdRecordLodgement;
        private System.Windows.Forms.Label lblTotalIn;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdReconcile;
        private Renlabex.Controls.NumericTextBox reconcile_amount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblStartingBalance;
        private System.Windows.Forms.Label lblEndBalance;
        private Renlabex.Omega.Accounts.Controls.BanksDropDown bank_id;
        private Renlabex.Omega.Controls.FocusArea focusArea2;
        private System.Windows.Forms.Label lblTotalOut;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.Label label7;

    }
}
