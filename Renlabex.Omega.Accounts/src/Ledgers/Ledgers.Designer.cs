namespace Renlabex.Omega.Accounts.Ledgers {
    partial class Ledgers {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ledgers));
            this.lstLedgers = new Renlabex.Controls.RenlabexGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.chkShowArchived = new System.Windows.Forms.CheckBox();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.cmdImportLedgers = new Renlabex.Controls.ImageButton();
            this.cmdTransactionHistory = new Renlabex.Controls.ImageButton();
            this.cmdNewJournal = new Renlabex.Controls.ImageButton();
            this.cmdAssetsRegister = new Renlabex.Controls.ImageButton();
            this.cmdYearEnd = new Renlabex.Controls.ImageButton();
            this.cmdManage = new Renlabex.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // lstLedgers
            // 
            this.lstLedgers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstLedgers.BackColor = System.Drawing.Color.White;
            this.lstLedgers.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstLedgers.BorderWidth = 1;
            this.lstLedgers.DefaultColumnWidth = 100;
            this.lstLedgers.DefaultRowHeight = 18;
            this.lstLedgers.EmptyMessage = "";
            this.lstLedgers.FireEvents = true;
            this.lstLedgers.GridBehaviour = null;
            this.lstLedgers.HeadingHeight = 18;
            this.lstLedgers.Location = new System.Drawing.Point(0, 51);
            this.lstLedgers.Name = "lstLedgers";
            this.lstLedgers.PrintColumnWidths = "";
            this.lstLedgers.PrintLandscape = false;
            this.lstLedgers.PrintTitle = "Nominal Accounts";
            this.lstLedgers.SelectedIndex = -1;
            this.lstLedgers.SelectedValue = null;
            this.lstLedgers.Size = new System.Drawing.Size(920, 267);
            this.lstLedgers.SortColumn = null;
            this.lstLedgers.SortDirection = true;
            this.lstLedgers.TabIndex = 0;
            this.lstLedgers.VScrollPosition = 0;
            this.lstLedgers.DoubleClick += new System.EventHandler(this.lstLedgers_DoubleClick);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(28, 326);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(495, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "To review transactions for any nominal account simply double click on the relevant" +
                " row in the list above.";
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowArchived.AutoSize = true;
            this.chkShowArchived.ForeColor = System.Drawing.Color.White;
            this.chkShowArchived.Location = new System.Drawing.Point(773, 324);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(144, 17);
            this.chkShowArchived.TabIndex = 15;
            this.chkShowArchived.Text = "Show Archived Nominals";
            this.chkShowArchived.UseVisualStyleBackColor = true;
            this.chkShowArchived.Visible = false;
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.chkShowArchived_CheckedChanged);
            // 
            // ideaImage1
            // 
            this.ideaImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(6, 323);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 13;
            this.ideaImage1.Tooltip = "";
            // 
            // cmdImportLedgers
            // 
            this.cmdImportLedgers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImportLedgers.BackColor = System.Drawing.Color.Transparent;
            this.cmdImportLedgers.BorderColor = System.Drawing.Color.Transparent;
            this.cmdImportLedgers.ButtonText = "Import Standard Ledgers";
            this.cmdImportLedgers.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdImportLedgers.ForeColor = System.Drawing.Color.White;
            this.cmdImportLedgers.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.book_blue_next_24_shadow;
            this.cmdImportLedgers.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.book_blue_next_24_plain;
            this.cmdImportLedgers.Location = new System.Drawing.Point(269, 13);
            this.cmdImportLedgers.Name = "cmdImportLedgers";
            this.cmdImportLedgers.RollBorderColor = System.Drawing.Color.Black;
            this.cmdImportLedgers.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdImportLedgers.Size = new System.Drawing.Size(163, 28);
            this.cmdImportLedgers.TabIndex = 1;
            this.cmdImportLedgers.Tooltip = "";
            this.cmdImportLedgers.Click += new System.EventHandler(this.cmdImportLedgers_Click);
            // 
            // cmdTransactionHistory
            // 
            this.cmdTransactionHistory.BackColor = System.Drawing.Color.Transparent;
            this.cmdTransactionHistory.BorderColor = System.Drawing.Color.Transparent;
            this.cmdTransactionHistory.ButtonText = "Transaction History";
            this.cmdTransactionHistory.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdTransactionHistory.ForeColor = System.Drawing.Color.White;
            this.cmdTransactionHistory.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.history2_24_shadow;
            this.cmdTransactionHistory.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.history2_24_plain;
            this.cmdTransactionHistory.Location = new System.Drawing.Point(120, 13);
            this.cmdTransactionHistory.Name = "cmdTransactionHistory";
            this.cmdTransactionHistory.RollBorderColor = System.Drawing.Color.Black;
            this.cmdTransactionHistory.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdTransactionHistory.Size = new System.Drawing.Size(143, 28);
            this.cmdTransactionHistory.TabIndex = 1;
            this.cmdTransactionHistory.Tooltip = "";
            this.cmdTransactionHistory.Click += new System.EventHandler(this.cmdTransactionHistory_Click);
            // 
            // cmdNewJournal
            // 
            this.cmdNewJournal.BackColor = System.Drawing.Color.Transparent;
            this.cmdNewJournal.BorderColor = System.Drawing.Color.Transparent;
            this.cmdNewJournal.ButtonText = "Jounal Entry";
            this.cmdNewJournal.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdNewJournal.ForeColor = System.Drawing.Color.White;
            this.cmdNewJournal.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.book_blue_next_24_shadow;
            this.cmdNewJournal.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.book_blue_next_24_plain;
            this.cmdNewJournal.Location = new System.Drawing.Point(11, 13);
            this.cmdNewJournal.Name = "cmdNewJournal";
            this.cmdNewJournal.RollBorderColor = System.Drawing.Color.Black;
            this.cmdNewJournal.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdNewJournal.Size = new System.Drawing.Size(103, 28);
            this.cmdNewJournal.TabIndex = 1;
            this.cmdNewJournal.Tooltip = "";
            this.cmdNewJournal.Click += new System.EventHandler(this.cmdNewJournal_Click);
            // 
            // cmdAssetsRegister
            // 
            this.cmdAssetsRegister.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAssetsRegister.BackColor = System.Drawing.Color.Transparent;
            this.cmdAssetsRegister.BorderColor = System.Drawing.Color.Transparent;
            this.cmdAssetsRegister.ButtonText = "Assets Register";
            this.cmdAssetsRegister.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAssetsRegister.ForeColor = System.Drawing.Color.White;
            this.cmdAssetsRegister.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.car_sedan_grey_24_shadow;
            this.cmdAssetsRegister.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.car_sedan_grey_24_plain;
            this.cmdAssetsRegister.Location = new System.Drawing.Point(490, 13);
            this.cmdAssetsRegister.Name = "cmdAssetsRegister";
            this.cmdAssetsRegister.RollBorderColor = System.Drawing.Color.Black;
            this.cmdAssetsRegister.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdAssetsRegister.Size = new System.Drawing.Size(135, 28);
            this.cmdAssetsRegister.TabIndex = 2;
            this.cmdAssetsRegister.Tooltip = "";
            this.cmdAssetsRegister.Click += new System.EventHandler(this.cmdAssetsRegister_Click);
            // 
            // cmdYearEnd
            // 
            this.cmdYearEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdYearEnd.BackColor = System.Drawing.Color.Transparent;
            this.cmdYearEnd.BorderColor = System.Drawing.Color.Transparent;
            this.cmdYearEnd.ButtonText = "Year End";
            this.cmdYearEnd.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdYearEnd.ForeColor = System.Drawing.Color.White;
            this.cmdYearEnd.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.calendar_52_24_shadow;
            this.cmdYearEnd.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.calendar_52_24_plain;
            this.cmdYearEnd.Location = new System.Drawing.Point(631, 13);
            this.cmdYearEnd.Name = "cmdYearEnd";
            this.cmdYearEnd.RollBorderColor = System.Drawing.Color.Black;
            this.cmdYearEnd.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdYearEnd.Size = new System.Drawing.Size(95, 28);
            this.cmdYearEnd.TabIndex = 2;
            this.cmdYearEnd.Tooltip = "";
            this.cmdYearEnd.Click += new System.EventHandler(this.cmdYearEnd_Click);
            // 
            // cmdManage
            // 
            this.cmdManage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdManage.BackColor = System.Drawing.Color.Transparent;
            this.cmdManage.BorderColor = System.Drawing.Color.Transparent;
            this.cmdManage.ButtonText = "Manage Nominal Accounts";
            this.cmdManage.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdManage.ForeColor = System.Drawing.Color.White;
            this.cmdManage.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.books_preferences_shadow_24;
            this.cmdManage.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.books_preferences_plain_24;
            this.cmdManage.Location = new System.Drawing.Point(732, 13);
            this.cmdManage.Name = "cmdManage";
            this.cmdManage.RollBorderColor = System.Drawing.Color.Black;
            this.cmdManage.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdManage.Size = new System.Drawing.Size(185, 28);
            this.cmdManage.TabIndex = 2;
            this.cmdManage.Tooltip = "";
            this.cmdManage.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // Ledgers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.chkShowArchived);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ideaImage1);
            this.Controls.Add(this.cmdImportLedgers);
            this.Controls.Add(this.cmdTransactionHistory);
            this.Controls.Add(this.cmdNewJournal);
            this.Controls.Add(this.cmdAssetsRegister);
            this.Controls.Add(this.cmdYearEnd);
            this.Controls.Add(this.cmdManage);
            this.Controls.Add(this.lstLedgers);
            this.Name = "Ledgers";
            this.Size = new System.Drawing.Size(920, 347);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Renlabex.Controls.RenlabexGrid lstLedgers;
        private Renlabex.Controls.ImageButton cmdNewJournal;
        private Renlabex.Controls.ImageButton cmdManage;
        private Renlabex.Controls.ImageButton cmdImportLedgers;
        private Renlabex.Controls.ImageButton cmdTransactionHistory;
        private Renlabex.Controls.ImageButton cmdYearEnd;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private System.Windows.Forms.CheckBox chkShowArchived;
        private Renlabex.Controls.ImageButton cmdAssetsRegister;
    }
}
