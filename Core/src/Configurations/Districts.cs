/*
 * Maintains districts and the areas inside each district; records link to areas through
 * tblRecordDistricts. LoadDistricts fills the top grid row by row from tblDistricts and stores
 * each district_id as the row value. Selecting a row enables the area panel, and LoadDistrictAreas
 * binds that district's areas from tblDistrictAreas as a DataTable. The add and edit buttons open
 * modal dialogs and reload the affected grid when they close. Delete asks for confirmation, then
 * removes record links, areas and the district in that order, and every id placed in SQL text
 * passes through SqlId first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Renlabex.Omega.Core;
using Renlabex.Controls;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Settings page that lists districts in the top grid and the selected district's areas in the
	/// bottom grid.
	/// </summary>
	public class Districts : Renlabex.Omega.Controls.ConfigurationTool
	{
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private System.Windows.Forms.Label label4;
		private Renlabex.Controls.RenlabexGrid lstDistricts;
		private System.Windows.Forms.Button cmdAddDistrict;
		private System.Windows.Forms.Button cmdEditDistrict;
		private System.Windows.Forms.Button cmdDeleteDistrict;
		/// <summary>
		/// Holds the area grid and its three buttons, so toggling Enabled here turns every area
		/// action on or off together.
		/// </summary>
		private System.Windows.Forms.Panel pnlArea;
		/// <summary>
		/// Bottom grid. It holds only the areas of the district selected above and is emptied
		/// whenever the district list is reloaded after an add or delete.
		/// </summary>
		private Renlabex.Controls.RenlabexGrid lstDistrictAreas;
		private System.Windows.Forms.Button cmdDeleteDArea;
		private System.Windows.Forms.Button cmdEditDArea;
		private System.Windows.Forms.Button cmdCreateDArea;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Districts()
		{
			InitializeComponent();

			lstDistricts.Columns.NewColumn("district_name","District Name");
			lstDistricts.ColumnWidths = "100%";

			lstDistrictAreas.Columns.NewColumn("district_region", "Region");
			lstDistrictAreas.Columns.NewColumn("district_code", "Area No.");
			lstDistrictAreas.Columns.NewColumn("district_contact", "Contact");
			lstDistrictAreas.ColumnWidths = "50,50,100%";
            // Set here, before any district can be selected, so each later DataSource assignment
            // in LoadDistrictAreas goes through this data control.
            lstDistrictAreas.DataControl = new RenlabexGridDataControlDataTable(lstDistrictAreas);	

			// Called before the RowSelected handler is attached below, so any selection events
			// raised while the grid fills reach no handler.
			LoadDistricts();

			// The area panel stays disabled until a district row is selected, because every area
			// action works on the selected district.
			pnlArea.Enabled = false;

			// From here on, each selection in the top grid runs lstDistricts_RowSelected, which
			// enables the area panel and loads that district's areas.
			lstDistricts.RowSelected+=new RenlabexGridRowHandler(lstDistricts_RowSelected);
		}

		/// <summary>
		/// Builds a fresh item on each read. Reference points back to this page.
		/// </summary>
		public override Renlabex.Controls.IconList.SmallIconListItem SmallIconListItem
		{
			get
			{
				Renlabex.Controls.IconList.SmallIconListItem newItem = new Renlabex.Controls.IconList.SmallIconListItem();

                newItem.Image = (Image)Renlabex.Omega.Properties.Resources.colors_plain_24;
				
				newItem.Description = this.Description;
				newItem.Title = this.Title;
				newItem.Reference = this;
				
				return newItem;
			}
		}

		/// <summary>
		/// Renders an id for SQL text. Only a value long.TryParse accepts is written, as its
		/// normalised digits: " 42" gives "42". "abc", or a number past long's range, gives "NULL",
		/// and "= NULL" matches no rows, so a bad id selects or deletes nothing.
		/// </summary>
		internal static string SqlId(string value)
		{
			long id;
			if (long.TryParse(value, out id))
				return id.ToString();

			return "NULL";
		}

		private void LoadDistricts()
		{
			DataTable dstResult = DataManager.Query("SELECT * FROM tblDistricts ORDER BY district_name");

			// Cleared first, so each reload after an add, edit or delete rebuilds the list instead
			// of adding duplicate rows.
			lstDistricts.Rows.Clear();

			foreach(DataRow result in dstResult.Rows)
			{
				RenlabexGridRow newRow = lstDistricts.Rows.NewRow();

				// A NULL name becomes empty text, because DBNull.ToString returns an empty string.
				newRow[0].Value = result["district_name"].ToString();
				// The row value carries district_id. The other handlers read it back through
				// SelectedRow and SelectedValue.
				newRow.Value = result["district_id"].ToString();
			}
		}

		private void cmdAddDistrict_Click(object sender, System.EventArgs e)
		{
			frmDistrict frmNew = new frmDistrict();
			frmNew.ShowDialog();

			//refresh our list
			LoadDistricts();

			// Runs whether the dialog saved or was cancelled. The reload may drop the selection,
			// so the area grid is emptied and locked.
			pnlArea.Enabled = false;
			lstDistrictAreas.Rows.Clear();
		}

		private void cmdEditDistrict_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex -1 means no row is selected. Returning here keeps SelectedRow from
			// being read when nothing is selected.
			if (lstDistricts.SelectedIndex == -1)
			{
				Prompt.Alert("Please select a district to edit.", "Edit District");
				return;
			}

			frmDistrict frmNew = new frmDistrict(lstDistricts.SelectedRow.Value.ToString());
			// Modal, so the page waits here until the dialog closes. Unlike add and delete, the
			// area panel afterwards stays enabled and keeps its earlier rows.
			frmNew.ShowDialog();

			//refresh our list
			LoadDistricts();
		}

		private void cmdDeleteDistrict_Click(object sender, System.EventArgs e)
		{
			if (lstDistricts.SelectedIndex == -1)
			{
				Prompt.Alert("Please select a district to remove.", "Remove District");
				return;
			}

			if (MessageBox.Show("Removing this district will remove any association of " +
				"this district with existing records. This action " +
				"cannot be undone.\r\nAre you sure you wish to continue?", 
				"Remove District", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				// Deletion runs from child to parent: record links for each of the district's
				// areas, then the areas, then the district. This way no link is left naming a
				// removed area.
				DataTable dstResult = DataManager.Query("SELECT district_area_id "
													+ "FROM tblDistrictAreas "
													+ "WHERE district_id = " 
													+ SqlId(lstDistricts.SelectedValue.ToString()));
				// Runs one DELETE per area id found. A district with no areas skips the loop and
				// goes straight to the area and district deletes.
				foreach(DataRow result in dstResult.Rows)
				{
					DataManager.Execute("DELETE FROM tblRecordDistricts WHERE district_area_id = " 
										+ SqlId(result[0].ToString()));
				}

				// SelectedValue is read again for each statement. The grid is only reloaded after
				// all three deletes, so every read names the same district.
				DataManager.Execute("DELETE FROM tblDistrictAreas WHERE district_id = " 
										+ SqlId(lstDistricts.SelectedValue.ToString()));

				DataManager.Execute("DELETE FROM tblDistricts WHERE district_id = " 
										+ SqlId(lstDistricts.SelectedValue.ToString()));
				
				//refresh our list
				LoadDistricts();

				pnlArea.Enabled = false;
				lstDistrictAreas.Rows.Clear();
			}	
		}

		/// <summary>
		/// Row is unused; LoadDistrictAreas reads the selection back from lstDistricts itself.
		/// </summary>
		private void lstDistricts_RowSelected(Renlabex.Controls.RenlabexGridRow Row)
		{
			//enable our pnl childs
			pnlArea.Enabled = true;

			LoadDistrictAreas();
		}

		private void LoadDistrictAreas() 
		{
			// With no district selected, the area grid keeps whatever it last showed.
			if (lstDistricts.SelectedIndex == -1)
				return;

			// Areas sort by region first, then by area number within each region.
			DataTable dstResult = DataManager.Query("SELECT * FROM tblDistrictAreas "
												+ "WHERE district_id = " +SqlId(lstDistricts.SelectedValue.ToString())
												+ " ORDER BY district_region,district_code "); 
            
            // Bound through the data-table DataControl set in the constructor.
            lstDistrictAreas.DataSource = dstResult;
		}

		private void cmdCreateDArea_Click(object sender, System.EventArgs e)
		{
			if (lstDistricts.SelectedIndex == -1)
			{
				Prompt.Alert("Please select a district to add an area to it.", "Add district area");
				return;
			}

			// Passes the selected district's id, so the new area belongs to that district.
			frmDistrictArea frmNew = new frmDistrictArea(lstDistricts.SelectedRow.Value.ToString(), true);
			frmNew.ShowDialog();

			// Reloads whether the dialog saved or was cancelled, because the result of ShowDialog
			// is not checked.
			LoadDistrictAreas();
		}

		private void cmdEditDArea_Click(object sender, System.EventArgs e)
		{
			if (lstDistrictAreas.SelectedIndex == -1)
			{
				Prompt.Alert("Please select a district area to edit.", "Edit District Area");
				return;
			}

			// Passes the area id first, then the district id.
			frmDistrictArea frmNew = new frmDistrictArea(lstDistrictAreas.SelectedRow.Value.ToString(), lstDistricts.SelectedRow.Value.ToString());
			frmNew.ShowDialog();

			LoadDistrictAreas();
		}

		private void cmdDeleteDArea_Click(object sender, System.EventArgs e)
		{
			if (lstDistrictAreas.SelectedIndex == -1)
			{
				MessageBox.Show("Please select a district area to delete.", "Delete District Area", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return;
			}
			
			if (MessageBox.Show("Removing this district area will remove any association of " +
							"this area with existing records. This action " +
							"cannot be undone.\r\nAre you sure you wish to continue?", 
							"Remove District Area", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				// Links go first, then the area itself, in the same order as a district delete.
				DataManager.Execute("DELETE FROM tblRecordDistricts WHERE district_area_id = " 
										+ SqlId(lstDistrictAreas.SelectedValue.ToString()));

				DataManager.Execute("DELETE FROM tblDistrictAreas WHERE district_area_id = " 
										+ SqlId(lstDistrictAreas.SelectedValue.ToString()));

				//refresh our list

				LoadDistrictAreas();
			}

			// Reloads on both answers, so a "No" still refreshes the grid.
			LoadDistrictAreas();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, when disposing is
			// true, and not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Districts));
            this.lstDistricts = new Renlabex.Controls.RenlabexGrid();
            this.pnlArea = new System.Windows.Forms.Panel();
            this.lstDistrictAreas = new Renlabex.Controls.RenlabexGrid();
            this.cmdDeleteDArea = new System.Windows.Forms.Button();
            this.cmdEditDArea = new System.Windows.Forms.Button();
            this.cmdCreateDArea = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdDeleteDistrict = new System.Windows.Forms.Button();
            this.cmdEditDistrict = new System.Windows.Forms.Button();
            this.cmdAddDistrict = new System.Windows.Forms.Button();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.pnlArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstDistricts
            // 
            this.lstDistricts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstDistricts.BackColor = System.Drawing.Color.White;
            this.lstDistricts.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstDistricts.BorderWidth = 1;
            this.lstDistricts.DefaultColumnWidth = 100;
            this.lstDistricts.DefaultRowHeight = 18;
            this.lstDistricts.EmptyMessage = "No Districts setup";
            this.lstDistricts.FireEvents = true;
            this.lstDistricts.GridBehaviour = null;
            this.lstDistricts.HeadingHeight = 18;
            this.lstDistricts.Location = new System.Drawing.Point(3, 45);
            this.lstDistricts.Name = "lstDistricts";
            this.lstDistricts.PrintColumnWidths = "";
            this.lstDistricts.PrintLandscape = false;
            this.lstDistricts.PrintTitle = "Untitled";
            this.lstDistricts.SelectedIndex = -1;
            this.lstDistricts.SelectedValue = null;
            this.lstDistricts.Size = new System.Drawing.Size(293, 92);
            this.lstDistricts.SortColumn = null;
            this.lstDistricts.SortDirection = true;
            this.lstDistricts.TabIndex = 1;
            this.lstDistricts.VScrollPosition = 0;
            // 
            // pnlArea
            // 
            this.pnlArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlArea.Controls.Add(this.lstDistrictAreas);
            this.pnlArea.Controls.Add(this.cmdDeleteDArea);
            this.pnlArea.Controls.Add(this.cmdEditDArea);
            this.pnlArea.Controls.Add(this.cmdCreateDArea);
            this.pnlArea.Location = new System.Drawing.Point(0, 143);
            this.pnlArea.Name = "pnlArea";
            this.pnlArea.Size = new System.Drawing.Size(453, 129);
            this.pnlArea.TabIndex = 5;
            // 
            // lstDistrictAreas
            // 
            this.lstDistrictAreas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstDistrictAreas.BackColor = System.Drawing.Color.White;
            this.lstDistrictAreas.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstDistrictAreas.BorderWidth = 1;
            this.lstDistrictAreas.DefaultColumnWidth = 100;
            this.lstDistrictAreas.DefaultRowHeight = 18;
            this.lstDistrictAreas.EmptyMessage = "No District Areas setup";
            this.lstDistrictAreas.FireEvents = true;
            this.lstDistrictAreas.GridBehaviour = null;
            this.lstDistrictAreas.HeadingHeight = 18;
            this.lstDistrictAreas.Location = new System.Drawing.Point(3, 0);
            this.lstDistrictAreas.Name = "lstDistrictAreas";
            this.lstDistrictAreas.PrintColumnWidths = "";
            this.lstDistrictAreas.PrintLandscape = false;
            this.lstDistrictAreas.PrintTitle = "District Area Contacts";
            this.lstDistrictAreas.SelectedIndex = -1;
            this.lstDistrictAreas.SelectedValue = null;
            this.lstDistrictAreas.Size = new System.Drawing.Size(296, 126);
            this.lstDistrictAreas.SortColumn = null;
            this.lstDistrictAreas.SortDirection = true;
            this.lstDistrictAreas.TabIndex = 3;
            this.lstDistrictAreas.VScrollPosition = 0;
            // 
            // cmdDeleteDArea
            // 
            this.cmdDeleteDArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeleteDArea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDeleteDArea.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdDeleteDArea.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDeleteDArea.Location = new System.Drawing.Point(302, 98);
            this.cmdDeleteDArea.Name = "cmdDeleteDArea";
            this.cmdDeleteDArea.Size = new System.Drawing.Size(151, 28);
            this.cmdDeleteDArea.TabIndex = 2;
            this.cmdDeleteDArea.Text = "   Delete District Area";
            this.cmdDeleteDArea.UseVisualStyleBackColor = true;
            this.cmdDeleteDArea.Click += new System.EventHandler(this.cmdDeleteDArea_Click);
            // 
            // cmdEditDArea
            // 
            this.cmdEditDArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditDArea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdEditDArea.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEditDArea.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEditDArea.Location = new System.Drawing.Point(302, 64);
            this.cmdEditDArea.Name = "cmdEditDArea";
            this.cmdEditDArea.Size = new System.Drawing.Size(151, 28);
            this.cmdEditDArea.TabIndex = 1;
            this.cmdEditDArea.Text = "   Edit District Area...";
            this.cmdEditDArea.UseVisualStyleBackColor = true;
            this.cmdEditDArea.Click += new System.EventHandler(this.cmdEditDArea_Click);
            // 
            // cmdCreateDArea
            // 
            this.cmdCreateDArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCreateDArea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdCreateDArea.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdCreateDArea.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCreateDArea.Location = new System.Drawing.Point(302, 30);
            this.cmdCreateDArea.Name = "cmdCreateDArea";
            this.cmdCreateDArea.Size = new System.Drawing.Size(151, 28);
            this.cmdCreateDArea.TabIndex = 0;
            this.cmdCreateDArea.Text = "   Create District Area...";
            this.cmdCreateDArea.UseVisualStyleBackColor = true;
            this.cmdCreateDArea.Click += new System.EventHandler(this.cmdCreateDArea_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(25, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(425, 37);
            this.label4.TabIndex = 8;
            this.label4.Text = "Districts and district areas allow you to assign records into different areas. Se" +
                "lect a district from the top list to see the possible district areas in the bott" +
                "om list.";
            // 
            // cmdDeleteDistrict
            // 
            this.cmdDeleteDistrict.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeleteDistrict.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDeleteDistrict.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdDeleteDistrict.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDeleteDistrict.Location = new System.Drawing.Point(302, 113);
            this.cmdDeleteDistrict.Name = "cmdDeleteDistrict";
            this.cmdDeleteDistrict.Size = new System.Drawing.Size(151, 28);
            this.cmdDeleteDistrict.TabIndex = 4;
            this.cmdDeleteDistrict.Text = "   Delete District";
            this.cmdDeleteDistrict.UseVisualStyleBackColor = true;
            this.cmdDeleteDistrict.Click += new System.EventHandler(this.cmdDeleteDistrict_Click);
            // 
            // cmdEditDistrict
            // 
            this.cmdEditDistrict.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditDistrict.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdEditDistrict.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEditDistrict.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEditDistrict.Location = new System.Drawing.Point(302, 79);
            this.cmdEditDistrict.Name = "cmdEditDistrict";
            this.cmdEditDistrict.Size = new System.Drawing.Size(151, 28);
            this.cmdEditDistrict.TabIndex = 3;
            this.cmdEditDistrict.Text = "   Edit District...";
            this.cmdEditDistrict.UseVisualStyleBackColor = true;
            this.cmdEditDistrict.Click += new System.EventHandler(this.cmdEditDistrict_Click);
            // 
            // cmdAddDistrict
            // 
            this.cmdAddDistrict.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddDistrict.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddDistrict.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdAddDistrict.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddDistrict.Location = new System.Drawing.Point(302, 45);
            this.cmdAddDistrict.Name = "cmdAddDistrict";
            this.cmdAddDistrict.Size = new System.Drawing.Size(151, 28);
            this.cmdAddDistrict.TabIndex = 2;
            this.cmdAddDistrict.Text = "   Create District...";
            this.cmdAddDistrict.UseVisualStyleBackColor = true;
            this.cmdAddDistrict.Click += new System.EventHandler(this.cmdAddDistrict_Click);
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(3, 3);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 0;
            this.infoImage1.Tooltip = "";
            // 
            // Districts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pnlArea);
            this.Controls.Add(this.cmdDeleteDistrict);
            this.Controls.Add(this.cmdEditDistrict);
            this.Controls.Add(this.cmdAddDistrict);
            this.Controls.Add(this.lstDistricts);
            this.Controls.Add(this.infoImage1);
            this.Description = "Setup districts and their corresponding areas.";
            this.Name = "Districts";
            this.Priority = 30;
            this.SecurityCode = "Membership\\Administration";
            this.Size = new System.Drawing.Size(453, 275);
            this.Title = "Districts";
            this.pnlArea.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
