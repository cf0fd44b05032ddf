/*
 * Builds a database the way the client does, in a fresh temporary folder, for the accounts tests.
 * It copies the test assembly in as the OmegaAccounts module beside a manifest of six accounts
 * tables, and writes an omega.config whose single instance points at that folder and a data file
 * in it. It then initialises the managers and consolidates the structure. The constructor's order
 * matters: the config path and instance name must be set, and the cached module list dropped,
 * before InitializeClient reads them. The financial-year settings go in only once the tables
 * exist. Dispose drops the module cache again so the next test class reads its own modules.
 */
using System;
using System.IO;
using System.Reflection;
using Renlabex.Omega.Core;

namespace Omega.Tests.Accounts
{
	/// <summary>
	/// An SQLite database made as the client makes it: omega.config with one Local File instance,
	/// a modules folder holding the OmegaAccounts module with a manifest of the accounts tables,
	/// Managers.InitializeClient and DataManager.ConsolidateStructure. The financial year runs
	/// from 1 April 2026 and the accounts are set up.
	/// </summary>
	public class AccountsFixture : IDisposable
	{
		/// <summary>
		/// Each fixture instance gets its own folder, because a new GUID in "N" format (32 hex
		/// digits, no hyphens) is added to the name, so no two runs share module or data files.
		/// </summary>
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "omegaaccounts-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// The module manifest written as OmegaAccounts.xml. Each Table names its key, and each key
		/// field is marked Autonumber and Primary. Every other field either has a Default or is
		/// marked AllowNulls. These are the table layouts the tests later read and write through
		/// Ledger and JournalEntry.
		/// </summary>
		const string Manifest = @"<xml>
  <Module Name=""OmegaAccounts"" ReleaseDate=""2026-01-15"" LoadOrder=""1""><Description>Accounts</Description></Module>
  <Tables Name=""Tables"">
    <Table Name=""tblParameter"" Key=""param_id"">
      <Field Name=""param_id"" Type=""number"" Autonumber=""1"" Primary=""1"" />
      <Field Name=""param_name"" Type=""string"" Size=""50"" />
      <Field Name=""param_value"" Type=""string"" Size=""255"" AllowNulls=""1"" />
    </Table>
    <Table Name=""tblLedger"" Key=""ledger_id"">
      <Field Name=""ledger_id"" Type=""number"" Autonumber=""1"" Primary=""1"" />
      <Field Name=""ledger_parent"" Type=""number"" Default=""0"" />
      <Field Name=""ledger_ref"" Type=""string"" Size=""50"" AllowNulls=""1"" />
      <Field Name=""ledger_code"" Type=""string"" Size=""20"" AllowNulls=""1"" />
      <Field Name=""ledger_code_numeric"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""ledger_title"" Type=""string"" Size=""100"" AllowNulls=""1"" />
      <Field Name=""ledger_type"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""ledger_is_cat"" Type=""boolean"" Default=""0"" />
      <Field Name=""ledger_min"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""ledger_max"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""ledger_balance"" Type=""money"" Default=""0"" />
      <Field Name=""ledger_brought_forward"" Type=""money"" Default=""0"" />
      <Field Name=""ledger_archived"" Type=""boolean"" Default=""0"" />
    </Table>
    <Table Name=""tblFund"" Key=""fund_id"">
      <Field Name=""fund_id"" Type=""number"" Autonumber=""1"" Primary=""1"" />
      <Field Name=""fund_name"" Type=""string"" Size=""50"" AllowNulls=""1"" />
      <Field Name=""fund_type"" Type=""number"" Default=""1"" />
      <Field Name=""fund_hide"" Type=""boolean"" Default=""0"" />
      <Field Name=""fund_credits"" Type=""money"" Default=""0"" />
      <Field Name=""fund_debits"" Type=""money"" Default=""0"" />
      <Field Name=""fund_carried_forward"" Type=""money"" Default=""0"" />
    </Table>
    <Table Name=""tblJournalSummary"" Key=""journal_summary_id"">
      <Field Name=""journal_summary_id"" Type=""number"" Autonumber=""1"" Primary=""1"" />
      <Field Name=""summary_date"" Type=""date"" AllowNulls=""1"" />
      <Field Name=""summary_recorded_date"" Type=""date"" AllowNulls=""1"" />
      <Field Name=""summary_amount"" Type=""money"" Default=""0"" />
      <Field Name=""summary_type"" Type=""string"" Size=""10"" AllowNulls=""1"" />
      <Field Name=""summary_notes"" Type=""string"" Size=""255"" AllowNulls=""1"" />
      <Field Name=""summary_reference"" Type=""string"" Size=""50"" AllowNulls=""1"" />
      <Field Name=""credit_ledger"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""debit_ledger"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""bill_id"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""fund_direction"" Type=""boolean"" Default=""0"" />
      <Field Name=""fund_id"" Type=""number"" AllowNulls=""1"" />
    </Table>
    <Table Name=""tblJournal"" Key=""journal_id"">
      <Field Name=""journal_id"" Type=""number"" Autonumber=""1"" Primary=""1"" />
      <Field Name=""ledger_id"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""fund_id"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""journal_amount"" Type=""money"" Default=""0"" />
      <Field Name=""journal_date"" Type=""date"" AllowNulls=""1"" />
      <Field Name=""journal_recorded_date"" Type=""date"" AllowNulls=""1"" />
      <Field Name=""journal_posted"" Type=""boolean"" Default=""0"" />
      <Field Name=""journal_closed"" Type=""boolean"" Default=""0"" />
      <Field Name=""regular_reconciled"" Type=""boolean"" Default=""0"" />
      <Field Name=""journal_summary_id"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""journal_direction"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""journal_counterpart"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""journal_type"" Type=""string"" Size=""255"" AllowNulls=""1"" />
    </Table>
    <Table Name=""tblFundJournal"" Key=""fund_journal_id"">
      <Field Name=""fund_journal_id"" Type=""number"" Autonumber=""1"" Primary=""1"" />
      <Field Name=""fund_id"" Type=""number"" AllowNulls=""1"" />
      <Field Name=""fund_journal_amount"" Type=""money"" Default=""0"" />
      <Field Name=""fund_journal_date"" Type=""date"" AllowNulls=""1"" />
      <Field Name=""fund_journal_recorded_date"" Type=""date"" AllowNulls=""1"" />
      <Field Name=""fund_journal_posted"" Type=""boolean"" Default=""0"" />
      <Field Name=""fund_cash_direction"" Type=""boolean"" Default=""0"" />
      <Field Name=""journal_summary_id"" Type=""number"" AllowNulls=""1"" />
    </Table>
  </Tables>
</xml>";

