/*
 * Lists the permission templates stored in tblUserGroup in a one-column grid and lets the user
 * add, edit or remove them. The constructor sets up the grid and calls LoadGroups, which reruns
 * the query every time it is called. Add and Edit open frmGroupEdit and reload only when it
 * returns OK. Remove deletes by group id and then reloads. Add, Edit and Remove are SecureButtons
 * tied to security function paths.
 */
#region
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Properties;
#endregion

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary for frmPermissionTemplates.
	/// </summary>
	public class frmPermissionTemplates : OmegaBaseForm
	{
		#region UI Components

		private RenlabexGrid lstGroups;
		private SecureButton cmdRemove;
		private SecureButton cmdEdit;
		private SecureButton cmdAdd;
		/// <summary>
		/// A plain Button with DialogResult.Cancel, so Close has no security function attached.
		/// </summary>
		private Button cmdCancel;

		#endregion
		#region constructor/destructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public frmPermissionTemplates()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Binds the grid's only column to group_name from the tblUserGroup query and shows it
			// under the heading Template Name.
			lstGroups.Columns.NewColumn( "group_name", "Template Name" );

			// A single width entry for the single column.
			lstGroups.ColumnWidths = "100%";
			// The columns and the data control are set up before LoadGroups assigns the first data
			// source.
			lstGroups.DataControl = new RenlabexGridDataControlDataTable( lstGroups );
			LoadGroups();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		override protected void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null here and only
			// base.Dispose does work.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Loading
        /// <summary>
        /// Load permission templates into the list.
        /// </summary>
        private void LoadGroups()
		{
			//Do the query
			DataTable res = DataManager.Query( "SELECT * FROM tblUserGroup ORDER BY group_name" );

			// Each load replaces the data source with a fresh query result sorted by template
			// name.
			lstGroups.DataSource = res;
		}
		#endregion
 
		#region Add Button
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			// The parameterless constructor opens the dialog for a new template. Edit passes the
			// selected value instead.
			frmGroupEdit ge = new frmGroupEdit();

			// The list is re-queried only when the dialog returns OK, so a cancelled add leaves it
			// untouched.
			if ( ge.ShowDialog() == DialogResult.OK )
			{
				//Refresh the list
				LoadGroups();
			}
		}//cmdAdd_clicked method

		#endregion

		#region Edit Button
		/// <summary>
		/// Edit reads SelectedValue, while Remove reads SelectedRow.Value for the id.
		/// </summary>
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when no row is selected, which is also how the designer leaves
			// it.
			if ( lstGroups.SelectedIndex == -1 )
			{				
				Prompt.Alert("Sorry, you must select a template to edit from the list.", "Edit Template");

			}
			else
			{
				//Display group edit form
				frmGroupEdit ge = new frmGroupEdit( lstGroups.SelectedValue.ToString() );


				// A cancelled edit keeps the current list and selection without going back to the
				// database.
				if ( ge.ShowDialog() == DialogResult.OK )
				{
					//Refresh the list
					LoadGroups();
				}//close if
			}
		}//cmdEdit_clicked method
		#endregion

		#region Remove Buttom
		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			// With no selection the handler only shows an alert and does not reload the list.
			if ( lstGroups.SelectedIndex == -1 ) 
			{
				Prompt.Alert("Please select a template from the list.", "Delete Template");
				
			}
			else
			{
				long groupId;
				// Only a value that parses as a long goes into the DELETE text. If parsing fails,
				// nothing is deleted, but the list is still reloaded.
				if ( long.TryParse( lstGroups.SelectedRow.Value.ToString(), out groupId ) )
				{
					DataManager.Execute( "DELETE FROM tblUserGroup WHERE group_id = " 
						+ groupId.ToString() );
				}
				
				//Refresh the list
				LoadGroups();
				
			}

		}//CmdRemove_Click method


		#endregion

		#region Designer Code
		/// <summary>
		/// Default code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPermissionTemplates));
			this.lstGroups = new Renlabex.Controls.RenlabexGrid();
			this.cmdRemove = new Renlabex.Omega.Controls.SecureButton();
			this.cmdEdit = new Renlabex.Omega.Controls.SecureButton();
			this.cmdAdd = new Renlabex.Omega.Controls.SecureButton();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.cmdRemove);
			this.screenPanel1.Controls.Add(this.cmdEdit);
			this.screenPanel1.Controls.Add(this.cmdAdd);
			this.screenPanel1.Controls.Add(this.lstGroups);
			this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.lock_view_24_shadow;
			this.screenPanel1.ScreenName = "Permission Templates";
			this.screenPanel1.Size = new System.Drawing.Size(481, 273);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 273);
			this.pnlButtonBar.Size = new System.Drawing.Size(481, 50);
			// 
			// lstGroups
			// 
			this.lstGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstGroups.BackColor = System.Drawing.Color.White;
			this.lstGroups.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstGroups.BorderWidth = 1;
			this.lstGroups.DefaultColumnWidth = 100;
			this.lstGroups.DefaultRowHeight = 18;
			this.lstGroups.FireEvents = true;
			this.lstGroups.GridBehaviour = null;
			this.lstGroups.HeadingHeight = 18;
			this.lstGroups.Location = new System.Drawing.Point(11, 45);
			this.lstGroups.Name = "lstGroups";
			this.lstGroups.PrintColumnWidths = "";
			this.lstGroups.PrintLandscape = false;
			this.lstGroups.PrintTitle = "Untitled";
			this.lstGroups.SelectedIndex = -1;
			this.lstGroups.SelectedValue = null;
			this.lstGroups.Size = new System.Drawing.Size(356, 215);
			this.lstGroups.SortColumn = null;
			this.lstGroups.SortDirection = true;
			this.lstGroups.TabIndex = 0;
			this.lstGroups.VScrollPosition = 0;
			// 
			// cmdRemove
			// 
			this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdRemove.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdRemove.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRemove.Location = new System.Drawing.Point(373, 103);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.SecurityFunction = "Administration\\Users\\Remove";
			this.cmdRemove.Size = new System.Drawing.Size(95, 23);
			this.cmdRemove.TabIndex = 5;
			this.cmdRemove.Text = "    &Remove";
			this.cmdRemove.UseVisualStyleBackColor = true;
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdEdit.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdEdit.Image = global::Renlabex.Omega.Properties.Resources.edit;
			this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEdit.Location = new System.Drawing.Point(373, 74);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.SecurityFunction = "Administration\\Users\\Edit";
			this.cmdEdit.Size = new System.Drawing.Size(95, 23);
			this.cmdEdit.TabIndex = 4;
			this.cmdEdit.Text = "    &Edit";
			this.cmdEdit.UseVisualStyleBackColor = true;
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdAdd.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdAdd.Image = global::Renlabex.Omega.Properties.Resources.add2;
			this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAdd.Location = new System.Drawing.Point(373, 45);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.SecurityFunction = "Administration\\Users\\Add";
			this.cmdAdd.Size = new System.Drawing.Size(95, 23);
			this.cmdAdd.TabIndex = 3;
			this.cmdAdd.Text = "    &Add";
			this.cmdAdd.UseVisualStyleBackColor = true;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(376, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(93, 28);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "  &Close";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// frmPermissionTemplates
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(481, 323);
			this.Name = "frmPermissionTemplates";
			this.Text = "Permission Templates";
			this.screenPanel1.ResumeLayout(false);
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        #region Private members
        /// <summary>
        /// Stays null unless something assigns it, which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }//close class
}//close namespace
