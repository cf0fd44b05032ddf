/*
 * Configuration tool that lists inactive records and lets an administrator make them active again.
 * The grid stays empty until Search is clicked, because the constructor only sets up columns and
 * the data control. Search runs LoadInactiveRecords, which fills the grid with records whose name
 * contains the search text. Reactivate needs a selected row and a Yes answer. It then clears the
 * record's inactive flag and the deceased and departed flags of every person in that record, and
 * reloads the list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using System.Diagnostics;
using Renlabex.Controls;
using Renlabex.Controls.IconList;
using Renlabex.Controls.IconImages;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public partial class Unlocker : Controls.ConfigurationTool
    {
        public Unlocker()
        {
            InitializeComponent();
            lstInactive.Columns.NewColumn("record_name", "Record Name");
            lstInactive.Columns.NewColumn("record_address_1", "Address");
            // The data control must be attached before LoadInactiveRecords assigns a DataTable as
            // the grid's DataSource.
            lstInactive.DataControl = new RenlabexGridDataControlDataTable(lstInactive);
            lstInactive.ColumnWidths = "85,100%";

        }

        /// <summary>
        /// Builds a new list item on each read, with the same title and description as this tool
        /// and a reference back to it.
        /// </summary>
        public override SmallIconListItem SmallIconListItem
        {
            get
            {
                SmallIconListItem item = new SmallIconListItem();
                item.Image = Properties.Resources.user1_refresh_24_plain;
                item.Description = this.Description;
                item.Title = this.Title;
                item.Reference = this;
                return item;
            }
        }

        private void LoadInactiveRecords()
        {
             // Get a list of records that are inactive and whose name contains the search text.
            DataTable dt = DataManager.Query("SELECT record_id, record_name, record_address_1 FROM tblRecord WHERE record_inactive = 1 AND " +
                DataManager.ReturnExpressionAsString("record_name", txtSearch.Text, SqlExpression.Contains, SqlType.SqlString) +
                " ORDER BY record_name");
            lstInactive.DataSource = dt;
        }

        private void cmdReactivate_Click(object sender, EventArgs e)
        {
            // A SelectedIndex of -1 means no row is selected, so nothing is updated.
            if (lstInactive.SelectedIndex == -1)
            {
                Prompt.Alert("Please select a record to activate.", "Reactivate Record");
                return;
            }
            if (Prompt.YesNo("Are you sure you want to re-activate this record? This will mean" +
                " they are no longer marked as departed/deceased.", "Reactivate Record") == DialogResult.Yes)
            {
                // The selected value is used as the record_id in both UPDATE statements below.
                Debug.Assert(!string.IsNullOrEmpty(lstInactive.SelectedValue.ToString()), "No recordID");
                // Mark record as active
                DataManager.Execute("UPDATE tblRecord SET record_inactive = 0 WHERE record_id =" + lstInactive.SelectedValue.ToString());

                // Mark people records as active
                DataManager.Execute("UPDATE tblPerson SET person_deceased = 0, person_departed = 0 WHERE record_id =" + lstInactive.SelectedValue.ToString());
                Prompt.Information("The record has been reactivated.", "Record Re-activated");
                // Reloading with the same search text drops the reactivated record from the list,
                // since it no longer has record_inactive = 1.
                LoadInactiveRecords();
            }
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            LoadInactiveRecords();
        }
    }
}
