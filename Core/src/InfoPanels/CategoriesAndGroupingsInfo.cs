/*
 * Shows which categories a record belongs to, split into single-level categories and two-level
 * category/grouping pairs. LoadRecord runs two queries keyed on the record id and rebuilds the
 * display table from scratch each time. The edit button reuses the id saved by LoadRecord. It
 * refuses inactive records; otherwise it opens the editing dialog modally and reloads the panel
 * once the dialog closes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Data;

using Renlabex.Controls;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Controls.DisplayTable;
using Renlabex.Omega.Membership;

namespace Renlabex.Omega.InfoPanels
{
	public class CategoriesAndGroupingsInfo : InfoPanel
	{
		private Renlabex.Controls.DisplayTable.DisplayTable displayTable1;
		private Renlabex.Controls.ImageButton cmdAdd;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoriesAndGroupingsInfo));
			this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
			this.cmdAdd = new Renlabex.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// displayTable1
			// 
			this.displayTable1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.displayTable1.AutoScroll = true;
			this.displayTable1.BackColor = System.Drawing.Color.Transparent;
			this.displayTable1.Cursor = System.Windows.Forms.Cursors.Default;
			this.displayTable1.LabelValueRatio = 0.5;
			this.displayTable1.Location = new System.Drawing.Point(12, 34);
			this.displayTable1.Name = "displayTable1";
			this.displayTable1.Size = new System.Drawing.Size(136, 113);
			this.displayTable1.TabIndex = 1;
			// 
			// cmdAdd
			// 
			this.cmdAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cmdAdd.BackColor = System.Drawing.Color.Transparent;
			this.cmdAdd.BorderColor = System.Drawing.Color.Transparent;
			this.cmdAdd.ButtonText = "";
			this.cmdAdd.ImageOff = Omega.Properties.Resources.edit_16_shadow;
			this.cmdAdd.ImageOn = Omega.Properties.Resources.edit;
			this.cmdAdd.Location = new System.Drawing.Point(110, 12);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.RollBorderColor = System.Drawing.Color.Transparent;
			this.cmdAdd.RollOverBackColor = System.Drawing.Color.Transparent;
			this.cmdAdd.Size = new System.Drawing.Size(16, 16);
			this.cmdAdd.TabIndex = 2;
			this.cmdAdd.Tooltip = "Click to edit this record's categories.";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// CategoriesAndGroupingsInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.displayTable1);
			this.IconImage = Omega.Properties.Resources.checkbox_shadow_24;
			this.Name = "CategoriesAndGroupingsInfo";
			this.Priority = 10;
			this.Size = new System.Drawing.Size(151, 150);
			this.Title = "Categories";
			this.Controls.SetChildIndex(this.displayTable1, 0);
			this.Controls.SetChildIndex(this.cmdAdd, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Empty until LoadRecord runs, in which case SqlInteger turns it into NULL in the click
		/// handler's query.
		/// </summary>
		private string recordID="";

		public CategoriesAndGroupingsInfo()
		{
			InitializeComponent();
			
			// Overrides the 0.5 ratio set in InitializeComponent, so it must come after that call.
			displayTable1.LabelValueRatio=0.1;
		}
		/// <summary>
		/// List the types of records that this infopanel supports.
		/// </summary>
		public override string[] SupportedRecordTypes
		{
			get
			{
				return new string[] { "1" };
			}
		}
		/// <summary>
		/// Load the record for this infopanel
		/// </summary>
		/// <param name="recordID">The RecordID as a string</param>
		public override void LoadRecord(string recordID)
		{
			this.recordID = recordID;
			// Clearing first keeps a reload after editing from appending duplicate rows.
			displayTable1.Items.Clear();

			// The bit filter on category_grouping keeps this list to single-level categories; a
			// non-numeric id becomes NULL, and since record_id = NULL is never true in SQL, no
			// rows match.
			string categoriesSQL = @"SELECT tblCategory.category_id,category_name 
						FROM tblCategory 
						INNER JOIN tblCategories ON tblCategory.category_id = tblCategories.category_id 
						WHERE record_id = " + SqlInteger(recordID) + " AND category_grouping = " + Managers.DataManager.ReturnValueAsString(false,SqlType.Bit);

			DataTable categories = Managers.DataManager.Query(categoriesSQL);

			// Concatenates each category name and grouping value into one CatGroup column, which
			// the two-level rows bind to by name.
			string groupingsSQL = @"SELECT category_name + ' - ' + grouping_value AS CatGroup
										FROM (tblGrouping 
										INNER JOIN tblGroupings ON tblGrouping.grouping_id = tblGroupings.grouping_id) 
										INNER JOIN tblCategory ON tblGroupings.category_id = tblCategory.category_id 
										WHERE record_id = " + SqlInteger(recordID);

			DataTable groupings = Managers.DataManager.Query(groupingsSQL);

			// When both lists are empty, a single bold line is shown with no section headings.
			if(categories.Rows.Count==0 && groupings.Rows.Count==0)
			{
				DisplayTableItemTextPair mnothing = new DisplayTableItemTextPair("This record is not in any categories","");
				mnothing.UseBoldFont=true;
				displayTable1.AddItem(mnothing);

				Invalidate();
					
			}
			else
			{
				// Single Level Categories
				DisplayTableItemTextPair textPair = new DisplayTableItemTextPair("Categories:","");
				textPair.UseBoldFont=true;
				displayTable1.AddItem(textPair);

				// Each section still prints its heading and an explanatory line when only that
				// list is empty.
				if (categories.Rows.Count==0)
				{
					DisplayTableItemTextPair nothing = new DisplayTableItemTextPair(" This record is not in any categories","");
					nothing.UseBoldFont=false;
					displayTable1.AddItem(nothing);
				}

				foreach(DataRow dr in categories.Rows)
				{
					DisplayTableItemFieldValue fieldValue = new DisplayTableItemFieldValue("","category_name");
					displayTable1.AddItem(fieldValue);
					fieldValue.HideLabel = true;

					fieldValue.Data = dr;

				}
				
				DisplayTableItem spacer = new DisplayTableItemBlank();
				displayTable1.AddItem(spacer);


				// Two level
				DisplayTableItemTextPair textPair2 = new DisplayTableItemTextPair("Two Level Categories:","");
				textPair2.UseBoldFont=true;
				displayTable1.AddItem(textPair2);

				if (groupings.Rows.Count==0)
				{
					DisplayTableItemTextPair nothing = new DisplayTableItemTextPair("This record is not in any 2 level categories","");
					nothing.UseBoldFont=false;
					displayTable1.AddItem(nothing);
				}

				foreach(DataRow dr in groupings.Rows)
				{
					DisplayTableItemFieldValue fieldValue = new DisplayTableItemFieldValue("","CatGroup");
					displayTable1.AddItem(fieldValue);
					fieldValue.HideLabel = true;

					fieldValue.Data = dr;

				}

				// Grows the panel to fit its content beyond the designer height of 150, but never
				// shrinks it.
				if(displayTable1.TotalHeight>150)
					Height = displayTable1.TotalHeight;

				Invalidate();
			}

		}

		/// <summary>
		/// Parses with invariant culture and re-prints the canonical digits, so " 42" gives "42"
		/// and "-7" stays "-7", while "", "abc" or an out-of-range value give NULL.
		/// </summary>
		private static string SqlInteger(string value)
		{
			long number;
			if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
				return number.ToString(CultureInfo.InvariantCulture);
			return "NULL";
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			// Only the exact text "True" counts as inactive; any other result, such as "False",
			// opens the editor.
			string inactive = Managers.DataManager.ReturnValue("SELECT record_inactive FROM tblRecord WHERE record_id = " + SqlInteger(recordID)).ToString();
			if (inactive == "True")
			{
				Prompt.Alert("Sorry, you cannot edit this record as he/she is inactive.", "Edit Record");
			}
			else
			{
				frmMemberCatGroupings frm = new frmMemberCatGroupings(recordID);
				frm.ShowDialog();
				// ShowDialog blocks until the dialog closes, so the reload picks up whatever was
				// saved in it.
				LoadRecord(recordID);
			}
		}
	}
}
