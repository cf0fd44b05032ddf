/*
 * Lets a user edit one supplier bill and, optionally, how its amount is split across ledgers and
 * funds. The constructor loads the bill into the form. It keeps the bill's original amount and
 * outstanding value and reads its existing split rows from tblJournalSummary into a list. The
 * Split button replaces that list through SplitChequeDialog, and leaving the amount box
 * recalculates the outstanding value. Save checks that the splits still add up to the amount,
 * saves the bill and refreshes the supplier balance. Only when the splits were edited does it then
 * delete the bill's old journal rows, refresh the affected fund and ledger balances and commit one
 * journal entry per split.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Omega.Core;

using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Properties;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Omega.Accounts.BankAccounts;

#endregion

namespace Renlabex.Omega.Accounts.Suppliers
    {
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Shown for a single bill id; all database work happens in LoadBillDetails and the Save
    /// handler.
    /// </summary>
    public class EditBill : Renlabex.Omega.Controls.OmegaBaseForm
        {
        #region Private Member Variables

        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblAmountOutstanding;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button cmbCancel;
        private System.Windows.Forms.Button cmbSave;
        /// <summary>
        /// These controls are named after tblBill columns; txtSupplier is not, and LoadBillDetails
        /// fills it separately.
        /// </summary>
        private System.Windows.Forms.TextBox bill_ref;
        private Renlabex.Controls.SmartDateTimePicker bill_date;
        private System.Windows.Forms.TextBox txtSupplier;
        private Renlabex.Controls.NumericTextBox bill_amount;
        private System.Windows.Forms.TextBox bill_description;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.NumericTextBox bill_outstanding;
        private Renlabex.Controls.HelpButton helpButton3;
        private Button cmdSplit;

        /// <summary>
        /// Inserted unquoted into each WHERE clause, so it holds the numeric key as text.
        /// </summary>
        private string billID = "";
        /// <summary>
        /// Snapshot taken at load. The amount box's Leave handler and the Save prompt compare
        /// against these values, and nothing refreshes them after saving.
        /// </summary>
        private double originalOutstanding = 0.00;
        private double originalAmount = 0.00;
        private double newAmount = 0.00;
        private double newOutStanding = 0.00;
        /// <summary>
        /// "0" marks a bill with no linked supplier: the free-text supplier name is shown instead,
        /// and no supplier balance is updated on save.
        /// </summary>
        private string supplierID = "0";

        /// <summary>
        /// Set only when the Split dialog returns OK, and it alone decides whether Save rewrites
        /// the journal rows.
        /// </summary>
        private bool splitsEdited = false;
        /// <summary>
        /// Holds the splits loaded at start, or the list returned by the Split dialog; Save
        /// requires their amounts to sum to the bill amount.
        /// </summary>
        private List<SplitInfo> splits = new List<SplitInfo>();

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor, Dispose

        /// <summary>
        /// InitializeComponent must run first because LoadBillDetails writes into the controls it
        /// creates.
        /// </summary>
        public EditBill( string billID )
            {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Those things we'll need...
            this.billID = billID;

            // Load up the bill's details...
            LoadBillDetails();
            }

        #endregion

        #region Base Class Implementation

        private void LoadBillDetails()
            {
            // Rows[0] is read with no check, so the bill id must exist; an empty result throws
            // IndexOutOfRangeException.
            DataTable summary = DataManager.Query("SELECT * FROM tblBill WHERE bill_id = " + billID);

            // Supplier Name
            if (summary.Rows[0]["bill_supplier_id"].ToString() != "0")
                txtSupplier.Text = DataManager.ReturnValue("SELECT supplier_name FROM tblSupplier WHERE supplier_id = " + summary.Rows[0]["bill_supplier_id"].ToString()).ToString();
            else
                txtSupplier.Text = summary.Rows[0]["bill_supplier_text"].ToString();

            // Populate next...
            Table theBill = RelationshipManager.Tables["tblBill"];
            // Querying the shared tblBill Table positions its CurrentRow on this bill before the
            // form is filled and the original values are read from that row.
            theBill.Query("bill_id = " + billID);
            theBill.PopulateControlData(this);

            originalOutstanding = double.Parse(theBill.CurrentRow["bill_outstanding"].ToString());
            originalAmount = double.Parse(theBill.CurrentRow["bill_amount"].ToString());
            supplierID = theBill.CurrentRow["bill_supplier_id"].ToString();

            // Splits
            DataTable result = DataManager.Query("SELECT * FROM tblJournalSummary WHERE bill_id = " + this.billID);
            // Each tblJournalSummary row for the bill becomes one SplitInfo. With no rows the list
            // stays empty, so Save rejects any nonzero amount until splits are set.
            foreach (DataRow row in result.Rows)
                {
                SplitInfo info = new SplitInfo();
                info.Amount = double.Parse(row["summary_amount"].ToString());
                info.LedgerID = row["debit_ledger"].ToString();
                info.FundID = row["fund_id"].ToString();
                info.Notes = row["summary_notes"].ToString();

                this.splits.Add(info);
                }
            }

        #endregion

        #region Events

        private void cmbCancel_Click(object sender, EventArgs e)
            {
            Close();
            }

        private void cmbSave_Click(object sender, EventArgs e)
            {
            // double.Parse throws FormatException if either box holds text that is not a number.
            newAmount = double.Parse(bill_amount.Text.ToString());
            newOutStanding = double.Parse(bill_outstanding.Text.ToString());

            // Verify that the reconciled value hasn't changed...
            double summedValue = 0.00;
            foreach (SplitInfo info in this.splits)
                summedValue += info.Amount;

            // Both sides are rounded to two places. Splits of 60.004 and 40.00 (sum 100.004) pass
            // against an amount of 100.00, while an amount of 100.01 fails and nothing is saved.
            if (Math.Round(summedValue, 2) != Math.Round(newAmount, 2))
                {
                Renlabex.Controls.Prompt.Alert( "The value of the bill no longer matches the values specified in the Splits dialog. Please edit these values and try again.", "Amount Incorrect" );
                return;
                }

            // Now, if the amount has changed, but the amount outstanding hasn't, ask the
            // user what *exactly* they are trying to do.

            if ((newAmount != originalAmount) && (newOutStanding == originalOutstanding))
                {
                // Answering No turns the outstanding label and box red and returns without saving;
                // Yes saves as entered. The test compares the parsed doubles exactly, without
                // rounding.
                if (Renlabex.Controls.Prompt.YesNo("You have changed the amount of this bill, but you haven't changed the amount outstanding. Are you sure you want to continue?", "Edit Bill" ) == DialogResult.No)
                    {
                    lblAmountOutstanding.ForeColor = Color.Red;
                    bill_outstanding.ForeColor = Color.Red;

                    return;
                    }
                }

            // First off, save the bill details...
            Table theBill = RelationshipManager.Tables["tblBill"];
            // Re-queried so CurrentRow is this bill when the control values are gathered and
            // saved, and later when its bill_id is read for the journal entries.
            theBill.Query("bill_id = " + billID);
            theBill.GatherControlData(this);
            theBill.Save();

            // Now, if there was a supplier
            // specified, update the suppliers balance...
            if (supplierID != "0")
                Ledger.UpdateSupplierBalance(supplierID);

            // Part 2: Splits Summary Table
            List<string> ledgerList = new List<string>();
            List<string> fundList = new List<string>();

            // Only need to do this is the bill splits were modified...
            if (splitsEdited)
                {
                // Old rows are removed one summary id at a time, deleting both the summary row and
                // its journal lines. The ledger and fund of each row are kept so their totals can
                // be recomputed.
                DataTable result = DataManager.Query("SELECT * FROM tblJournalSummary WHERE bill_id = " + billID);
                foreach( DataRow row in result.Rows )
                    {
                    string fundID = row["fund_id"].ToString();
                    string ledgerID = row["debit_ledger"].ToString();
                    string referenceID = row["journal_summary_id"].ToString();

                    DataManager.Execute("DELETE FROM tblJournalSummary WHERE journal_summary_id = " + referenceID);
                    DataManager.Execute("DELETE FROM tblJournal WHERE journal_summary_id = " + referenceID);

                    ledgerList.Add(ledgerID);
                    fundList.Add(fundID);
                    }

                // Update fund balances...
                foreach (string fundID in fundList)
                    Ledger.UpdateFundCreditsAndDebits(fundID);

                // Update ledger balances...
                foreach (string ledgerID in ledgerList)
                    Ledger.UpdateLedgerBalance(ledgerID);

                // Now resave all of the splits into the database (and associated journal tables)...
                foreach (SplitInfo info in this.splits)
                    {
                    // Each split becomes one entry that credits the trade creditors account and
                    // debits the split's ledger for the split amount. It takes its date and
                    // reference from the form's fields.
                    JournalEntry jEntry = new JournalEntry();

                    string creditLedger = Ledger.TradeCreditorsAccount;
                    string debitLedger = info.LedgerID;
                    jEntry.CreditLedgerID = creditLedger;
                    jEntry.DebitLedgerID = debitLedger;
                    jEntry.CashDirection = CashDirection.Debit;

                    jEntry.Fund = info.FundID;
                    jEntry.Notes = info.Notes;
                    jEntry.JournalDate = this.bill_date.Value;
                    jEntry.Amount = info.Amount;
                    jEntry.JournalType = "BILL";
                    jEntry.JournalReference = bill_ref.Text.ToString();
                    jEntry.BillID = theBill.CurrentRow["bill_id"].ToString();
                    jEntry.CommitEntry();
                    }
                }

            // Close...
            Close();
            }

        private void cmdSplit_Click(object sender, EventArgs e)
            {
            // The dialog receives the amount currently typed, not the saved one, together with the
            // existing splits.
            SplitChequeDialog dialog = new SplitChequeDialog( bill_amount.NumberAsDouble );

            dialog.Title = "Bill";
            dialog.Splits = this.splits;

            // Only on OK is the flag set and the dialog's list taken; Cancel leaves both fields
            // unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
                {
                this.splitsEdited = true;
                this.splits = dialog.Splits;
                }
            }

        private void bill_amount_Leave(object sender, EventArgs e)
            {
            // Keeps the amount already paid fixed. With an original amount of 100 and outstanding
            // of 40 (60 paid), entering 150 sets outstanding to 150 - 60 = 90.
            bill_outstanding.Text = ( bill_amount.NumberAsDouble - ( originalAmount - originalOutstanding )).ToString();
            }

        #endregion
  
        #region "Windows Form Designer generated code"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
            // Disposes the designer's component container, if one was created, before the base
            // form's own cleanup.
            if( disposing && components != null )
                {
                components.Dispose();
                }
            base.Dispose( disposing );
            }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditBill));
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.helpButton3 = new Renlabex.Controls.HelpButton();
            this.cmdSplit = new System.Windows.Forms.Button();
            this.bill_outstanding = new Renlabex.Controls.NumericTextBox();
            this.bill_description = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bill_amount = new Renlabex.Controls.NumericTextBox();
            this.bill_ref = new System.Windows.Forms.TextBox();
            this.bill_date = new Renlabex.Controls.SmartDateTimePicker();
            this.txtSupplier = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblAmountOutstanding = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbSave = new System.Windows.Forms.Button();
            this.cmbCancel = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea2);
            this.screenPanel1.ScreenName = "Edit Bill";
            this.screenPanel1.Size = new System.Drawing.Size(399, 254);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmbCancel);
            this.pnlButtonBar.Controls.Add(this.cmbSave);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 254);
            this.pnlButtonBar.Size = new System.Drawing.Size(399, 50);
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.helpButton3);
            this.groupBoxArea2.Controls.Add(this.cmdSplit);
            this.groupBoxArea2.Controls.Add(this.bill_outstanding);
            this.groupBoxArea2.Controls.Add(this.bill_description);
            this.groupBoxArea2.Controls.Add(this.label1);
            this.groupBoxArea2.Controls.Add(this.bill_amount);
            this.groupBoxArea2.Controls.Add(this.bill_ref);
            this.groupBoxArea2.Controls.Add(this.bill_date);
            this.groupBoxArea2.Controls.Add(this.txtSupplier);
            this.groupBoxArea2.Controls.Add(this.label6);
            this.groupBoxArea2.Controls.Add(this.lblAmountOutstanding);
            this.groupBoxArea2.Controls.Add(this.label12);
            this.groupBoxArea2.Controls.Add(this.label11);
            this.groupBoxArea2.Controls.Add(this.label10);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(0, 36);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(396, 215);
            this.groupBoxArea2.TabIndex = 3;
            this.groupBoxArea2.Title = "Bill Details";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // helpButton3
            // 
            this.helpButton3.BackColor = System.Drawing.Color.Transparent;
            this.helpButton3.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.ButtonText = "";
            this.helpButton3.HelpText = "To split this cheque across multiple funds and nominal codes, use the Split func" +
                "tion.";
            this.helpButton3.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOff")));
            this.helpButton3.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOn")));
            this.helpButton3.Location = new System.Drawing.Point(282, 152);
            this.helpButton3.Name = "helpButton3";
            this.helpButton3.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton3.Size = new System.Drawing.Size(16, 16);
            this.helpButton3.TabIndex = 54;
            this.helpButton3.Tooltip = "";
            // 
            // cmdSplit
            // 
            this.cmdSplit.Image = global::Renlabex.Omega.Accounts.Properties.Resources.pie_chart_16_plain;
            this.cmdSplit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSplit.Location = new System.Drawing.Point(201, 149);
            this.cmdSplit.Name = "cmdSplit";
            this.cmdSplit.Size = new System.Drawing.Size(75, 23);
            this.cmdSplit.TabIndex = 53;
            this.cmdSplit.Text = "   &Split...";
            this.cmdSplit.UseVisualStyleBackColor = true;
            this.cmdSplit.Click += new System.EventHandler(this.cmdSplit_Click);
            // 
            // bill_outstanding
            // 
            this.bill_outstanding.AllowDecimalValues = true;
            this.bill_outstanding.Location = new System.Drawing.Point(120, 178);
            this.bill_outstanding.Name = "bill_outstanding";
            this.bill_outstanding.Size = new System.Drawing.Size(75, 20);
            this.bill_outstanding.TabIndex = 50;
            this.bill_outstanding.Text = "0.00";
            this.bill_outstanding.TreatBlankAsZero = false;
            // 
            // bill_description
            // 
            this.bill_description.Enabled = false;
            this.bill_description.Location = new System.Drawing.Point(120, 62);
            this.bill_description.Name = "bill_description";
            this.bill_description.Size = new System.Drawing.Size(131, 20);
            this.bill_description.TabIndex = 48;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 47;
            this.label1.Text = "Description";
            // 
            // bill_amount
            // 
            this.bill_amount.AllowDecimalValues = true;
            this.bill_amount.Location = new System.Drawing.Point(120, 149);
            this.bill_amount.Name = "bill_amount";
            this.bill_amount.Size = new System.Drawing.Size(75, 20);
            this.bill_amount.TabIndex = 46;
            this.bill_amount.Text = "0.00";
            this.bill_amount.TreatBlankAsZero = false;
            this.bill_amount.Leave += new System.EventHandler(this.bill_amount_Leave);
            // 
            // bill_ref
            // 
            this.bill_ref.Location = new System.Drawing.Point(120, 119);
            this.bill_ref.Name = "bill_ref";
            this.bill_ref.Size = new System.Drawing.Size(75, 20);
            this.bill_ref.TabIndex = 40;
            // 
            // bill_date
            // 
            this.bill_date.Location = new System.Drawing.Point(120, 93);
            this.bill_date.Name = "bill_date";
            this.bill_date.Size = new System.Drawing.Size(132, 20);
            this.bill_date.TabIndex = 39;
            // 
            // txtSupplier
            // 
            this.txtSupplier.Enabled = false;
            this.txtSupplier.Location = new System.Drawing.Point(120, 32);
            this.txtSupplier.Name = "txtSupplier";
            this.txtSupplier.Size = new System.Drawing.Size(132, 20);
            this.txtSupplier.TabIndex = 38;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 37;
            this.label6.Text = "Supplier";
            // 
            // lblAmountOutstanding
            // 
            this.lblAmountOutstanding.AutoSize = true;
            this.lblAmountOutstanding.Location = new System.Drawing.Point(11, 181);
            this.lblAmountOutstanding.Name = "lblAmountOutstanding";
            this.lblAmountOutstanding.Size = new System.Drawing.Size(103, 13);
            this.lblAmountOutstanding.TabIndex = 35;
            this.lblAmountOutstanding.Text = "Amount Outstanding";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 96);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(30, 13);
            this.label12.TabIndex = 34;
            this.label12.Text = "Date";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 152);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 33;
            this.label11.Text = "Amount";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 123);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 13);
            this.label10.TabIndex = 27;
            this.label10.Text = "Bill Reference";
            // 
            // cmbSave
            // 
            this.cmbSave.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmbSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbSave.Location = new System.Drawing.Point(12, 10);
            this.cmbSave.Name = "cmbSave";
            this.cmbSave.Size = new System.Drawing.Size(88, 28);
            this.cmbSave.TabIndex = 4;
            this.cmbSave.Text = "   Save";
            this.cmbSave.UseVisualStyleBackColor = true;
            this.cmbSave.Click += new System.EventHandler(this.cmbSave_Click);
            // 
            // cmbCancel
            // 
            this.cmbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmbCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbCancel.Location = new System.Drawing.Point(301, 10);
            this.cmbCancel.Name = "cmbCancel";
            this.cmbCancel.Size = new System.Drawing.Size(88, 28);
            this.cmbCancel.TabIndex = 2;
            this.cmbCancel.Text = "   Cancel";
            this.cmbCancel.UseVisualStyleBackColor = true;
            this.cmbCancel.Click += new System.EventHandler(this.cmbCancel_Click);
            // 
            // EditBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 304);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditBill";
            this.Text = "Edit Bill";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea2.PerformLayout();
            this.ResumeLayout(false);

            }

        #endregion
        }
    }
