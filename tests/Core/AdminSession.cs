using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using Renlabex.Omega;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Xunit;

namespace Omega.Tests.Core
{
	/// <summary>
	/// What the Core module's screen tests share: logged in as the admin user, under en-GB, with the
	/// application panel and control manager frmMain sets and the record types read from this
	/// database; Dispose puts back what was there before.
	/// </summary>
	public abstract class AdminSession : IDisposable
	{
		protected static IDataManager Db { get { return Managers.DataManager; } }
		readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		readonly SecurityUser user = Managers.CurrentUser, securityUser = Managers.SecurityManager.CurrentUser;
		readonly Panel panel = Managers.ModuleManager.ApplicationPanel;
		readonly IControlManager controls = Managers.ControlManager;
		readonly FieldInfo types = typeof(ControlManager).GetField("recordTypes", BindingFlags.NonPublic | BindingFlags.Static);
		readonly object oldTypes;

		protected AdminSession()
		{
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			// The admin user DataManager.SanityCheck adds, with a password of the test's own.
			string hash = Convert.ToBase64String(new SHA256Managed().ComputeHash(Encoding.ASCII.GetBytes("Omega.NETadmintest")));
			Db.Execute("UPDATE tblUser SET user_password = '" + hash + "' WHERE user_code = 'admin'");
			Assert.Equal("9001", Managers.SecurityManager.TestLogin("admin", "test", true).Code);
			Managers.CurrentUser = Managers.SecurityManager.CurrentUser;
			// As frmMain sets them; the record search reads record types once per process: read them from this database.
			Managers.ModuleManager.ApplicationPanel = new Panel { Width = 1000, Height = 700 };
			Managers.ControlManager = new ControlManager();
			Managers.ClientPreferences["showInactive"] = "False";
			oldTypes = types.GetValue(null);
			types.SetValue(null, null);
		}

		public virtual void Dispose()
		{
			Managers.ModuleManager.Reset();
			Service.AdvancedSearchForm = null;
			Managers.ClientPreferences.Remove("showInactive");
			types.SetValue(null, oldTypes);
			Managers.ControlManager = controls;
			Managers.ModuleManager.ApplicationPanel = panel;
			((SecurityManager)Managers.SecurityManager).CurrentUser = securityUser;
			Managers.CurrentUser = user;
			Thread.CurrentThread.CurrentCulture = culture;
		}

		/// <summary>Removes the records whose name ends so, their rows in the tables given and their links.</summary>
		protected static void Remove(string nameEnd, params string[] tables)
		{
			foreach (DataRow r in Db.Query("SELECT record_id FROM tblRecord WHERE record_name LIKE '%" + nameEnd + "'").Rows)
			{
				foreach (string table in tables)
					Db.Execute("DELETE FROM " + table + " WHERE record_id = " + r[0]);
				Db.Execute("DELETE FROM tblRelData WHERE rel_data_a = " + r[0] + " OR rel_data_b = " + r[0]);
			}
		}
	}
}
