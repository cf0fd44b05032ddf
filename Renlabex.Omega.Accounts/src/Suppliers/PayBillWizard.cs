/*
 * Records a payment against one supplier bill. The constructor lays out the form and, when
 * connected, fills the supplier list; choosing a supplier reloads that supplier's unpaid bills,
 * and choosing a bill copies its outstanding amount into the amount box. The Pay handler checks
 * the choices and the amount, and checks that the date lies in the current financial period. It
 * then commits a journal that debits trade creditors and credits the bank's ledger, lowers the
 * bill's outstanding amount, recomputes the supplier's balance and asks the bills, suppliers and
 * ledgers views to refresh.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;

namespace Renlabex.Omega.Accounts.Suppliers
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Pays (part of) an outstanding bill from a bank account: the trade creditors account is
    /// debited and the bank's ledger credited, and the bill's outstanding amount and the supplier's
    /// balance go down.
    /// </summary>
    public class PayBillWizard : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private Renlabex.Controls.ComboList cmbSuppliers = new Renlabex.Controls.ComboList();
        private DataGridView lstBills = DialogLayout.Grid();
        private BanksDropDown bank = new BanksDropDown();
        private DateTimePicker paymentDate = new DateTimePicker();
        private TextBox amount = new TextBox();
        private TextBox reference = new TextBox();

        /// <summary>
        /// supplierID chooses the supplier at the start ("" to choose in the dialog).
        /// </summary>
        public PayBillWizard(string supplierID)
        {
            screenPanel1.ScreenName = "Pay a Bill";
            ClientSize = new System.Drawing.Size(560, 460);
            int y = 40;
            DialogLayout.Row(screenPanel1, "Supplier", cmbSuppliers, ref y);
            DialogLayout.Columns(lstBills, "bill_date", "Date", "bill_ref", "Reference", "bill_description", "Description", "bill_outstanding", "Outstanding");
            lstBills.Dock = DockStyle.None;
            lstBills.SetBounds(10, y, screenPanel1.Width - 20, 150);
            lstBills.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            screenPanel1.Controls.Add(lstBills);
            // Moves the row cursor past the 150-pixel grid plus an 8-pixel gap, so the next rows
            // start below it.
            y += 158;
            DialogLayout.Row(screenPanel1, "Pay From", bank, ref y);
            paymentDate.Format = DateTimePickerFormat.Short;
            DialogLayout.Row(screenPanel1, "Date", paymentDate, ref y);
            DialogLayout.Row(screenPanel1, "Amount", amount, ref y);
            DialogLayout.Row(screenPanel1, "Cheque / Ref", reference, ref y);
            DialogLayout.Button(pnlButtonBar, "Cancel", DialogResult.Cancel, null);
            // Pay uses DialogResult.None so the form stays open when a check fails; the handler
            // sets OK itself only once the payment is saved.
            DialogLayout.Button(pnlButtonBar, "Pay", DialogResult.None, cmdPay_Click);
            // Prefills the amount with the selected bill's outstanding figure, so paying the bill
            // in full is the default.
            lstBills.SelectionChanged += delegate { amount.Text = DialogLayout.Selected(lstBills, "bill_outstanding"); };

            // Without a connection the form is only laid out, and no suppliers or bills are
            // loaded.
            if (!Connected) return;
            cmbSuppliers.DisplayMember = "supplier_name";
            cmbSuppliers.ValueMember = "supplier_id";
            foreach (DataRowView supplier in DataManager.Query("SELECT supplier_id, supplier_name FROM tblSupplier WHERE supplier_hide = 0 ORDER BY supplier_name").DefaultView)
                cmbSuppliers.Items.Add(supplier);
            cmbSuppliers.SelectedIndexChanged += delegate { LoadBills(); };
            // LoadBills is also called directly below, so the grid is filled whether or not
            // assigning SelectedValue raises the change event, for example when supplierID is "".
            cmbSuppliers.SelectedValue = supplierID;
            LoadBills();
        }

        private string SupplierID
        {
            get { return cmbSuppliers.SelectedValue ?? ""; }
        }

        /// <summary>
        /// Lists only bills with something still outstanding, oldest first; with no supplier chosen
        /// the grid is emptied.
        /// </summary>
        private void LoadBills()
        {
            lstBills.DataSource = SupplierID == "" ? null :
                DataManager.Query("SELECT * FROM tblBill WHERE bill_outstanding > 0 AND bill_supplier_id = " + long.Parse(SupplierID) + " ORDER BY bill_date");
        }

        private void cmdPay_Click(object sender, EventArgs e)
        {
            string billId = DialogLayout.Selected(lstBills, "bill_id");
            double outstanding, value;
            // With no bill selected the parse fails and outstanding stays 0, but the bill check
            // below rejects that case first.
            double.TryParse(DialogLayout.Selected(lstBills, "bill_outstanding"), out outstanding);
            if (billId == "" || bank.SelectedIndex < 0)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must choose the bill to pay and the bank account to pay it from.", "Pay a Bill");
                return;
            }
            // The amount must lie in (0, outstanding]: with 150 outstanding, 200 or 0 is refused,
            // while 40 or 150 is accepted.
            if (!double.TryParse(amount.Text, out value) || value <= 0 || value > outstanding)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, the amount must be more than zero and no more than what is outstanding on the bill.", "Pay a Bill");
                return;
            }
            try
            {
                // The overload with showMessage has already told the user why the date is refused;
                // returning here writes no journal and leaves the bill unchanged.
                if (!Ledger.CheckDateWithinFinancialPeriod(paymentDate.Value.Date, true)) return;
                JournalEntry entry = new JournalEntry();
                entry.DebitLedgerID = Ledger.TradeCreditorsAccount;
                entry.CreditLedgerID = bank.LedgerID;
                entry.Amount = value;
                entry.JournalDate = paymentDate.Value.Date;
                entry.JournalType = "P/BILL";
                entry.JournalReference = reference.Text;
                entry.Notes = "Payment of bill " + DialogLayout.Selected(lstBills, "bill_ref");
                entry.BillID = billId;
                // The fund step below reads entry.JournalSummaryID, so it has to run after the
                // commit.
                entry.CommitEntry();
                // The bill charged its fund; the payment moves no fund but its creditors line names it, for Expense Generated.
                object fund = DataManager.ReturnValue("SELECT fund_id FROM tblJournalSummary WHERE fund_id > 0 AND summary_type = 'BILL' AND bill_id = " + long.Parse(billId));
                // Runs only when the bill's summary names a fund above 0; otherwise the payment's
                // lines keep no fund.
                if (fund != null) DataManager.Execute("UPDATE tblJournal SET fund_id = " + Convert.ToInt64(fund) + " WHERE journal_direction = 1 AND journal_summary_id = " + long.Parse(entry.JournalSummaryID));
            }
            catch (SettingException)
            {
                // PeriodStartDate throws SettingException when FinancialYear or BasisPeriod is not
                // valid; returning here skips the bill and balance updates.
                Renlabex.Controls.Prompt.Error("Sorry, the financial year could not be determined. Please contact support.", "No Financial Year");
                return;
            }
            // Written with the invariant culture so the SQL number always uses a dot. For example,
            // 150 outstanding less 40 paid stores 110, and a full payment stores 0, which drops
            // the bill from this wizard's list.
            DataManager.Execute("UPDATE tblBill SET bill_outstanding = " + (outstanding - value).ToString(System.Globalization.CultureInfo.InvariantCulture) +
                " WHERE bill_id = " + long.Parse(billId));
            // Sums bill_outstanding for the supplier, so it must follow the bill update to include
            // this payment.
            Ledger.UpdateSupplierBalance(SupplierID);
            ModuleManager.RefreshData("bills");
            ModuleManager.RefreshData("suppliers");
            ModuleManager.RefreshData("ledgers");
            // Setting OK closes the dialog; the Suppliers screen reloads its lists after the
            // dialog returns.
            DialogResult = DialogResult.OK;
        }
    }
}
