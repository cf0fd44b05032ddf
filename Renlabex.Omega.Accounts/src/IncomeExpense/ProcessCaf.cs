/*
 * Lists transactions of donation_type 6 that are not yet marked trans_caf_received, so the user
 * can tick which ones have been received. On Save, each ticked row produces a journal entry that
 * credits Ledger.CafMoney and debits the chosen bank ledger on the chosen date. The transaction is
 * then flagged as received, so later loads leave it out. Afterwards the list reloads, the form
 * closes with OK, and the "ledgers" module is told to refresh.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Omega.Core;
using Renlabex.Controls;
using Renlabex.Controls.IconImages;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
    public class ProcessCaf : OmegaBaseForm
    {
        private Renlabex.Controls.RenlabexGrid lstCafCheques;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label label2;
        private Renlabex.Omega.Accounts.Controls.BanksDropDown banksDropDown1;
        private Renlabex.Controls.SmartDateTimePicker journalDate;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components = null;

        public ProcessCaf()
        {
            InitializeComponent();

            // create columns and assign ddata source //
            lstCafCheques.Columns.NewColumn("trans_date", "Date", RenlabexGridCellBehaviourType.SmartDate);
            lstCafCheques.Columns.NewColumn("record_name", "Donor");
            lstCafCheques.Columns.NewColumn("trans_amount", "Amount", RenlabexGridCellBehaviourType.Money);
            // "selected" is not a database column; LoadCaf adds it to the DataTable, and it holds
            // the Process tick box.
            lstCafCheques.Columns.NewColumn("selected", "Process", RenlabexGridCellBehaviourType.CheckBox);
            // The four widths map in order to date, donor, amount and process; only the donor
            // column is given a percentage width.
            lstCafCheques.ColumnWidths = "75,100%,80,80";
            (lstCafCheques.Behaviour as RenlabexGridBehaviourStandard).AllowColumnEdit("selected"); 
            
            lstCafCheques.DataControl = new RenlabexGridDataControlDataTable(lstCafCheques);

            // Runs after the columns and DataControl are set, so the first DataSource assignment
            // finds the grid ready.
            LoadCaf();
        
        }

        /// <summary>
        /// Each call runs a fresh query, and any ticks made earlier are lost.
        /// </summary>
        private void LoadCaf()
        {
            // load data //
            DataTable data = Managers.DataManager.Query("SELECT trans_id, trans_date, record_name, trans_amount " +
                                               "FROM tblTransaction INNER JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id " + 
                                               "WHERE donation_type = 6 AND trans_caf_received = 0 ORDER BY trans_date");

            // New rows start with DBNull in this column, meaning not ticked.
            data.Columns.Add("selected", typeof(bool));

            lstCafCheques.DataSource = data;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // make sure a bank has been chosen //
            if (string.IsNullOrEmpty(banksDropDown1.LedgerID) == true)
            {
                Prompt.Alert("Sorry, you must first select a bank account to lodge the cheque to.", "No Bank Supplied.");
                return;
            }

            // check //
            if (Prompt.YesNo("Are you sure you want to make this lodgement?", "Are you sure?") == System.Windows.Forms.DialogResult.Yes)
            {


                foreach (DataRow row in lstCafCheques.DataSource.Rows)
                {
                    // DBNull.ToString() gives "", so rows never ticked fail this test and are
                    // skipped, as are rows set to false.
                    if (row["selected"].ToString() == "True")
                    {
                        // create a journal entry //
                        JournalEntry entry = new JournalEntry();
                        // The amount is parsed back from its string form, one entry per cheque.
                        entry.Amount = double.Parse(row["trans_amount"].ToString());
                        entry.CreditLedgerID = Ledger.CafMoney;
                        entry.DebitLedgerID = banksDropDown1.LedgerID;
                        entry.JournalDate = journalDate.Value;
                        entry.Notes = "CAF Money Received";
                        entry.JournalType = "CAF";
                        // The entry is committed before the transaction is flagged. If CommitEntry
                        // throws, that row stays unflagged and the rows after it are not
                        // processed, while rows already handled keep both their entry and their
                        // flag.
                        entry.CommitEntry();

                        // label transaction as caf received //
                        Managers.DataManager.Execute("UPDATE tblTransaction SET trans_caf_received = 1 WHERE trans_id = " + row["trans_id"].ToString());

                    }
                }

                // reload our cafs //
                LoadCaf();

                // return results and close //
                Prompt.Information("Your lodgements were made successfully.", "Lodgements Successful");
                Close();
                DialogResult = System.Windows.Forms.DialogResult.OK; ;
                // Called after the form closes so ledger views pick up the new journal entries.
                Managers.ModuleManager.RefreshData("ledgers");
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter trigger Save, and CancelButton makes Escape close the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessCaf));
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.label1 = new System.Windows.Forms.Label();
            this.lstCafCheques = new Renlabex.Controls.RenlabexGrid();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.banksDropDown1 = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
            this.label3 = new System.Windows.Forms.Label();
            this.journalDate = new Renlabex.Controls.SmartDateTimePicker();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.journalDate);
            this.screenPanel1.Controls.Add(this.banksDropDown1);
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.lstCafCheques);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.mail_forward_24_shadow;
            this.screenPanel1.ScreenName = "Process CAF Money";
            this.screenPanel1.Size = new System.Drawing.Size(538, 310);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 310);
            this.pnlButtonBar.Size = new System.Drawing.Size(538, 50);
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 48);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 0;
            this.infoImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(34, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(492, 42);
            this.label1.TabIndex = 1;
            this.label1.Text = "When you finally receive the cash return for a CAF cheque, use this screen to mark the payment as received. This will post the transaction to the accounts system.";
            // 
            // lstCafCheques
            // 
            this.lstCafCheques.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCafCheques.BackColor = System.Drawing.Color.White;
            this.lstCafCheques.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstCafCheques.BorderWidth = 1;
            this.lstCafCheques.DefaultColumnWidth = 100;
            this.lstCafCheques.DefaultRowHeight = 18;
            this.lstCafCheques.EmptyMessage = "";
            this.lstCafCheques.FireEvents = true;
            this.lstCafCheques.GridBehaviour = null;
            this.lstCafCheques.HeadingHeight = 18;
            this.lstCafCheques.Location = new System.Drawing.Point(21, 96);
            this.lstCafCheques.Name = "lstCafCheques";
            this.lstCafCheques.PrintColumnWidths = "";
            this.lstCafCheques.PrintLandscape = false;
            this.lstCafCheques.PrintTitle = "Untitled";
            this.lstCafCheques.SelectedIndex = -1;
            this.lstCafCheques.SelectedValue = null;
            this.lstCafCheques.Size = new System.Drawing.Size(489, 141);
            this.lstCafCheques.SortColumn = null;
            this.lstCafCheques.SortDirection = true;
            this.lstCafCheques.TabIndex = 2;
            this.lstCafCheques.VScrollPosition = 0;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(438, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "   &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(340, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(92, 28);
            this.cmdOK.TabIndex = 13;
            this.cmdOK.Text = "   &Save";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 281);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Bank Account:";
            // 
            // banksDropDown1
            // 
            this.banksDropDown1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.banksDropDown1.FormattingEnabled = true;
            this.banksDropDown1.Location = new System.Drawing.Point(111, 278);
            this.banksDropDown1.Name = "banksDropDown1";
            this.banksDropDown1.Size = new System.Drawing.Size(182, 21);
            this.banksDropDown1.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 254);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Date:";
            // 
            // journalDate
            // 
            this.journalDate.Location = new System.Drawing.Point(111, 252);
            this.journalDate.Name = "journalDate";
            this.journalDate.Size = new System.Drawing.Size(140, 20);
            this.journalDate.TabIndex = 5;
            // 
            // ProcessCaf
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(538, 360);
            this.Name = "ProcessCaf";
            this.Text = "Process CAF Money";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
