/*
 * Runs module Common's income code against the test database and checks the rows it writes with
 * SQL read-backs. The three tests cover InsertTransaction filing gifts into one batch,
 * StandingOrderCreated and StandingOrderRenewed writing expected payments, and GiftAidPeriod
 * totalling a claim. Each test inserts the rows it needs through the shared Insert helper and
 * keeps the ids it returns. A finally block deletes those rows by id or by the '(002)' name
 * suffix, so a failed assertion still removes them. Tests in the same xUnit collection are not run
 * in parallel with one another, which keeps their database rows apart.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using Omega.Tests.Modules;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.GiftAid;
using Xunit;

namespace Omega.Tests.Common
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// Module Common's income classes on the shipped manifests' database: donations inserted into
	/// a batch, standing orders and their expected payments, and the Gift Aid period. Each test
	/// removes the rows it adds.
	/// </summary>
	[Collection("Modules")]
	public class CommonTests
	{
		/// <summary>
		/// Gives the SQL literal the data manager writes for SqlType.Date, so the date can be
		/// concatenated straight into the INSERT strings below.
		/// </summary>
		static string Date(DateTime date)
		{
			return Db.ReturnValueAsString(date, SqlType.Date);
		}

		/// <summary>
		/// Builds the gift fields InsertTransaction reads from its first argument: a claimable
		/// Donation for the record, with the amount and fund name as text and the date as the
		/// current culture's short date string. Callers add Batch, Bank, Alloc or FundID before
		/// invoking, and the test reads Batch back from the same table afterwards.
		/// </summary>
		static Hashtable Gift(int record, string amount, string fund)
		{
			return new Hashtable { { "RecordID", record }, { "Amount", amount }, { "Fund", fund }, { "Type", "Donation" }, { "Claimable", true }, { "Notes", "" }, { "Date", new DateTime(2026, 3, 1).ToShortDateString() } };
		}

		[Fact]
		public void DonationsInsertedIntoOneBatchAddUpThere()
		{
			int ann = Insert("INSERT INTO tblRecord (record_name, record_crn) VALUES ('Ann Lee (002)', 107)");
			// This fund carries bank 2; the third gift names no bank, so its transaction is
			// expected to take 2 from the fund.
			int roof = Insert("INSERT INTO tblFund (fund_name, bank_id) VALUES ('Roof (002)', 2)");
			object max = Db.ReturnValue("SELECT MAX(batch_number) FROM tblBatch");
			// The expected batch is one past the highest existing number, or 1 when tblBatch is
			// empty and MAX gives NULL or DBNull; with 41 as the highest, the first gift should
			// get 42.
			int batch = (max == null || max == DBNull.Value ? 0 : Convert.ToInt32(max)) + 1;
			try
			{
				// The first gift draws a new batch, numbered after the last; the next gifts name it.
				Hashtable first = Gift(ann, "10", "Building (002)");
				first["Alloc"] = "Tower";
				first["Bank"] = "5";
				// The second table holds the payment details. The call returns the new
				// transaction's id as a string, used below to find its row, and leaves the
				// assigned batch number in first["Batch"].
				string firstId = (string)new InsertTransaction().Invoke(new object[] { first, new Hashtable { { "payment_method", "2" }, { "payment_cheque_ref", "000123" } } });
				Assert.Equal(batch.ToString(), first["Batch"].ToString());
				Hashtable second = Gift(ann, "15.5", "Building (002)");
				second["Batch"] = first["Batch"];
				new InsertTransaction().Invoke(new object[] { second, new Hashtable() });
				Hashtable third = Gift(ann, "4.5", "");
				// With the fund name empty, the fund is given by id instead.
				third["FundID"] = roof;
				third["Batch"] = first["Batch"];
				new InsertTransaction().Invoke(new object[] { third, new Hashtable() });

				Assert.Equal(30.0, Convert.ToDouble(Db.ReturnValue("SELECT SUM(trans_amount) FROM tblTransaction WHERE trans_batch = " + batch)), 2);
				Assert.Equal("3", Db.ReturnValue("SELECT COUNT(*) FROM tblTransaction WHERE trans_batch = " + batch).ToString());
				// An unknown fund name makes the fund once, with its allocation; the type is the
				// manifest's id for the name; the bank comes from the gift or else from the fund.
				Assert.Equal("1", Db.ReturnValue("SELECT COUNT(*) FROM tblFund WHERE fund_name = 'Building (002)'").ToString());
				int building = Convert.ToInt32(Db.ReturnValue("SELECT fund_id FROM tblFund WHERE fund_name = 'Building (002)'"));
				DataRow row = Db.Query("SELECT * FROM tblTransaction WHERE trans_id = " + firstId).Rows[0];
				// Fund, type, bank, crn and gift id are joined into one string so a single
				// assertion checks all five; 5 is the bank the first gift passed, and 107 is the
				// crn inserted for the record.
				Assert.Equal(building + "/1/5/107/" + ann, row["trans_fund"] + "/" + row["trans_type"] + "/" + row["bank_id"] + "/" + row["trans_crn"] + "/" + row["gift_id"]);
				Assert.Equal(Db.ReturnValue("SELECT fund_alloc_id FROM tblFundAlloc WHERE fund_alloc_name = 'Tower' AND fund_id = " + building).ToString(), row["trans_alloc_id"].ToString());
				// The payment keeps method 2 and the cheque reference from the second argument,
				// and its amount is the gift's 10.
				Assert.Equal("2/000123/10", string.Join("/", Db.Query("SELECT payment_method, payment_cheque_ref, payment_amount FROM tblPayment WHERE payment_id = " + row["payment_id"]).Rows[0].ItemArray));
				Assert.Equal("2", Db.ReturnValue("SELECT bank_id FROM tblTransaction WHERE trans_batch = " + batch + " AND trans_fund = " + roof).ToString());
			}
			finally
			{
				// Payments go first because they are found through tblTransaction's payment_id,
				// which is gone once the transactions are deleted.
				Db.Execute("DELETE FROM tblPayment WHERE payment_id IN (SELECT payment_id FROM tblTransaction WHERE trans_batch = " + batch + ")");
				Db.Execute("DELETE FROM tblTransaction WHERE trans_batch = " + batch);
				Db.Execute("DELETE FROM tblBatch WHERE batch_number = " + batch);
				Db.Execute("DELETE FROM tblFundAlloc WHERE fund_alloc_name = 'Tower'");
				// The suffix match also removes the Building fund InsertTransaction made, whose id
				// is only known inside the try block.
				Db.Execute("DELETE FROM tblFund WHERE fund_name LIKE '%(002)'");
				Db.Execute("DELETE FROM tblRecord WHERE record_id = " + ann);
			}
		}

		[Fact]
		public void StandingOrderExpectsItsPaymentsOnTheDueDateThenEachPeriodOn()
		{
			// Frequency 1 is the manifest's "Monthly".
			int order = Insert("INSERT INTO tblStandingOrder (record_id, fund_id, standing_amount, standing_due, standing_frequency) VALUES (7, 3, 25.5, " + Date(new DateTime(2026, 1, 31)) + ", 1)");
			try
			{
				// With only the order id, one expected payment is written on the order's due date,
				// carrying its amount, record and fund and marked not received.
				new StandingOrderCreated().Invoke(new object[] { order.ToString() });
				DataTable expected = Db.Query("SELECT * FROM tblTransactionExpected WHERE trans_ref = " + order + " ORDER BY trans_expected_date");
				Assert.Equal(1, expected.Rows.Count);
				DataRow first = expected.Rows[0];
				Assert.Equal(new DateTime(2026, 1, 31), Convert.ToDateTime(first["trans_expected_date"]));
				Assert.Equal(25.5, Convert.ToDouble(first["trans_amount"]));
				Assert.Equal("7/3/False", first["record_id"] + "/" + first["trans_fund"] + "/" + Convert.ToBoolean(first["trans_received"]));

				// Paid on 31 January: the next payment falls a month on (the month's last day) and
				// the order moves its due date there.
				new StandingOrderRenewed().Invoke(new object[] { order.ToString(), new DateTime(2026, 1, 31) });
				expected = Db.Query("SELECT * FROM tblTransactionExpected WHERE trans_ref = " + order + " ORDER BY trans_expected_date");
				// Renewing adds a row rather than replacing one, so in date order the new payment
				// is the second row.
				Assert.Equal(2, expected.Rows.Count);
				Assert.Equal(new DateTime(2026, 2, 28), Convert.ToDateTime(expected.Rows[1]["trans_expected_date"]));
				Assert.Equal(new DateTime(2026, 2, 28), Convert.ToDateTime(Db.ReturnValue("SELECT standing_due FROM tblStandingOrder WHERE standing_id = " + order)));

				// A second argument, or an id that is not a number, is refused with
				// ModuleException.
				Assert.Throws<ModuleException>(() => new StandingOrderCreated().Invoke(new object[] { order.ToString(), "extra" }));
				Assert.Throws<ModuleException>(() => new StandingOrderRenewed().Invoke(new object[] { "seven", DateTime.Today }));
			}
			finally
			{
				// Expected payments are deleted before the order they point to.
				Db.Execute("DELETE FROM tblTransactionExpected WHERE trans_ref = " + order);
				Db.Execute("DELETE FROM tblStandingOrder WHERE standing_id = " + order);
			}
		}

		[Fact]
		public void GiftAidPeriodSumsTheClaimableDeclaredUnreportedDonationsInItsDates()
		{
			int fund = Insert("INSERT INTO tblFund (fund_name) VALUES ('General (002)')");
			int ann = Insert("INSERT INTO tblRecord (record_name, record_address_1) VALUES ('Ann Lee (002)', '1 High St')");
			int bob = Insert("INSERT INTO tblRecord (record_name, record_address_1) VALUES ('Bob Moore (002)', '2 Low Rd')");
			int cid = Insert("INSERT INTO tblRecord (record_name, record_address_1) VALUES ('Cid Hart (002)', '3 Mill Ln')");
			try
			{
				// Ann declared from May 2031; Bob's declaration ended at the end of 2031; Cid's is
				// not a Gift Aid one.
				Insert("INSERT INTO tblGiftAid (record_id, gift_aid_start_date, gift_aid_end_date, gift_aid_giftaided, gift_aid_joint) VALUES (" + ann + ", " + Date(new DateTime(2031, 5, 1)) + ", NULL, 1, 0)");
				Insert("INSERT INTO tblGiftAid (record_id, gift_aid_start_date, gift_aid_end_date, gift_aid_giftaided, gift_aid_joint) VALUES (" + bob + ", " + Date(new DateTime(2031, 1, 1)) + ", " + Date(new DateTime(2031, 12, 31)) + ", 1, 0)");
				Insert("INSERT INTO tblGiftAid (record_id, gift_aid_start_date, gift_aid_end_date, gift_aid_giftaided, gift_aid_joint) VALUES (" + cid + ", " + Date(new DateTime(2031, 1, 1)) + ", NULL, 0, 0)");
				// Writes a donation with both record_id and gift_id set to the donor. Amounts are
				// formatted in the invariant culture, so the SQL gets a '.' decimal point, and the
				// two flags become 1 or 0.
				Action<int, DateTime, double, bool, bool> give = (who, when, amount, claimable, reported) => Insert("INSERT INTO tblTransaction (record_id, gift_id, trans_fund, trans_date, trans_amount, trans_claimable, trans_gift_aid_reported) VALUES ("
					+ who + ", " + who + ", " + fund + ", " + Date(when) + ", " + amount.ToString(CultureInfo.InvariantCulture) + ", " + (claimable ? 1 : 0) + ", " + (reported ? 1 : 0) + ")");
				give(ann, new DateTime(2031, 6, 6), 40, true, false);		// counted
				give(ann, new DateTime(2032, 4, 5), 20, true, false);		// counted: the last day
				give(ann, new DateTime(2031, 4, 20), 100, true, false);	// before her declaration
				give(ann, new DateTime(2031, 7, 1), 100, false, false);	// not claimable
				give(ann, new DateTime(2031, 8, 1), 100, true, true);		// already claimed
				give(ann, new DateTime(2032, 4, 7), 100, true, false);		// next tax year
				give(bob, new DateTime(2031, 12, 1), 30, true, false);		// counted
				give(bob, new DateTime(2032, 1, 15), 100, true, false);	// after his declaration ended
				give(cid, new DateTime(2031, 9, 1), 100, true, false);		// no Gift Aid declaration

				// The end is the last day at 23:59:59, so gifts dated that day still fall inside;
				// 20 is the basic rate in percent.
				GiftAidPeriod period = new GiftAidPeriod(new DateTime(2031, 4, 6), new DateTime(2032, 4, 5, 23, 59, 59), 20);
				period.QueryData();
				// Only three gifts meet every condition: 40 and 20 from one donor and 30 from the
				// other, which gives 2 donors and a total of 90.
				Assert.Equal(3, period.Transactions);
				Assert.Equal(2, period.UniqueRecords);
				Assert.Equal(90, period.TransactionTotal, 2);
				// At a basic rate of 20% the tax reclaimed is a quarter of the gifts.
				Assert.Equal(22.5, period.GiftAidTotal, 2);
				// The first donor's row sums the two counted gifts, 40 + 20 = 60, and carries
				// their Gift Aid value, 15.
				DataRow annRow = period.GiftAidData.Select("record_id = '" + ann + "'")[0];
				Assert.Equal(60.0, Convert.ToDouble(annRow["trans_amount"]), 2);
				Assert.Equal(15.0, Convert.ToDouble(annRow["gift_aid_value"]), 2);
			}
			finally
			{
				string records = ann + ", " + bob + ", " + cid;
				// Transactions are removed by gift_id, which give set to the donor. They go before
				// the declarations and records they refer to, and the fund goes last.
				Db.Execute("DELETE FROM tblTransaction WHERE gift_id IN (" + records + ")");
				Db.Execute("DELETE FROM tblGiftAid WHERE record_id IN (" + records + ")");
				Db.Execute("DELETE FROM tblRecord WHERE record_id IN (" + records + ")");
				Db.Execute("DELETE FROM tblFund WHERE fund_id = " + fund);
			}
		}
	}
}
