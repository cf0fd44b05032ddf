/*
 * Lists the rows of an item table that are not hidden, and lets the user open one in the given
 * edit form or hide it. The table name passed in builds every query: for itemTable "Bank" the list
 * comes from "SELECT * FROM tblBank WHERE Bank_hide = 0". The grid shows only the second column of
 * that result, and the selected row's value is what edit and delete act on. Delete never removes a
 * row; it sets the hide flag to 1 and reloads the list.
 */
using System;
using System.Diagnostics;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Controls;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Controls;

namespace Renlabex.Omega.Accounts.Home
{
    public class SetupItemEdit : OmegaBaseForm
    {
        /// <summary>
        /// Holds the rows from the last load and is replaced on each reload.
        /// </summary>
        private DataTable itemData;
        private EditForm editForm;
        private System.Windows.Forms.Button cmbCancel;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.RenlabexGrid lstItems;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdEdit;
        /// <summary>
        /// Name of the second result column, the one column the grid shows.
        /// </summary>
        private string columnName = "";
        private string itemTable = "";
        private System.ComponentModel.IContainer components = null;

        public SetupItemEdit(string itemTable, EditForm editForm)
        {
            InitializeComponent();
            this.editForm = editForm;
            this.itemTable = itemTable;
            // Must run after InitializeComponent, because it configures and fills lstItems.
            LoadItems(itemTable);
        }

        private void LoadItems(string itemTable)
        {
            Debug.Assert(!string.IsNullOrEmpty(itemTable), "itemTable null or empty");
            // add columns//
            itemData = Managers.DataManager.Query("SELECT * FROM tbl" + itemTable + " WHERE " + itemTable + "_hide = 0");
            // Columns[1] is the second column, so the table must have at least two columns. In the
            // tblBank example, whatever column sits second is the one listed.
            columnName = itemData.Columns[1].ColumnName.ToString();
            lstItems.Columns.NewColumn(columnName, "");
            // load items //
            lstItems.ColumnWidths = "100%";
            lstItems.DataControl = new RenlabexGridDataControlDataTable(lstItems);
            lstItems.DataSource = itemData;               
        }

        /// <summary>
        /// Reloads rows without adding a column, because calling LoadItems again would add a second
        /// column to the grid.
        /// </summary>
        private void LoadItemsNoColumns(string itemTable)
        {
            Debug.Assert(!string.IsNullOrEmpty(itemTable), "itemTable null or empty");
            // load items //
            itemData = Managers.DataManager.Query("SELECT * FROM tbl" + itemTable + " WHERE " + itemTable + "_hide = 0");
            lstItems.DataSource = itemData;
        }

        /// <summary>
        /// An index of -1 means no row is selected, so the handler stops after a warning.
        /// </summary>
        private void cmdEdit_Click(object sender, EventArgs e)
        {  
            // check for selected index //
            if(lstItems.SelectedIndex.ToString() == "-1"){
                Prompt.Alert("Please select an item from the list to edit", "Edit Item");
                return;
            }

            // load edit form //
            editForm.ID = lstItems.SelectedValue.ToString();
            // The form gets the selected row's value as its ID and is shown modally, so this
            // handler waits until it closes.
            editForm.ShowDialog();

        }

        /// <summary>
        /// Hides the selected row with an UPDATE of itemTable + "_hide", matched on itemTable +
        /// "_id" against the selected value. The list is then reloaded so the hidden row drops out
        /// of it.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // check for selected index //
            if (lstItems.SelectedIndex.ToString() == "-1")
            {
                Prompt.Alert("Please select an item from the list to delete", "Edit Item");
                return;
            }

            // confirm ok //
            if (Prompt.YesNo("Are you sure you wish to delete this item?", "Delete item") == System.Windows.Forms.DialogResult.Yes)
            {
                // contruct sql //
                string sql = "UPDATE tbl" + itemTable + " SET " + itemTable + "_hide = 1 WHERE " + itemTable + "_id = " + lstItems.SelectedValue.ToString();
                // run //
                Managers.DataManager.Execute(sql);
                // redraw list //
                lstItems.Invalidate();
                // reload items //
                LoadItemsNoColumns(itemTable);
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the Edit and Delete buttons have handlers. Close relies on its Cancel DialogResult
        /// to end the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupItemEdit));
            this.lstItems = new Renlabex.Controls.RenlabexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.cmbCancel = new System.Windows.Forms.Button();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.cmdDelete);
            this.screenPanel1.Controls.Add(this.cmdEdit);
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.lstItems);
            this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.edit_24_plain;
            this.screenPanel1.ScreenName = "View / Edit";
            this.screenPanel1.Size = new System.Drawing.Size(369, 247);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmbCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 247);
            this.pnlButtonBar.Size = new System.Drawing.Size(369, 50);
            // 
            // lstItems
            // 
            this.lstItems.BackColor = System.Drawing.Color.White;
            this.lstItems.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstItems.BorderWidth = 1;
            this.lstItems.DefaultColumnWidth = 100;
            this.lstItems.DefaultRowHeight = 18;
            this.lstItems.EmptyMessage = "None Added";
            this.lstItems.FireEvents = true;
            this.lstItems.GridBehaviour = null;
            this.lstItems.HeadingHeight = 18;
            this.lstItems.Location = new System.Drawing.Point(12, 69);
            this.lstItems.Name = "lstItems";
            this.lstItems.PrintColumnWidths = "";
            this.lstItems.PrintLandscape = false;
            this.lstItems.PrintTitle = "Untitled";
            this.lstItems.SelectedIndex = -1;
            this.lstItems.SelectedValue = null;
            this.lstItems.Size = new System.Drawing.Size(269, 162);
            this.lstItems.SortColumn = null;
            this.lstItems.SortDirection = true;
            this.lstItems.TabIndex = 0;
            this.lstItems.VScrollPosition = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select an item and click edit or delete";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 44);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 2;
            this.infoImage1.Tooltip = "";
            // 
            // cmbCancel
            // 
            this.cmbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmbCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbCancel.Location = new System.Drawing.Point(274, 10);
            this.cmbCancel.Name = "cmbCancel";
            this.cmbCancel.Size = new System.Drawing.Size(88, 28);
            this.cmbCancel.TabIndex = 5;
            this.cmbCancel.Text = "   &Close";
            this.cmbCancel.UseVisualStyleBackColor = true;
            // 
            // cmdEdit
            // 
            this.cmdEdit.Image = global::Renlabex.Omega.Accounts.Properties.Resources.edit_plain_16;
            this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEdit.Location = new System.Drawing.Point(287, 87);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(75, 23);
            this.cmdEdit.TabIndex = 3;
            this.cmdEdit.Text = "   Edit";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelete.Location = new System.Drawing.Point(287, 116);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(75, 23);
            this.cmdDelete.TabIndex = 4;
            this.cmdDelete.Text = "   Delete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // SetupItemEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(369, 297);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupItemEdit";
            this.Text = "View / Edit";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
    }
}
