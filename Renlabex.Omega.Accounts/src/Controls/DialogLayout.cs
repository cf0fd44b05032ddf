using System;
using System.Windows.Forms;

namespace Renlabex.Omega.Accounts.Controls
{
    /// <summary>
    /// Lays out the plain dialogs and screens of the module: captioned rows down a panel, buttons
    /// along a bar.
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// Adds the caption and the control as the next row at y, moves y below it and returns the
        /// control.
        /// </summary>
        internal static T Row<T>(Control panel, string caption, T control, ref int y) where T : Control
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(10, y + 3, 130, 20);
            control.SetBounds(145, y, Math.Max(control.Width, 200), control.Height);
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel.Controls.Add(label);
            panel.Controls.Add(control);
            y += control.Height + 8;
            return control;
        }

        internal static TextBox Text(string name)
        {
            TextBox box = new TextBox();
            box.Name = name;
            return box;
        }

        /// <summary>
        /// Adds a button docked to the right of the bar; a DialogResult other than None closes the
        /// dialog with that result.
        /// </summary>
        internal static Button Button(Control bar, string text, DialogResult result, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Width = 90;
            button.Dock = DockStyle.Right;
            button.DialogResult = result;
            if (click != null) button.Click += click;
            bar.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// A read-only grid that selects whole rows, filling its parent.
        /// </summary>
        internal static DataGridView Grid()
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.RowHeadersVisible = false;
            return grid;
        }

        /// <summary>
        /// The value of the field in the grid's selected row, "" when no row is selected.
        /// </summary>
        internal static string Selected(DataGridView grid, string field)
        {
            if (grid.CurrentRow == null || !(grid.CurrentRow.DataBoundItem is System.Data.DataRowView)) return "";
            return ((System.Data.DataRowView)grid.CurrentRow.DataBoundItem)[field].ToString();
        }

        /// <summary>
        /// Gives the grid one column per field, under the given headings (field, heading, ...).
        /// </summary>
        internal static void Columns(DataGridView grid, params string[] fieldsAndHeadings)
        {
            grid.AutoGenerateColumns = false;
            for (int i = 0; i + 1 < fieldsAndHeadings.Length; i += 2)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = fieldsAndHeadings[i];
                column.Name = fieldsAndHeadings[i];
                column.HeaderText = fieldsAndHeadings[i + 1];
                grid.Columns.Add(column);
            }
        }
    }
}
