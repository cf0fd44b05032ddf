using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Membership;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The membership record screen (screen "Membership"): a search of people and families by the
	/// manifest's GeneralSearch, the chosen record's info panels, and the actions on that record.
	/// It answers the quick search of the home screen and the info panels' edit buttons.
	/// </summary>
	public partial class frmMembership : Form
	{
		private RecordSearch recordSearch;
		private RenlabexGridDataControlDataTable recordList;
		private string recordID = "";

		public frmMembership()
		{
			// The panel viewer lays its panels out for the current record's type: none is chosen yet.
			ApplicationData["recordID"] = "";
			ApplicationData["recordType"] = "";
			InitializeComponent();

			lstRecords.Columns.NewColumn("record_name", "Name");
			lstRecords.Columns.NewColumn("record_address_1", "Address");
			lstRecords.ColumnWidths = "50%,50%";
			recordList = new RenlabexGridDataControlDataTable(lstRecords);
			lstRecords.DataControl = recordList;

			recordSearch = new RecordSearch(ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch"));
			ModuleManager.Signalled += new ModuleSignalEventHandler(ModuleManager_Signalled);
		}

		/// <summary>
		/// quickSearch (the home screen's search box) searches for its text; RefreshRecord shows the
		/// record again after a change; LoadEditWizardSelectedTab (an info panel's edit button) edits
		/// the record on that panel's tab.
		/// </summary>
		private object ModuleManager_Signalled(string SignalCode, object SignalData)
		{
			if (SignalCode == "quickSearch")
			{
				txtSearch.Text = SignalData.ToString();
				Search();
			}
			if (SignalCode == "RefreshRecord" && SignalData != null && SignalData.ToString() != "")
				LoadRecord(SignalData.ToString());
			if (SignalCode == "LoadEditWizardSelectedTab" && recordID != "")
				new frmEditMember(recordID, SignalData.ToString()).ShowDialog();
			return null;
		}

		private void Search()
		{
			((RecordSearchInput)recordSearch.Inputs[0]).Value = txtSearch.Text;
			recordSearch.Search();
			ShowResults(recordSearch.SearchResults, "record_id");
		}

		/// <summary>
		/// Lists the records found; the id column is the value each row hands on when chosen.
		/// </summary>
		private void ShowResults(DataTable results, string idColumn)
		{
			lstRecords.SelectedIndex = -1;
			lstRecords.DataSource = results;
			recordList.RowValueColumnName = idColumn;
			lblFound.Text = results.Rows.Count + " record(s) found";
		}

		/// <summary>
		/// Makes the record the application's current one and shows its panels; deceased and
		/// departed apply to people only.
		/// </summary>
		private void LoadRecord(string id)
		{
			DataTable record = DataManager.Query("SELECT record_type, record_name FROM tblRecord WHERE record_id = " + long.Parse(id));
			if (record.Rows.Count == 0) return;

			recordID = id;
			ApplicationData["recordID"] = recordID;
			ApplicationData["recordType"] = record.Rows[0]["record_type"].ToString();
			lblRecord.Text = record.Rows[0]["record_name"].ToString();
			cmdDeparted.Enabled = cmdDeceased.Enabled = ApplicationData["recordType"] == "1";
			panelViewer.LoadRecord(recordID);
		}

		private bool RecordChosen()
		{
			if (recordID != "") return true;
			Prompt.Alert("Please search for a record and choose it first.", "Membership");
			return false;
		}

		private void lstRecords_RowSelected(RenlabexGridRow Row)
		{
			if (Row.Value != null) LoadRecord(Row.Value.ToString());
		}

		private void txtSearch_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) Search();
		}

		private void cmdSearch_Click(object sender, EventArgs e)
		{
			Search();
		}

		private void cmdNew_Click(object sender, EventArgs e)
		{
			ChurchRecordChoiceDialog choice = new ChurchRecordChoiceDialog();
			if (choice.ShowDialog() == DialogResult.OK && choice.RecordID != null)
				LoadRecord(choice.RecordID);
		}

		private void cmdEdit_Click(object sender, EventArgs e)
		{
			if (RecordChosen()) new frmEditMember(recordID).ShowDialog();
		}

		/// <summary>
		/// The advanced search form (kept in Service.AdvancedSearchForm) lists its matches here.
		/// </summary>
		private void cmdAdvancedSearch_Click(object sender, EventArgs e)
		{
			if (Service.AdvancedSearchForm == null) Service.AdvancedSearchForm = new frmAdvancedSearch();
			if (((Form)Service.AdvancedSearchForm).ShowDialog() == DialogResult.OK)
				ShowResults(Service.AdvancedSearchForm.Results, "RecordNumber");
		}

		private void cmdDeparted_Click(object sender, EventArgs e)
		{
			if (RecordChosen()) new frmDepartedWizard(recordID).ShowDialog();
		}

		/// <summary>
		/// Marks the person deceased as of today and inactive, then lets the death wizard settle
		/// their marriage and envelope where they have one.
		/// </summary>
		private void cmdDeceased_Click(object sender, EventArgs e)
		{
			if (!RecordChosen()) return;
			if (Prompt.YesNo("Are you sure you want to mark " + lblRecord.Text + " as deceased?", "Deceased") != DialogResult.Yes) return;

			Table person = RelationshipManager.Tables["tblPerson"];
			person.Query("record_id = " + long.Parse(recordID));
			person.CurrentRow["person_deceased"] = true;
			person.CurrentRow["person_deceased_date"] = DateTime.Today;
			person.Save();
			Table record = RelationshipManager.Tables["tblRecord"];
			record.Query("record_id = " + long.Parse(recordID));
			record.CurrentRow["record_inactive"] = true;
			record.Save();
			LogManager.LogMessage("1010", recordID);

			frmWizardDeath wizard = new frmWizardDeath(recordID);
			if (wizard.ShouldShow) wizard.ShowDialog();
			LoadRecord(recordID);
		}

		private void cmdBatchCategories_Click(object sender, EventArgs e)
		{
			new BatchCategoryAddDialog().ShowDialog();
			if (recordID != "") LoadRecord(recordID);
		}
	}
}
