/*
 * Attaches a set of chosen people to one category, or to one sub-category when that category is a
 * grouping. The constructor fills the category combo. Choosing a category reads whether it is
 * grouped, stores the answer in grouping and, if it is grouped, fills the sub-category combo.
 * Typing in the search box or pressing Show Everyone runs LoadRecords, which fills the
 * multi-select grid. Add then writes one row per selected person to tblCategories or tblGrouping,
 * chosen by grouping.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using static Renlabex.Omega.Core.Managers;
using Renlabex.Omega.Controls;
using Core = Renlabex.Omega.Core;
using Renlabex.Controls;

namespace Renlabex.Omega
{
	public class BatchCategoryAddDialog : OmegaBaseForm
	{

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbCategory;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbSubCategory;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdAdd;
		private FocusArea focusArea1;
		private RenlabexGrid lstPeople; 
		private Button cmdEveryone;
		private TextBox txtSearch;
		private Label label4;
		/// <summary>
		/// Text form of category_grouping for the category last chosen ("True" or "False"), empty
		/// until a category is picked. cmdAdd_Click sends every value other than "False" down the
		/// sub-category path.
		/// </summary>
		private string grouping = "";
		private System.ComponentModel.IContainer components = null;

		
		public BatchCategoryAddDialog()
		{
			InitializeComponent();

			lstPeople.Rows.Clear();
			DataTable tcategories = DataManager.Query("SELECT * FROM tblCategory ORDER BY category_grouping DESC, category_name");
			foreach (DataRow r in tcategories.Rows)
			{
				// Grouped categories get a trailing " *" on their display name only. category_id
				// is untouched, so the value used in queries does not change.
				if (r["category_grouping"].ToString()  == "True")
					r["category_name"] = r["category_name"].ToString() + " *";
			}			

			cmbCategory.ValueMember = "category_id";
			cmbCategory.DisplayMember = "category_name";
			// A leading "Please Select" row is added, and the handlers below treat a selected
			// value of "0" as no category chosen.
			cmbCategory.DataSource = Omega.Controls.Service.ReturnBlankRowDataTable(tcategories, "Please Select");

			lstPeople.Columns.NewColumn("record_name", "Name");
			lstPeople.Columns.NewColumn("record_address_1", "Address");
			lstPeople.ColumnWidths = "150,100%";
			lstPeople.DataControl = new RenlabexGridDataControlDataTable(lstPeople);

			// Multiple selection lets cmdAdd_Click loop over SelectedRows and add several people
			// with one press.
			RenlabexGridBehaviourStandard behaviour = lstPeople.Behaviour as RenlabexGridBehaviourStandard;
			behaviour.MultipleSelection = true;
		}
		

		/// <summary>
		/// Resets the search text, the grid, both combos and the sub-category controls before
		/// closing, so the form is left in its starting state.
		/// </summary>
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			txtSearch.Clear();
			lstPeople.DataSource.Clear();
			cmbCategory.SelectedValue = 0;
			cmbSubCategory.SelectedValue = 0;
			label3.Visible = false;
			cmbSubCategory.Visible = false;
			this.Close();
		}

		private void cmbCategory_SelectedValueChanged(object sender, EventArgs e)
		{
			// Skips a null selection and the blank row (value 0), leaving grouping and the
			// sub-category controls as they were.
			if (cmbCategory.SelectedValue == null || cmbCategory.SelectedValue.ToString() == "0") return;

			grouping = DataManager.ReturnValue("SELECT category_grouping FROM tblCategory WHERE category_id = " + cmbCategory.SelectedValue.ToString()).ToString();

			if (grouping == "True")
			{
				cmbSubCategory.Visible = true;
				label3.Visible = true;
				DataTable tgrouping = DataManager.Query("SELECT grouping_id, grouping_value From tblGroupings where category_id = " + cmbCategory.SelectedValue.ToString());
				cmbSubCategory.DataSource = Omega.Controls.Service.ReturnBlankRowDataTable(tgrouping, "Please Select");
				cmbSubCategory.DisplayMember = "grouping_value";
				cmbSubCategory.ValueMember = "grouping_id";
			}
			else
			{
				cmbSubCategory.Visible = false;
				label3.Visible = false;
			}
		}

		private void txtSearch_KeyUp(object sender, KeyEventArgs e)
		{
			LoadRecords(false);
		}

		/// <summary>
		/// Builds one SELECT of record id, name and first address line over people joined to their
		/// records. With showAll the surname filter is dropped; otherwise a non-empty search adds a
		/// starts-with test on surname. For the search "Sm" with inactive records hidden, the
		/// filter reads WHERE (surname starts with Sm) AND record_inactive = 0.
		/// </summary>
		private void LoadRecords(bool showAll)
		{
			string strWhere = "";
			string strOrderBy = "";

			// bool.Parse throws unless the preference text is "True" or "False" (case is ignored).
			bool ShowInActiveRecords = bool.Parse(ClientPreferences["showInactive"]);

			if (!showAll && txtSearch.Text.Length > 0)
			{
                strWhere = "WHERE (" + DataManager.ReturnExpressionAsString("tblPerson.person_surname", txtSearch.Text.ToString(), Omega.Core.SqlExpression.StartsWith, Omega.Core.SqlType.Char) + ")"; 
			}
			if (!ShowInActiveRecords)
			{
				// In the showAll case strWhere is still empty here, so the inactive filter has to
				// open its own WHERE.
				if(showAll) 
					strWhere += " WHERE record_inactive = 0";
				else
					strWhere += " AND record_inactive = 0";
			}
			if(showAll)
			{
				strOrderBy = "SELECT tblRecord.record_id, tblRecord.record_name, tblRecord.record_address_1 FROM tblPerson INNER JOIN tblRecord ON tblPerson.record_id = tblRecord.record_id"  + strWhere + " ORDER BY record_name ";
			}
			else
				strOrderBy = "SELECT tblRecord.record_id, tblRecord.record_name, tblRecord.record_address_1 FROM tblPerson INNER JOIN tblRecord ON tblPerson.record_id = tblRecord.record_id " + strWhere + " ORDER BY record_name ";

			DataTable t = DataManager.Query(strOrderBy);
			lstPeople.DataSource = t;
		}

		private void cmdEveryone_Click(object sender, EventArgs e)
		{
			LoadRecords(true);
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			// Checks run in order: a person must be selected, then a category. The sub-category is
			// checked only on the grouped path.
			if (lstPeople.SelectedIndex == -1)
			{
				Prompt.Alert("Sorry, you haven't selected anybody to add to a category!", "Batch Add to Category");
				return;
			}

			if (cmbCategory.SelectedValue.ToString()  == "0")
			{
				Prompt.Alert("Sorry, you haven't selected a category!", "Batch Add to Category");
				return;
			}
				
			
			if (grouping == "False")
			{
				foreach (RenlabexGridRow r in lstPeople.SelectedRows)
				{
					// Deleting any existing link before inserting leaves each person linked to the
					// category once, even if they already belonged to it.
					DataManager.Execute("DELETE FROM tblCategories WHERE record_id = " + r.Value.ToString() + " AND category_id = " + cmbCategory.SelectedValue.ToString());
					DataManager.Execute("INSERT INTO tblCategories (record_id, category_id) VALUES ( " + r.Value.ToString() + ", " + cmbCategory.SelectedValue.ToString() + ")");
				}
			}
			else
			{
				// Grouped categories store membership per sub-category in tblGrouping, so a
				// sub-category must be chosen; otherwise nothing is written.
				if (cmbSubCategory.SelectedValue.ToString() == "0")
				{
					Prompt.Alert("You haven't selected a sub category!", "Batch Add to Category");
					return;
				}

				foreach (RenlabexGridRow r in lstPeople.SelectedRows)
				{
					DataManager.Execute("DELETE FROM tblGrouping WHERE record_id = " + r.Value.ToString() + " AND grouping_id = " + cmbSubCategory.SelectedValue.ToString());
					DataManager.Execute("INSERT INTO tblGrouping (record_id, grouping_id) VALUES ( " + r.Value.ToString() + ", " + cmbSubCategory.SelectedValue.ToString() + ")");
				}
			}
			Prompt.Information("Successfully added to category!", "Batch Add to Category");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchCategoryAddDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmbCategory = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbSubCategory = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
			this.label4 = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.cmdEveryone = new System.Windows.Forms.Button();
			this.lstPeople = new Renlabex.Controls.RenlabexGrid();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.focusArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.focusArea1);
			this.screenPanel1.Controls.Add(this.label3);
			this.screenPanel1.Controls.Add(this.cmbSubCategory);
			this.screenPanel1.Controls.Add(this.label2);
			this.screenPanel1.Controls.Add(this.cmbCategory);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.checkbox_shadow_24;
			this.screenPanel1.ScreenName = "Batch Add to Category";
			this.screenPanel1.Size = new System.Drawing.Size(631, 455);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdClose);
			this.pnlButtonBar.Controls.Add(this.cmdAdd);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 455);
			this.pnlButtonBar.Size = new System.Drawing.Size(631, 50);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 45);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(607, 31);
			this.label1.TabIndex = 0;
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdClose.Location = new System.Drawing.Point(531, 10);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(88, 28);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Text = "   &Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmbCategory
			// 
			this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory.FormattingEnabled = true;
			this.cmbCategory.Location = new System.Drawing.Point(61, 89);
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(135, 21);
			this.cmbCategory.TabIndex = 2;
			this.cmbCategory.SelectedValueChanged += new System.EventHandler(this.cmbCategory_SelectedValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Category";
			// 
			// cmbSubCategory
			// 
			this.cmbSubCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSubCategory.FormattingEnabled = true;
			this.cmbSubCategory.Location = new System.Drawing.Point(297, 89);
			this.cmbSubCategory.Name = "cmbSubCategory";
			this.cmbSubCategory.Size = new System.Drawing.Size(132, 21);
			this.cmbSubCategory.TabIndex = 4;
			this.cmbSubCategory.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(215, 92);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(71, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Sub-Category";
			this.label3.Visible = false;
			// 
			// cmdAdd
			// 
			this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdAdd.BackColor = System.Drawing.Color.Transparent;
			this.cmdAdd.Image = global::Renlabex.Omega.Properties.Resources.add2;
			this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAdd.Location = new System.Drawing.Point(9, 13);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(114, 28);
			this.cmdAdd.TabIndex = 15;
			this.cmdAdd.Text = "      &Add to Category";
			this.cmdAdd.UseVisualStyleBackColor = false;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// focusArea1
			// 
			this.focusArea1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.focusArea1.BackColor = System.Drawing.Color.Transparent;
			this.focusArea1.BarColor = System.Drawing.Color.Teal;
			this.focusArea1.Controls.Add(this.label4);
			this.focusArea1.Controls.Add(this.txtSearch);
			this.focusArea1.Controls.Add(this.cmdEveryone);
			this.focusArea1.Controls.Add(this.lstPeople);
			this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
			this.focusArea1.Location = new System.Drawing.Point(3, 116);
			this.focusArea1.Name = "focusArea1";
			this.focusArea1.Size = new System.Drawing.Size(625, 336);
			this.focusArea1.TabIndex = 16;
			this.focusArea1.Title = "Search and Add";
			this.focusArea1.TitleColor = System.Drawing.Color.White;
			this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(9, 42);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(44, 13);
			this.label4.TabIndex = 19;
			this.label4.Text = "Search:";
			// 
			// txtSearch
			// 
			this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSearch.Location = new System.Drawing.Point(58, 39);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(184, 20);
			this.txtSearch.TabIndex = 18;
			this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
			// 
			// cmdEveryone
			// 
			this.cmdEveryone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdEveryone.BackColor = System.Drawing.Color.Transparent;
			this.cmdEveryone.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdEveryone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEveryone.Location = new System.Drawing.Point(260, 34);
			this.cmdEveryone.Name = "cmdEveryone";
			this.cmdEveryone.Size = new System.Drawing.Size(114, 28);
			this.cmdEveryone.TabIndex = 17;
			this.cmdEveryone.Text = "      &Show Everyone";
			this.cmdEveryone.UseVisualStyleBackColor = false;
			this.cmdEveryone.Click += new System.EventHandler(this.cmdEveryone_Click);
			// 
			// lstPeople
			// 
			this.lstPeople.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstPeople.BackColor = System.Drawing.Color.White;
			this.lstPeople.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstPeople.BorderWidth = 1;
			this.lstPeople.DefaultColumnWidth = 100;
			this.lstPeople.DefaultRowHeight = 18;
			this.lstPeople.EmptyMessage = "";
			this.lstPeople.FireEvents = true;
			this.lstPeople.GridBehaviour = null;
			this.lstPeople.HeadingHeight = 18;
			this.lstPeople.Location = new System.Drawing.Point(6, 68);
			this.lstPeople.Name = "lstPeople";
			this.lstPeople.PrintColumnWidths = "";
			this.lstPeople.PrintLandscape = false;
			this.lstPeople.PrintTitle = "Untitled";
			this.lstPeople.SelectedIndex = -1;
			this.lstPeople.SelectedValue = null;
			this.lstPeople.Size = new System.Drawing.Size(619, 259);
			this.lstPeople.SortColumn = null;
			this.lstPeople.SortDirection = true;
			this.lstPeople.TabIndex = 0;
			this.lstPeople.VScrollPosition = 0;
			// 
			// BatchCategoryAddDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(631, 505);
			this.Name = "BatchCategoryAddDialog";
			this.Text = "Batch Add to Category";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.focusArea1.ResumeLayout(false);
			this.focusArea1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
