/*
 * Shows a two-list picker for CSV export: the left grid lists every field of the report's data
 * selection and the right grid holds the chosen fields in export order. Setup fills the left grid
 * from the report, so the report must be set before it runs. The CsvOutputSettings property loads
 * saved settings into the grids and check boxes and reads them back. Add, Remove, Up, Down and
 * double-clicks move fields between the lists or reorder the right one, with RemoveAvailable and
 * RestoreAvailable keeping a field from sitting in both lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using GridRow = Renlabex.Controls.RenlabexGridRow;

using Renlabex.Controls;
using Renlabex.Reports.Output.Csv;
using Renlabex.Reports.Generation;

namespace Renlabex.Reports.Output.Csv
{
    public partial class CsvOutputSettingsDialog : Form
    {
        /// <summary>
        /// Builds the controls only; no columns or field list are set up, since there is no report
        /// to read.
        /// </summary>
        public CsvOutputSettingsDialog()
        {
            InitializeComponent();
        }

        public CsvOutputSettingsDialog(RenlabexReport report)
        {
            // The report is stored before Setup runs because Setup reads its field list.
            this.report = report;
            InitializeComponent();
            Setup();
        }

        public CsvOutputSettings CsvOutputSettings
        {
            get
            {
                // A new settings object is built on each read, with field names in the right
                // grid's row order; rows "Name", "Date" give FieldNames ["Name", "Date"].
                CsvOutputSettings settings = new CsvOutputSettings();
                for (int index = 0; index < lstInUse.Rows.Count; index++)
                {
                    settings.FieldNames.Add(lstInUse.Rows[index][0].Value.ToString());
                }
                settings.AlwaysRedisplayDialog = chkShowDialog.Checked;
                settings.ExportInsteadOfOpen = chkExport.Checked;
                return settings;
            }
            set
            {
                // Loading replaces the whole selection. Each saved name is taken out of the left
                // grid so it does not appear in both lists.
                lstInUse.Rows.Clear();
                foreach (string fieldName in value.FieldNames)
                {
                    // As in cmdUse_Click, the row returned by NewRow is filled in place with no
                    // separate add.
                    GridRow row = lstInUse.Rows.NewRow();
                    row[0].Value = fieldName;
                    RemoveAvailable(fieldName);
                }
                lstInUse.Invalidate();
                chkShowDialog.Checked = value.AlwaysRedisplayDialog;
                chkExport.Checked = value.ExportInsteadOfOpen;
            }
        }

        private RenlabexReport report;

        /// <summary>
        /// Removes the first left-grid row whose text matches exactly (case-sensitive). An
        /// unmatched name removes nothing.
        /// </summary>
        private void RemoveAvailable(string fieldName)
        {
            DataRow row = null;
            foreach (DataRow r in lstAvailable.DataSource.Rows )
            {
                if (r[0].ToString() == fieldName)
                {
                    row = r;
                    break;
                }
            }
            if (row != null)
                lstAvailable.DataSource.Rows.Remove(row);
            lstAvailable.Invalidate();
        }

        /// <summary>
        /// Puts a report field back into the available list when it is not already there.
        /// </summary>
        private void RestoreAvailable(string fieldName)
        {
            // Returns early if the name is already listed, so a field is never shown twice.
            foreach (DataRow r in lstAvailable.DataSource.Rows)
            {
                if (r[0].ToString() == fieldName)
                    return;
            }
            // Only names that are still fields of the report are put back. A saved name the report
            // no longer has is dropped.
            foreach (Field field in report.GenerationSettings.DataSelection.AllFields)
            {
                if (field.FieldName == fieldName)
                {
                    DataRow row = lstAvailable.DataSource.NewRow();
                    row[0] = fieldName;
                    lstAvailable.DataSource.Rows.Add(row);
                    lstAvailable.Invalidate();
                    return;
                }
            }
        }

        private void Setup()
        {
            lstAvailable.Columns.NewColumn("field", "Field Name");
            lstAvailable.ColumnWidths = "100%";
            // The data-table control is attached before DataSource is set at the end of Setup.
            lstAvailable.DataControl = new RenlabexGridDataControlDataTable(lstAvailable);
            lstInUse.Columns.NewColumn("field", "Field Name");
            lstInUse.ColumnWidths = "100%";
            DataTable AvailableList = new DataTable();
            AvailableList.Columns.Add("field");
            DataRow row;
            foreach (Field field in report.GenerationSettings.DataSelection.AllFields)
            {
                row = AvailableList.NewRow();
                row[0] = field.FieldName;
                AvailableList.Rows.Add(row);
            }
            // The list is sorted by field name through the table's default view, not by the
            // report's field order.
            AvailableList.DefaultView.Sort = "field ASC";
            lstAvailable.DataSource = AvailableList;
        }

        #region EVENTS

        private void cmdExport_Click(object sender, EventArgs e)
        {
            
        }

        private void cmdUse_Click(object sender, EventArgs e)
        {
            if (lstAvailable.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must select a field from the list.", "Use Field");
            }
            else
            {
                // The chosen field is copied to the right grid and stays in the left grid.
                GridRow row = lstInUse.Rows.NewRow();
                row[0].Value = lstAvailable.SelectedRow[0].Value;
                lstInUse.Invalidate();
            }
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
           if (lstInUse.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must select a field from the list.", "Remove Field");
            }
            else
            {
                // The name is restored to the left grid before its row is deleted, because the
                // selected row is still needed to read it.
                RestoreAvailable(lstInUse.SelectedRow[0].Value.ToString());
                lstInUse.Rows.Remove(lstInUse.SelectedRow);
                lstInUse.Invalidate();
            }
        }

        private void cmdDown_Click(object sender, EventArgs e)
        {
            if (lstInUse.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must select a field from the list.", "Remove Field");
            }
            else
            {
                // A press on the last row does nothing and shows no alert.
                if ( lstInUse.SelectedIndex >= lstInUse.Rows.Count - 1 )
                    return;
                GridRow selected = lstInUse.SelectedRow;
                int oldIndex = lstInUse.SelectedIndex;
                // Trace with A, B, C and A selected: A's Index becomes 1, A is removed (B, C),
                // reinserted at 1 (B, A, C), B at slot 0 gets Index 0, and the selection follows A
                // to 1.
                selected.Index++;
                lstInUse.Rows.Rows.Remove(lstInUse.SelectedRow);
                lstInUse.Rows.Rows.Insert(selected.Index, selected);
                lstInUse.Rows[oldIndex].Index = oldIndex;
                lstInUse.SelectedIndex = selected.Index;
                lstInUse.Invalidate();
            }
        }

        private void cmdUp_Click(object sender, EventArgs e)
        {
            if (lstInUse.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must select a field from the list.", "Remove Field");
            }
            else
            {
                // A press on the first row does nothing.
                if ( lstInUse.SelectedIndex <= 0)
                    return;
                GridRow selected = lstInUse.SelectedRow;
                int oldIndex = lstInUse.SelectedIndex;
                // Trace with A, B, C and C selected: C's Index becomes 1, C is removed (A, B),
                // reinserted at 1 (A, C, B), B at slot 2 gets Index 2, and the selection follows C
                // to 1.
                selected.Index--;
                lstInUse.Rows.Rows.Remove(lstInUse.SelectedRow);
                lstInUse.Rows.Rows.Insert(Math.Max(0, oldIndex - 1), selected);
                lstInUse.Rows[oldIndex].Index = oldIndex;
                lstInUse.SelectedIndex = selected.Index;

                lstInUse.Invalidate();
            }
        }

        #endregion

        private void lstAvailable_DoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the button handler, so an empty selection gives the same
            // alert.
            cmdUse_Click(sender, e);
        }

        private void lstInUse_DoubleClick(object sender, EventArgs e)
        {
            cmdRemove_Click(sender, e);
        }

        /// <summary>
        /// Write-only. Hiding the check boxes does not clear them; their values are still written
        /// into the settings the getter returns.
        /// </summary>
        public bool HideExtraOptions
        {
            set 
            { 
                chkExport.Visible = !value;
                chkShowDialog.Visible = !value;
                helpButton1.Visible = !value;
            }
        }
    }
}
