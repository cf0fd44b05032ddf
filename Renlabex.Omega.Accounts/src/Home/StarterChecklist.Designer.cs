namespace Renlabex.Omega.Accounts.Home
{
    partial class StarterChecklist
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StarterChecklist));
            this.cmdConfigureLedgers = new System.Windows.Forms.Button();
            this.cmdReady = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.manualHelpButton1 = new Renlabex.Controls.ManualHelpButton();
            this.suppliersAddedCheck = new ChecklistItem();
            this.nominalAccountsCheck = new ChecklistItem();
            this.fundsAddedCheck = new ChecklistItem();
            this.bankAccountsAddedCheck = new ChecklistItem();
            this.openingBalancesSetupCheck = new ChecklistItem();
            this.openingBalancesSetup = new SetupItem();
            this.bankAccountsAdded = new SetupItem();
            this.fundsAdded = new SetupItem();
            this.nominalCodes = new SetupItem();
            this.suppliersAdded = new SetupItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdConfigureLedgers
            // 
            this.cmdConfigureLedgers.Location = new System.Drawing.Point(34, 264);
            this.cmdConfigureLedgers.Name = "cmdConfigureLedgers";
            this.cmdConfigureLedgers.Size = new System.Drawing.Size(137, 23);
            this.cmdConfigureLedgers.TabIndex = 50;
            this.cmdConfigureLedgers.Text = "Configure Ledgers";
            this.cmdConfigureLedgers.UseVisualStyleBackColor = true;
            this.cmdConfigureLedgers.Visible = false;
            this.cmdConfigureLedgers.Click += new System.EventHandler(this.cmdConfigureLedgers_Click);
            // 
            // cmdReady
            // 
            this.cmdReady.ForeColor = System.Drawing.Color.Black;
            this.cmdReady.Image = global::Renlabex.Omega.Accounts.Properties.Resources.checkbox_plain_16;
            this.cmdReady.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdReady.Location = new System.Drawing.Point(37, 223);
            this.cmdReady.Name = "cmdReady";
            this.cmdReady.Size = new System.Drawing.Size(137, 30);
            this.cmdReady.TabIndex = 41;
            this.cmdReady.Text = "Ready to Go!";
            this.cmdReady.UseVisualStyleBackColor = true;
            this.cmdReady.Click += new System.EventHandler(this.cmdReady_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(33, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(161, 24);
            this.label14.TabIndex = 35;
            this.label14.Text = "Starter Checklist";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Renlabex.Omega.Accounts.Properties.Resources.checkbox_plain_24;
            this.pictureBox2.Location = new System.Drawing.Point(10, 10);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(26, 27);
            this.pictureBox2.TabIndex = 34;
            this.pictureBox2.TabStop = false;
            // 
            // manualHelpButton1
            // 
            this.manualHelpButton1.BackColor = System.Drawing.Color.Transparent;
            this.manualHelpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.manualHelpButton1.ButtonText = "";
            this.manualHelpButton1.HelpFile = "accounts.chm";
            this.manualHelpButton1.IconSize = Renlabex.Controls.IconSizes.Medium;
            this.manualHelpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("manualHelpButton1.ImageOff")));
            this.manualHelpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("manualHelpButton1.ImageOn")));
            this.manualHelpButton1.Location = new System.Drawing.Point(198, 12);
            this.manualHelpButton1.Name = "manualHelpButton1";
            this.manualHelpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.manualHelpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.manualHelpButton1.Size = new System.Drawing.Size(24, 24);
            this.manualHelpButton1.TabIndex = 54;
            this.manualHelpButton1.Tooltip = "";
            this.manualHelpButton1.Topic = "Setting_up";
            // 
            // suppliersAddedCheck
            // 
            this.suppliersAddedCheck.Complete = false;
            this.suppliersAddedCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.suppliersAddedCheck.ForeColor = System.Drawing.Color.White;
            this.suppliersAddedCheck.Location = new System.Drawing.Point(15, 57);
            this.suppliersAddedCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.suppliersAddedCheck.Name = "suppliersAddedCheck";
            this.suppliersAddedCheck.Size = new System.Drawing.Size(177, 18);
            this.suppliersAddedCheck.TabIndex = 46;
            this.suppliersAddedCheck.Title = "Suppliers Added";
            // 
            // nominalAccountsCheck
            // 
            this.nominalAccountsCheck.Complete = false;
            this.nominalAccountsCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nominalAccountsCheck.ForeColor = System.Drawing.Color.White;
            this.nominalAccountsCheck.Location = new System.Drawing.Point(15, 152);
            this.nominalAccountsCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nominalAccountsCheck.Name = "nominalAccountsCheck";
            this.nominalAccountsCheck.Size = new System.Drawing.Size(207, 18);
            this.nominalAccountsCheck.TabIndex = 47;
            this.nominalAccountsCheck.Title = "Nominal Accounts Setup";
            // 
            // fundsAddedCheck
            // 
            this.fundsAddedCheck.Complete = false;
            this.fundsAddedCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fundsAddedCheck.ForeColor = System.Drawing.Color.White;
            this.fundsAddedCheck.Location = new System.Drawing.Point(15, 89);
            this.fundsAddedCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fundsAddedCheck.Name = "fundsAddedCheck";
            this.fundsAddedCheck.Size = new System.Drawing.Size(177, 18);
            this.fundsAddedCheck.TabIndex = 47;
            this.fundsAddedCheck.Title = "Funds Added";
            // 
            // bankAccountsAddedCheck
            // 
            this.bankAccountsAddedCheck.Complete = false;
            this.bankAccountsAddedCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bankAccountsAddedCheck.ForeColor = System.Drawing.Color.White;
            this.bankAccountsAddedCheck.Location = new System.Drawing.Point(15, 120);
            this.bankAccountsAddedCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bankAccountsAddedCheck.Name = "bankAccountsAddedCheck";
            this.bankAccountsAddedCheck.Size = new System.Drawing.Size(177, 18);
            this.bankAccountsAddedCheck.TabIndex = 48;
            this.bankAccountsAddedCheck.Title = "Bank Accounts Added";
            // 
            // openingBalancesSetupCheck
            // 
            this.openingBalancesSetupCheck.Complete = false;
            this.openingBalancesSetupCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openingBalancesSetupCheck.ForeColor = System.Drawing.Color.White;
            this.openingBalancesSetupCheck.Location = new System.Drawing.Point(15, 183);
            this.openingBalancesSetupCheck.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.openingBalancesSetupCheck.Name = "openingBalancesSetupCheck";
            this.openingBalancesSetupCheck.Size = new System.Drawing.Size(185, 34);
            this.openingBalancesSetupCheck.TabIndex = 49;
            this.openingBalancesSetupCheck.Title = "Opening Balances Setup";
            // 
            // openingBalancesSetup
            // 
            this.openingBalancesSetup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.openingBalancesSetup.BackColor = System.Drawing.Color.DimGray;
            this.openingBalancesSetup.CheckItem = this.openingBalancesSetupCheck;
            this.openingBalancesSetup.Complete = false;
            this.openingBalancesSetup.ConfigureButtonText = "    &Setup";
            this.openingBalancesSetup.Description = "Set up to match your existing accounts";
            this.openingBalancesSetup.ForeColor = System.Drawing.Color.White;
            this.openingBalancesSetup.HasItems = true;
            this.openingBalancesSetup.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.clipboard_next_down_32_shadow;
            this.openingBalancesSetup.Location = new System.Drawing.Point(259, 259);
            this.openingBalancesSetup.Name = "openingBalancesSetup";
            this.openingBalancesSetup.ReviewAllDialog = null;
            this.openingBalancesSetup.Size = new System.Drawing.Size(539, 53);
            this.openingBalancesSetup.TabIndex = 45;
            this.openingBalancesSetup.Title = "Opening Balances";
            this.openingBalancesSetup.ConfigureButtonClicked += new System.EventHandler(this.setupItemBalances_ConfigureButtonClicked);
            this.openingBalancesSetup.CompleteButtonClicked += new System.EventHandler(this.setupItemBalances_CompleteButtonClicked);
            // 
            // bankAccountsAdded
            // 
            this.bankAccountsAdded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bankAccountsAdded.BackColor = System.Drawing.Color.DimGray;
            this.bankAccountsAdded.CheckItem = this.bankAccountsAddedCheck;
            this.bankAccountsAdded.Complete = false;
            this.bankAccountsAdded.ConfigureButtonText = "    &Add";
            this.bankAccountsAdded.Description = "Current, savings and building society accounts.";
            this.bankAccountsAdded.ForeColor = System.Drawing.Color.White;
            this.bankAccountsAdded.HasItems = true;
            this.bankAccountsAdded.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.courthouse_32_shadow;
            this.bankAccountsAdded.Location = new System.Drawing.Point(258, 137);
            this.bankAccountsAdded.Name = "bankAccountsAdded";
            this.bankAccountsAdded.ReviewAllDialog = null;
            this.bankAccountsAdded.Size = new System.Drawing.Size(539, 53);
            this.bankAccountsAdded.TabIndex = 44;
            this.bankAccountsAdded.Title = "Bank Accounts";
            this.bankAccountsAdded.EditButtonClicked += new System.EventHandler(this.bankAccountsAdded_EditButtonClicked);
            this.bankAccountsAdded.ConfigureButtonClicked += new System.EventHandler(this.setupItemBanks_ConfigureButtonClicked);
            this.bankAccountsAdded.CompleteButtonClicked += new System.EventHandler(this.setupItemBanks_CompleteButtonClicked);
            // 
            // fundsAdded
            // 
            this.fundsAdded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fundsAdded.BackColor = System.Drawing.Color.DimGray;
            this.fundsAdded.CheckItem = this.fundsAddedCheck;
            this.fundsAdded.Complete = false;
            this.fundsAdded.ConfigureButtonText = "    &Add";
            this.fundsAdded.Description = "Setup restricted funds";
            this.fundsAdded.ForeColor = System.Drawing.Color.White;
            this.fundsAdded.HasItems = true;
            this.fundsAdded.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.cashier_32_shadow;
            this.fundsAdded.Location = new System.Drawing.Point(258, 73);
            this.fundsAdded.Name = "fundsAdded";
            this.fundsAdded.ReviewAllDialog = null;
            this.fundsAdded.Size = new System.Drawing.Size(539, 53);
            this.fundsAdded.TabIndex = 43;
            this.fundsAdded.Title = "Funds";
            this.fundsAdded.EditButtonClicked += new System.EventHandler(this.fundsAdded_EditButtonClicked);
            this.fundsAdded.ConfigureButtonClicked += new System.EventHandler(this.setupItem2_ConfigureButtonClicked);
            this.fundsAdded.CompleteButtonClicked += new System.EventHandler(this.setupItemFunds_CompleteButtonClicked);
            // 
            // nominalCodes
            // 
            this.nominalCodes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.nominalCodes.BackColor = System.Drawing.Color.DimGray;
            this.nominalCodes.CheckItem = this.nominalAccountsCheck;
            this.nominalCodes.Complete = false;
            this.nominalCodes.ConfigureButtonText = "    &Setup";
            this.nominalCodes.Description = "Setup Nominal Accounts";
            this.nominalCodes.ForeColor = System.Drawing.Color.White;
            this.nominalCodes.HasItems = true;
            this.nominalCodes.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.books_32_shadow;
            this.nominalCodes.Location = new System.Drawing.Point(256, 200);
            this.nominalCodes.Name = "nominalCodes";
            this.nominalCodes.ReviewAllDialog = null;
            this.nominalCodes.Size = new System.Drawing.Size(539, 53);
            this.nominalCodes.TabIndex = 43;
            this.nominalCodes.Title = "Nominal Accounts";
            this.nominalCodes.ConfigureButtonClicked += new System.EventHandler(this.nominalCodes_ConfigureButtonClicked);
            this.nominalCodes.CompleteButtonClicked += new System.EventHandler(this.nominalCodes_CompleteButtonClicked);
            // 
            // suppliersAdded
            // 
            this.suppliersAdded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.suppliersAdded.BackColor = System.Drawing.Color.DimGray;
            this.suppliersAdded.CheckItem = this.suppliersAddedCheck;
            this.suppliersAdded.Complete = false;
            this.suppliersAdded.ConfigureButtonText = "    &Add";
            this.suppliersAdded.Description = "Allows you to easily track bills and purchases";
            this.suppliersAdded.ForeColor = System.Drawing.Color.White;
            this.suppliersAdded.HasItems = true;
            this.suppliersAdded.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.businessmen_32_shadow;
            this.suppliersAdded.Location = new System.Drawing.Point(258, 2);
            this.suppliersAdded.Name = "suppliersAdded";
            this.suppliersAdded.ReviewAllDialog = null;
            this.suppliersAdded.Size = new System.Drawing.Size(539, 53);
            this.suppliersAdded.TabIndex = 42;
            this.suppliersAdded.Title = "Suppliers";
            this.suppliersAdded.EditButtonClicked += new System.EventHandler(this.suppliersAdded_EditButtonClicked);
            this.suppliersAdded.ConfigureButtonClicked += new System.EventHandler(this.setupItemSuppliers_ConfigureButtonClicked);
            this.suppliersAdded.CompleteButtonClicked += new System.EventHandler(this.setupItemSuppliers_CompleteButtonClicked);
            // 
            // StarterChecklist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.manualHelpButton1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.cmdConfigureLedgers);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.openingBalancesSetupCheck);
            this.Controls.Add(this.cmdReady);
            this.Controls.Add(this.bankAccountsAddedCheck);
            this.Controls.Add(this.suppliersAdded);
            this.Controls.Add(this.nominalAccountsCheck);
            this.Controls.Add(this.fundsAddedCheck);
            this.Controls.Add(this.nominalCodes);
            this.Controls.Add(this.fundsAdded);
            this.Controls.Add(this.suppliersAddedCheck);
            this.Controls.Add(this.bankAccountsAdded);
            this.Controls.Add(this.openingBalancesSetup);
            this.Name = "StarterChecklist";
            this.Size = new System.Drawing.Size(798, 352);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button cmdReady;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox pictureBox2;
        private ChecklistItem fundsAddedCheck;
        private ChecklistItem suppliersAddedCheck;
        private ChecklistItem openingBalancesSetupCheck;
        private ChecklistItem bankAccountsAddedCheck;
        private System.Windows.Forms.Button cmdConfigureLedgers;
        private Renlabex.Controls.ManualHelpButton manualHelpButton1;
        private ChecklistItem nominalAccountsCheck;
        private SetupItem openingBalancesSetup;
        private SetupItem bankAccountsAdded;
        private SetupItem fundsAdded;
        private SetupItem nominalCodes;
        private SetupItem suppliersAdded;
    }
}