		public AccountsFixture()
		{
			string modules = Path.Combine(Dir, "Modules");
			Directory.CreateDirectory(Path.Combine(modules, "OmegaAccounts"));
			// The module's DLL is the test assembly itself, so the module folder holds a loadable
			// assembly under the module's name.
			File.Copy(typeof(AccountsFixture).Assembly.Location, Path.Combine(modules, "OmegaAccounts", "OmegaAccounts.dll"));
			// The manifest sits beside the DLL under the same base name as the module folder.
			File.WriteAllText(Path.Combine(modules, "OmegaAccounts", "OmegaAccounts.xml"), Manifest);
			string config = Path.Combine(Dir, "omega.config");
			// The instance element is named Main to match InstanceName below, and the
			// configSections entry maps that name to InstanceSettings in Renlabex.Omega.Core. Its
			// dbPath and modulePath both lie inside Dir.
			File.WriteAllText(config, @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""instances"">
      <section name=""Main"" type=""Renlabex.Omega.Controls.Core.Configuration.InstanceSettings, Renlabex.Omega.Core"" />
    </sectionGroup>
  </configSections>
  <appSettings><add key=""licenseCode"" value="""" /></appSettings>
  <instances>
    <Main dbSource=""MSSQLMobile"" dbPath=""" + Path.Combine(Dir, "OmegaData.odf") + @""" modulePath=""" + modules + @""" friendlyName=""Accounts"" />
  </instances>
</configuration>");
			// Both settings must be in place before InitializeClient, which runs on the
			// configuration they name.
			SettingManager.ConfigFile = config;
			SettingManager.InstanceName = "Main";
			// Runs before InitializeClient so the module list is read from this fixture's Modules
			// folder, not kept from another test class.
			ForgetModules();
			Managers.InitializeClient();
			// Creates the manifest's tables in the new database; the SetDbSetting calls below need
			// them to exist.
			DataManager.ConsolidateStructure();
			// Drops settings cached from any earlier database before this one's values are
			// written.
			SettingManager.ClearDbSettingsCache();
			// FinancialYear and BasisPeriod together fix the period that LedgerTests checks
			// through PeriodStartDate and PeriodEndDate.
			SettingManager.SetDbSetting("FinancialYear", "2026");
			SettingManager.SetDbSetting("BasisPeriod", "4");
			SettingManager.SetDbSetting("accountsSetupComplete", "True");
		}

		/// <summary>
		/// Managers keep the module list and table structure of the first configuration they read;
		/// other test classes use other module folders.
		/// </summary>
		static void ForgetModules()
		{
			// Clears the private static field by reflection. If the field were renamed, GetField
			// would return null and SetValue would throw a NullReferenceException.
			typeof(Managers).GetField("moduleInventory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			// The relationship manager is reset along with the module list so neither keeps the
			// previous configuration's structure.
			Managers.RelationshipManager = null;
		}

		public void Dispose()
		{
			// Clears the module cache so the next fixture starts from a fresh read.
			ForgetModules();
		}
	}
}
