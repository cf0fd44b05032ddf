/*
 * Exercises income screens with the accounts module installed. Each test seeds rows with SQL,
 * opens a form, sets its controls by field name, invokes its private handlers, and then checks the
 * tables. The tests use distinct batch numbers, funds and banks, because every test in the class
 * shares one database. Date builds each SQL date literal through Db. The standing-order test swaps
 * Managers.CurrentUser for the reconcile and restores it in a finally block. The bank-reconcile
 * test does the same with the thread culture.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Accounts
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Income with the accounts module installed, on its own database made from the shipped
	/// manifests: Review Batches, and standing orders paid through Reconcile Standing Orders.
	/// </summary>
	public class ReconcileTests : IClassFixture<ModulesFixture>
	{
		/// <summary>
		/// Formats the date through the data manager, so the literal matches the date syntax the
		/// database expects.
		/// </summary>
		static string Date(DateTime date)
		{
			return Db.ReturnValueAsString(date, SqlType.Date);
		}

		[Fact]
		public void ReviewBatchesListsTheSelectedBatchsTransactions()
		{
			int fund = Insert("INSERT INTO tblFund (fund_name) VALUES ('General')");
			int ann = Person("Ann", "Lee");
			// Batch 7 is given a count of 1 and a total of 12.5, matching the one transaction
			// inserted next.
			Insert("INSERT INTO tblBatch (batch_number, batch_date, batch_transaction_count, batch_total) VALUES (7, " + Date(new DateTime(2026, 12, 1)) + ", 1, 12.5)");
			Insert("INSERT INTO tblTransaction (record_id, trans_fund, trans_batch, trans_amount, trans_date) VALUES (" + ann + ", " + fund + ", 7, 12.5, " + Date(new DateTime(2026, 12, 1)) + ")");
			using (frmReviewBatches screen = new frmReviewBatches())
			{
				// As selecting the batch in its list does.
				Call(screen, "LoadTransactions", "7");
				// Assert.Single checks that only batch 7's one transaction is listed, and it
				// returns that row so its joined record_name can be checked.
				DataRow shown = Assert.Single(Field<RenlabexGrid>(screen, "lstTransactions").DataSource.Rows.Cast<DataRow>());
				Assert.Equal("Ann Lee", shown["record_name"]);
			}
		}

		[Fact]
		public void AmendingATransactionsAmountTotalsItsBatchAgain()
		{
			int fund = Insert("INSERT INTO tblFund (fund_name) VALUES ('Amended')");
			int ann = Person("Amy", "Hart");
			// The batch total of 30 is the sum of its two transactions, 10 and 20.
			Insert("INSERT INTO tblBatch (batch_number, batch_date, batch_transaction_count, batch_total) VALUES (908, " + Date(new DateTime(2026, 12, 2)) + ", 2, 30)");
			int trans = Insert("INSERT INTO tblTransaction (record_id, trans_fund, trans_batch, trans_amount, trans_date, journal_summary_id) VALUES (" + ann + ", " + fund + ", 908, 10, " + Date(new DateTime(2026, 12, 2)) + ", 0)");
			Insert("INSERT INTO tblTransaction (record_id, trans_fund, trans_batch, trans_amount, trans_date, journal_summary_id) VALUES (" + ann + ", " + fund + ", 908, 20, " + Date(new DateTime(2026, 12, 2)) + ", 0)");
			using (frmAmendTransaction amend = new frmAmendTransaction(trans.ToString()))
			{
				// Review Batches shows it as a dialog; OK saves and closes it.
				amend.Show();
				Field<TextBox>(amend, "amount").Text = "15";
				// Changing the 10 to 15 must give a batch total of 15 + 20 = 35. A total left
				// unchanged would still read 30.
				Click(amend, "cmdOK_Click");
			}
			Assert.Equal(35d, Convert.ToDouble(Db.ReturnValue("SELECT batch_total FROM tblBatch WHERE batch_number = 908")));
		}

		[Fact]
		public void ABatchHoldingALodgedTransactionIsNotDeleted()
		{
			Insert("INSERT INTO tblBatch (batch_number, batch_date, batch_transaction_count, batch_total) VALUES (910, " + Date(new DateTime(2026, 12, 3)) + ", 2, 30)");
			int jo = Person("Jo", "Kerr");
			// One gift already lodged to the bank, one not.
			Insert("INSERT INTO tblTransaction (record_id, trans_batch, trans_amount, trans_date, trans_lodged, trans_gift_aid_reported, journal_summary_id) VALUES (" + jo + ", 910, 10, " + Date(new DateTime(2026, 12, 3)) + ", 1, 0, 0)");
			Insert("INSERT INTO tblTransaction (record_id, trans_batch, trans_amount, trans_date, trans_lodged, trans_gift_aid_reported, journal_summary_id) VALUES (" + jo + ", 910, 20, " + Date(new DateTime(2026, 12, 3)) + ", 0, 0, 0)");
			using (frmReviewBatches screen = new frmReviewBatches())
			{
				Field<RenlabexGrid>(screen, "lstBatches").SelectedValue = 910;
				// The delete confirmation is answered Yes, so a refusal comes from the lodged row
				// rather than from the prompt.
				Answering(DialogResult.Yes, () => Click(screen, "cmdDeleteBatch_Click"));
			}
			// Both rows are still in batch 910 after the delete attempt.
			Assert.Equal("2", Db.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE trans_batch = 910").ToString());
		}

		[Fact]
		public void StandingOrdersMarkedReconciledExpectTheirNextPaymentAndListUnderTheirBank()
		{
			int bank = Insert("INSERT INTO tblBank (bank_name, account_name, bank_hide) VALUES ('Ulster Bank', 'Current Account', 0)");
			int fund = Insert("INSERT INTO tblFund (fund_name) VALUES ('Standing Orders')");
			int[] orders = new int[2];
			for (int i = 0; i < 2; i++)
			{
				// Monthly orders of 25 and 40, due on 1 and 5 December, as Standing Orders' New makes them.
				orders[i] = Insert("INSERT INTO tblStandingOrder (record_id, fund_id, bank_id, standing_amount, standing_due, standing_frequency, standing_display) VALUES ("
					+ Person("Payer", "No" + i) + ", " + fund + ", " + bank + ", " + (25 + 15 * i) + ", " + Date(new DateTime(2026, 12, 1 + 4 * i)) + ", 1, 'PAYER " + i + "')");
				// Invokes StandingOrderCreated with each new order's id, as happens after an order
				// is created, before the reconcile works on the orders.
				new StandingOrderCreated().Invoke(new object[] { orders[i].ToString() });
			}
			// the user logged in, whom the activity log names
			SecurityUser user = Managers.CurrentUser;
			// A fresh user with code admin is set for the reconcile. The original user is kept in
			// user and restored in the finally block around Mark Reconciled.
			Managers.CurrentUser = new SecurityUser();
			Managers.CurrentUser.Code = "admin";
			using (frmStandingReconcile reconcile = new frmStandingReconcile())
			{
				reconcile.Show();
				// The bank chosen in step 1, below "Please Select".
				Field<ComboBox>(reconcile, "bank_id").SelectedIndex = 1;
				// Answering returns the messages that were shown, so an empty result means Start
				// raised none.
				Assert.Empty(Answering(DialogResult.OK, () => Click(reconcile, "cmdStart_Click")));
				RenlabexGrid expected = Field<RenlabexGrid>(reconcile, "lstIncome");
				Assert.Equal(2, expected.Rows.Count);
				for (int i = 0; i < 2; i++)
				{
					// Each payment on the statement ticked as reconciled.
					expected.SelectedIndex = i;
					// Setting the cell value in code does not fire the grid's edit event, so the
					// handler is called by hand to register each tick.
					expected.Rows[i]["rec"].Value = true;
					Call(reconcile, "frmStandingReconcileRec_EditFinished", null, EventArgs.Empty);
				}
				try { Answering(DialogResult.OK, () => Click(reconcile, "cmdMarkReconciled_Click")); }
				finally { Managers.CurrentUser = user; }
			}
			for (int i = 0; i < 2; i++)
			{
				// The next due date is one month after each order's December date: 1 December 2026
				// becomes 1 January 2027, and 5 December becomes 5 January 2027.
				DateTime next = new DateTime(2027, 1, 1 + 4 * i);
				// Both the order's still-unreceived expected payment and its standing_due must
				// have moved to that next date.
				Assert.Equal(next, Convert.ToDateTime(Db.ReturnValue("SELECT trans_expected_date FROM tblTransactionExpected WHERE trans_received = 0 AND trans_ref = " + orders[i])));
				Assert.Equal(next, Convert.ToDateTime(Db.ReturnValue("SELECT standing_due FROM tblStandingOrder WHERE standing_id = " + orders[i])));
			}

			using (frmBankReconcile bankReconcile = new frmBankReconcile())
			{
				bankReconcile.Show();
				Field<ComboBox>(bankReconcile, "bank_id").SelectedValue = bank;
				Field<DateTimePicker>(bankReconcile, "dtpTo").Value = new DateTime(2026, 12, 31);
				// The ending balance of 65 is 25 + 40, the two reconciled payments.
				Field<TextBox>(bankReconcile, "txtEndingBalance").Text = "65";
				Click(bankReconcile, "cmdBegin_Click");
				// The bank's income up to 31 December must sum to 65, so the two payments marked
				// reconciled must now appear as that bank's income.
				Assert.Equal(65.0, Field<RenlabexGrid>(bankReconcile, "lstIncome").DataSource.Rows.Cast<DataRow>().Sum(r => Convert.ToDouble(r["trans_amount"])));
			}
		}

		[Fact]
		public void BankReconcileMarksOnlyTheBatchRowsItListed()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Runs the test under en-GB and puts the machine's culture back in the finally block.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			try
			{
				int bank = Insert("INSERT INTO tblBank (bank_name, account_name, bank_hide) VALUES ('Virgin Money', 'Current Account', 0)");
				int other = Insert("INSERT INTO tblBank (bank_name, account_name, bank_hide) VALUES ('Yorkshire Bank', 'Current Account', 0)");
				// Batch 911 holds a gift and a refund lodged to the bank and a gift lodged to the other bank,
				// all in November.
				Func<int, int, int, int> trans = (b, amount, day) => Insert("INSERT INTO tblTransaction (trans_type, trans_batch, bank_id, trans_amount, trans_date, trans_reconciled) VALUES (1, 911, "
					+ b + ", " + amount + ", " + Date(new DateTime(2026, 11, day)) + ", 0)");
				// The gift is 40 on 20 November and the refund is -15 on 21 November, both for the
				// bank. The 25 on 22 November belongs to the other bank.
				int gift = trans(bank, 40, 20), refund = trans(bank, -15, 21), elsewhere = trans(other, 25, 22);
				using (frmBankReconcile reconcile = new frmBankReconcile())
				{
					reconcile.Show();
					Field<ComboBox>(reconcile, "bank_id").SelectedValue = bank;
					Field<DateTimePicker>(reconcile, "dtpTo").Value = new DateTime(2026, 12, 5);
					Field<TextBox>(reconcile, "txtEndingBalance").Text = "40";
					Click(reconcile, "cmdBegin_Click");
					// Income lists only the 40. The -15 refund is not among the income rows, and
					// the 25 belongs to the other bank.
					Assert.Equal(40.0, Convert.ToDouble(Assert.Single(Field<RenlabexGrid>(reconcile, "lstIncome").DataSource.Rows.Cast<DataRow>())["trans_amount"]));
					// The refund is not on the statement.
					(Field<RenlabexGrid>(reconcile, "lstExpense").Behaviour as RenlabexGridBehaviourStandard).SelectionHash = new Hashtable();
					Answering(DialogResult.Yes, () => Click(reconcile, "cmdMarkReconciled_Click"));
				}
				Func<int, bool> reconciled = id => Convert.ToInt32(Db.ReturnValue("SELECT trans_reconciled FROM tblTransaction WHERE trans_id = " + id)) != 0;
				// Of the three rows, only the listed and ticked gift ends up reconciled.
				Assert.True(reconciled(gift));
				Assert.False(reconciled(refund));
				Assert.False(reconciled(elsewhere));
			}
			finally { Thread.CurrentThread.CurrentCulture = culture; }
		}
	}
}
