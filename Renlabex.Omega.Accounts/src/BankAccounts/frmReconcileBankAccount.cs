/*
 * Runs a bank reconciliation. The user picks a bank account, statement date, statement number and
 * statement balance, then ticks that bank ledger's unreconciled journal lines until the opening
 * balance plus the ticked amounts equals the statement balance. Each tick, whether from a cell
 * edit or the Space key, writes reconcile_id to tblJournal at once and mirrors it in the grid's
 * DataTable. CountReconciled then rebuilds the running totals from that table, and UpdateTotals
 * enables Reconcile only on an exact match. A tblReconcile row with reconcile_posted = 0 marks an
 * unfinished reconcile, which OnLoad offers to resume or discard, and Close offers to keep or
 * drop.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.BankAccounts
{
	using static Renlabex.Omega.Core.Managers;
    //**************************************
    public partial class frmReconcileBankAccount : OmegaBaseForm
    {
        //****
        string
            reconcileId = "";
        //****
        double
            target = 0,
            startingBalance = 0,
            dtotalIn = 0,
            dtotalOut = 0;

        //****
        public frmReconcileBankAccount()
        {
            //****
            InitializeComponent();
            //****
            EndReconciling();
            //****
            lstTransactions.Columns.NewColumn("summary_date", "Date", RenlabexGridCellBehaviourType.DateShort);
            lstTransactions.Columns.NewColumn("summary_reference", "Ref");
            lstTransactions.Columns.NewColumn("summary_notes", "Notes");
            lstTransactions.Columns.NewColumn("record_name", "Record");
            lstTransactions.Columns.NewColumn("fund_name", "Fund");
            lstTransactions.Columns.NewColumn("trans_batch", "Batch");
            lstTransactions.Columns.NewColumn("journal_credit", "Credit");
            lstTransactions.Columns.NewColumn("journal_debit", "Debit");
            // The hidden reconcile_id column is the only editable one and serves as the tick: a
            // row counts as ticked when this value equals the current reconcileId, and it is
            // cleared to 0 when unticked.
            lstTransactions.Columns.NewColumn("reconcile_id", "", RenlabexGridCellBehaviourType.None);

            // The Space key toggles every selected row, which works alongside editing the cell
            // directly; MultipleSelection lets a block of rows be toggled at once.
            lstTransactions.KeyUp += new KeyEventHandler(lstTransactions_KeyUp);

            (lstTransactions.Behaviour as RenlabexGridBehaviourStandard).AllowColumnEdit("reconcile_id");
            (lstTransactions.Behaviour as RenlabexGridBehaviourStandard).CellValueChanged += new RenlabexGridCellHandler(frmReconcileBankAccount_CellValueChanged);
            (lstTransactions.Behaviour as RenlabexGridBehaviourStandard).MultipleSelection = true;

            // The eight widths apply to the eight columns in the order they were added, so Notes
            // takes the percentage entry.
            lstTransactions.ColumnWidths = "75,70,100%,100,100,60,60,40";
            //****
            lstTransactions.DataControl = new RenlabexGridDataControlDataTable(lstTransactions);
        }

        /// <summary>
        /// Each selected row is flipped on its own: a row with any non-"0" reconcile_id is cleared,
        /// and an untagged row gets the current id. A mixed selection of one ticked and two
        /// unticked rows therefore ends with one unticked and two ticked.
        /// </summary>
        private void lstTransactions_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                foreach (RenlabexGridRow row in lstTransactions.SelectedRows)
                {
                    // The row's value is used as the journal_id key for the update.
                    string journalId = row.Value.ToString();
                    if (row["reconcile_id"].Value.ToString() != "0")
                    {
                        //**
                        DataManager.Execute("UPDATE tblJournal SET reconcile_id = 0 WHERE journal_id = " + journalId);
                        // The in-memory copy must change too, because CountReconciled totals the
                        // grid's DataTable and does not read the database.
                        lstTransactions.DataSource.DefaultView[row.Index]["reconcile_id"] = 0;
                    }
                    else
                    {
                        DataManager.Execute("UPDATE tblJournal SET reconcile_id = " + reconcileId + " WHERE journal_id = " + journalId);
                        lstTransactions.DataSource.DefaultView[row.Index]["reconcile_id"] = reconcileId;
                    }
                }
                // Repaint, since the data was changed underneath the grid.
                lstTransactions.Invalidate();
                CountReconciled();
            }
        }

        //**************************************
        protected override void OnLoad(System.EventArgs e)
        {
            // Step 2 is sized to the form height less a fixed 224 + 50 pixels, 50 being the button
            // bar's height, and is then re-anchored so it keeps resizing with the form.
            base.OnLoad(e);
            //**** Size Form
            groupBoxArea2.Width = groupBoxArea1.Width;
            groupBoxArea2.Height = Height - (224 + 50);
            groupBoxArea2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            //**** Check for pending reconciles
            object
                pendRecon = DataManager.ReturnValue("SELECT reconcile_id FROM tblReconcile WHERE reconcile_posted = 0");
            //****
            Table banksTable;
            // A null result means no unposted reconcile exists.
            if (pendRecon != null)
            {
                //**
                if (Prompt.YesNo("Omega has detected a previous reconcile that is not yet complete. Would you like to continue from where you left off?", "Omega") == DialogResult.Yes)
                {
                    //**** Load the pending reconcile
                    banksTable = RelationshipManager.Tables["tblReconcile"];
                    // Query moves CurrentRow onto the pending record, and its fields are copied
                    // back into the step 1 controls, because StartReconciling reads the target
                    // from reconcile_amount.
                    banksTable.Query("reconcile_id = " + pendRecon.ToString());
                    //****
                    reconcile_amount.Text = banksTable.CurrentRow["reconcile_amount"].ToString();
                    statement_number.Text = banksTable.CurrentRow["statement_number"].ToString();
                    DateTime statementDate;

                    // The stored date goes through its string form, so parsing follows the current
                    // culture.
                    statementDate = DateTime.Parse(banksTable.CurrentRow["reconcile_date"].ToString());
                    statement_date.Value = statementDate;
                    // The starting balance is loaded before StartReconciling, so the first
                    // UpdateTotals compares against the right opening figure.
                    Service.SelectItemInCombo(bank_id, banksTable.CurrentRow["bank_id"].ToString());
                    //****
                    LoadStartingBalance(banksTable.CurrentRow["bank_id"].ToString());
                    //**** Start the reconciling...
                    StartReconciling(pendRecon.ToString());
                }
                else
                {
                    //**** Delete this record and unreconcile all the transactions
                    DataManager.Execute("DELETE FROM tblReconcile WHERE reconcile_id = " + pendRecon.ToString());
                    // Declining deletes the pending reconcile and untags every journal line
                    // carrying its id, so those lines come back unticked next time.
                    DataManager.Execute("UPDATE tblJournal SET reconcile_id = 0 WHERE reconcile_id = " + pendRecon.ToString());
                }
            }
            //**** Fire the combo event to load bank information
            bank_id_SelectedValueChanged(this, new EventArgs());
        }

        //**************************************
        private void frmReconcileBankAccount_CellValueChanged(RenlabexGridCell Cell)
        {
            // Handles edits to the reconcile_id column: a value of "1" ticks the line with the
            // current reconcileId, and any other value untags it with 0.
            string
                journalId = Cell.Row.Value.ToString();
            //**
            if (Cell.Value.ToString() == "1")
            {
                // The database write comes before the grid update. Each tick is committed
                // immediately, which is why an unfinished reconcile can be resumed later.
                DataManager.Execute("UPDATE tblJournal SET reconcile_id = " + reconcileId + " WHERE journal_id = " + journalId);
                lstTransactions.DataSource.DefaultView[Cell.Row.Index]["reconcile_id"] = reconcileId;
            }
            else
            {
                DataManager.Execute("UPDATE tblJournal SET reconcile_id = 0 WHERE journal_id = " + journalId);
                lstTransactions.DataSource.DefaultView[Cell.Row.Index]["reconcile_id"] = 0;
            }
            CountReconciled();
        }
        //**************************************
        private void cmdBegin_Click(object sender, EventArgs e)
        {
            Table banksTable;
            // Only the bank and the statement number are checked, in that order; a blank or zero
            // statement balance is accepted as the target.
            if (bank_id.SelectedValue == null)
            {
                Prompt.Alert("Sorry, you must select an account to reconcile first.", "Reconcile");
            }
            else if (statement_number.Text == "")
            {
                Prompt.Alert("Sorry, you must enter a statement number first.", "Reconcile");
            }
            else
            {
                //**** Create a reconcile record
                banksTable = RelationshipManager.Tables["tblReconcile"];
                // NewRecord plus Save inserts the tblReconcile row, and reconcile_id is read back
                // afterwards, so Save must fill in the new key.
                banksTable.NewRecord();

                banksTable.CurrentRow["bank_id"] = bank_id.SelectedValue.ToString();
                banksTable.CurrentRow["reconcile_amount"] = reconcile_amount.NumberAsDouble;
                banksTable.CurrentRow["reconcile_date"] = statement_date.Value;
                banksTable.CurrentRow["statement_number"] = statement_number.Text;
                banksTable.Save();

                // Before starting, every not-yet-reconciled line on this bank's ledger with
                // regular_reconciled = 1 is tagged with the new id, so it appears already ticked.
                reconcileId = banksTable.CurrentRow["reconcile_id"].ToString();
                //**** Start the reconciling...
                DataManager.Execute("UPDATE tblJournal SET reconcile_id = " + reconcileId + " WHERE regular_reconciled = 1 AND journal_reconciled = 0 AND ledger_id = " + bank_id.LedgerID);
                StartReconciling(reconcileId);
            }
        }
        //**************************************
        private void LoadTransactions()
        {
            // Only journal lines with journal_reconciled = 0 on the selected bank's ledger are
            // loaded, oldest summary date first. Left joins keep lines that have no transaction,
            // fund or record.
            DataTable
                transDT = DataManager.Query("SELECT journal_id, reconcile_id, journal_amount, summary_date,journal_date, trans_batch, fund_name, record_name, summary_reference, summary_notes FROM tblJournal INNER JOIN tblJournalSummary ON tblJournal.journal_summary_id = tblJournalSummary.journal_summary_id LEFT JOIN tblTransaction ON tblTransaction.journal_summary_id = tblJournal.journal_summary_id LEFT JOIN tblFund ON tblJournalSummary.fund_id = tblFund.fund_id LEFT JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id WHERE journal_reconciled = 0 AND ledger_id = " + bank_id.LedgerID + " ORDER BY summary_date");
            //**** Create the computed columns
            transDT.Columns.Add("journal_credit", typeof(Double));
            // The signed journal_amount is split into two display columns; the unused column stays
            // DBNull.
            transDT.Columns.Add("journal_debit", typeof(Double));

            foreach (DataRow row in transDT.Rows)
            {
                double
                    value = 0;
                //**
                double.TryParse(row["journal_amount"].ToString(), out value);
                // For example, 250 goes to Debit as 250, -80 goes to Credit as 80, and zero or an
                // unparseable amount shows as a Debit of 0.
                if (value >= 0)
                    row["journal_debit"] = value;
                else
                    row["journal_credit"] = -value;
            }

            // The totals are still computed from journal_amount, not from the split columns.
            lstTransactions.DataSource = transDT;
            CountReconciled();
        }
        //**************************************
        private void StartReconciling(string reconcileId)
        {
            // The parameter shadows the field, so it is stored explicitly for every later tick and
            // total.
            this.reconcileId = reconcileId;
            //****
            groupBoxArea1.Enabled = false;
            groupBoxArea2.Enabled = true;
            //****
            target = reconcile_amount.NumberAsDouble;
            // The target comes from the statement balance box and is shown in the current
            // culture's currency format.
            lblTarget.Text = target.ToString("C");
            //****
            LoadTransactions();
        }

        //**************************************
        private void EndReconciling()
        {
            // Only one step is enabled at a time; the constructor calls this so that step 2 starts
            // disabled.
            groupBoxArea1.Enabled = true;
            groupBoxArea2.Enabled = false;
        }

        //**************************************
        public double StartingBalance
        {
            get { return startingBalance; }
            // Setting the property also refreshes the label, so assign through it rather than to
            // the field.
            set
            {
                startingBalance = value;
                //**** Display it
                lblStartingBalance.Text = startingBalance.ToString("C");
            }
        }

        //**************************************
        private void UpdateTotals()
        {
            //**** Update Display boxes
            lblTotalIn.Text = dtotalIn.ToString("C");
            lblTotalOut.Text = dtotalOut.ToString("C");
            //**** Target
            double
                balance = dtotalIn + dtotalOut + startingBalance;
            // The end balance is the opening balance plus receipts plus the negative payments. For
            // example, 1000 + 500 + (-200) = 1300. It is shown unrounded, then rounded to 2 places
            // for the comparison.
            lblEndBalance.Text = balance.ToString("C");
            balance = Math.Round(balance, 2);
            // The comparison needs exact equality with the target as entered, so a target with
            // more than two decimals can never match.
            if (target == balance)
            {
                cmdReconcile.Enabled = true;
            }
            else
            {
                cmdReconcile.Enabled = false;
            }
        }

        //**************************************
        private void CountReconciled()
        {
            // Both totals are rebuilt from scratch on every change instead of being adjusted step
            // by step.
            dtotalIn = 0;
            dtotalOut = 0;
            //****
            DataTable
                transDT = lstTransactions.DataSource;
            //**** Count the total value of checked transactions
            foreach (DataRow row in transDT.Rows)
            {
                // The match is on string form, so it works whether the value came from the
                // database, was set to the int 0, or was set to the id string.
                if (row["reconcile_id"].ToString() == reconcileId)
                {
                    double
                        value = 0;
                    //**
                    double.TryParse(row["journal_amount"].ToString(), out value);
                    // Negative amounts add to payments; positive amounts and zero add to receipts.
                    if (value < 0)
                    {
                        dtotalOut += value;
                    }
                    else
                    {
                        dtotalIn += value;
                    }
                }
            }
            UpdateTotals();
        }
        //**************************************
        private void cmdRecordPayment_Click(object sender, EventArgs e)
        {
            // After a new payment is recorded, the grid is reloaded so it shows up. Existing ticks
            // survive the reload because they are already stored in tblJournal.
            RecordPaymentWizard payment = new RecordPaymentWizard("");
            //**
            if (payment.ShowDialog() == DialogResult.OK)
            {
                //** Reload the grids to show the new record
                LoadTransactions();
            }
        }
        //**************************************
        private void cmdRecordLodgement_Click(object sender, EventArgs e)
        {
            // The same applies as for payments: a confirmed receipt triggers a reload, and ticks
            // are preserved in the database.
            Renlabex.Omega.Accounts.IncomeExpense.RecordIncome lodgement = new Renlabex.Omega.Accounts.IncomeExpense.RecordIncome();
            //**
            if (lodgement.ShowDialog() == DialogResult.OK)
            {
                //** Reload the grids to show the new record
                LoadTransactions();
            }
        }

        private void bank_id_SelectedValueChanged(object sender, EventArgs e)
        {
            // The handler returns early when nothing is selected; OnLoad also calls it directly.
            if (bank_id.SelectedValue == null) return;
            LoadStartingBalance(bank_id.SelectedValue.ToString());
        }

        //**************************************
        private void LoadStartingBalance(string bankId)
        {
            double
                startingBalance = 0;
            //**
            object
                result = DataManager.ReturnValue("SELECT reconcile_amount FROM tblReconcile WHERE bank_id = " + bankId + " AND reconcile_posted = 1 ORDER BY reconcile_id DESC");
            // The statement balance of this bank's most recently posted reconcile, taken by
            // highest reconcile_id, becomes the opening balance. If there is none, or the value
            // cannot be parsed, the opening balance is 0.
            if (result != null)
                double.TryParse(result.ToString(), out startingBalance);
            this.StartingBalance = startingBalance;
        }
        //**************************************
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            //**
            if (Prompt.YesNo("Would you like to resume this reconcile later?", "Resume Later?") != DialogResult.Yes)
            {
                // Not resuming deletes every unposted tblReconcile row, not just the current one,
                // and then untags the journal lines of the current id if a reconcile was started.
                DataManager.Execute("DELETE FROM tblReconcile WHERE reconcile_posted = 0");
                if (reconcileId != "")
                    DataManager.Execute("UPDATE tblJournal SET reconcile_id = 0 WHERE reconcile_id = " + reconcileId);
            }
            // The banks module is refreshed after the form closes, whichever choice was made.
            DialogResult = DialogResult.Cancel;
            Close();
            ModuleManager.RefreshData("banks");
        }

        //**************************************
        private void cmdReconcile_Click(object sender, EventArgs e)
        {
            // Posting marks the reconcile as done, then flags all its tagged lines as reconciled.
            // Those lines then drop out of later loads, and this statement balance becomes the
            // bank's next opening balance.
            DataManager.Execute("UPDATE tblReconcile SET reconcile_posted = 1 WHERE reconcile_id = " + this.reconcileId);
            DataManager.Execute("UPDATE tblJournal SET journal_reconciled = 1 WHERE reconcile_id = " + this.reconcileId);
            Prompt.Information("Reconciling has been completed successfully.", "Reconciling Successfull");
            DialogResult = DialogResult.OK;
            Close();
            ModuleManager.RefreshData("banks");
        }
    }
}
