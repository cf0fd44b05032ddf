/*
 * Checks the module manifests and the database built from them as the running client sees them
 * after start-up. It reads the module inventory and its XML nodes to confirm load orders, module
 * classes and that every button, screen and menu entry points at something declared. It then runs
 * module SQL against the created tables, writes through Table objects and the log manager, and
 * reruns DataManager.ConsolidateStructure to check that seeded type rows are not doubled. One test
 * starts the client again inside a fresh AppDomain through StartOrder, since its module classes
 * must load in inventory order there.
 */
using System;
using System.Data;
using System.Linq;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Xunit;

namespace Omega.Tests.Modules
{
	/// <summary>
	/// The manifests of modules Common and OmegaAccounts as the program reads them: the inventory,
	/// the module classes, the entries frmMain joins (buttons, menus, screens, security items) and
	/// the database structure DataManager.ConsolidateStructure builds from their Tables.
	/// </summary>
	[Collection("Modules")]
	public class ModuleManifestTests
	{
		/// <summary>
		/// The client's data manager, shared by every test in the class.
		/// </summary>
		static IDataManager Db { get { return Managers.DataManager; } }

		[Fact]
		public void InventoryFindsBothModulesAndTheirModuleClasses()
		{
			ModuleCollection modules = Managers.ModuleInventory.Modules;
			// Common loads at order 1 and OmegaAccounts at order 5.
			Assert.Equal(1, modules["Common"].LoadOrder);
			Assert.Equal(5, modules["OmegaAccounts"].LoadOrder);
			IModule common = Managers.ModuleManager.GetModuleClass("Common");
			Assert.Equal("Renlabex.Omega.CommonModule", common.GetType().FullName);
			Assert.Equal("Common", common.Name);
			// OmegaAccounts as ClientConnection.ConnectServer meets it: in a domain where nothing has
			// loaded its assembly yet, each module's class in the inventory's order.
			AppDomain start = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				// StartOrder derives from MarshalByRefObject, so this returns a proxy and
				// ModuleClass runs inside the new domain.
				StartOrder order = (StartOrder)start.CreateInstanceAndUnwrap(typeof(StartOrder).Assembly.FullName, typeof(StartOrder).FullName);
				Assert.Equal("Renlabex.Omega.Accounts.OmegaAccountsModule OmegaAccounts", order.ModuleClass(SettingManager.ConfigFile, "OmegaAccounts"));
			}
			finally
			{
				// Unloading the domain in finally drops what it loaded even when the assertion
				// fails.
				AppDomain.Unload(start);
			}
		}

		public class StartOrder : MarshalByRefObject
		{
			public string ModuleClass(string config, string name)
			{
				// Static settings start empty in the new domain, so the config path is passed in
				// from this one.
				SettingManager.ConfigFile = config;
				SettingManager.InstanceName = "Local";
				Managers.InitializeClient();
				string found = null;
				// Every module's class is loaded in inventory order, not only the named one's, so
				// the named module meets the same order as at start-up.
				foreach (ModuleInfo module in Managers.ModuleInventory.Modules)
				{
					IModule moduleClass = Managers.ModuleManager.GetModuleClass(module.Name);
					if (module.Name == name) found = moduleClass.GetType().FullName + " " + moduleClass.Name;
				}
				// Null when no module has that name.
				return found;
			}
		}

		[Fact]
		public void ButtonsMenusAndSecurityCodesPointAtDeclaredEntries()
		{
			XmlNode root = Managers.ModuleInventory.Node;
			XmlNode screens = root.ReturnNodeByType("Screens");
			XmlNode security = root.ReturnNodeByType("SecurityItems");
			// Each module button's Screen must name a declared screen.
			foreach (XmlNode button in root.ReturnNodeByType("ModuleButtons").Nodes)
				Assert.NotNull(screens.ReturnNodeByName(button.Properties["Screen"]));
			// Every module button named by a screen exists, as showNavigationButton looks it up.
			foreach (XmlNode screen in screens.Nodes)
			{
				// A screen's Base starts with its module's name before the first dot, and that
				// module must be in the inventory.
				Assert.True(Managers.ModuleInventory.Modules.ContainsKey(screen.Properties["Base"].Split('.')[0]), screen.Name);
				if (screen.Properties.ContainsKey("ModuleButton"))
					Assert.True(root.ReturnNodeByType("ModuleButtons").Contains(screen.Properties["ModuleButton"], "Button"), screen.Name);
			}
			XmlNode menu = root.ReturnNodeByType("Menu");
			Assert.True(menu.Contains("Accounts", "Item"));	// frmMain disables it and needs it there
			// Menu items sit two levels down, under the menu's own nodes.
			foreach (XmlNode item in menu.Nodes.SelectMany(n => n.Nodes))
			{
				if (item.Properties.ContainsKey("Screen")) Assert.NotNull(screens.ReturnNodeByName(item.Properties["Screen"]));
				if (item.Properties.ContainsKey("Form")) Assert.True(Managers.ModuleInventory.Modules.ContainsKey(item.Properties["Form"].Split('.')[0]), item.Name);
				// A security code must name an item declared under SecurityItems.
				if (item.Properties.ContainsKey("SecurityCode")) Assert.True(security.Contains(item.Properties["SecurityCode"], "Item"), item.Name);
			}
		}

