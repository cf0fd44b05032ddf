using System;
using System.Collections.Generic;
using System.Data;
using Omega.Tests.Part008;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.GiftAid;
using Xunit;

namespace Omega.Tests.Part002
{
	/// <summary>
	/// Module Common's income classes on the test instance's database: standing orders and their
	/// expected payments, and the Gift Aid period. The tables they use are made as the manifest
	/// makes them (Table and Field through the data manager) and dropped again afterwards.
	/// </summary>
	public class CommonTests : IClassFixture<ManifestFixture>, IDisposable
	{
		readonly List<string> made = new List<string>();
		IDataManager dm;

		public CommonTests(ManifestFixture fixture)
		{
			// As the client starts (the licence check stops the in-process server early).
			if (!Managers.Connected) Managers.InitializeClient();
			dm = Managers.DataManager;
		}

		public void Dispose()
		{
			foreach (string name in made)
			{
				dm.DeleteTable(name);
				Managers.RelationshipManager.Tables.Remove(name);
			}
		}

		/// <summary>
		/// Makes a table whose first field is its autonumber key; fields are "name:type" with the
		/// manifest's type names.
		/// </summary>
		void Define(string name, params string[] fields)
		{
			Table table = new Table();
			table.TableName = name;
			foreach (string spec in fields)
			{
				string[] parts = spec.Split(':');
				Field field = new Field();
				field.Name = parts[0];
				field.XMLType = parts[1];
				field.Parent = table;
				switch (parts[1])
				{
					case "number": field.Type = DbType.Int32; field.SystemType = typeof(int); break;
					case "money": field.Type = DbType.Double; field.SystemType = typeof(double); break;
					case "date": field.Type = DbType.Date; field.SystemType = typeof(DateTime); break;
					case "boolean": field.Type = DbType.Boolean; field.SystemType = typeof(bool); break;
					default: field.Type = DbType.String; field.SystemType = typeof(string); field.Size = "100"; break;
				}
				if (table.Fields.Count == 0)
				{
					field.AutoNumber = field.Primary = true;
					table.PrimaryKey = field.Name;
				}
				else field.AllowNulls = true;
				table.Fields.Add(field.Name, field);
			}
			if (dm.TableExists(name)) dm.DeleteTable(name);
			dm.CreateTable(table);
			Managers.RelationshipManager.Tables[name] = table;
			made.Add(name);
		}

		string Date(DateTime date)
		{
			return dm.ReturnValueAsString(date, SqlType.Date);
		}

		int Insert(string sql)
		{
			dm.Execute(sql);
			string table = sql.Split(' ')[2];
			return Convert.ToInt32(dm.ReturnValue("SELECT MAX(" + Managers.RelationshipManager.Tables[table].PrimaryKey + ") FROM " + table));
		}

		[Fact]
		public void StandingOrderExpectsItsPaymentsOnTheDueDateThenEachPeriodOn()
		{
			Define("tblStandingFrequency", "standing_freq_id:number", "standing_freq_name:string", "days:number", "weeks:number", "months:number", "years:number");
			Define("tblStandingOrder", "standing_id:number", "record_id:number", "fund_id:number", "standing_amount:money", "standing_due:date", "standing_frequency:number");
			Define("tblTransactionExpected", "trans_expected_id:number", "record_id:number", "trans_amount:money", "trans_expected_date:date", "trans_received:boolean", "trans_type:number", "trans_ref:number", "trans_summary:string", "trans_fund:number");
			int monthly = Insert("INSERT INTO tblStandingFrequency (standing_freq_name, days, weeks, months, years) VALUES ('Monthly', 0, 0, 1, 0)");
			int order = Insert("INSERT INTO tblStandingOrder (record_id, fund_id, standing_amount, standing_due, standing_frequency) VALUES (7, 3, 25.5, " + Date(new DateTime(2026, 1, 31)) + ", " + monthly + ")");

			new StandingOrderCreated().Invoke(new object[] { order.ToString() });
			DataTable expected = dm.Query("SELECT * FROM tblTransactionExpected WHERE trans_ref = " + order + " ORDER BY trans_expected_date");
			Assert.Equal(1, expected.Rows.Count);
			DataRow first = expected.Rows[0];
			Assert.Equal(new DateTime(2026, 1, 31), Convert.ToDateTime(first["trans_expected_date"]));
			Assert.Equal(25.5, Convert.ToDouble(first["trans_amount"]));
			Assert.Equal("7/3/False", first["record_id"] + "/" + first["trans_fund"] + "/" + Convert.ToBoolean(first["trans_received"]));

			// Paid on 31 January: the next payment falls a month on (the month's last day) and
			// the order moves its due date there.
			new StandingOrderRenewed().Invoke(new object[] { order.ToString(), new DateTime(2026, 1, 31) });
			expected = dm.Query("SELECT * FROM tblTransactionExpected WHERE trans_ref = " + order + " ORDER BY trans_expected_date");
			Assert.Equal(2, expected.Rows.Count);
			Assert.Equal(new DateTime(2026, 2, 28), Convert.ToDateTime(expected.Rows[1]["trans_expected_date"]));
			Assert.Equal(new DateTime(2026, 2, 28), Convert.ToDateTime(dm.ReturnValue("SELECT standing_due FROM tblStandingOrder WHERE standing_id = " + order)));

			Assert.Throws<ModuleException>(() => new StandingOrderCreated().Invoke(new object[] { order.ToString(), "extra" }));
			Assert.Throws<ModuleException>(() => new StandingOrderRenewed().Invoke(new object[] { "seven", DateTime.Today }));
		}

