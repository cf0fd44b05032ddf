/*
 * Lists the bank rows that are not hidden in a grid and lets the user create, edit or remove them.
 * The constructor defines two columns and a DataTable-backed data control. The Load event then
 * calls LoadBanks, which queries tblBank for rows with bank_hide = 0, sorted by name. Each action
 * handler calls LoadBanks again after a successful change so the grid matches the table. Removal
 * never deletes the row; it sets bank_hide, which LoadBanks filters out.
 */
using System;
using System.Windows.Forms;
using Renlabex.Controls;
using System.Data;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Configurations {
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Configuration tool for working with Banks.
    /// </summary>
    public class Banks : Controls.ConfigurationTool {

        #region Fields

        private Renlabex.Controls.RenlabexGrid lstFunds;
        private Button cmdDeleteBank;
        private Button cmdEditCategory;
        private Button cmdAddCategory;
        private Label label1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.ComponentModel.IContainer components = null;

        #endregion // Fields

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Banks));
            this.lstFunds = new Renlabex.Controls.RenlabexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.cmdDeleteBank = new System.Windows.Forms.Button();
            this.cmdEditCategory = new System.Windows.Forms.Button();
            this.cmdAddCategory = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstFunds
            // 
            this.lstFunds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFunds.BackColor = System.Drawing.Color.White;
            this.lstFunds.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstFunds.BorderWidth = 1;
            this.lstFunds.DefaultColumnWidth = 100;
            this.lstFunds.DefaultRowHeight = 18;
            this.lstFunds.EmptyMessage = "No banks setup";
            this.lstFunds.FireEvents = true;
            this.lstFunds.GridBehaviour = null;
            this.lstFunds.HeadingHeight = 18;
            this.lstFunds.Location = new System.Drawing.Point(3, 52);
            this.lstFunds.Name = "lstFunds";
            this.lstFunds.PrintColumnWidths = "";
            this.lstFunds.PrintLandscape = false;
            this.lstFunds.PrintTitle = "Untitled";
            this.lstFunds.SelectedIndex = -1;
            this.lstFunds.SelectedValue = null;
            this.lstFunds.Size = new System.Drawing.Size(285, 211);
            this.lstFunds.SortColumn = null;
            this.lstFunds.SortDirection = true;
            this.lstFunds.TabIndex = 0;
            this.lstFunds.VScrollPosition = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(25, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(420, 40);
            this.label1.TabIndex = 4;
            this.label1.Text = "To record income you will need to setup at least one bank account, however you should create at least one account for each account you have.";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(3, 9);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 5;
            this.infoImage1.Tooltip = "";
            // 
            // cmdDeleteBank
            // 
            this.cmdDeleteBank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeleteBank.BackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteBank.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDeleteBank.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdDeleteBank.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDeleteBank.Location = new System.Drawing.Point(294, 120);
            this.cmdDeleteBank.Name = "cmdDeleteBank";
            this.cmdDeleteBank.Size = new System.Drawing.Size(151, 28);
            this.cmdDeleteBank.TabIndex = 3;
            this.cmdDeleteBank.Text = "&Delete Bank...";
            this.cmdDeleteBank.UseVisualStyleBackColor = false;
            this.cmdDeleteBank.Click += new System.EventHandler(this.cmdDeleteBank_Click);
            // 
            // cmdEditCategory
            // 
            this.cmdEditCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditCategory.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditCategory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdEditCategory.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEditCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEditCategory.Location = new System.Drawing.Point(294, 86);
            this.cmdEditCategory.Name = "cmdEditCategory";
            this.cmdEditCategory.Size = new System.Drawing.Size(151, 28);
            this.cmdEditCategory.TabIndex = 2;
            this.cmdEditCategory.Text = "&Edit Bank...";
            this.cmdEditCategory.UseVisualStyleBackColor = false;
            this.cmdEditCategory.Click += new System.EventHandler(this.cmdEditCategory_Click);
            // 
            // cmdAddCategory
            // 
            this.cmdAddCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddCategory.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddCategory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddCategory.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdAddCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddCategory.Location = new System.Drawing.Point(294, 52);
            this.cmdAddCategory.Name = "cmdAddCategory";
            this.cmdAddCategory.Size = new System.Drawing.Size(151, 28);
            this.cmdAddCategory.TabIndex = 1;
            this.cmdAddCategory.Text = "Create &Bank...";
            this.cmdAddCategory.UseVisualStyleBackColor = false;
            this.cmdAddCategory.Click += new System.EventHandler(this.cmdAddCategory_Click);
            // 
            // Banks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.infoImage1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdDeleteBank);
            this.Controls.Add(this.cmdEditCategory);
            this.Controls.Add(this.cmdAddCategory);
            this.Controls.Add(this.lstFunds);
            this.Description = "Create bank accounts to receive income  into.";
            this.Name = "Banks";
            this.Priority = 70;
            this.SecurityCode = "Finance\\Income Recording\\Setup";
            this.Size = new System.Drawing.Size(448, 266);
            this.Title = "Banks";
            this.ResumeLayout(false);

        }
        #endregion // Component Designer generated code
        #region Constructors

        /// <summary>
        /// Creates a new Banks config.
        /// </summary>
        public Banks() {
            InitializeComponent();

            lstFunds.Columns.NewColumn("bank_name", "Bank Name");
            lstFunds.Columns.NewColumn("account_name", "Account Name");

            lstFunds.ColumnWidths = "100%,150";
            // LoadBanks assigns a DataTable as the grid's DataSource, which is the type this data
            // control is built around.
            lstFunds.DataControl = new RenlabexGridDataControlDataTable(lstFunds);

            // The query runs when the control loads, not during construction.
            this.Load += new EventHandler(Funds_Load);

        }

        #endregion // Constructors
        #region Methods

        void Funds_Load(object sender, EventArgs e) {
            LoadBanks();
        }

        void LoadBanks() {
            // Rows with a nonzero bank_hide flag are excluded, so a bank removed by
            // cmdDeleteBank_Click disappears on the next reload.
            DataTable dt = DataManager.Query("SELECT * FROM tblBank WHERE bank_hide = 0 ORDER BY bank_name");

            lstFunds.DataSource = dt;
        }

        #endregion // Methods
        #region Properties

        /// <summary>
        /// Gets the small icon list item assigned to this config.
        /// </summary>
        public override Renlabex.Controls.IconList.SmallIconListItem SmallIconListItem {
            // Builds a new item on every read and points Reference back at this config, so
            // whatever shows the item can reach the tool.
            get {
                Renlabex.Controls.IconList.SmallIconListItem item = new Renlabex.Controls.IconList.SmallIconListItem();

                item.Image = Renlabex.Omega.Properties.Resources.money2_edit_plain_24;
                item.Description = this.Description;
                item.Title = this.Title;

                item.Reference = this;

                return item;
            }
        }

        #endregion // Properties

        private void cmdAddCategory_Click(object sender, EventArgs e) {
            frmBank oF = new frmBank();
            // The grid reloads only when the dialog returns OK; a cancelled dialog leaves the list
            // untouched.
            if (oF.ShowDialog() == DialogResult.OK) LoadBanks();
        }

        private void cmdEditCategory_Click(object sender, EventArgs e) {
            // SelectedIndex is -1 when no row is selected, which is also the value set by the
            // designer.
            if (lstFunds.SelectedIndex == -1) {
                Prompt.Alert("Sorry, you must select a bank from the list to continue.", "Edit Bank");
            } else {
                frmBank oF = new frmBank(lstFunds.SelectedValue.ToString());
                if (oF.ShowDialog() == DialogResult.OK) LoadBanks();
            }
        }

        private void cmdDeleteBank_Click(object sender, EventArgs e) {
            if (lstFunds.SelectedIndex == -1) {
                Prompt.Alert("Sorry, you must select a bank from the list to continue.", "Delete Bank");
            } else {
                // The unreconciled-journal check runs only when ledger accounts are both enabled
                // and ready; otherwise deletion goes straight to the confirmation prompt.
                if (Ledger.AccountsEnabled && Ledger.AccountsReady) {
                    // The ledger_id is read from the DefaultView at SelectedIndex, so the index
                    // refers to rows in view order.
                    DataTable dt =
                        DataManager.Query(
                        "SELECT * FROM tblJournal WHERE ledger_id = "
                        + lstFunds.DataSource.DefaultView[lstFunds.SelectedIndex]["ledger_id"].ToString()
                        + " AND journal_reconciled = 0");
                    // Even one journal row for that ledger with journal_reconciled = 0 blocks
                    // removal and returns before the user is asked to confirm.
                    if (dt.Rows.Count > 0) {
                        Prompt.Alert("Sorry, you cannot delete this bank as there are unreconciled transactions against it.", "Delete Bank");
                        return;
                    }
                }
                if (Prompt.YesNo("Are you sure you wish to delete this bank?", "Delete Bank") == DialogResult.Yes) {
                    // Delete the bank
                    DataManager.Execute(
                        "Update tblBank SET bank_hide = " + DataManager.ReturnValueAsString(true, SqlType.Bit) + " WHERE bank_id = "
                        + lstFunds.SelectedRow.Value);
                    LoadBanks();
                }
            }
        }
    }
}
