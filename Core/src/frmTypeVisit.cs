/*
 * Lets a user pick a pastoral type, optionally narrow the list by name or street text, and open
 * the visit wizard for one matching person. Choosing a type reruns loadResults, and so does
 * releasing a key in the search box. loadResults rebuilds the SQL from the current type and search
 * text and rebinds the grid, which uses a DataTable data control set up in the constructor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmTypeVisit.
	/// </summary>
	public class frmTypeVisit : OmegaBaseForm
	{
		private ComboBox pastoral_type_id;
		private RenlabexGrid lstTypePeople;
		private SecureButton cmdRecordVisit;
		private TextBox txtSearch;
		private FocusArea focusArea2;
		private FocusArea focusArea1;
		private Button cmdCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmTypeVisit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			lstTypePeople.Columns.NewColumn("record_name","Name");
			lstTypePeople.Columns.NewColumn("record_address_1","Address");

			lstTypePeople.ColumnWidths = "100%,200";

			// loadResults assigns a DataTable to DataSource, so this data control is set before
			// loadTypes can trigger the first load.
			lstTypePeople.DataControl = new RenlabexGridDataControlDataTable(lstTypePeople);

			loadTypes();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTypeVisit));
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.cmdRecordVisit = new Renlabex.Omega.Controls.SecureButton();
			this.pastoral_type_id = new System.Windows.Forms.ComboBox();
			this.lstTypePeople = new Renlabex.Controls.RenlabexGrid();
			this.focusArea2 = new Renlabex.Omega.Controls.FocusArea();
			this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.focusArea2.SuspendLayout();
			this.focusArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.focusArea2);
			this.screenPanel1.Controls.Add(this.lstTypePeople);
			this.screenPanel1.Controls.Add(this.focusArea1);
			this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.sun_and_cloud_shadow_24;
			this.screenPanel1.ScreenName = "Record a Visit Searching By Type ";
			this.screenPanel1.Size = new System.Drawing.Size(590, 503);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Controls.Add(this.cmdRecordVisit);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 503);
			this.pnlButtonBar.Size = new System.Drawing.Size(590, 50);
			// 
			// txtSearch
			// 
			this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSearch.Location = new System.Drawing.Point(8, 42);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(240, 20);
			this.txtSearch.TabIndex = 7;
			this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
			// 
			// cmdRecordVisit
			// 
			this.cmdRecordVisit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdRecordVisit.BackColor = System.Drawing.Color.Transparent;
			this.cmdRecordVisit.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdRecordVisit.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdRecordVisit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRecordVisit.Location = new System.Drawing.Point(385, 10);
			this.cmdRecordVisit.Name = "cmdRecordVisit";
			this.cmdRecordVisit.SecurityFunction = "Modules\\Pastoral\\Features\\Record Visit By Type";
			this.cmdRecordVisit.Size = new System.Drawing.Size(99, 28);
			this.cmdRecordVisit.TabIndex = 5;
			this.cmdRecordVisit.Text = "    &Record Visit";
			this.cmdRecordVisit.UseVisualStyleBackColor = false;
			this.cmdRecordVisit.Click += new System.EventHandler(this.cmdRecordVisit_Click);
			// 
			// pastoral_type_id
			// 
			this.pastoral_type_id.Location = new System.Drawing.Point(8, 41);
			this.pastoral_type_id.Name = "pastoral_type_id";
			this.pastoral_type_id.Size = new System.Drawing.Size(278, 21);
			this.pastoral_type_id.TabIndex = 3;
			this.pastoral_type_id.SelectedValueChanged += new System.EventHandler(this.pastoral_type_id_SelectedValueChanged);
			// 
			// lstTypePeople
			// 
			this.lstTypePeople.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstTypePeople.AutoScroll = true;
			this.lstTypePeople.BackColor = System.Drawing.Color.White;
			this.lstTypePeople.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstTypePeople.BorderWidth = 1;
			this.lstTypePeople.DefaultColumnWidth = 100;
			this.lstTypePeople.DefaultRowHeight = 18;
			this.lstTypePeople.EmptyMessage = "";
			this.lstTypePeople.FireEvents = true;
			this.lstTypePeople.GridBehaviour = null;
			this.lstTypePeople.HeadingHeight = 18;
			this.lstTypePeople.Location = new System.Drawing.Point(12, 127);
			this.lstTypePeople.Name = "lstTypePeople";
			this.lstTypePeople.PrintColumnWidths = "";
			this.lstTypePeople.PrintLandscape = false;
			this.lstTypePeople.PrintTitle = "Untitled";
			this.lstTypePeople.SelectedIndex = -1;
			this.lstTypePeople.SelectedValue = null;
			this.lstTypePeople.Size = new System.Drawing.Size(567, 370);
			this.lstTypePeople.SortColumn = null;
			this.lstTypePeople.SortDirection = false;
			this.lstTypePeople.TabIndex = 1;
			this.lstTypePeople.VScrollPosition = 0;
			// 
			// focusArea2
			// 
			this.focusArea2.BackColor = System.Drawing.Color.Transparent;
			this.focusArea2.BarColor = System.Drawing.Color.Teal;
			this.focusArea2.Controls.Add(this.txtSearch);
			this.focusArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea2.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
			this.focusArea2.Location = new System.Drawing.Point(315, 46);
			this.focusArea2.Name = "focusArea2";
			this.focusArea2.Size = new System.Drawing.Size(264, 75);
			this.focusArea2.TabIndex = 1;
			this.focusArea2.Title = "Search By Name or Address";
			this.focusArea2.TitleColor = System.Drawing.Color.White;
			this.focusArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// focusArea1
			// 
			this.focusArea1.BackColor = System.Drawing.Color.Transparent;
			this.focusArea1.BarColor = System.Drawing.Color.Teal;
			this.focusArea1.Controls.Add(this.pastoral_type_id);
			this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
			this.focusArea1.Location = new System.Drawing.Point(12, 46);
			this.focusArea1.Name = "focusArea1";
			this.focusArea1.Size = new System.Drawing.Size(297, 75);
			this.focusArea1.TabIndex = 0;
			this.focusArea1.Title = "Filter By Pastoral Type";
			this.focusArea1.TitleColor = System.Drawing.Color.White;
			this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(490, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 28);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "    &Close";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// frmTypeVisit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(590, 553);
			this.Name = "frmTypeVisit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Record a Visit Searching By Type ";
			this.screenPanel1.ResumeLayout(false);
			this.pnlButtonBar.ResumeLayout(false);
			this.focusArea2.ResumeLayout(false);
			this.focusArea2.PerformLayout();
			this.focusArea1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void loadTypes()
		{
			DataTable types = DataManager.Query("SELECT pastoral_type_id, pastoral_type_name FROM tblPastoralType ORDER BY pastoral_type_name");
			// Display and value members are set before DataSource because binding can raise
			// SelectedValueChanged, and loadResults then reads SelectedValue as the type id.
			pastoral_type_id.DisplayMember	= "pastoral_type_name";
			pastoral_type_id.ValueMember	= "pastoral_type_id";
			pastoral_type_id.DataSource = types;

		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();		
		}

		private void pastoral_type_id_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// No selected type means no query, since loadResults needs a type id.
			if (pastoral_type_id.SelectedValue == null) return;
			if (pastoral_type_id.SelectedValue != null)
				loadResults();
		}

		private void loadResults()
		{
			string search = "";
			if (txtSearch.Text.Length > 0)
			{
				search = "("+DataManager.ReturnExpressionAsString("tblRecord.record_name",txtSearch.Text.ToString(),SqlExpression.Like,SqlType.Char);
				search += " OR " + DataManager.ReturnExpressionAsString("tblRecord.record_address_street",txtSearch.Text.ToString(),SqlExpression.Like,SqlType.Char)+")";
			}

			// Only a built filter is longer than five characters, so empty search text adds
			// nothing. Example: typing smith gives AND (name expression OR street expression)
			// after the type condition.
			if (search.Length > 5) search = " AND " + search;

			// Convert.ToInt64 keeps the type id numeric in the SQL; results are limited to records
			// of type 1 and sorted by record_sort.
			string sSQL = "SELECT record_id, record_name, record_address_1 FROM tblRecord WHERE record_type = 1 AND pastoral_type_id = " + Convert.ToInt64(pastoral_type_id.SelectedValue).ToString() + search + " ORDER BY record_sort";
			DataTable dt = DataManager.Query(sSQL);
			lstTypePeople.DataSource = dt;		

		}

		private void cmdRecordVisit_Click(object sender, System.EventArgs e)
		{
			// Nothing happens without a selected row; the selected row's value is passed to the
			// wizard as text.
			if (lstTypePeople.SelectedIndex == -1) return;
			
			RecordPastoralVisitWizard visitWizard = new RecordPastoralVisitWizard(lstTypePeople.SelectedRow.Value.ToString());
			visitWizard.ShowDialog();

		}

		private void txtSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Each key release re-queries, but only once a type is chosen.
			if (pastoral_type_id.SelectedValue != null)
				loadResults();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}


	}
}
