using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

namespace Omega.Tests
{
	/// <summary>
	/// What several test classes need: rows added to the open database, and a form's own fields,
	/// methods and modal windows reached as a user's clicks reach them.
	/// </summary>
	public static class TestHelpers
	{
		public static IDataManager Db { get { return Managers.DataManager; } }

		/// <summary>Runs an INSERT and returns the new row's key (the table's highest).</summary>
		public static int Insert(string sql)
		{
			Db.Execute(sql);
			string table = sql.Split(' ')[2];
			return Convert.ToInt32(Db.ReturnValue("SELECT MAX(" + Managers.RelationshipManager.Tables[table].PrimaryKey + ") FROM " + table));
		}

		/// <summary>
		/// Imports the standard ledgers the build places in "Standard Ledgers" beside the run folder,
		/// as the Ledger Import Wizard's Save does; with a year, Accounts is set up on that financial year.
		/// </summary>
		public static void StandardLedgers(string year = null)
		{
			LedgersImportFile chart = LedgersImportFile.ReadFile(ModulesFixture.RepoFile(Path.Combine("Standard Ledgers", "Church.xml")));
			typeof(LedgersImportFile).GetMethod("CreateLedgers", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(chart, null);
			// Ledger pickers cache their trees per process: read them from the ledgers just made.
			typeof(Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree).GetMethod("ClearCache", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			if (year == null) return;
			SettingManager.SetDbSetting("FinancialYear", year);
			SettingManager.SetDbSetting("BasisPeriod", "1");
			SettingManager.SetDbSetting("accountsSetupComplete", "True");
		}

		/// <summary>A bank account with its own bank ledger under that code; returns its bank_id.</summary>
		public static int Bank(string name, int code)
		{
			int ledger = Insert("INSERT INTO tblLedger (ledger_code, ledger_title, ledger_type, ledger_balance) VALUES ('" + code + "', '" + name + "', 3, 0)");
			return Insert("INSERT INTO tblBank (account_name, bank_name, ledger_id, bank_hide) VALUES ('" + name + "', '" + name + "', " + ledger + ", 0)");
		}

		/// <summary>An active person record with its tblPerson row; returns its record_id.</summary>
		public static int Person(string forename, string surname)
		{
			int id = Insert("INSERT INTO tblRecord (record_name, record_type, record_inactive) VALUES ('" + forename + " " + surname + "', 1, 0)");
			Db.Execute("INSERT INTO tblPerson (record_id, person_forename, person_surname) VALUES (" + id + ", '" + forename + "', '" + surname + "')");
			return id;
		}

		/// <summary>The owner's instance field of that name, declared on its type or a base type.</summary>
		public static T Field<T>(object owner, string name)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null) return (T)f.GetValue(owner);
			}
			throw new MissingFieldException(name);
		}

		/// <summary>Calls the owner's non-public method of that name, declared on its type or a base type.</summary>
		public static object Call(object owner, string method, params object[] args)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null) return m.Invoke(owner, args.Length > 0 ? args : null);
			}
			throw new MissingMethodException(method);
		}

		/// <summary>Runs the owner's click handler of that name, as its button does.</summary>
		public static void Click(object owner, string handler)
		{
			Call(owner, handler, null, EventArgs.Empty);
		}

		/// <summary>
		/// Runs the action answering every modal window it opens with the given button; returns their
		/// titles, with labels each followed by ": " and the window's label texts.
		/// </summary>
		public static List<string> Answering(DialogResult answer, Action action, bool labels = false)
		{
			List<string> seen = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Modal && f.Visible)
					{
						seen.Add(labels ? f.Text + ": " + string.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text)) : f.Text);
						f.DialogResult = answer;
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return seen;
		}

		/// <summary>
		/// Runs the action while a timer hands each modal window it opens to the handler once; a
		/// window the handler leaves (a prompt) is answered Yes. Returns the windows' titles.
		/// </summary>
		public static List<string> Handling(Func<Form, bool> handler, Action action)
		{
			List<string> seen = new List<string>();
			HashSet<Form> handled = new HashSet<Form>();
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Modal && f.Visible && handled.Add(f))
					{
						seen.Add(f.Text);
						// Handled once the tick is over, so that the windows it opens are handled too.
						f.BeginInvoke((Action)(() => { if (!handler(f)) f.DialogResult = DialogResult.Yes; }));
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return seen;
		}
	}
}
