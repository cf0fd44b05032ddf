/*
 * Shows the consent items that are not marked deleted in a grid with the organisation each belongs
 * to, and lets the user add new items or delete the selected one. Every change ends in
 * LoadConsentForms, which queries tblConsentItems joined to tblInvolvement. When an involvementID
 * was given, it filters the rows in memory. New items are created in a separate ConsentForm
 * dialog. Deleting sets item_deleted to 1 instead of removing the row.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Omega.Properties;
using Renlabex.Omega.Controls;
using Renlabex.Controls;
using Renlabex.Reports;

namespace Renlabex.Omega.Organisations
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for ConsentForms.
	/// </summary>
	public partial class ConsentForms : Renlabex.Omega.Controls.OmegaBaseForm
    {
		public ConsentForms()
		{
			InitializeComponent();

            lstConsentForms.Columns.NewColumn("item_name", "Name");
            lstConsentForms.Columns.NewColumn("involvement_name", "Organisation");

            lstConsentForms.ColumnWidths = "100%,140";
            
            lstConsentForms.DataControl = new RenlabexGridDataControlDataTable(lstConsentForms);
            
            LoadConsentForms();
		}

        private string involvementID;

        /// <summary>
        /// Lists only the items of one organisation and those that apply to every organisation.
        /// </summary>
        public ConsentForms(string involvementID) : this()
        {
            // The chained this() constructor has already loaded every item without a filter, so
            // this second load is the one that applies the organisation filter.
            this.involvementID = involvementID;
            LoadConsentForms();
        }

        private void LoadConsentForms()
        {
            // The LEFT JOIN keeps items whose involvement_id matches no organisation, leaving
            // involvement_name null for them.
            DataTable data = DataManager.Query("SELECT item_id, item_name, tblConsentItems.involvement_id, involvement_name FROM tblConsentItems LEFT JOIN tblInvolvement ON tblConsentItems.involvement_id = tblInvolvement.involvement_id WHERE item_deleted = 0 ORDER BY item_name");

            foreach (DataRow row in data.Rows)
            {
                // Rows with an empty or 0 involvement_id are relabelled and never filtered out.
                // With involvementID "5", rows for 5 and 0 stay and a row for 7 is deleted.
                if (row["involvement_id"].ToString() == "" || row["involvement_id"].ToString() == "0") row["involvement_name"] = "All Organisations";
                else if (involvementID != null && row["involvement_id"].ToString() != involvementID) row.Delete();
            }

            // Row.Delete only marks rows, so AcceptChanges is what removes them from the table
            // before it is bound to the grid.
            data.AcceptChanges();
            lstConsentForms.DataSource = data;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            ConsentForm frm = new ConsentForm();
            // The grid is reloaded only when the dialog returns OK.
            if (frm.ShowDialog() == DialogResult.OK) LoadConsentForms();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (lstConsentForms.SelectedIndex == -1)
            {
                Prompt.Alert("Please select a Consent Item from the list opposite to delete.", "Delete Consent Item");
                return;
            }
            
            if (Prompt.YesNo("Are you sure you wish to delete this Consent Item?", "Delete Consent Item") == DialogResult.Yes)
            {
                // The item keeps its row. It disappears from the list because the load query keeps
                // only item_deleted = 0.
                DataManager.Execute("UPDATE tblConsentItems SET item_deleted = 1 WHERE item_id = " + Convert.ToInt64(lstConsentForms.SelectedRow.Value).ToString());
                LoadConsentForms();
            }
        }
    }
}
