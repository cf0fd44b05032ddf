/*
 * Shows the rows of tblReportCategories in a grid and lets the user add, rename and delete them,
 * reloading the grid after each change. New and Edit open frmCategoryDetails and reject names that
 * are blank or already in use before saving through the RelationshipManager's table object.
 * Reports store their category by name in tblReports.report_cat. Renaming therefore rewrites that
 * column from the old name to the new one, and deletion is refused while any report still uses the
 * name. The grid's SelectedValue is used as report_category_id, while the name is read from the
 * bound table.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace Renlabex.Omega.Reports
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Dialog for adding, editing and removing custom report categories.
    /// </summary>
    public class frmReportCategories : Renlabex.Omega.Controls.OmegaBaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button cmdClose;
        private Label label1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private Renlabex.Controls.RenlabexGrid lstCategories;
        private Button cmdDeleteCategory;
        private Button cmdEditCategory;
        private Button cmdNewCategory;

        public frmReportCategories()
        {
            InitializeComponent();

            // The grid shows a single column filling its whole width, bound to a DataTable through
            // the data control set next.
            lstCategories.Columns.NewColumn( "category_name", "Custom Categories" );
            lstCategories.ColumnWidths = "100%";
            lstCategories.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable( lstCategories );
            
            LoadCategories();
        }

        private void cmdNewCategory_Click( object sender, System.EventArgs e )
        {
            // Without an id the details dialog starts a new category.
            var transaction = new frmCategoryDetails();

            if (transaction.ShowDialog() == DialogResult.OK)
            {
                // Are we trying to save a blank category?
                if ( transaction.CategoryName.Trim().Length == 0 )
                {
                    Renlabex.Controls.Prompt.Alert( "Sorry, a category name cannot be blank.", "Blank Category Name" );
                    return;
                }

                // Does this category name already exist?
                if ( CategoryExists( transaction.CategoryName, "" ) )
                {
                    Renlabex.Controls.Prompt.Alert( "Sorry, a category called "
                        + transaction.CategoryName + " already exists."
                        , "Duplicate Category Name" );
                    return;
                }

                // Everything is OK so save
                var docs = Omega.Core.Managers.RelationshipManager.Tables[ "tblReportCategories" ];

                // NewRecord must come before the field is set, so the name goes into the new row
                // rather than an existing one.
                docs.NewRecord();
                docs.CurrentRow[ "category_name" ] = transaction.CategoryName;
                docs.Save();

                // Redisplay the list
                LoadCategories();
            }
        }


        private void LoadCategories()
        {
            // Rows are ordered by name. The id is selected alongside the name for the edit and
            // delete handlers.
            var docs = DataManager.Query( "SELECT report_category_id, category_name FROM tblReportCategories ORDER BY category_name" );
            lstCategories.DataSource = docs;
        }


        private void cmdEditCategory_Click( object sender, System.EventArgs e )
        {
            // Do we have a category selected?
            if ( lstCategories.SelectedIndex == -1 )
            {
                Renlabex.Controls.Prompt.Alert( "Sorry, you must select an existing category from the list first.", "No Category Selected" );
                return;
            }

            // Get the details of the selected category
            var id = lstCategories.SelectedValue.ToString();

            // Pass these to the editing dialog
            var transaction = new frmCategoryDetails( id );

            if( transaction.ShowDialog() == DialogResult.OK )
            {
                // Are we trying to save a blank category?
                if ( transaction.CategoryName.Trim().Length == 0 )
                {
                    Renlabex.Controls.Prompt.Alert( "Sorry, a category name cannot be blank.", "Blank Category Name" );
                    return;
                }

                // Does this category name already exist?
                if ( CategoryExists( transaction.CategoryName, id ) )
                {
                    Renlabex.Controls.Prompt.Alert( "Sorry, a category called "
                        + transaction.CategoryName + " already exists.", "Duplicate Category Name" );
                    return;
                }
                
                // Everything is OK so save
                var docs = Omega.Core.Managers.RelationshipManager.Tables[ "tblReportCategories" ];

                // Loads the row with the selected id into CurrentRow before it is changed.
                docs.Query( "report_category_id = " + id );

                // The old name must be captured before it is overwritten, because the tblReports
                // update below matches reports by this old name.
                var oldName = docs.CurrentRow[ "category_name" ].ToString();
                docs.CurrentRow[ "category_name" ] = transaction.CategoryName;
                docs.Save();

                // Reports refer to their category by name, so move them to the new name
                DataManager.Execute( "UPDATE tblReports SET report_cat = " + DataManager.ReturnValueAsString( transaction.CategoryName, Omega.Core.SqlType.StringSql )
                    + " WHERE report_cat = " + DataManager.ReturnValueAsString( oldName, Omega.Core.SqlType.StringSql ) );

                // Redisplay the list
                LoadCategories();
            }
        }

        /// <summary>
        /// Counts rows with the given name, leaving out the row whose id is ignoreCategoryId, and
        /// returns true unless the count is "0". For example, editing id 7 to "Sales" adds "AND
        /// report_category_id != 7", so an unchanged name does not count as its own duplicate. A
        /// new category passes "", which counts every row.
        /// </summary>
        bool CategoryExists( string categoryName, string ignoreCategoryId )
        {
            Debug.Assert( !string.IsNullOrEmpty( categoryName ), "!string.IsNullOrEmpty( categoryName )" );
            Debug.Assert( ignoreCategoryId != null, "ignoreCategoryId != null" );

            var sqlCheck = "SELECT COUNT(*) FROM tblReportCategories WHERE category_name = " + DataManager.ReturnValueAsString( categoryName, Omega.Core.SqlType.StringSql );

            if ( !string.IsNullOrEmpty( ignoreCategoryId ) )
            {
                sqlCheck += " AND report_category_id != " + ignoreCategoryId;
            }

            var countCategory = DataManager.ReturnValue( sqlCheck ).ToString();

            return countCategory != "0";
        }

        private void cmdDeleteCategory_Click( object sender, System.EventArgs e )
        {
            // Do we have a category selected?
            if ( lstCategories.SelectedIndex == -1 )
            {
                Renlabex.Controls.Prompt.Alert( "Sorry, you must select an existing category from the list first.", "No Category Selected" );
                return;
            }

            // Get the name of the selected category
            var name = lstCategories.DataSource.DefaultView[ lstCategories.SelectedIndex ][ "category_name" ].ToString();
            
            // Does this category contain any reports?
            var sqlCheck = "SELECT COUNT(*) FROM tblReports WHERE report_cat = " + DataManager.ReturnValueAsString( name, Omega.Core.SqlType.StringSql );
            var countCategory = DataManager.ReturnValue( sqlCheck ).ToString();

            // Deletion stops while any report still names this category.
            if( countCategory != "0" )
            {
                Renlabex.Controls.Prompt.Alert( "Sorry, this category contains one or more custom reports. Please remove these reports first and try again.", "Category Not Empty" );
                return;
            }

            if ( Renlabex.Controls.Prompt.YesNo("Are you sure you want to delete the category " + name + "?", "Confirm Deletion" ) != DialogResult.Yes )
            {
                return;
            }

            // Get the ID of the selected category
            var id = lstCategories.SelectedValue.ToString();
            
            // The row is deleted by id, after the name-based report check and the user's
            // confirmation.
            DataManager.Execute( "DELETE FROM tblReportCategories WHERE report_category_id = " + id );
            LoadCategories();
 
        }

        #region Dispose

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            
            base.Dispose( disposing );
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// cmdClose returns OK and is also the CancelButton, so Escape closes the dialog with OK;
        /// no handler is needed because changes are saved as they are made.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportCategories));
            this.cmdClose = new System.Windows.Forms.Button();
            this.lstCategories = new Renlabex.Controls.RenlabexGrid();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdDeleteCategory = new System.Windows.Forms.Button();
            this.cmdEditCategory = new System.Windows.Forms.Button();
            this.cmdNewCategory = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.cmdDeleteCategory);
            this.screenPanel1.Controls.Add(this.cmdEditCategory);
            this.screenPanel1.Controls.Add(this.cmdNewCategory);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Controls.Add(this.lstCategories);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.folder_24_shadow;
            this.screenPanel1.ScreenName = "Manage Report Categories";
            this.screenPanel1.Size = new System.Drawing.Size(515, 257);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 257);
            this.pnlButtonBar.Size = new System.Drawing.Size(515, 50);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdClose.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(389, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(114, 28);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "   &Close";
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
            this.lstCategories.EmptyMessage = "You have no custom categories defined. To create a category click the \'New Catego" +
                "ry\' button on the right.";
            this.lstCategories.FireEvents = true;
            this.lstCategories.GridBehaviour = null;
            this.lstCategories.HeadingHeight = 18;
            this.lstCategories.Location = new System.Drawing.Point(12, 78);
            this.lstCategories.Name = "lstCategories";
            this.lstCategories.PrintColumnWidths = "";
            this.lstCategories.PrintLandscape = false;
            this.lstCategories.PrintTitle = "Untitled";
            this.lstCategories.SelectedIndex = -1;
            this.lstCategories.SelectedValue = null;
            this.lstCategories.Size = new System.Drawing.Size(366, 173);
            this.lstCategories.SortColumn = null;
            this.lstCategories.SortDirection = true;
            this.lstCategories.TabIndex = 0;
            this.lstCategories.VScrollPosition = 0;
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 49);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 1;
            this.infoImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(34, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(370, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Use this dialog to add, edit and remove categories for your custom reports.";
            // 
            // cmdDeleteCategory
            // 
            this.cmdDeleteCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeleteCategory.Image = global::Renlabex.Omega.Properties.Resources.delete2;
            this.cmdDeleteCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDeleteCategory.Location = new System.Drawing.Point(384, 146);
            this.cmdDeleteCategory.Name = "cmdDeleteCategory";
            this.cmdDeleteCategory.Size = new System.Drawing.Size(119, 28);
            this.cmdDeleteCategory.TabIndex = 6;
            this.cmdDeleteCategory.Text = "     &Delete Category";
            this.cmdDeleteCategory.UseVisualStyleBackColor = true;
            this.cmdDeleteCategory.Click += new System.EventHandler(this.cmdDeleteCategory_Click);
            // 
            // cmdEditCategory
            // 
            this.cmdEditCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditCategory.Image = global::Renlabex.Omega.Properties.Resources.document_edit_16_plain;
            this.cmdEditCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEditCategory.Location = new System.Drawing.Point(384, 112);
            this.cmdEditCategory.Name = "cmdEditCategory";
            this.cmdEditCategory.Size = new System.Drawing.Size(119, 28);
            this.cmdEditCategory.TabIndex = 5;
            this.cmdEditCategory.Text = "&Edit Category";
            this.cmdEditCategory.UseVisualStyleBackColor = true;
            this.cmdEditCategory.Click += new System.EventHandler(this.cmdEditCategory_Click);
            // 
            // cmdNewCategory
            // 
            this.cmdNewCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNewCategory.Image = global::Renlabex.Omega.Properties.Resources.folder_new_16_plain;
            this.cmdNewCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdNewCategory.Location = new System.Drawing.Point(384, 78);
            this.cmdNewCategory.Name = "cmdNewCategory";
            this.cmdNewCategory.Size = new System.Drawing.Size(119, 28);
            this.cmdNewCategory.TabIndex = 4;
            this.cmdNewCategory.Text = "New &Category";
            this.cmdNewCategory.UseVisualStyleBackColor = true;
            this.cmdNewCategory.Click += new System.EventHandler(this.cmdNewCategory_Click);
            // 
            // frmReportCategories
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(515, 307);
            this.Name = "frmReportCategories";
            this.Text = "Manage Report Categories";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
