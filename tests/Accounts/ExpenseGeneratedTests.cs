using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega.Accounts.Reports;
using Renlabex.Omega.Accounts.Suppliers;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Expense Generated over a bill paid through Pay a Bill, on its own database made from the
	/// shipped manifests.
	/// </summary>
	public class ExpenseGeneratedTests : IClassFixture<ModulesFixture>
	{
		[Fact]
		public void ABillPaidWithinTheDatesListsWithItsFund()
		{
			// The report writes its dates in the short pattern of the culture, as the program runs under en-GB.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			try { PayABillAndRunTheReport(); }
			finally { Thread.CurrentThread.CurrentCulture = culture; }
		}

		static void PayABillAndRunTheReport()
		{
			StandardLedgers("2026");
			string bank = Ledger.CreateLedger("AIB", 3, "1201", Ledger.GetCategoryInfo(PredefinedLedger.BankAccounts).LedgerID);
			Insert("INSERT INTO tblBank (bank_name, account_name, bank_hide, ledger_id) VALUES ('AIB', 'Current', 0, " + bank + ")");
			int fund = Insert("INSERT INTO tblFund (fund_name) VALUES ('Roof Fund')");
			int supplier = Insert("INSERT INTO tblSupplier (supplier_name, supplier_hide) VALUES ('Slaters', 0)");
			int bill = Insert("INSERT INTO tblBill (bill_supplier_id, bill_ref, bill_amount, bill_outstanding) VALUES (" + supplier + ", 'INV-77', 60.5, 60.5)");
			// The bill's journal as Record a Bill posts it: Repairs debited, trade creditors credited, charged to the fund.
			JournalEntry entry = new JournalEntry();
			entry.CreditLedgerID = Ledger.TradeCreditorsAccount;
			entry.DebitLedgerID = Managers.DataManager.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_code = '5400'").ToString();
			entry.CashDirection = CashDirection.Debit;
			entry.Fund = fund.ToString();
			entry.JournalDate = new DateTime(2026, 12, 1);
			entry.Amount = 60.5;
			entry.JournalType = "BILL";
			entry.BillID = bill.ToString();
			entry.CommitEntry();
			using (PayBillWizard pay = new PayBillWizard(supplier.ToString()))
			{
				pay.Show();
				Field<DateTimePicker>(pay, "paymentDate").Value = new DateTime(2026, 12, 13);
				Click(pay, "cmdPay_Click");
			}

			DataTable listed = null;
			using (frmExpenseGenerated report = new frmExpenseGenerated())
			{
				report.Show();
				Field<DateTimePicker>(report, "dateFrom").Value = new DateTime(2026, 12, 10);
				Field<DateTimePicker>(report, "dateTo").Value = new DateTime(2026, 12, 13);
				// The preview (or the "no data" alert) is modal: read what the preview prints, then close it.
				Handling(f =>
				{
					if (f is Renlabex.Reports.Layout.PrintPreviewDialog) listed = ((Renlabex.Reports.Layout.PrintPreviewDialog)f).Document.ReportPages[0].ReportData.Tables["Expense"];
					f.DialogResult = DialogResult.OK;
					return true;
				}, () => Click(report, "cmdRun_Click"));
			}
			DataRow row = Assert.Single(Assert.IsType<DataTable>(listed).Rows.Cast<DataRow>());
			Assert.Equal("Trade Creditors / Roof Fund / 60.5", row["ledger_title"] + " / " + row["fund_name"] + " / " + Math.Abs(Convert.ToDouble(row["journal_amount"])));
		}
	}
}