		[Fact]
		public void GiftAidPeriodSumsTheClaimableDeclaredUnreportedDonationsInItsDates()
		{
			Define("tblRecord", "record_id:number", "record_name:string", "record_address_1:string");
			Define("tblFund", "fund_id:number", "fund_name:string");
			Define("tblGiftAid", "gift_aid_id:number", "record_id:number", "gift_aid_start_date:date", "gift_aid_end_date:date", "gift_aid_giftaided:boolean", "gift_aid_joint:boolean", "gift_aid_display_name:string");
			Define("tblTransaction", "trans_id:number", "record_id:number", "gift_id:number", "trans_fund:number", "trans_date:date", "trans_amount:money", "trans_claimable:boolean", "trans_gift_aid_reported:boolean", "gift_aid_value:money");
			int fund = Insert("INSERT INTO tblFund (fund_name) VALUES ('General')");
			int ann = Insert("INSERT INTO tblRecord (record_name, record_address_1) VALUES ('Ann Lee', '1 High St')");
			int bob = Insert("INSERT INTO tblRecord (record_name, record_address_1) VALUES ('Bob Moore', '2 Low Rd')");
			int cid = Insert("INSERT INTO tblRecord (record_name, record_address_1) VALUES ('Cid Hart', '3 Mill Ln')");
			// Ann declared from May 2025; Bob's declaration ended at the end of 2025; Cid's is
			// not a Gift Aid one.
			Insert("INSERT INTO tblGiftAid (record_id, gift_aid_start_date, gift_aid_end_date, gift_aid_giftaided, gift_aid_joint) VALUES (" + ann + ", " + Date(new DateTime(2025, 5, 1)) + ", NULL, 1, 0)");
			Insert("INSERT INTO tblGiftAid (record_id, gift_aid_start_date, gift_aid_end_date, gift_aid_giftaided, gift_aid_joint) VALUES (" + bob + ", " + Date(new DateTime(2025, 1, 1)) + ", " + Date(new DateTime(2025, 12, 31)) + ", 1, 0)");
			Insert("INSERT INTO tblGiftAid (record_id, gift_aid_start_date, gift_aid_end_date, gift_aid_giftaided, gift_aid_joint) VALUES (" + cid + ", " + Date(new DateTime(2025, 1, 1)) + ", NULL, 0, 0)");
			Func<int, DateTime, double, bool, bool, int> give = (who, when, amount, claimable, reported) => Insert("INSERT INTO tblTransaction (record_id, gift_id, trans_fund, trans_date, trans_amount, trans_claimable, trans_gift_aid_reported) VALUES ("
				+ who + ", " + who + ", " + fund + ", " + Date(when) + ", " + amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + (claimable ? 1 : 0) + ", " + (reported ? 1 : 0) + ")");
			give(ann, new DateTime(2025, 6, 6), 40, true, false);		// counted
			give(ann, new DateTime(2026, 4, 5), 20, true, false);		// counted: the last day
			give(ann, new DateTime(2025, 4, 20), 100, true, false);	// before her declaration
			give(ann, new DateTime(2025, 7, 1), 100, false, false);	// not claimable
			give(ann, new DateTime(2025, 8, 1), 100, true, true);		// already claimed
			give(ann, new DateTime(2026, 4, 7), 100, true, false);		// next tax year
			give(bob, new DateTime(2025, 12, 1), 30, true, false);		// counted
			give(bob, new DateTime(2026, 1, 15), 100, true, false);	// after his declaration ended
			give(cid, new DateTime(2025, 9, 1), 100, true, false);		// no Gift Aid declaration

			GiftAidPeriod period = new GiftAidPeriod(new DateTime(2025, 4, 6), new DateTime(2026, 4, 5, 23, 59, 59), 20);
			period.QueryData();
			Assert.Equal(3, period.Transactions);
			Assert.Equal(2, period.UniqueRecords);
			Assert.Equal(90, period.TransactionTotal, 2);
			// At a basic rate of 20% the tax reclaimed is a quarter of the gifts.
			Assert.Equal(22.5, period.GiftAidTotal, 2);
			DataRow annRow = period.GiftAidData.Select("record_id = '" + ann + "'")[0];
			Assert.Equal(60.0, Convert.ToDouble(annRow["trans_amount"]), 2);
			Assert.Equal(15.0, Convert.ToDouble(annRow["gift_aid_value"]), 2);
		}
	}
}
