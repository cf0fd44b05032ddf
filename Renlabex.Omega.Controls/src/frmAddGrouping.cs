/*
 * A borderless dialog for adding a person to a grouping. It lists the grouping categories, and
 * selecting one fills the second grid with that category's values. OK keeps the dialog open until
 * a value is chosen, after which callers read GroupingId and GroupingText.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	public class frmAddGrouping : System.Windows.Forms.Form
	{
		private Panel panel1;
		private Button cmdOK;
		private Button cmdCancel;	
		private RenlabexGrid lstCategories;
		private Label label1;
		private Panel panel2;
		private RenlabexGrid lstValues;
		private System.Windows.Forms.Label label2;
		private Label label3;		
		private System.ComponentModel.Container components = null;

		public frmAddGrouping()
		{
			InitializeComponent();

			lstCategories.Columns.NewColumn("Category");
			lstCategories.ColumnWidths = "100%";

			lstValues.Columns.NewColumn("Values");
			lstValues.ColumnWidths = "100%";

			// Only categories whose category_grouping equals true, in the form ReturnValueAsString
			// writes it, are listed.
			DataTable dtCategories = DataManager.Query("SELECT category_id,category_name FROM tblCategory WHERE category_grouping = " + 
				DataManager.ReturnValueAsString(true,SqlType.Boolean));
            
			foreach (DataRow drCategory in dtCategories.Rows)
			{
				RenlabexGridRow row = lstCategories.Rows.NewRow();
				// The row Value holds the category id, which lstCategories_RowSelected reads back,
				// and the cell shows the name.
				row.Value = drCategory[0].ToString();
				row[0].Value = drCategory[1].ToString();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.lstValues = new Renlabex.Controls.RenlabexGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.lstCategories = new Renlabex.Controls.RenlabexGrid();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.lstValues);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.lstCategories);
			this.panel1.Location = new System.Drawing.Point(8, 32);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(488, 152);
			this.panel1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Location = new System.Drawing.Point(248, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(224, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Select a value";
			// 
			// lstValues
			// 
			this.lstValues.BackColor = System.Drawing.Color.White;
			this.lstValues.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstValues.BorderWidth = 1;
			this.lstValues.DefaultColumnWidth = 100;
			this.lstValues.DefaultRowHeight = 18;
			this.lstValues.FireEvents = true;
			this.lstValues.GridBehaviour = null;
			this.lstValues.HeadingHeight = 18;
			this.lstValues.Location = new System.Drawing.Point(248, 24);
			this.lstValues.Name = "lstValues";
			this.lstValues.SelectedIndex = -1;
			this.lstValues.SelectedValue = null;
			this.lstValues.Size = new System.Drawing.Size(232, 120);
			this.lstValues.SortColumn = null;
			this.lstValues.SortDirection = false;
			this.lstValues.TabIndex = 1;
			this.lstValues.VScrollPosition = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(224, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Select a category";
			// 
			// lstCategories
			// 
			this.lstCategories.BackColor = System.Drawing.Color.White;
			this.lstCategories.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstCategories.BorderWidth = 1;
			this.lstCategories.DefaultColumnWidth = 100;
			this.lstCategories.DefaultRowHeight = 18;
			this.lstCategories.FireEvents = true;
			this.lstCategories.GridBehaviour = null;
			this.lstCategories.HeadingHeight = 18;
			this.lstCategories.Location = new System.Drawing.Point(8, 24);
			this.lstCategories.Name = "lstCategories";
			this.lstCategories.SelectedIndex = -1;
			this.lstCategories.SelectedValue = null;
			this.lstCategories.Size = new System.Drawing.Size(232, 120);
			this.lstCategories.SortColumn = null;
			this.lstCategories.SortDirection = false;
			this.lstCategories.TabIndex = 0;
			this.lstCategories.VScrollPosition = 0;
			this.lstCategories.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstCategories_RowSelected);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdOK.Location = new System.Drawing.Point(328, 192);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCancel.Location = new System.Drawing.Point(416, 192);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Controls.Add(this.cmdCancel);
			this.panel2.Controls.Add(this.cmdOK);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(504, 224);
			this.panel2.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(304, 24);
			this.label3.TabIndex = 6;
			this.label3.Text = "Add this person to a group.";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmAddGrouping
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(504, 224);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddGrouping";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add a Grouping";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// Only the value grid is checked, so a category with no values means OK is refused.
			if (lstValues.SelectedRow == null)
			{
				MessageBox.Show("You must select a value!","Groupings",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				// Setting the result to None keeps the dialog open instead of letting the OK
				// button close it.
				this.DialogResult = DialogResult.None;
			}
			else
				this.Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void lstCategories_RowSelected(RenlabexGridRow Row)
		{
			// Clearing first drops the previous category's values, so a value from another
			// category cannot be returned.
			lstValues.Rows.Clear();

			long categoryNumber;
			// A non-numeric id becomes NULL, which matches no row.
			string categoryKey = long.TryParse(lstCategories.SelectedRow.Value.ToString(), out categoryNumber) ? categoryNumber.ToString() : "NULL";

			DataTable dtValues = DataManager.Query("SELECT * FROM tblGroupings WHERE category_id = " + categoryKey);
            
			foreach (DataRow drValue in dtValues.Rows)
			{
				RenlabexGridRow row = lstValues.Rows.NewRow();
				row.Value = drValue["grouping_id"].ToString();
				row[0].Value = drValue["grouping_value"].ToString();
			}
		}

		public string GroupingText
		{
			// Yields text such as "Category - Value"; both grids need a selected row.
			get { return lstCategories.SelectedRow[0].Value.ToString() + " - " + lstValues.SelectedRow[0].Value.ToString(); }
		}

		public string GroupingId
		{
			// Returns the grouping_id stored as the selected row's Value.
			get { return lstValues.SelectedValue.ToString(); }
		}
	}
}
