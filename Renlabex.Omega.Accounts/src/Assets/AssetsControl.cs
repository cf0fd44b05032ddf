/*
 * Lists assets in a grid and opens an asset details dialog to add or edit one. The constructor
 * builds the grid columns, attaches a DataTable-backed data control, and fills the grid from the
 * asset table only when Managers reports a connection. Whenever a dialog closes with OK, the whole
 * table is queried again and replaces the grid's data source.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Assets
{
    public class AssetsControl : System.Windows.Forms.UserControl
    {
        #region Controls

        private Renlabex.Controls.RenlabexGrid lstAsset;
        private System.Windows.Forms.Button cmdNewAsset;
        private System.Windows.Forms.Button cmdEdit;
        private System.Windows.Forms.Button cmdDelete;
        #endregion

        #region Construction / Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AssetsControl ) );
            this.lstAsset = new Renlabex.Controls.RenlabexGrid();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdNewAsset = new System.Windows.Forms.Button();

            this.SuspendLayout();

            // lstAsset

            this.lstAsset.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstAsset.BackColor = System.Drawing.Color.White;
            this.lstAsset.BackgroundImageOffset = new System.Drawing.Point( 0, 0 );
            this.lstAsset.BorderWidth = 1;
            this.lstAsset.DefaultColumnWidth = 100;
            this.lstAsset.DefaultRowHeight = 18;
            this.lstAsset.EmptyMessage = "";
            this.lstAsset.FireEvents = true;
            this.lstAsset.GridBehaviour = null;
            this.lstAsset.HeadingHeight = 18;
            this.lstAsset.Location = new System.Drawing.Point( 3, 3 );
            this.lstAsset.Name = "lstAsset";
            this.lstAsset.PrintColumnWidths = "";
            this.lstAsset.PrintLandscape = false;
            this.lstAsset.PrintTitle = "Untitled";
            this.lstAsset.SelectedIndex = -1;
            this.lstAsset.SelectedValue = null;
            this.lstAsset.Size = new System.Drawing.Size( 563, 281 );
            this.lstAsset.SortColumn = null;
            this.lstAsset.SortDirection = true;
            this.lstAsset.TabIndex = 1;
            this.lstAsset.VScrollPosition = 0;

            // cmdDelete

            this.cmdDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdDelete.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete2_16_plain;
            this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelete.Location = new System.Drawing.Point( 572, 89 );
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size( 129, 28 );
            this.cmdDelete.TabIndex = 1;
            this.cmdDelete.Text = "&Remove Asset";
            this.cmdDelete.UseVisualStyleBackColor = true;

            // cmdEdit

            this.cmdEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdEdit.Image = global::Renlabex.Omega.Accounts.Properties.Resources.edit_plain_16;
            this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEdit.Location = new System.Drawing.Point( 572, 55 );
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size( 129, 28 );
            this.cmdEdit.TabIndex = 1;
            this.cmdEdit.Text = "&Edit Asset";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler( this.cmdEdit_Click );

            // cmdNewAsset

            this.cmdNewAsset.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdNewAsset.Image = global::Renlabex.Omega.Accounts.Properties.Resources.add2_16_plain;
            this.cmdNewAsset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdNewAsset.Location = new System.Drawing.Point( 572, 21 );
            this.cmdNewAsset.Name = "cmdNewAsset";
            this.cmdNewAsset.Size = new System.Drawing.Size( 129, 28 );
            this.cmdNewAsset.TabIndex = 1;
            this.cmdNewAsset.Text = "&New Asset";
            this.cmdNewAsset.UseVisualStyleBackColor = true;
            this.cmdNewAsset.Click += new System.EventHandler( this.cmdNewAsset_Click );

            // AssetsControl

            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.cmdDelete );
            this.Controls.Add( this.cmdEdit );
            this.Controls.Add( this.cmdNewAsset );
            this.Controls.Add( this.lstAsset );
            this.Name = "AssetsControl";
            this.Size = new System.Drawing.Size( 704, 291 );
            this.ResumeLayout( false );
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        public AssetsControl()
        {
            InitializeComponent();
            
            // The first argument of each NewColumn must match a field name returned by the query
            // in LoadAssets.
            lstAsset.Columns.NewColumn( "asset_reference", "Ref" );
            
            lstAsset.Columns.NewColumn( "asset_description", "Description" );
            
            lstAsset.Columns.NewColumn( "asset_purchase_price", "Purchase Price", 
                RenlabexGridCellBehaviourType.Currency );
            
            lstAsset.Columns.NewColumn( "asset_value", "Book Value", 
                RenlabexGridCellBehaviourType.Currency );

            lstAsset.Columns.NewColumn( "asset_depreciation_rate", "Dep. Rate" );
            
            // Holds one width per column defined above, five in all, so a new column needs a new
            // entry here.
            lstAsset.ColumnWidths = "60,100%,80,80,60";

            // Set before LoadAssets assigns DataSource, so the grid has its DataTable handling
            // when the first table arrives.
            lstAsset.DataControl = new RenlabexGridDataControlDataTable( lstAsset );

            // Without a connection the grid starts empty and fills only after a dialog returns OK.
            if( Managers.Connected )
            {
                LoadAssets();
            }
        }

        #endregion

        #region Event Handlers
        private void cmdNewAsset_Click(object sender, System.EventArgs e)
        {
            AssetDetails assetDetails = new AssetDetails();

            if( assetDetails.ShowDialog() == DialogResult.OK )
            {
                LoadAssets();
            }
        }

        #endregion

        #region Methods
        private void LoadAssets()
        {
            // Reads every row and column on each call, so a reload shows all changes made by the
            // dialog.
            DataTable dataTable = Managers.DataManager.Query( "SELECT * FROM tblAsset" );
            
            lstAsset.DataSource = dataTable;
        }

        #endregion

        private void cmdEdit_Click( object sender, EventArgs e )
        {
            // -1 means no row is selected, which is also the grid's initial value.
            if( lstAsset.SelectedIndex == -1 )
            {
                Prompt.Alert( "Sorry, you must first select an item from the list.", "No asset selected." );
            }
            else
            {
                // The selected row's value, as a string, tells the dialog which asset to edit.
                AssetDetails assetDetails = new AssetDetails( lstAsset.SelectedValue.ToString() );

                if( assetDetails.ShowDialog() == DialogResult.OK )
                {
                    LoadAssets();
                }
            }
        }
    }
}