		[Fact]
		public void TheModulesOwnSqlRunsOnTheCreatedTables()
		{
			// The date literal comes from ReturnValueAsString, so it is written in the form the
			// database expects.
			string date = Db.ReturnValueAsString(new DateTime(2026, 4, 6), SqlType.Date);
			string[] sql = {
				// Common (002)
				"SELECT trans_id, tblTransaction.*, tblRecord.record_name, fund_name, ledger_code + ' ' + ledger_title AS ledger_title, bank_name FROM (tblTransaction LEFT JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id) INNER JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id LEFT JOIN tblJournalSummary ON tblJournalSummary.journal_summary_id = tblTransaction.journal_summary_id LEFT JOIN tblLedger ON credit_ledger = ledger_id LEFT JOIN tblBatch ON trans_batch = tblBatch.batch_number LEFT JOIN tblLodgement ON tblBatch.lodgement_id = tblLodgement.lodgement_id LEFT JOIN tblBank ON tblLodgement.bank_id = tblBank.bank_id WHERE trans_batch = 1 ORDER BY tblRecord.record_name ASC",
				"SELECT standing_id, record_name, fund_name, ledger_title, account_name, standing_amount, standing_freq_name, standing_due FROM ((((tblStandingOrder LEFT JOIN tblFund ON tblStandingOrder.fund_id = tblFund.fund_id) LEFT JOIN tblLedger ON tblStandingOrder.ledger_id = tblLedger.ledger_id ) LEFT JOIN tblStandingFrequency ON tblStandingOrder.standing_frequency = tblStandingFrequency.standing_freq_id)LEFT JOIN tblBank ON tblStandingOrder.bank_id = tblBank.bank_id)  LEFT JOIN tblRecord ON tblStandingOrder.record_id = tblRecord.record_id WHERE payment = 0 AND standing_cancelled = 0 AND tblStandingOrder.bank_id = 1 AND (record_name LIKE '%a%' OR standing_display LIKE '%a%') ORDER BY standing_due ASC",
				"SELECT * FROM tblReconcileResults INNER JOIN tblTransactionExpected ON tblReconcileResults.trans_expected_id = tblTransactionExpected.trans_expected_id WHERE reconcile_result != 'Multiple Entry' AND tblReconcileResults.trans_expected_id > 0 AND reconcile = 1 ORDER BY statement_date",
				"SELECT * FROM ( tblGiftAidReportItem LEFT JOIN tblTransaction ON tblGiftAidReportItem.trans_id = tblTransaction.trans_id ) LEFT JOIN tblRecord ON tblTransaction.gift_id = tblRecord.record_id LEFT JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id LEFT JOIN tblGiftAid ON tblTransaction.gift_id = tblGiftAid.record_id WHERE gift_aid_report_id = 1",
				"SELECT * FROM tblTasks INNER JOIN tblUser ON tblTasks.assigned_by = tblUser.user_code WHERE tblTasks.assigned_to = 'admin' AND completed = 0 ORDER BY task_deadline ASC",
				"SELECT user_id,* FROM tblUser LEFT JOIN tblUserGroup ON tblUser.group_id = tblUserGroup.group_id WHERE user_active = 1 ORDER BY user_name",
				"SELECT * FROM tblBatch WHERE ( batch_type = 0 OR batch_type = 5 OR batch_type = 7 OR batch_type = 1 ) AND batch_total != 0 AND ( batch_lodgement IS NULL OR batch_lodgement = '' OR batch_lodgement = '0') ORDER BY batch_number DESC",
				"SELECT * FROM tblLodgement INNER JOIN tblBank ON tblLodgement.bank_id = tblBank.bank_id ORDER BY lodgement_date DESC",
				"SELECT security_priv_state FROM tblSecurityPriv WHERE group_id = 1 AND security_func_code = 'System Setup'",
				"SELECT * FROM tblLog ORDER BY log_datetime DESC",
				"SELECT tblTransaction.*, tblFund.fund_name, tblFund.fund_priority, tblLedger.ledger_title, tblLedger.ledger_code FROM tblTransaction LEFT JOIN tblJournalSummary ON tblJournalSummary.journal_summary_id = tblTransaction.journal_summary_id LEFT JOIN tblLedger ON tblJournalSummary.credit_ledger = tblLedger.ledger_id LEFT JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id WHERE tblTransaction.record_id = 1",
				// OmegaAccounts (005)
				"SELECT * FROM (((tblJournal INNER JOIN tblJournalSummary ON tblJournal.journal_summary_id = tblJournalSummary.journal_summary_id) LEFT JOIN tblFund ON tblJournalSummary.fund_id = tblFund.fund_id) LEFT JOIN tblTransaction ON tblJournalSummary.journal_summary_id = tblTransaction.journal_summary_id) LEFT JOIN tblRecord ON tblTransaction.record_id = tblRecord.record_id WHERE ledger_id = 1 AND journal_closed = 0 ORDER BY journal_date",
				"SELECT * FROM tblJournalSummary INNER JOIN tblLedger ON credit_ledger = tblLedger.ledger_id INNER JOIN tblLedger AS tblLedger2 ON debit_ledger = tblLedger2.ledger_id WHERE summary_date >= " + date + " AND ( ( tblLedger.ledger_type = 1 AND tblLedger2.ledger_type > 2 ) OR ( tblLedger.ledger_type > 2 AND tblLedger2.ledger_type = 1 ) )",
				"SELECT SUM(fund_journal_amount) AS SumAmount, MIN(tblJournalSummary.fund_id) As FundID FROM tblJournalSummary INNER JOIN tblFundJournal ON tblJournalSummary.journal_summary_id = tblFundJournal.journal_summary_id INNER JOIN tblFund ON tblJournalSummary.fund_id = tblFund.fund_id WHERE ( tblJournalSummary.credit_ledger = 1 OR tblJournalSummary.debit_ledger = 1 ) AND tblFund.fund_type = 1",
				"SELECT tblChartItems.*, tblLedger.ledger_title FROM tblChartItems LEFT JOIN tblLedger ON tblChartItems.ledger_id = tblLedger.ledger_id WHERE chart_id = 1 AND item_type = 1",
				"SELECT SUM(amount_credit) FROM tblOpening",
				"SELECT currency_code, currency_name FROM tblCurrency ORDER BY currency_code",
				"SELECT * FROM tblStatisticsQuestions WHERE question_year = '2026'",
			};
			// Results are not checked; a test failure comes only from a statement throwing.
			foreach (string s in sql)
				Db.Query(s);
		}

