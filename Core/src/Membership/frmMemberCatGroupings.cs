/*
 * Edits which categories and category sub-levels a single record belongs to, holding the pending
 * set in a grid until OK writes it back. The constructor fills the category list and calls
 * LoadRecord, which adds a grid row per existing category membership (tagged "C") and per
 * sub-level membership (tagged "G"). Picking a category looks up whether it has sub-levels and, if
 * so, shows a second list. Add validates the choice, rejects duplicates and appends a row, while
 * Remove only drops the grid row. OK deletes the record's stored memberships and reinserts one per
 * grid row, so closing without OK discards every change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Membership
{
    public class frmMemberCatGroupings : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox grouping_id;
        private System.Windows.Forms.ComboBox category_id;
        private Renlabex.Controls.RenlabexGrid lstCategories;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label label4;
        private Renlabex.Controls.IconImages.LifebeltImage lifebeltImage1;

        #region Code behind widget form handling

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMemberCatGroupings));
            this.label3 = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grouping_id = new System.Windows.Forms.ComboBox();
            this.category_id = new System.Windows.Forms.ComboBox();
            this.lstCategories = new Renlabex.Controls.RenlabexGrid();
            this.lifebeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
            this.label4 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.label4);
            this.screenPanel1.Controls.Add(this.lifebeltImage1);
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.Controls.Add(this.cmdDelete);
            this.screenPanel1.Controls.Add(this.cmdAdd);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.grouping_id);
            this.screenPanel1.Controls.Add(this.category_id);
            this.screenPanel1.Controls.Add(this.lstCategories);
            this.screenPanel1.Icon = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.checkbox_shadow_24));
            this.screenPanel1.ScreenName = "Categories";
            this.screenPanel1.Size = new System.Drawing.Size(475, 419);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 419);
            this.pnlButtonBar.Size = new System.Drawing.Size(475, 50);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(459, 53);
            this.label3.TabIndex = 19;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(281, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 28);
            this.cmdOK.TabIndex = 18;
            this.cmdOK.Text = "    &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Image = ((System.Drawing.Image)(Properties.Resources.delete2));
            this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelete.Location = new System.Drawing.Point(270, 165);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(78, 24);
            this.cmdDelete.TabIndex = 17;
            this.cmdDelete.Text = "      &Remove";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Image = ((System.Drawing.Image)(Properties.Resources.add2));
            this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAdd.Location = new System.Drawing.Point(270, 125);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(78, 24);
            this.cmdAdd.TabIndex = 16;
            this.cmdAdd.Text = "    &Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Image = Properties.Resources.delete;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(375, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(88, 28);
            this.cmdClose.TabIndex = 15;
            this.cmdClose.Text = "    &Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 155);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 50);
            this.label2.TabIndex = 14;
            this.label2.Text = "Please select a sub level within this category";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Category";
            // 
            // grouping_id
            // 
            this.grouping_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.grouping_id.FormattingEnabled = true;
            this.grouping_id.Location = new System.Drawing.Point(113, 165);
            this.grouping_id.Name = "grouping_id";
            this.grouping_id.Size = new System.Drawing.Size(142, 21);
            this.grouping_id.TabIndex = 12;
            // 
            // category_id
            // 
            this.category_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.category_id.FormattingEnabled = true;
            this.category_id.Location = new System.Drawing.Point(113, 125);
            this.category_id.Name = "category_id";
            this.category_id.Size = new System.Drawing.Size(142, 21);
            this.category_id.TabIndex = 11;
            this.category_id.SelectedValueChanged += new System.EventHandler(this.category_id_SelectedValueChanged);
            // 
            // lstCategories
            // 
            this.lstCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCategories.BackColor = System.Drawing.Color.White;
            this.lstCategories.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstCategories.BorderWidth = 1;
            this.lstCategories.DefaultColumnWidth = 100;
            this.lstCategories.DefaultRowHeight = 18;
            this.lstCategories.EmptyMessage = "";
            this.lstCategories.FireEvents = true;
            this.lstCategories.GridBehaviour = null;
            this.lstCategories.HeadingHeight = 18;
            this.lstCategories.Location = new System.Drawing.Point(8, 209);
            this.lstCategories.Name = "lstCategories";
            this.lstCategories.PrintColumnWidths = "";
            this.lstCategories.PrintLandscape = false;
            this.lstCategories.PrintTitle = "Untitled";
            this.lstCategories.SelectedIndex = -1;
            this.lstCategories.SelectedValue = null;
            this.lstCategories.Size = new System.Drawing.Size(457, 228);
            this.lstCategories.SortColumn = null;
            this.lstCategories.SortDirection = true;
            this.lstCategories.TabIndex = 10;
            this.lstCategories.VScrollPosition = 0;
            // 
            // lifebeltImage1
            // 
            this.lifebeltImage1.BackColor = System.Drawing.Color.Transparent;
            this.lifebeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifebeltImage1.Image")));
            this.lifebeltImage1.Location = new System.Drawing.Point(15, 93);
            this.lifebeltImage1.Name = "lifebeltImage1";
            this.lifebeltImage1.Size = new System.Drawing.Size(16, 16);
            this.lifebeltImage1.TabIndex = 20;
            this.lifebeltImage1.Tooltip = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(40, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(316, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Any categories with sub-categories are marked with an asterisk (*)";
            // 
            // frmMemberCatGroupings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(475, 469);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMemberCatGroupings";
            this.Text = "Categories";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// recordID identifies the record whose memberships are edited and is used by LoadRecord
        /// and cmdOK_Click.
        /// </summary>
        public frmMemberCatGroupings(string recordID)
        {
            this.InitializeComponent();

            this.recordID = recordID;
            this.grouping_id.Visible = false;
            this.label2.Visible = false;

            this.lstCategories.Columns.NewColumn("Name", "Category");
            this.lstCategories.ColumnWidths = "100%";

            // Sorting by category_grouping descending puts categories with sub-levels first, and
            // each of those gets " *" appended to its displayed name, matching the hint in label4.
            DataTable dt = Core.Managers.DataManager.Query("SELECT * FROM tblCategory ORDER BY category_grouping DESC, category_name");
            
            foreach(DataRow dr in dt.Rows) 
            {
                if (dr["category_grouping"].ToString() == "True")
                    dr["category_name"] = dr["category_name"].ToString() + " *";
            }

            // Add a blank "Please Select" row
            this.category_id.DisplayMember = "category_name";
            this.category_id.ValueMember = "category_id";
            // cmdAdd_Click and category_id_SelectedValueChanged recognise this placeholder row by
            // a selected value of "0".
            this.category_id.DataSource = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable(dt, "Please Select");

            this.LoadRecord(this.recordID);

        }


        #endregion
        #region Private Variables

        string recordID = "";
        /// <summary>
        /// Holds the category_grouping text ("True" for categories with sub-levels) of the category
        /// last picked. cmdAdd_Click relies on it to choose between a "C" and a "G" row and clears
        /// it after each add.
        /// </summary>
        string grouping = "";
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Methods

        #region Events Handling
         
        /// <summary>
        /// Both queries use the recordID field rather than the parameter. The first gathers direct
        /// category memberships, and the second gathers sub-level memberships joined back to their
        /// parent category for the display name.
        /// </summary>
        private void LoadRecord(string recordId)
        {
            // Get a list of all their current categories:
            DataTable dt = Core.Managers.DataManager.Query("SELECT tblCategory.category_id, tblCategory.category_name, tblCategory.category_grouping FROM tblCategories LEFT JOIN tblCategory ON tblCategories.category_id = tblCategory.category_id WHERE tblCategories.record_id = " + recordID + " ORDER BY category_name");
            foreach (DataRow dr in dt.Rows)
            {
                Renlabex.Controls.RenlabexGridRow row = this.lstCategories.Rows.NewRow();
                row["Name"].Value = dr["category_name"].ToString();
                // Data2 tags the row kind, and Value carries the id that cmdOK_Click inserts into
                // tblCategories for "C" rows or into tblGrouping for "G" rows.
                row.Data2 = "C";
                row.Value = dr["category_id"].ToString();
            }

            DataTable dt2 = Core.Managers.DataManager.Query("SELECT tblGroupings.grouping_id, tblCategory.category_name, tblCategory.category_grouping, tblGroupings.grouping_value FROM tblGrouping LEFT JOIN tblGroupings ON tblGrouping.grouping_id = tblGroupings.grouping_id LEFT JOIN tblCategory ON tblGroupings.category_id = tblCategory.category_id WHERE tblGrouping.record_id = " + recordID + " ORDER BY category_name");
            foreach (DataRow dr in dt2.Rows)
            {
                Renlabex.Controls.RenlabexGridRow row2 = this.lstCategories.Rows.NewRow();
                // Sub-level rows display as "Category - sub-level", the same format cmdAdd_Click
                // builds.
                row2["Name"].Value = dr["category_name"].ToString() + " - " + dr["grouping_value"].ToString();
                row2.Data2 = "G";
                row2.Value = dr["grouping_id"].ToString();
            }

        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (lstCategories.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a category to remove this individual from!", "Categories", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show("Are you sure you wish to remove this individual from this category?", "Categories", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Only the grid changes here; the database is untouched until OK.
                lstCategories.Rows.Remove(lstCategories.SelectedRow);
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // "0" is the placeholder value, so no category was chosen.
            if (category_id.SelectedValue.ToString() == "0")
            {
                MessageBox.Show("Please select a category from the list!", "Categories", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (grouping == "True")
            {
                if (grouping_id.SelectedValue.ToString() == "0")
                {
                    MessageBox.Show("Please select a sub category from the list!", "Categories", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            string gridGrouping = "C";
            string gridCategory = "";
            // If the category is a null thing here then it's a catgoey
            if (grouping == "True")
                gridCategory = grouping_id.SelectedValue.ToString();
            else
                gridCategory = category_id.SelectedValue.ToString();
            
            // A duplicate must match both id and tag, because category ids and sub-level ids come
            // from different tables: category 5 ("C") and sub-level 5 ("G") count as distinct
            // entries.
            for (int i=0;i<lstCategories.Rows.Count;i++)
            {
                if (grouping == "True")
                    gridGrouping = "G";
                if ((gridCategory == lstCategories.Rows[i].Value.ToString()) && (gridGrouping == lstCategories.Rows[i].Data2.ToString()))
                {
                    MessageBox.Show("This individual is already in this category!", "Categories", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            Renlabex.Controls.RenlabexGridRow row = this.lstCategories.Rows.NewRow();
            if (grouping == "True")
            {
                row.Data2 = "G";
                row["Name"].Value = category_id.Text.ToString() + " - " + grouping_id.Text.ToString();
                row.Value = grouping_id.SelectedValue.ToString();
            }
            else
            {
                row.Data2 = "C";
                row["Name"].Value = category_id.Text.ToString();
                row.Value = category_id.SelectedValue.ToString();
            }

            // Repaints the grid so the new row shows at once.
            lstCategories.Invalidate();

            // Setting the placeholder fires category_id_SelectedValueChanged, which returns early
            // on "0", so the sub-level list and the grouping field are reset by hand here.
            category_id.SelectedValue="0";
            grouping_id.Visible = false;
            label2.Visible = false;
            grouping = "";
        }

        private void category_id_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedValue can be null while the data source is being bound, and "0" is the
            // placeholder; neither has a grouping to look up.
            if (category_id.SelectedValue == null)
                return;
            else if (category_id.SelectedValue.ToString() == "0")
                return;

            // ReturnValue's result is turned into text and compared against "True" below and in
            // cmdAdd_Click.
            grouping = Core.Managers.DataManager.ReturnValue("SELECT category_grouping FROM tblCategory WHERE category_id = "+ category_id.SelectedValue.ToString()).ToString();
            if (grouping == "True")
            {
                grouping_id.Visible = true;
                label2.Visible = true;

                {
                    // Loads only the sub-levels belonging to the chosen category, with a "Please
                    // Select" placeholder in front.
                    DataTable dt = Core.Managers.DataManager.Query("SELECT grouping_id, grouping_value From tblGroupings where category_id = " + category_id.SelectedValue.ToString());
                    
                    // Add a blank "Please Select" row
                    grouping_id.DataSource = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable(dt, "Please Select");
                        
                    grouping_id.DisplayMember = "grouping_value";
                    grouping_id.ValueMember = "grouping_id";
                }
            }
            else
            {
                grouping_id.Visible = false;
                label2.Visible = false;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Deleting first and then reinserting each grid row makes the grid the whole truth:
            // rows removed in the grid vanish from the database, and an empty grid leaves the
            // record with no categories.
            Core.Managers.DataManager.Execute("DELETE FROM tblCategories WHERE record_id = " + recordID);
            Core.Managers.DataManager.Execute("DELETE FROM tblGrouping WHERE record_id = " + recordID);

            for (int i = 0; i < lstCategories.Rows.Count; i++)
            {
                Renlabex.Controls.RenlabexGridRow row = lstCategories.Rows[i];
                if (row.Data2.ToString() == "G")
                {
                    // A "G" row's Value is a grouping_id; a row with any other tag is treated as a
                    // category_id.
                    Core.Managers.DataManager.Execute("INSERT INTO tblGrouping (grouping_id, record_id) VALUES (" + row.Value.ToString() + "," + recordID + ")");
                }
                else
                {
                    Core.Managers.DataManager.Execute("INSERT INTO tblCategories (category_id, record_id) VALUES (" + row.Value.ToString() + "," + recordID + ")");
                }
            }

            this.Close();
        }

        #endregion

        #endregion
    }
}
