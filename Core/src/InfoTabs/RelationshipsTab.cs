/*
 * Lets the user reorder the members linked to a family record and give each one a role. The
 * constructor builds the grid columns, fills the role drop-down from tblFamilyRoles and hooks the
 * cell-change handler. LoadRecord fills recordData, which every later step depends on, so it must
 * run first. The arrow buttons swap rel_index values between neighbouring rows in that table. Save
 * writes the order, a composed sort key and the role back for each row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Core;
using Renlabex.Controls;

namespace Renlabex.Omega.InfoTabs
{
	public class RelationshipsTab : Renlabex.Omega.Controls.InfoTab
	{
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private Renlabex.Controls.RenlabexGrid lstMembers;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.IconImages.LifebeltImage lifebeltImage1;
		private Renlabex.Controls.ImageButton cmdUp;
		private Renlabex.Controls.ImageButton cmdDown;
		/// <summary>
		/// Read everywhere through DefaultView sorted by rel_index, so view positions line up with
		/// grid row positions.
		/// </summary>
		private System.Data.DataTable recordData;
		private string recordID;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelationshipsTab));
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.label1 = new System.Windows.Forms.Label();
			this.lstMembers = new Renlabex.Controls.RenlabexGrid();
			this.cmdDown = new Renlabex.Controls.ImageButton();
			this.cmdUp = new Renlabex.Controls.ImageButton();
			this.lifebeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
			this.groupBoxArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.cmdDown);
			this.groupBoxArea1.Controls.Add(this.cmdUp);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.Controls.Add(this.lifebeltImage1);
			this.groupBoxArea1.Controls.Add(this.lstMembers);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(13, 14);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(354, 208);
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Title = "Member Roles";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(25, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(287, 34);
			this.label1.TabIndex = 4;
			this.label1.Text = "Use the arrows to specify the order of family members, and the drop down to indic" +
				"ate if a member has a specific \"role\".";
			// 
			// lstMembers
			// 
			this.lstMembers.AutoScroll = true;
			this.lstMembers.BackColor = System.Drawing.Color.White;
			this.lstMembers.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstMembers.BorderWidth = 1;
			this.lstMembers.DefaultColumnWidth = 100;
			this.lstMembers.DefaultRowHeight = 18;
			this.lstMembers.EmptyMessage = "";
			this.lstMembers.FireEvents = true;
			this.lstMembers.GridBehaviour = null;
			this.lstMembers.HeadingHeight = 18;
			this.lstMembers.Location = new System.Drawing.Point(3, 64);
			this.lstMembers.Name = "lstMembers";
			this.lstMembers.PrintColumnWidths = "";
			this.lstMembers.PrintLandscape = false;
			this.lstMembers.PrintTitle = "Untitled";
			this.lstMembers.SelectedIndex = -1;
			this.lstMembers.SelectedValue = null;
			this.lstMembers.Size = new System.Drawing.Size(309, 141);
			this.lstMembers.SortColumn = null;
			this.lstMembers.SortDirection = true;
			this.lstMembers.TabIndex = 0;
			this.lstMembers.VScrollPosition = 0;
			// 
			// cmdDown
			// 
			this.cmdDown.BackColor = System.Drawing.Color.Transparent;
			this.cmdDown.BorderColor = System.Drawing.Color.Transparent;
			this.cmdDown.ButtonText = "";
			this.cmdDown.ImageOff = Omega.Properties.Resources.arrow_down_green_shadow_24;
			this.cmdDown.ImageOn = Omega.Properties.Resources.arrow_down_green_24_plain;
			this.cmdDown.Location = new System.Drawing.Point(318, 115);
			this.cmdDown.Name = "cmdDown";
			this.cmdDown.RollBorderColor = System.Drawing.Color.Transparent;
			this.cmdDown.RollOverBackColor = System.Drawing.Color.Transparent;
			this.cmdDown.Size = new System.Drawing.Size(24, 24);
			this.cmdDown.TabIndex = 6;
			this.cmdDown.Tooltip = "";
			this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
			// 
			// cmdUp
			// 
			this.cmdUp.BackColor = System.Drawing.Color.Transparent;
			this.cmdUp.BorderColor = System.Drawing.Color.Transparent;
			this.cmdUp.ButtonText = "";
			this.cmdUp.ImageOff = Omega.Properties.Resources.arrow_up_green_shadow_24;
			this.cmdUp.ImageOn = Omega.Properties.Resources.arrow_up_green_24_plain;
			this.cmdUp.Location = new System.Drawing.Point(318, 85);
			this.cmdUp.Name = "cmdUp";
			this.cmdUp.RollBorderColor = System.Drawing.Color.Transparent;
			this.cmdUp.RollOverBackColor = System.Drawing.Color.Transparent;
			this.cmdUp.Size = new System.Drawing.Size(24, 24);
			this.cmdUp.TabIndex = 5;
			this.cmdUp.Tooltip = "";
			this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
			// 
			// lifebeltImage1
			// 
			this.lifebeltImage1.BackColor = System.Drawing.Color.Transparent;
			this.lifebeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifebeltImage1.Image")));
			this.lifebeltImage1.Location = new System.Drawing.Point(5, 27);
			this.lifebeltImage1.Name = "lifebeltImage1";
			this.lifebeltImage1.Size = new System.Drawing.Size(16, 16);
			this.lifebeltImage1.TabIndex = 3;
			this.lifebeltImage1.Tooltip = "";
			// 
			// RelationshipsTab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxArea1);
			this.Description = "Change the roles of the family members";
			this.Name = "RelationshipsTab";
			this.Priority = 70;
			this.Size = new System.Drawing.Size(372, 289);
			this.Title = "Relationships";
			this.groupBoxArea1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public RelationshipsTab()
		{
			InitializeComponent();

			lstMembers.Columns.NewColumn("record_name","Name");
			lstMembers.Columns.NewColumn("person_dob","DOB");

			RenlabexGridColumn roleCol = lstMembers.Columns.NewColumn("record_family_role", "Specific Role", Renlabex.Controls.RenlabexGridCellBehaviourType.DropDownList);
			RenlabexGridCellBehaviourDropDown colBehav = roleCol.ColumnBehaviour as RenlabexGridCellBehaviourDropDown;
			RenlabexGridBehaviourStandard behav = lstMembers.Behaviour as RenlabexGridBehaviourStandard;
			// Copies drop-down choices back into recordData, which Save later reads.
			behav.CellValueChanged += new RenlabexGridCellHandler(b_CellValueChanged);

			lstMembers.ColumnWidths = "150,70,100%";

			//Hook the data source
			lstMembers.DataControl = new RenlabexGridDataControlDataTable( lstMembers );

			// Loaded once per tab; the drop-down shows RoleName and stores RoleID.
			System.Data.DataTable dt = Managers.DataManager.Query("SELECT * FROM tblFamilyRoles ORDER BY RoleID");
			colBehav.DisplayMember = "RoleName";
			colBehav.ValueMember = "RoleID";
			colBehav.DataSource = dt;

			RenlabexGridBehaviourStandard renlabexBehaviour = lstMembers.Behaviour as RenlabexGridBehaviourStandard;
			// Only the role column is editable; order changes go through the arrow buttons.
			renlabexBehaviour.AllowColumnEdit("record_family_role");
		}

		private void b_CellValueChanged( RenlabexGridCell Cell )
		{
			if(Cell.Column.Name=="record_family_role")
			{
				// Uses the grid's selected index as a position in the sorted view and stores the
				// value as text.
				recordData.DefaultView[lstMembers.SelectedIndex]["record_family_role"]=Cell.Value.ToString();
			}
		}

		public override void New()
		{
			base.New ();
		}

		/// <summary>
		/// Record load routine
		/// </summary>
		/// <param name="recordID">the record ID of the record to load</param>
		public override void LoadRecord(string recordID)
		{
			Debug.Assert(!String.IsNullOrEmpty( recordID ),"!String.IsNullOrEmpty( recordID )");
			this.recordID = recordID;

			//clear all old junk
			lstMembers.Rows.Clear();

			int index=0;

			//////// FAMILY MEMBERS //////////
			recordData = Managers.DataManager.Query(@"SELECT tblRecord.record_id AS record_id, record_family_role, record_sort, record_name, 
												rel_index, rel_data_a, rel_data_b, person_surname, person_dob 
												FROM tblRelData 
												INNER JOIN tblRecord ON tblRecord.record_id = tblRelData.rel_data_a 
												INNER JOIN tblPerson ON tblPerson.record_id = tblRecord.record_id  
												WHERE rel_data_b = " + SqlInteger(recordID) +
												" ORDER BY rel_index");
			// Renumbers members 0..n-1 in query order, so stored values such as 3, 5, 5 become 0,
			// 1, 2 and the arrow-button bounds hold.
			foreach(DataRow row in recordData.Rows)
			{
				row["rel_index"]=index;
				index++;
			}
			// Sorting before binding makes DefaultView[i] match grid row i.
			recordData.DefaultView.Sort="rel_index";
			lstMembers.DataSource=recordData;
		}

		public override void Save()
		{
			string sortVal="";
			for(int i=0; i<recordData.Rows.Count; i++)
			{
				// For surname "Smith", record "12" and index 3 this gives "Smith - 12 - 03";
				// PadLeft only pads to two digits, so 10 stays "10".
				sortVal = recordData.DefaultView[i]["person_surname"].ToString() + " - " + recordID.ToString() + " - " +recordData.DefaultView[i]["rel_index"].ToString().PadLeft(2,'0');

				Managers.DataManager.Execute("UPDATE tblRelData SET rel_index = " + SqlInteger(recordData.DefaultView[i]["rel_index"].ToString()) +
									" WHERE rel_data_a = " + SqlInteger(recordData.DefaultView[i]["record_id"].ToString()) +
									" AND rel_data_b = " + SqlInteger(recordID));

				// Spaces are stripped, so the stored key becomes "Smith-12-03"; an empty or
				// non-numeric role is written as NULL.
				Managers.DataManager.Execute("UPDATE tblRecord SET record_sort = "+Managers.DataManager.ReturnValueAsString(sortVal.Replace(" ",""),SqlType.Char) 
									+ ", record_family_role = "+SqlInteger(recordData.DefaultView[i]["record_family_role"].ToString()) +
									" WHERE record_id = "+SqlInteger(recordData.DefaultView[i]["record_id"].ToString()));
			}
		}

		private static string SqlInteger(string value)
		{
			long number;
			if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
				return number.ToString(CultureInfo.InvariantCulture);
			return "NULL";
		}

		public override string[] SupportedRecordTypes
		{
			get {return new string[] { "3" };}
		}

		private void cmdUp_Click(object sender, System.EventArgs e)
		{
			if(lstMembers.SelectedIndex==-1)
				Prompt.Alert("Please select a family member from the list", "Family Edit");
			else
			{
				string currentIndex="";
				string prevIndex="";

				// Index "0" is the top row, so that row is not moved.
				currentIndex = recordData.DefaultView[lstMembers.SelectedIndex]["rel_index"].ToString();
				if (currentIndex != "0")
				{
					DataRow currentRow = recordData.DefaultView[lstMembers.SelectedIndex].Row;
					// Swapping the two rel_index values makes the sorted view trade the rows'
					// places; the selection then follows the moved row.
					DataRow prevRow = recordData.DefaultView[lstMembers.SelectedIndex-1].Row;
					prevIndex = prevRow["rel_index"].ToString();
					currentRow["rel_index"]=prevIndex;
					prevRow["rel_index"]=currentIndex;

					lstMembers.SelectedIndex=lstMembers.SelectedIndex-1;
					lstMembers.Invalidate();
				}
			}
		}

		private void cmdDown_Click(object sender, System.EventArgs e)
		{
			if(lstMembers.SelectedIndex==-1)
				Prompt.Alert("Please select a family member from the list", "Family Edit");
			else
			{
				string currentIndex="";
				string nextIndex="";
				int max = recordData.Rows.Count;

				currentIndex = recordData.DefaultView[lstMembers.SelectedIndex]["rel_index"].ToString();
				// After LoadRecord the indexes run 0..n-1, so n-1 marks the last row, which cannot
				// move down.
				if(int.Parse(currentIndex)!=max-1)
				{
					DataRow currentRow = recordData.DefaultView[lstMembers.SelectedIndex].Row;
					DataRow nextRow = recordData.DefaultView[lstMembers.SelectedIndex+1].Row;
					nextIndex = nextRow["rel_index"].ToString();
					currentRow["rel_index"]=nextIndex;
					nextRow["rel_index"]=currentIndex;

					// Keeps the moved member selected so repeated clicks keep moving the same row.
					lstMembers.SelectedIndex=lstMembers.SelectedIndex+1;
					lstMembers.Invalidate();
				}

			}
		}


	}
}