		[Fact]
		public void FlagsOmittedByAnInsertReadAsFalse()
		{
			// frmJournalEntry's insert leaves trans_reconciled out; frmBankReconcile lists the row
			// as unreconciled.
			Db.Execute("INSERT INTO tblTransaction ( trans_type, trans_date, trans_recorded_date, bank_id, trans_amount, trans_notes, trans_claimable ) VALUES ( 10, "
				+ Db.ReturnValueAsString(new DateTime(2026, 3, 2), SqlType.Date) + ", " + Db.ReturnValueAsString(DateTime.Now, SqlType.Date) + ", 77, 12.5, 'Bank charge', 0 )");
			// Bank 77, type 10, unreconciled, up to the month's end: only the row just inserted
			// should match, trans_reconciled reading 0 though the insert left it out.
			DataTable dt = Db.Query("SELECT trans_type_name, trans_date, trans_amount, trans_batch, trans_notes, trans_type, trans_id FROM tblTransaction LEFT JOIN tblTransactionType ON tblTransaction.trans_type = tblTransactionType.trans_type_id WHERE bank_id = 77 AND trans_reconciled = 0 AND trans_date <= "
				+ Db.ReturnValueAsString(new DateTime(2026, 3, 31), SqlType.Date) + " AND trans_amount > 0 AND trans_type = 10 ORDER BY trans_date");
			Assert.Equal(1, dt.Rows.Count);
			// The type name comes from tblTransactionType through the join on type 10.
			Assert.Equal("Journal Entry", dt.Rows[0]["trans_type_name"].ToString());
		}

