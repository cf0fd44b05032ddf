/*
 * Drives module Common's income setup screens through their controls and checks what they store.
 * One test clicks the add button of the statement formats tool while a timer fills in and confirms
 * the dialog it opens. It then checks that a standing order reconcile form lists the new format
 * and that the column numbers are stored as integers. The other test saves a bank twice, once with
 * a phone number and once with none. Added rows are deleted in finally blocks.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega;
using Renlabex.Omega.Configurations;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.General;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Reports.Generation;
using Xunit;

namespace Omega.Tests.Common
{
	/// <summary>
	/// Module Common's income setup on the shipped manifests' database: statement formats for the
	/// standing order reconcile, banks. Each test removes the rows it adds.
	/// </summary>
	[Collection("Modules")]
	public class IncomeSetupTests
	{
		/// <summary>
		/// Reads the data manager on each use, so it follows whatever Managers holds at that
		/// moment.
		/// </summary>
		static IDataManager Db { get { return Managers.DataManager; } }

		[Fact]
		public void StatementFormatCreatedInOptionsIsOfferedToTheStandingOrderReconcile()
		{
			// Tools > Options lists the configuration tools it finds by reflection.
			Assert.Contains(typeof(StatementFormats), Reflection.GetTypes("ConfigurationTool"));
			frmStandingReconcile reconcile = new frmStandingReconcile();
			// A delegate to the reconcile form's private LoadStatements. Delegates with the same
			// target and method are equal, so the finally block can remove it from the
			// statementTypes refresh linkage.
			SimpleEventHandler reload = (SimpleEventHandler)Delegate.CreateDelegate(typeof(SimpleEventHandler), reconcile,
				typeof(frmStandingReconcile).GetMethod("LoadStatements", BindingFlags.NonPublic | BindingFlags.Instance));
			// A Windows Forms timer ticks on the UI thread through the message loop, so its ticks
			// can reach the dialog the click opens.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Create Format's dialog, filled in and confirmed: date in column 1, amount in 4, payer in 2.
				foreach (frmStatement dialog in Application.OpenForms.OfType<frmStatement>().Where(f => f.Visible).ToList())
				{
					dialog.Controls["statement_name"].Text = "Ulster Bank CSV (002)";
					dialog.Controls["statement_date_column"].Text = "1";
					dialog.Controls["statement_amount_column"].Text = "4";
					dialog.Controls["statement_person_column"].Text = "2";
					// Stopping before the click keeps a later tick from filling in another dialog.
					timer.Stop();
					((Button)dialog.AcceptButton).PerformClick();
				}
			};
			try
			{
				using (StatementFormats tool = new StatementFormats())
				{
					timer.Start();
					// OnClick is protected on Control, so it is called through reflection to press
					// the tool's add button.
					typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool.Controls["cmdAddStatement"], new object[] { EventArgs.Empty });
				}
				ComboBox formats = (ComboBox)reconcile.Controls.Find("cmbType", true)[0];
				// Single fails if the new format is missing from the reconcile's list or appears
				// twice.
				DataRow format = ((DataTable)formats.DataSource).Rows.Cast<DataRow>().Single(r => r["statement_name"].ToString() == "Ulster Bank CSV (002)");
				// The reconcile reads each column number back as a whole number.
				string where = " FROM tblStatement WHERE statement_id = " + format["statement_id"];
				// The (int) unboxing throws unless the value comes back as an Int32.
				Assert.Equal(1, (int)Db.ReturnValue("SELECT statement_date_column" + where));
				Assert.Equal(4, (int)Db.ReturnValue("SELECT statement_amount_column" + where));
				Assert.Equal(2, (int)Db.ReturnValue("SELECT statement_person_column" + where));
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
				// Removing the linkage keeps later statementTypes refreshes from reaching the
				// disposed form.
				Managers.ModuleManager.RemoveRefreshLinkage("statementTypes", reload);
				reconcile.Dispose();
				Db.Execute("DELETE FROM tblStatement WHERE statement_name LIKE '%(002)'");
			}
		}

		[Fact]
		public void BankIsSavedWithItsPhoneNumberOrNone()
		{
			try
			{
				// Two passes, a phone number and then an empty string. For the empty one, a NULL
				// read back as DBNull still gives the empty string through ToString.
				foreach (string phone in new[] { "02890123456", "" })
				{
					Table bank = Managers.RelationshipManager.Tables["tblBank"].Clone();
					bank.NewRecord();
					bank.CurrentRow["bank_name"] = "Ulster Bank (002)";
					bank.CurrentRow["bank_phone_number"] = phone;
					Assert.True(bank.Save());
					Assert.Equal(phone, Db.ReturnValue("SELECT bank_phone_number FROM tblBank WHERE bank_id = " + bank.CurrentRow["bank_id"]).ToString());
				}
			}
			finally
			{
				Db.Execute("DELETE FROM tblBank WHERE bank_name = 'Ulster Bank (002)'");
			}
		}
	}
}
