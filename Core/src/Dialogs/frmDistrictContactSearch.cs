using System;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;

	/// <summary>
	/// Picks the contact record of a district area; OK only once a record is chosen.
	/// </summary>
	public class frmDistrictContactSearch : Form
	{
		private RecordSearchBox record = new RecordSearchBox();

		public frmDistrictContactSearch() : this(null) { }

		/// <summary>recordID is the current contact, shown to start with (null or "0" for none).</summary>
		public frmDistrictContactSearch(string recordID)
		{
			DialogRows.Build(this, "District Contact", 380, "Contact:", record).Click += cmdOk_Click;
			record.RecordSearch = new RecordSearch(ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch"));
			if (!String.IsNullOrEmpty(recordID) && recordID != "0") record.RecordID = recordID;
		}

		/// <summary>The record chosen as the district contact.</summary>
		public string DistrictContactRecordID
		{
			get { return record.RecordID; }
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(record.RecordID))
			{
				MessageBox.Show("Please search for and select the district contact.", "District Contact", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