		[Fact]
		public void TheActivityLogIsWrittenOnlyWithAllItsColumnsDeclared()
		{
			// LogManager skips writing unless tblLog has every column it checks for.
			SecurityUser user = Managers.CurrentUser;
			try
			{
				// A user with code "admin" is set for the log call and the previous user is put
				// back in finally, even when logging throws.
				Managers.CurrentUser = new SecurityUser();
				Managers.CurrentUser.Code = "admin";
				Managers.LogManager.LogMessage("9001", "logged in");
			}
			finally
			{
				Managers.CurrentUser = user;
			}
			// The newest log row is the one just written.
			DataRow row = Db.Query("SELECT * FROM tblLog ORDER BY log_datetime DESC").Rows[0];
			Assert.Equal("admin", row["user_code"].ToString());
			Assert.Equal("logged in", row["log_data"].ToString());
		}

		[Fact]
		public void TablesTheCodeFillsThroughTableObjectsGetTheirKeys()
		{
			// As StandingOrderCreated, Batch and JournalEntry do: a new row saved returns its key.
			Table expected = Managers.RelationshipManager.Tables["tblTransactionExpected"].Clone();
			expected.NewRecord();
			expected.CurrentRow["trans_amount"] = 20;
			expected.CurrentRow["trans_expected_date"] = new DateTime(2026, 5, 1);
			expected.CurrentRow["trans_type"] = 1;
			expected.CurrentRow["trans_ref"] = 9;
			expected.CurrentRow["trans_summary"] = "Standing Order";
			// Save must succeed and then hold the new key in CurrentRow.
			Assert.True(expected.Save());
			string id = expected.CurrentRow["trans_expected_id"].ToString();
			// trans_received was never set, yet the row reads as 0 there, and it is the only such
			// row with trans_ref 9.
			Assert.Equal("0", Db.ReturnValue("SELECT COUNT(*) FROM tblTransactionExpected WHERE trans_received = 0 AND trans_ref = 9 AND trans_expected_id <> " + id).ToString());
			Assert.Equal("1", Db.ReturnValue("SELECT COUNT(*) FROM tblTransactionExpected WHERE trans_received = 0 AND trans_ref = 9 AND trans_expected_id = " + id).ToString());

			foreach (string name in new[] { "tblBatch", "tblJournalSummary", "tblJournal", "tblFundJournal", "tblPayment", "tblGiftAid",
				"tblGiftAidReport", "tblReconcileResults", "tblLodgement", "tblMessage", "tblTasks",
				"tblBankPayment", "tblBankPaymentItems", "tblTransfer", "tblBill", "tblAsset" })
			{
				Table t = Managers.RelationshipManager.Tables[name].Clone();
				t.NewRecord();
				// An empty new row must save in each table and come back with a key other than 0.
				Assert.True(t.Save(), name);
				Assert.NotEqual("0", t.CurrentRow[t.PrimaryKey].ToString());
			}
		}

		[Fact]
		public void TypeRowsAreSeededOnceAndDriveTheStandingOrderDates()
		{
			// Run a second time, it must leave the counts below unchanged: 4 frequencies and 5
			// ledger types.
			DataManager.ConsolidateStructure();	// a second run adds no rows twice
			Assert.Equal("4", Db.ReturnValue("SELECT COUNT(*) FROM tblStandingFrequency").ToString());
			Assert.Equal("5", Db.ReturnValue("SELECT COUNT(*) FROM tblLedgerType").ToString());
			// Only the fund types above 1, in this order.
			Assert.Equal(new[] { "Restricted", "Endowment" },
				Db.Query("SELECT fund_type, fund_type_name FROM tblFundType WHERE fund_type > 1").Rows.Cast<DataRow>().Select(r => r["fund_type_name"].ToString()).ToArray());
			// frmStandingAdd preselects frequency 1; StandingOrderRenewed reads its interval columns.
			Db.Execute("INSERT INTO tblStandingOrder ( record_id, standing_amount, standing_frequency ) VALUES ( 3, 10, 1 )");
			DataRow row = Db.Query("SELECT * FROM tblStandingOrder LEFT JOIN tblStandingFrequency ON tblStandingOrder.standing_frequency = tblStandingFrequency.standing_freq_id WHERE record_id = 3").Rows[0];
			Assert.Equal("Monthly", row["standing_freq_name"].ToString());
			// Frequency 1 is "Monthly" with a months interval of 1, and the omitted flag reads
			// False.
			Assert.Equal("1", row["months"].ToString());
			Assert.Equal("False", row["standing_cancelled"].ToString());
		}
	}
}
