/*
 * A settings panel for two kinds of record categories, both stored in tblCategory and told apart
 * by the category_grouping flag. Simple yes/no categories (flag false) appear on the first tab.
 * Two-level categories (flag true) appear on the second tab, and the values of the selected one,
 * held in tblGroupings, are listed below it. Each create or rename handler opens frmCategory or
 * frmSubCategory modally and then reloads the affected grid. Each delete handler asks for
 * confirmation and then runs DELETE statements through DataManager. Grid rows carry the database
 * id as their Value, and later handlers build their SQL from that id.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Renlabex.Controls;
using Renlabex.Controls.IconList;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
    public class Categories :  ConfigurationTool
    {
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private TabPage tabPage2;
        private Label label1;
        private Renlabex.Controls.RenlabexGrid lstCategories;
        private Label label2;
        private Button cmdDeleteCategory;
        private Button cmdEditCategory;
        private Button cmdAddCategory;
        private Button cmdDeleteGrouping;
        private Button cmdRenameGrouping;
        private Button cmdCreateGrouping;
        private Renlabex.Controls.RenlabexGrid lstGroups;
        private Label label4;
        private Renlabex.Controls.IconImages.InfoImage infoImage2;
        private Renlabex.Controls.RenlabexGrid lstGValues;
        private Button cmdDeleteGValue;
        private Button cmdRenameGValue;
        private Button cmdCreateGValue;
        private Panel pnlSub;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on explicit disposal, before the base class
        /// releases the rest.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Categories));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cmdDeleteCategory = new System.Windows.Forms.Button();
            this.cmdEditCategory = new System.Windows.Forms.Button();
            this.cmdAddCategory = new System.Windows.Forms.Button();
            this.lstCategories = new Renlabex.Controls.RenlabexGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlSub = new System.Windows.Forms.Panel();
            this.lstGValues = new Renlabex.Controls.RenlabexGrid();
            this.cmdDeleteGValue = new System.Windows.Forms.Button();
            this.cmdRenameGValue = new System.Windows.Forms.Button();
            this.cmdCreateGValue = new System.Windows.Forms.Button();
            this.cmdDeleteGrouping = new System.Windows.Forms.Button();
            this.cmdRenameGrouping = new System.Windows.Forms.Button();
            this.cmdCreateGrouping = new System.Windows.Forms.Button();
            this.lstGroups = new Renlabex.Controls.RenlabexGrid();
            this.label4 = new System.Windows.Forms.Label();
            this.infoImage2 = new Renlabex.Controls.IconImages.InfoImage();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlSub.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(444, 294);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.cmdDeleteCategory);
            this.tabPage1.Controls.Add(this.cmdEditCategory);
            this.tabPage1.Controls.Add(this.cmdAddCategory);
            this.tabPage1.Controls.Add(this.lstCategories);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.infoImage1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(436, 265);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Simple Categories";
            // 
            // cmdDeleteCategory
            // 
            this.cmdDeleteCategory.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdDeleteCategory.BackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteCategory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDeleteCategory.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.delete));
            this.cmdDeleteCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDeleteCategory.Location = new System.Drawing.Point(269, 148);
            this.cmdDeleteCategory.Name = "cmdDeleteCategory";
            this.cmdDeleteCategory.Size = new System.Drawing.Size(151, 28);
            this.cmdDeleteCategory.TabIndex = 0;
            this.cmdDeleteCategory.Text = "&Delete Category...";
            this.cmdDeleteCategory.UseVisualStyleBackColor = false;
            this.cmdDeleteCategory.Click += new System.EventHandler(this.cmdDeleteCategory_Click);
            // 
            // cmdEditCategory
            // 
            this.cmdEditCategory.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdEditCategory.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditCategory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdEditCategory.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.edit));
            this.cmdEditCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEditCategory.Location = new System.Drawing.Point(269, 114);
            this.cmdEditCategory.Name = "cmdEditCategory";
            this.cmdEditCategory.Size = new System.Drawing.Size(151, 28);
            this.cmdEditCategory.TabIndex = 0;
            this.cmdEditCategory.Text = "&Rename Category...";
            this.cmdEditCategory.UseVisualStyleBackColor = false;
            this.cmdEditCategory.Click += new System.EventHandler(this.cmdEditCategory_Click);
            // 
            // cmdAddCategory
            // 
            this.cmdAddCategory.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdAddCategory.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddCategory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddCategory.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.add2));
            this.cmdAddCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddCategory.Location = new System.Drawing.Point(269, 80);
            this.cmdAddCategory.Name = "cmdAddCategory";
            this.cmdAddCategory.Size = new System.Drawing.Size(151, 28);
            this.cmdAddCategory.TabIndex = 0;
            this.cmdAddCategory.Text = "Create Cate&gory...";
            this.cmdAddCategory.UseVisualStyleBackColor = false;
            this.cmdAddCategory.Click += new System.EventHandler(this.cmdAddCategory_Click);
            // 
            // lstCategories
            // 
            this.lstCategories.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lstCategories.BackColor = System.Drawing.Color.White;
            this.lstCategories.BackgroundImageOffset = new Point(0, 0);
            this.lstCategories.BorderWidth = 1;
            this.lstCategories.DefaultColumnWidth = 100;
            this.lstCategories.DefaultRowHeight = 18;
            this.lstCategories.EmptyMessage = "No Categories setup";
            this.lstCategories.FireEvents = true;
            this.lstCategories.GridBehaviour = null;
            this.lstCategories.HeadingHeight = 18;
            this.lstCategories.Location = new System.Drawing.Point(9, 80);
            this.lstCategories.Name = "lstCategories";
            this.lstCategories.PrintColumnWidths = "";
            this.lstCategories.PrintLandscape = false;
            this.lstCategories.PrintTitle = "Untitled";
            this.lstCategories.SelectedIndex = -1;
            this.lstCategories.SelectedValue = null;
            this.lstCategories.Size = new System.Drawing.Size(254, 169);
            this.lstCategories.SortColumn = null;
            this.lstCategories.SortDirection = true;
            this.lstCategories.TabIndex = 2;
            this.lstCategories.VScrollPosition = 0;
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(32, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(385, 34);
            this.label2.TabIndex = 1;
            this.label2.Text = "You can define as many categories as you want.";
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(32, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(385, 34);
            this.label1.TabIndex = 1;
            this.label1.Text = "Simple categories let you classify records into Yes/No groups e.g. \'Mailing List" +
                "\'";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(9, 11);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 0;
            this.infoImage1.Tooltip = "";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage2.Controls.Add(this.pnlSub);
            this.tabPage2.Controls.Add(this.cmdDeleteGrouping);
            this.tabPage2.Controls.Add(this.cmdRenameGrouping);
            this.tabPage2.Controls.Add(this.cmdCreateGrouping);
            this.tabPage2.Controls.Add(this.lstGroups);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.infoImage2);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(436, 265);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Two Level Categories";
            // 
            // pnlSub
            // 
            this.pnlSub.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pnlSub.Controls.Add(this.lstGValues);
            this.pnlSub.Controls.Add(this.cmdDeleteGValue);
            this.pnlSub.Controls.Add(this.cmdRenameGValue);
            this.pnlSub.Controls.Add(this.cmdCreateGValue);
            this.pnlSub.Location = new System.Drawing.Point(2, 160);
            this.pnlSub.Name = "pnlSub";
            this.pnlSub.Size = new System.Drawing.Size(422, 100);
            this.pnlSub.TabIndex = 14;
            // 
            // lstGValues
            // 
            this.lstGValues.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lstGValues.BackColor = System.Drawing.Color.White;
            this.lstGValues.BackgroundImageOffset = new Point(0, 0);
            this.lstGValues.BorderWidth = 1;
            this.lstGValues.DefaultColumnWidth = 100;
            this.lstGValues.DefaultRowHeight = 18;
            this.lstGValues.EmptyMessage = "No Sub categories setup.";
            this.lstGValues.FireEvents = true;
            this.lstGValues.GridBehaviour = null;
            this.lstGValues.HeadingHeight = 18;
            this.lstGValues.Location = new System.Drawing.Point(6, 3);
            this.lstGValues.Name = "lstGValues";
            this.lstGValues.PrintColumnWidths = "";
            this.lstGValues.PrintLandscape = false;
            this.lstGValues.PrintTitle = "Untitled";
            this.lstGValues.SelectedIndex = -1;
            this.lstGValues.SelectedValue = null;
            this.lstGValues.Size = new System.Drawing.Size(259, 94);
            this.lstGValues.SortColumn = null;
            this.lstGValues.SortDirection = true;
            this.lstGValues.TabIndex = 10;
            this.lstGValues.VScrollPosition = 0;
            // 
            // cmdDeleteGValue
            // 
            this.cmdDeleteGValue.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdDeleteGValue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDeleteGValue.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.delete));
            this.cmdDeleteGValue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDeleteGValue.Location = new System.Drawing.Point(271, 70);
            this.cmdDeleteGValue.Name = "cmdDeleteGValue";
            this.cmdDeleteGValue.Size = new System.Drawing.Size(151, 28);
            this.cmdDeleteGValue.TabIndex = 13;
            this.cmdDeleteGValue.Text = "    Delete Sub Category";
            this.cmdDeleteGValue.UseVisualStyleBackColor = true;
            this.cmdDeleteGValue.Click += new System.EventHandler(this.cmdDeleteGValue_Click);
            // 
            // cmdRenameGValue
            // 
            this.cmdRenameGValue.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdRenameGValue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRenameGValue.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.edit));
            this.cmdRenameGValue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRenameGValue.Location = new System.Drawing.Point(271, 36);
            this.cmdRenameGValue.Name = "cmdRenameGValue";
            this.cmdRenameGValue.Size = new System.Drawing.Size(151, 28);
            this.cmdRenameGValue.TabIndex = 12;
            this.cmdRenameGValue.Text = "    Rename Sub Category...";
            this.cmdRenameGValue.UseVisualStyleBackColor = true;
            this.cmdRenameGValue.Click += new System.EventHandler(this.cmdRenameGValue_Click);
            // 
            // cmdCreateGValue
            // 
            this.cmdCreateGValue.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdCreateGValue.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdCreateGValue.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.add2));
            this.cmdCreateGValue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCreateGValue.Location = new System.Drawing.Point(271, 2);
            this.cmdCreateGValue.Name = "cmdCreateGValue";
            this.cmdCreateGValue.Size = new System.Drawing.Size(151, 28);
            this.cmdCreateGValue.TabIndex = 11;
            this.cmdCreateGValue.Text = "    Create Sub Category...";
            this.cmdCreateGValue.UseVisualStyleBackColor = true;
            this.cmdCreateGValue.Click += new System.EventHandler(this.cmdCreateGValue_Click);
            // 
            // cmdDeleteGrouping
            // 
            this.cmdDeleteGrouping.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdDeleteGrouping.BackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteGrouping.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDeleteGrouping.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.delete));
            this.cmdDeleteGrouping.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDeleteGrouping.Location = new System.Drawing.Point(273, 121);
            this.cmdDeleteGrouping.Name = "cmdDeleteGrouping";
            this.cmdDeleteGrouping.Size = new System.Drawing.Size(151, 28);
            this.cmdDeleteGrouping.TabIndex = 5;
            this.cmdDeleteGrouping.Text = "Delete Category";
            this.cmdDeleteGrouping.UseVisualStyleBackColor = false;
            this.cmdDeleteGrouping.Click += new System.EventHandler(this.cmdDeleteGrouping_Click);
            // 
            // cmdRenameGrouping
            // 
            this.cmdRenameGrouping.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdRenameGrouping.BackColor = System.Drawing.Color.Transparent;
            this.cmdRenameGrouping.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRenameGrouping.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.edit));
            this.cmdRenameGrouping.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRenameGrouping.Location = new System.Drawing.Point(273, 87);
            this.cmdRenameGrouping.Name = "cmdRenameGrouping";
            this.cmdRenameGrouping.Size = new System.Drawing.Size(151, 28);
            this.cmdRenameGrouping.TabIndex = 6;
            this.cmdRenameGrouping.Text = "   Rename Category...";
            this.cmdRenameGrouping.UseVisualStyleBackColor = false;
            this.cmdRenameGrouping.Click += new System.EventHandler(this.cmdRenameGrouping_Click);
            // 
            // cmdCreateGrouping
            // 
            this.cmdCreateGrouping.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdCreateGrouping.BackColor = System.Drawing.Color.Transparent;
            this.cmdCreateGrouping.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdCreateGrouping.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.add2));
            this.cmdCreateGrouping.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCreateGrouping.Location = new System.Drawing.Point(273, 53);
            this.cmdCreateGrouping.Name = "cmdCreateGrouping";
            this.cmdCreateGrouping.Size = new System.Drawing.Size(151, 28);
            this.cmdCreateGrouping.TabIndex = 3;
            this.cmdCreateGrouping.Text = "   Create Category...";
            this.cmdCreateGrouping.UseVisualStyleBackColor = false;
            this.cmdCreateGrouping.Click += new System.EventHandler(this.cmdCreateGrouping_Click);
            // 
            // lstGroups
            // 
            this.lstGroups.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lstGroups.BackColor = System.Drawing.Color.White;
            this.lstGroups.BackgroundImageOffset = new Point(0, 0);
            this.lstGroups.BorderWidth = 1;
            this.lstGroups.DefaultColumnWidth = 100;
            this.lstGroups.DefaultRowHeight = 18;
            this.lstGroups.EmptyMessage = "No Two Level Categories setup";
            this.lstGroups.FireEvents = true;
            this.lstGroups.GridBehaviour = null;
            this.lstGroups.HeadingHeight = 18;
            this.lstGroups.Location = new System.Drawing.Point(8, 53);
            this.lstGroups.Name = "lstGroups";
            this.lstGroups.PrintColumnWidths = "";
            this.lstGroups.PrintLandscape = false;
            this.lstGroups.PrintTitle = "Untitled";
            this.lstGroups.SelectedIndex = -1;
            this.lstGroups.SelectedValue = null;
            this.lstGroups.Size = new System.Drawing.Size(259, 101);
            this.lstGroups.SortColumn = null;
            this.lstGroups.SortDirection = true;
            this.lstGroups.TabIndex = 9;
            this.lstGroups.VScrollPosition = 0;
            this.lstGroups.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstGroups_RowSelected);
            // 
            // label4
            // 
            this.label4.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(31, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(401, 37);
            this.label4.TabIndex = 7;
            this.label4.Text = "Two level categories allow you to group categories together under one heading. S" +
                "elect a category from the top list to see the possible values in the bottom list" +
                " .";
            // 
            // infoImage2
            // 
            this.infoImage2.BackColor = System.Drawing.Color.Transparent;
            this.infoImage2.Image = ((System.Drawing.Image)(resources.GetObject("infoImage2.Image")));
            this.infoImage2.Location = new System.Drawing.Point(8, 10);
            this.infoImage2.Name = "infoImage2";
            this.infoImage2.Size = new System.Drawing.Size(16, 16);
            this.infoImage2.TabIndex = 4;
            this.infoImage2.Tooltip = "";
            // 
            // Categories
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Description = "Organise your records by creating custom categories.";
            this.Name = "Categories";
            this.Priority = 60;
            this.SecurityCode = "Membership\\Administration";
            this.Size = new System.Drawing.Size(444, 294);
            this.Title = "Categories";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.pnlSub.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds a new list item on every get, with Reference pointing back to this panel so the
        /// entry can lead to it.
        /// </summary>
        public override SmallIconListItem SmallIconListItem
        {
            get
            {
                SmallIconListItem _rtn = new SmallIconListItem();

                _rtn.Image = Renlabex.Omega.Properties.Resources.checkbox_plain_24;
                _rtn.Description = this.Description;
                _rtn.Title = this.Title;
                _rtn.Reference = this;

                return _rtn;
            }
        }
        /// <summary>
        /// Each grid needs its single column before loading, because the loaders write into column
        /// 0. The values panel starts disabled because no two-level category is selected yet.
        /// </summary>
        public Categories()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Define Categories Columns etc...
            lstCategories.Columns.NewColumn("Category Name");
            lstCategories.ColumnWidths = "100%";

            lstGroups.Columns.NewColumn("Sub Category");
            lstGroups.ColumnWidths = "100%";

            lstGValues.Columns.NewColumn("Value");
            lstGValues.ColumnWidths = "100%";

            LoadCategories();
            LoadGroupings();

            pnlSub.Enabled = false;
        }

        /// <summary>
        /// Fills the first tab with categories whose category_grouping is false, sorted by name,
        /// after clearing any rows already shown.
        /// </summary>
        private void LoadCategories () {
            System.Data.DataTable _types = DataManager.Query("SELECT * FROM tblCategory WHERE " + DataManager.ReturnExpressionAsString("category_grouping", false, SqlExpression.Equal, SqlType.Boolean) + " ORDER BY category_name");

            lstCategories.Rows.Clear();

            foreach (DataRow dr in _types.Rows) {
                RenlabexGridRow row = lstCategories.Rows.NewRow();
                // The cell shows the name, while row.Value keeps category_id as a string for
                // SelectedValue and SelectedRow.Value to hand back.
                row[0].Value = dr["category_name"].ToString();
                row.Value = dr["category_id"].ToString();
            }
        }
        /// <summary>
        /// Same as LoadCategories, but for categories whose category_grouping is true, shown in the
        /// upper grid of the second tab.
        /// </summary>
        private void LoadGroupings() {
            System.Data.DataTable _types = DataManager.Query("SELECT * FROM tblCategory WHERE " + DataManager.ReturnExpressionAsString("category_grouping", true, SqlExpression.Equal, SqlType.Boolean) + " ORDER BY category_name");

            lstGroups.Rows.Clear();

            foreach (DataRow dr in _types.Rows) {
                RenlabexGridRow row = lstGroups.Rows.NewRow();
                row[0].Value = dr["category_name"].ToString();
                row.Value = dr["category_id"].ToString();
            }
        }

        /// <summary>
        /// Both checks must pass before anything is removed: a row must be selected, and the user
        /// must answer Yes.
        /// </summary>
        private void cmdDeleteCategory_Click(object sender, EventArgs e)
        {
            if (lstCategories.SelectedIndex == -1) {
                Prompt.Alert("Please select a category to delete.", "Remove Category");
                return;
            }

            if (MessageBox.Show("Removing this category will remove any association of this category with existing records. This action cannot be undone.\r\nAre you sure you wish to continue?","Remove Category", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                // The category definition goes from tblCategory, then its links to records go from
                // tblCategories, both keyed by the selected category_id.
                DataManager.Execute("DELETE FROM tblCategory WHERE category_id = " + lstCategories.SelectedValue.ToString());
                DataManager.Execute ("DELETE FROM tblCategories WHERE category_id = " + lstCategories.SelectedValue.ToString());
                LoadCategories();
            }
        }

        /// <summary>
        /// false creates a simple category. The grid is reloaded whatever the dialog returns, since
        /// its result is not checked.
        /// </summary>
        private void cmdAddCategory_Click(object sender, EventArgs e)
        {
            frmCategory f = new frmCategory(false);
            f.ShowDialog();

            LoadCategories();
        }

        private void cmdEditCategory_Click(object sender, EventArgs e)
        {
            if (lstCategories.SelectedIndex == -1) {
                Prompt.Alert("Please select a category to rename.", "Rename Category");
                return;
            }

            // The selected category_id is passed with false, so the dialog edits a simple
            // category.
            frmCategory f = new frmCategory(lstCategories.SelectedRow.Value.ToString(), false);
            f.ShowDialog();

            LoadCategories();
        }

        private void cmdCreateGrouping_Click(object sender, EventArgs e)
        {
            // true creates a two-level category.
            frmCategory f = new frmCategory (true);
            f.ShowDialog();

            LoadGroupings();

            // Reloading replaces the upper list, so the values panel is disabled until a row is
            // picked again.
            pnlSub.Enabled = false;
        }

        private void cmdRenameGrouping_Click(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndex == -1) {
                Prompt.Alert("Please select a category to rename.", "Rename Category");
                return;
            }

            // Passes the selected two-level category_id with true.
            frmCategory f = new frmCategory (lstGroups.SelectedRow.Value.ToString(), true);
            f.ShowDialog();

            LoadGroupings();
            pnlSub.Enabled = false;
        }

        /// <summary>
        /// The panel is disabled and the values list cleared before the selection check, so even a
        /// rejected click empties the lower list.
        /// </summary>
        private void cmdDeleteGrouping_Click(object sender, EventArgs e)
        {
            pnlSub.Enabled = false;
            lstGValues.Rows.Clear();

            if (lstGroups.SelectedIndex == -1) {
                Prompt.Alert("Please select a top level category to delete.", "Remove Category");
                return;
            }

            if (MessageBox.Show("Removing this top level category will remove any association of this top level category with existing records. This action cannot be undone.\r\nAre you sure you wish to continue?","Remove Category", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                // The value ids are read first because the record links in tblGrouping are keyed
                // by grouping_id, and those ids vanish once tblGroupings is cleared. For category
                // 7 with values 3 and 4, the links for 3 and 4 are deleted, then the values of 7,
                // then category 7 itself.
                System.Data.DataTable dt = DataManager.Query ("SELECT grouping_id FROM tblGroupings WHERE category_id = " + lstGroups.SelectedValue.ToString());
                foreach (DataRow dr in dt.Rows) {
                    DataManager.Execute("DELETE FROM tblGrouping WHERE grouping_id = " + dr[0].ToString());
                }

                DataManager.Execute("DELETE FROM tblGroupings WHERE category_id = " + lstGroups.SelectedValue.ToString());
                DataManager.Execute("DELETE FROM tblCategory WHERE category_id = " + lstGroups.SelectedValue.ToString());
                LoadGroupings();
            }
        }

        /// <summary>
        /// Picking a two-level category shows its values and unlocks the buttons that act on them.
        /// </summary>
        private void lstGroups_RowSelected(RenlabexGridRow Row)
        {
            LoadValues();

            pnlSub.Enabled = true;
        }

        /// <summary>
        /// Reads lstGroups.SelectedValue, so it depends on a two-level category being selected.
        /// Values are sorted by grouping_value, and each row keeps grouping_id as its Value.
        /// </summary>
        private void LoadValues () {
            System.Data.DataTable dt = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT * FROM tblGroupings WHERE category_id = " + lstGroups.SelectedValue.ToString() + " ORDER BY grouping_value");

            lstGValues.Rows.Clear();

            foreach (DataRow dr in dt.Rows) {
                RenlabexGridRow row = lstGValues.Rows.NewRow();
                row[0].Value = dr["grouping_value"].ToString();
                row.Value = dr["grouping_id"].ToString();
            }
        }

        private void cmdCreateGValue_Click(object sender, EventArgs e)
        {
            // There is no selection check here, because the button sits in pnlSub, which is only
            // enabled after a row in lstGroups has been selected.
            frmSubCategory f = new frmSubCategory (lstGroups.SelectedRow.Value.ToString());
            f.ShowDialog();

            LoadValues();
        }

        private void cmdRenameGValue_Click(object sender, EventArgs e)
        {
            if (lstGValues.SelectedIndex == -1) {
                Prompt.Alert("Please select a sub category to rename.", "Rename Sub Category");
                return;
            }

            // Passes both the parent category_id and the selected grouping_id.
            frmSubCategory f = new frmSubCategory (lstGroups.SelectedRow.Value.ToString(), lstGValues.SelectedRow.Value.ToString());
            f.ShowDialog ();

            LoadValues();
        }

        private void cmdDeleteGValue_Click(object sender, EventArgs e)
        {
            if (lstGValues.SelectedIndex == -1) {
                Prompt.Alert("Please select a sub level category to delete.", "Remove Sub Category");
                return;
            }

            // Record links in tblGrouping are removed before the value itself in tblGroupings,
            // both keyed by the selected grouping_id.
            if (MessageBox.Show("Removing this sub level category will remove any association of this sub category with existing records. This action cannot be undone.\r\nAre you sure you wish to continue?","Remove Sub Category", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                DataManager.Execute("DELETE FROM tblGrouping WHERE grouping_id = " + lstGValues.SelectedValue.ToString());
                DataManager.Execute("DELETE FROM tblGroupings WHERE grouping_id = " + lstGValues.SelectedValue.ToString());
                LoadValues();
            }
        }
    }
}
