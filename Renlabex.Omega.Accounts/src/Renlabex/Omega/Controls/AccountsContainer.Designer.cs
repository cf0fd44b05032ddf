namespace Renlabex.Omega.Controls
{
    partial class AccountsContainer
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMenuStrip = new System.Windows.Forms.Panel();
            this.pnlApplicationContainer = new System.Windows.Forms.Panel();
            this.getHelpButton = new Renlabex.Omega.Controls.ctlModuleSelectButton();
            this.btnHome = new Renlabex.Omega.Controls.ctlModuleSelectButton();
            this.cmdReports = new Renlabex.Omega.Controls.ctlModuleSelectButton();
            this.btnLedgers = new Renlabex.Omega.Controls.ctlModuleSelectButton();
            this.btnBankAccounts = new Renlabex.Omega.Controls.ctlModuleSelectButton();
            this.btnIncomeExpense = new Renlabex.Omega.Controls.ctlModuleSelectButton();
            this.btnSuppliers = new Renlabex.Omega.Controls.ctlModuleSelectButton();
            this.pnlMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenuStrip
            // 
            this.pnlMenuStrip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMenuStrip.Controls.Add(this.getHelpButton);
            this.pnlMenuStrip.Controls.Add(this.btnHome);
            this.pnlMenuStrip.Controls.Add(this.cmdReports);
            this.pnlMenuStrip.Controls.Add(this.btnLedgers);
            this.pnlMenuStrip.Controls.Add(this.btnBankAccounts);
            this.pnlMenuStrip.Controls.Add(this.btnIncomeExpense);
            this.pnlMenuStrip.Controls.Add(this.btnSuppliers);
            this.pnlMenuStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.pnlMenuStrip.Name = "pnlMenuStrip";
            this.pnlMenuStrip.Size = new System.Drawing.Size(745, 68);
            this.pnlMenuStrip.TabIndex = 0;
            // 
            // pnlApplicationContainer
            // 
            this.pnlApplicationContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlApplicationContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlApplicationContainer.Location = new System.Drawing.Point(0, 68);
            this.pnlApplicationContainer.Name = "pnlApplicationContainer";
            this.pnlApplicationContainer.Size = new System.Drawing.Size(745, 332);
            this.pnlApplicationContainer.TabIndex = 1;
            // 
            // getHelpButton
            // 
            this.getHelpButton.AlwaysBold = true;
            this.getHelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.getHelpButton.Disabled = false;
            this.getHelpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.getHelpButton.ForeColor = System.Drawing.Color.Black;
            this.getHelpButton.GreyScale = false;
            this.getHelpButton.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.help2_32_shadow;
            this.getHelpButton.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.help2_32_plain;
            this.getHelpButton.LabelText = "Get Help";
            this.getHelpButton.Location = new System.Drawing.Point(673, 7);
            this.getHelpButton.Name = "getHelpButton";
            this.getHelpButton.OverImage = false;
            this.getHelpButton.SelectedColor = System.Drawing.Color.Transparent;
            this.getHelpButton.Size = new System.Drawing.Size(61, 58);
            this.getHelpButton.TabIndex = 3;
            this.getHelpButton.NavigationButtonSelected += new Renlabex.Omega.Controls.NavigationButtonSelectedHandler(this.getHelpButton_NavigationButtonSelected);
            // 
            // btnHome
            // 
            this.btnHome.AlwaysBold = false;
            this.btnHome.Disabled = false;
            this.btnHome.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHome.ForeColor = System.Drawing.Color.Black;
            this.btnHome.GreyScale = false;
            this.btnHome.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.history2_shadow_32;
            this.btnHome.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.history2_plain_32;
            this.btnHome.LabelText = "Home";
            this.btnHome.Location = new System.Drawing.Point(10, 7);
            this.btnHome.Name = "btnHome";
            this.btnHome.OverImage = false;
            this.btnHome.SelectedColor = System.Drawing.Color.Transparent;
            this.btnHome.Size = new System.Drawing.Size(70, 58);
            this.btnHome.TabIndex = 2;
            this.btnHome.NavigationButtonSelected += new Renlabex.Omega.Controls.NavigationButtonSelectedHandler(this.cmdHome_NavigationButtonSelected);
            // 
            // cmdReports
            // 
            this.cmdReports.AlwaysBold = false;
            this.cmdReports.Disabled = false;
            this.cmdReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdReports.ForeColor = System.Drawing.Color.Black;
            this.cmdReports.GreyScale = false;
            this.cmdReports.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.note_view_32_shadow;
            this.cmdReports.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.note_view_32_plain;
            this.cmdReports.LabelText = "Financial Reports";
            this.cmdReports.Location = new System.Drawing.Point(532, 7);
            this.cmdReports.Name = "cmdReports";
            this.cmdReports.OverImage = false;
            this.cmdReports.SelectedColor = System.Drawing.Color.Transparent;
            this.cmdReports.Size = new System.Drawing.Size(99, 58);
            this.cmdReports.TabIndex = 1;
            this.cmdReports.NavigationButtonSelected += new Renlabex.Omega.Controls.NavigationButtonSelectedHandler(this.cmdReports_NavigationButtonSelected);
            // 
            // btnLedgers
            // 
            this.btnLedgers.AlwaysBold = false;
            this.btnLedgers.Disabled = false;
            this.btnLedgers.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLedgers.ForeColor = System.Drawing.Color.Black;
            this.btnLedgers.GreyScale = false;
            this.btnLedgers.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.books_32_shadow;
            this.btnLedgers.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.books_32_plain;
            this.btnLedgers.LabelText = "Nominals";
            this.btnLedgers.Location = new System.Drawing.Point(207, 7);
            this.btnLedgers.Name = "btnLedgers";
            this.btnLedgers.OverImage = false;
            this.btnLedgers.SelectedColor = System.Drawing.Color.Transparent;
            this.btnLedgers.Size = new System.Drawing.Size(65, 58);
            this.btnLedgers.TabIndex = 0;
            this.btnLedgers.NavigationButtonSelected += new Renlabex.Omega.Controls.NavigationButtonSelectedHandler(this.btnLedgers_NavigationButtonSelected);
            // 
            // btnBankAccounts
            // 
            this.btnBankAccounts.AlwaysBold = false;
            this.btnBankAccounts.Disabled = false;
            this.btnBankAccounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBankAccounts.ForeColor = System.Drawing.Color.Black;
            this.btnBankAccounts.GreyScale = false;
            this.btnBankAccounts.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.courthouse_32_shadow;
            this.btnBankAccounts.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.courthouse_32_plain;
            this.btnBankAccounts.LabelText = "Bank Accounts";
            this.btnBankAccounts.Location = new System.Drawing.Point(291, 7);
            this.btnBankAccounts.Name = "btnBankAccounts";
            this.btnBankAccounts.OverImage = false;
            this.btnBankAccounts.SelectedColor = System.Drawing.Color.Transparent;
            this.btnBankAccounts.Size = new System.Drawing.Size(100, 58);
            this.btnBankAccounts.TabIndex = 0;
            this.btnBankAccounts.NavigationButtonSelected += new Renlabex.Omega.Controls.NavigationButtonSelectedHandler(this.btnBankAccounts_NavigationButtonSelected);
            // 
            // btnIncomeExpense
            // 
            this.btnIncomeExpense.AlwaysBold = false;
            this.btnIncomeExpense.Disabled = false;
            this.btnIncomeExpense.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIncomeExpense.ForeColor = System.Drawing.Color.Black;
            this.btnIncomeExpense.GreyScale = false;
            this.btnIncomeExpense.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.document_dirty_32_shadow;
            this.btnIncomeExpense.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.document_dirty_32_plain;
            this.btnIncomeExpense.LabelText = "Income & Expense";
            this.btnIncomeExpense.Location = new System.Drawing.Point(77, 7);
            this.btnIncomeExpense.Name = "btnIncomeExpense";
            this.btnIncomeExpense.OverImage = false;
            this.btnIncomeExpense.SelectedColor = System.Drawing.Color.Transparent;
            this.btnIncomeExpense.Size = new System.Drawing.Size(114, 58);
            this.btnIncomeExpense.TabIndex = 0;
            this.btnIncomeExpense.NavigationButtonSelected += new Renlabex.Omega.Controls.NavigationButtonSelectedHandler(this.btnIncomeExpense_NavigationButtonSelected);
            // 
            // btnSuppliers
            // 
            this.btnSuppliers.AlwaysBold = false;
            this.btnSuppliers.Disabled = false;
            this.btnSuppliers.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSuppliers.ForeColor = System.Drawing.Color.Black;
            this.btnSuppliers.GreyScale = false;
            this.btnSuppliers.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.businessmen_32_shadow;
            this.btnSuppliers.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.businessmen_32_plain;
            this.btnSuppliers.LabelText = "Bills & Suppliers";
            this.btnSuppliers.Location = new System.Drawing.Point(419, 7);
            this.btnSuppliers.Name = "btnSuppliers";
            this.btnSuppliers.OverImage = false;
            this.btnSuppliers.SelectedColor = System.Drawing.Color.Transparent;
            this.btnSuppliers.Size = new System.Drawing.Size(89, 58);
            this.btnSuppliers.TabIndex = 0;
            this.btnSuppliers.NavigationButtonSelected += new Renlabex.Omega.Controls.NavigationButtonSelectedHandler(this.cmdSuppliers_NavigationButtonSelected);
            // 
            // AccountsContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlApplicationContainer);
            this.Controls.Add(this.pnlMenuStrip);
            this.Name = "AccountsContainer";
            this.Size = new System.Drawing.Size(745, 400);
            this.pnlMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMenuStrip;
        private ctlModuleSelectButton btnSuppliers;
        private System.Windows.Forms.Panel pnlApplicationContainer;
        private ctlModuleSelectButton btnBankAccounts;
        private ctlModuleSelectButton btnLedgers;
        private ctlModuleSelectButton cmdReports;
        private ctlModuleSelectButton btnIncomeExpense;
        private ctlModuleSelectButton btnHome;
        private ctlModuleSelectButton getHelpButton;
    }
}
