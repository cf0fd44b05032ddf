/*
 * Screen for picking a record by district before recording a pastoral visit. Choosing a district
 * loads its areas into the second combo box. Choosing an area, or typing in the search box,
 * queries the records of type 1 linked to that area, optionally narrowed by name or street, and
 * lists them in the grid. Record Visit opens a wizard for the selected row's record_id.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Reports;
using Renlabex.Reports.Generation;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Configurations;
using Renlabex.Omega.Core;
using System.Data;

namespace Renlabex.Omega {
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Screen for recording a pastoral visit, searching by district.
	/// </summary>
	public class frmDistrictVisits : Renlabex.Omega.Controls.OmegaBaseForm {
		private System.Windows.Forms.ComboBox district_id;
		private System.Windows.Forms.ComboBox district_area_id;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdClose;
		private Renlabex.Omega.Controls.SecureButton cmdComplete;
		private Renlabex.Controls.RenlabexGrid lstVisits;
		private System.Windows.Forms.TextBox txtSearch;
		private Renlabex.Omega.Controls.FocusArea focusArea2;
		private Renlabex.Omega.Controls.FocusArea focusArea1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public frmDistrictVisits() {
            // Required to initialize variables
            InitializeComponent();

            // Add columns to church list
            this.lstVisits.Columns.NewColumn("record_name", "Name");
            this.lstVisits.Columns.NewColumn("record_address_1", "Address");
            // One width per column added above, in the same order.
            this.lstVisits.ColumnWidths = "100%, 200";

            // Binding the district list can select its first item and raise
            // district_id_SelectedValueChanged, which in turn loads the area list.
            loadDistricts();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDistrictVisits));
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cmdComplete = new Renlabex.Omega.Controls.SecureButton();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lstVisits = new Renlabex.Controls.RenlabexGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.district_area_id = new System.Windows.Forms.ComboBox();
            this.district_id = new System.Windows.Forms.ComboBox();
            this.focusArea2 = new Renlabex.Omega.Controls.FocusArea();
            this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.focusArea2.SuspendLayout();
            this.focusArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.focusArea1);
            this.screenPanel1.Controls.Add(this.lstVisits);
            this.screenPanel1.Controls.Add(this.focusArea2);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.colors_plain_24;
            this.screenPanel1.ScreenName = "Record a Visit Searching By District";
            this.screenPanel1.Size = new System.Drawing.Size(565, 527);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Controls.Add(this.cmdComplete);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 527);
            this.pnlButtonBar.Size = new System.Drawing.Size(565, 50);
            // 
            // txtSearch
            // 
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearch.Location = new System.Drawing.Point(8, 51);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(238, 20);
            this.txtSearch.TabIndex = 9;
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // cmdComplete
            // 
            this.cmdComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdComplete.BackColor = System.Drawing.Color.Transparent;
            this.cmdComplete.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdComplete.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdComplete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdComplete.Location = new System.Drawing.Point(349, 10);
            this.cmdComplete.Name = "cmdComplete";
            this.cmdComplete.SecurityFunction = "Modules\\Pastoral\\Features\\Record Visit By District";
            this.cmdComplete.Size = new System.Drawing.Size(99, 28);
            this.cmdComplete.TabIndex = 8;
            this.cmdComplete.Text = "    &Record Visit";
            this.cmdComplete.UseVisualStyleBackColor = false;
            this.cmdComplete.Click += new System.EventHandler(this.cmdComplete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.BackColor = System.Drawing.Color.Transparent;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(454, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(99, 28);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "    &Close";
            this.cmdClose.UseVisualStyleBackColor = false;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lstVisits
            // 
            this.lstVisits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstVisits.AutoScroll = true;
            this.lstVisits.BackColor = System.Drawing.Color.White;
            this.lstVisits.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstVisits.BorderWidth = 1;
            this.lstVisits.DefaultColumnWidth = 100;
            this.lstVisits.DefaultRowHeight = 18;
            this.lstVisits.EmptyMessage = "";
            this.lstVisits.FireEvents = true;
            this.lstVisits.GridBehaviour = null;
            this.lstVisits.HeadingHeight = 18;
            this.lstVisits.Location = new System.Drawing.Point(12, 154);
            this.lstVisits.Name = "lstVisits";
            this.lstVisits.PrintColumnWidths = "";
            this.lstVisits.PrintLandscape = false;
            this.lstVisits.PrintTitle = "Untitled";
            this.lstVisits.SelectedIndex = -1;
            this.lstVisits.SelectedValue = null;
            this.lstVisits.Size = new System.Drawing.Size(541, 367);
            this.lstVisits.SortColumn = null;
            this.lstVisits.SortDirection = false;
            this.lstVisits.TabIndex = 5;
            this.lstVisits.VScrollPosition = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "District Area:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "District:";
            // 
            // district_area_id
            // 
            this.district_area_id.Location = new System.Drawing.Point(85, 67);
            this.district_area_id.Name = "district_area_id";
            this.district_area_id.Size = new System.Drawing.Size(172, 21);
            this.district_area_id.TabIndex = 2;
            this.district_area_id.SelectedValueChanged += new System.EventHandler(this.district_area_id_SelectedValueChanged);
            // 
            // district_id
            // 
            this.district_id.Location = new System.Drawing.Point(85, 40);
            this.district_id.Name = "district_id";
            this.district_id.Size = new System.Drawing.Size(172, 21);
            this.district_id.TabIndex = 1;
            this.district_id.SelectedValueChanged += new System.EventHandler(this.district_id_SelectedValueChanged);
            // 
            // focusArea2
            // 
            this.focusArea2.BackColor = System.Drawing.Color.Transparent;
            this.focusArea2.BarColor = System.Drawing.Color.Teal;
            this.focusArea2.Controls.Add(this.txtSearch);
            this.focusArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea2.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
            this.focusArea2.Location = new System.Drawing.Point(286, 49);
            this.focusArea2.Name = "focusArea2";
            this.focusArea2.Size = new System.Drawing.Size(267, 99);
            this.focusArea2.TabIndex = 12;
            this.focusArea2.Title = "Search by Name or Address";
            this.focusArea2.TitleColor = System.Drawing.Color.White;
            this.focusArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // focusArea1
            // 
            this.focusArea1.BackColor = System.Drawing.Color.Transparent;
            this.focusArea1.BarColor = System.Drawing.Color.Teal;
            this.focusArea1.Controls.Add(this.district_id);
            this.focusArea1.Controls.Add(this.label1);
            this.focusArea1.Controls.Add(this.district_area_id);
            this.focusArea1.Controls.Add(this.label2);
            this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
            this.focusArea1.Location = new System.Drawing.Point(12, 49);
            this.focusArea1.Name = "focusArea1";
            this.focusArea1.Size = new System.Drawing.Size(264, 99);
            this.focusArea1.TabIndex = 11;
            this.focusArea1.Title = "Filter By District";
            this.focusArea1.TitleColor = System.Drawing.Color.White;
            this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // frmDistrictVisits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(565, 577);
            this.Name = "frmDistrictVisits";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Record a Visit Searching By District";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.focusArea2.ResumeLayout(false);
            this.focusArea2.PerformLayout();
            this.focusArea1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

		private void loadDistricts() {
			DataTable data = DataManager.Query("SELECT district_id, district_name FROM tblDistricts ORDER BY district_name");
			district_id.DisplayMember = "district_name";
			district_id.ValueMember = "district_id";
			district_id.DataSource = data;
		}

		private void district_id_SelectedValueChanged(object sender, EventArgs e) {
			// Skips the query while no district is selected, because the selected id is needed for
			// the WHERE clause.
			if (district_id.SelectedValue == null) { return; }
			// Each area is shown as its code followed by its contact; for example, code 12 with
			// contact "North" displays as "12 North".
			DataTable data = DataManager.Query("SELECT district_area_id, CONVERT( nvarchar(10), district_code ) + ' ' + district_contact AS name FROM tblDistrictAreas WHERE district_id = " + district_id.SelectedValue.ToString() + " ORDER BY district_code");
			district_area_id.DisplayMember = "name";
			district_area_id.ValueMember = "district_area_id";
			// Rebinding the area list changes its selection, which reloads the grid through
			// district_area_id_SelectedValueChanged.
			district_area_id.DataSource = data;
		}

		private void district_area_id_SelectedValueChanged(object sender, EventArgs e) {
            // Guards against querying while the area list is empty or not yet bound.
            if (this.district_area_id.SelectedValue != null) this.loadResults();
		}

		private void loadResults() {
			// Stays empty unless search text was typed; otherwise it becomes a bracketed filter
			// that matches the text in either the name or the street column.
			string sqlSearch = "";
			if (txtSearch.Text.Length > 0) {
				sqlSearch = "(" + DataManager.ReturnExpressionAsString("tblRecord.record_name", txtSearch.Text.ToString(), SqlExpression.Contains);
				sqlSearch += " OR " + DataManager.ReturnExpressionAsString("tblRecord.record_address_street", txtSearch.Text.ToString(), SqlExpression.Contains) + ")";
			}
			// Only a non-empty filter gets the AND prefix, so an empty search leaves the WHERE
			// clause at record type and area.
			if (sqlSearch.Length > 5) { sqlSearch = " AND " + sqlSearch; }
			DataTable chList = DataManager.Query("SELECT tblRecord.record_name, tblRecord.record_address_1, tblRecord.record_id " +
							" FROM tblRecordDistricts INNER JOIN tblRecord ON tblRecordDistricts.record_id = tblRecord.record_id " +
							" WHERE record_type = 1 AND tblRecordDistricts.district_area_id = " + district_area_id.SelectedValue.ToString() + sqlSearch + " ORDER BY record_sort");

			// Loop through all churches and add to list of churches.
			lstVisits.Rows.Clear();
			RenlabexGridRow row;
			foreach (DataRow aRow in chList.Rows) {
				row = lstVisits.Rows.NewRow();
				// The row's Value holds record_id, which cmdComplete_Click passes to the visit
				// wizard; cells are addressed by the column names added in the constructor.
				row.Value = aRow[@"record_id"].ToString();
				row["record_name"].Value = aRow["record_name"].ToString();
				row["record_address_1"].Value = aRow["record_address_1"].ToString();
			}
		}


		private void cmdClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void cmdComplete_Click(object sender, EventArgs e) {
			// Does nothing when no grid row is selected.
			if (lstVisits.SelectedIndex == -1) { return; }

			RecordPastoralVisitWizard visitWizard = new RecordPastoralVisitWizard(lstVisits.SelectedRow.Value.ToString());
			visitWizard.ShowDialog();

		}

		private void txtSearch_KeyPress(object sender, KeyPressEventArgs e) {
			// BeginInvoke defers the reload until the key press has been processed, so
			// txtSearch.Text already contains the typed character when loadResults reads it.
			this.BeginInvoke((MethodInvoker)delegate {
				if (district_area_id.SelectedValue != null) this.loadResults();
			});
		}

	}
}
