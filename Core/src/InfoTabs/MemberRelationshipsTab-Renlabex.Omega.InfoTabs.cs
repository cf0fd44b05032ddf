/*
 * Tab listing a person's relationships, except rel_id 3, and letting the user mark them inactive
 * and optionally free a joint envelope. LoadGrid reads the tblRelData rows where this record is
 * rel_data_a and looks up each other party's name. For rel_id 2 rows it swaps rel_data_b for the
 * other record that points at the same value, keeping the shared value in old_rel_id. Inactivate
 * only queues rows and sets flags, and Save later runs the updates. LoadRecord must run first,
 * because the buttons read relData.
 */
using System;
using System.ComponentModel;
using System.Data;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.InfoTabs
{
	using static Renlabex.Omega.Core.Managers;
	public class MemberRelationshipsTab : InfoTab
	{
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private Renlabex.Controls.RenlabexGrid lstRelationships;
		private System.Windows.Forms.Button cmdEdit;
		private System.Windows.Forms.Button cmdInactivate;
		private System.ComponentModel.IContainer components = null;

		string recordID;
		object spouseID;
		string spouseName;

		bool unallocateEnv = false;
		bool inactivateRel = false;

		// Rows marked by Inactivate, kept until Save runs.
		System.Collections.Generic.List<System.Data.DataRow> inactivateRows = new System.Collections.Generic.List<System.Data.DataRow>();
		/// <summary>
		/// Subset of the marked rows whose joint envelope the user chose to release. Save clears
		/// tblCRN and record_crn for each of them.
		/// </summary>
		System.Collections.Generic.List<System.Data.DataRow> unallocateRows = new System.Collections.Generic.List<System.Data.DataRow>();

		System.Data.DataTable relData;

		public MemberRelationshipsTab()
		{
			InitializeComponent();


			// Init grid
			lstRelationships.Columns.NewColumn("record_name", "Name");
			lstRelationships.Columns.NewColumn("rel_name", "Type");
			lstRelationships.ColumnWidths = "100%, 120";
			lstRelationships.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable( lstRelationships );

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberRelationshipsTab));
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.cmdInactivate = new System.Windows.Forms.Button();
			this.lstRelationships = new Renlabex.Controls.RenlabexGrid();
			this.groupBoxArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.cmdEdit);
			this.groupBoxArea1.Controls.Add(this.cmdInactivate);
			this.groupBoxArea1.Controls.Add(this.lstRelationships);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(15, 12);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(386, 150);
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Title = "Relationships";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.edit));
			this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEdit.Location = new System.Drawing.Point(288, 78);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(88, 28);
			this.cmdEdit.TabIndex = 2;
			this.cmdEdit.Text = "    &Edit";
			this.cmdEdit.UseVisualStyleBackColor = true;
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// cmdInactivate
			// 
			this.cmdInactivate.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.delete2));
			this.cmdInactivate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdInactivate.Location = new System.Drawing.Point(288, 112);
			this.cmdInactivate.Name = "cmdInactivate";
			this.cmdInactivate.Size = new System.Drawing.Size(88, 28);
			this.cmdInactivate.TabIndex = 1;
			this.cmdInactivate.Text = "      &Inactivate";
			this.cmdInactivate.UseVisualStyleBackColor = true;
			this.cmdInactivate.Click += new System.EventHandler(this.cmdInactivate_Click);
			// 
			// lstRelationships
			// 
			this.lstRelationships.BackColor = System.Drawing.Color.White;
			this.lstRelationships.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstRelationships.BorderWidth = 1;
			this.lstRelationships.DefaultColumnWidth = 100;
			this.lstRelationships.DefaultRowHeight = 18;
			this.lstRelationships.EmptyMessage = "";
			this.lstRelationships.FireEvents = true;
			this.lstRelationships.GridBehaviour = null;
			this.lstRelationships.HeadingHeight = 18;
			this.lstRelationships.Location = new System.Drawing.Point(11, 25);
			this.lstRelationships.Name = "lstRelationships";
			this.lstRelationships.PrintColumnWidths = "";
			this.lstRelationships.PrintLandscape = false;
			this.lstRelationships.PrintTitle = "Untitled";
			this.lstRelationships.SelectedIndex = -1;
			this.lstRelationships.SelectedValue = null;
			this.lstRelationships.Size = new System.Drawing.Size(263, 115);
			this.lstRelationships.SortColumn = null;
			this.lstRelationships.SortDirection = true;
			this.lstRelationships.TabIndex = 0;
			this.lstRelationships.Tag = "Relationships";
			this.lstRelationships.VScrollPosition = 0;
			// 
			// MemberRelationshipsTab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxArea1);
			this.Description = "Edit the person\'s relationships.";
			this.Name = "MemberRelationshipsTab";
			this.Priority = 18;
			this.Size = new System.Drawing.Size(404, 177);
			this.Title = "Relationships";
			this.groupBoxArea1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override void New()
		{
			base.New ();
		}

		public override void LoadRecord(string recordID)
		{
			// This check is debug-only. In a release build an empty ID reaches SqlNumber, becomes
			// NULL, and the query returns no rows.
			System.Diagnostics.Debug.Assert(!String.IsNullOrEmpty(recordID), "!String.IsNullOrEmpty( recordID )");
			
			this.recordID = recordID;
			LoadGrid();
		}

		static string SqlNumber(object value)
		{
			long number;
			if(value != null && long.TryParse(value.ToString(), out number))
				return number.ToString();
			return "NULL";
		}

		void LoadGrid()
		{
			string sql = "SELECT rel_data_b, tblRelData.rel_id, rel_data_id, rel_name, rel_active FROM " +
				"tblRelData INNER JOIN tblRel ON tblRel.rel_id = tblRelData.rel_id WHERE tblRelData.rel_id" +
				" <> 3 AND rel_data_a = " + SqlNumber(recordID) + " ORDER BY rel_active DESC";
			relData = DataManager.Query(sql);
			
			relData.Columns.Add("record_name");
			relData.Columns.Add("rel_active_string");
			// For non-spouse rows old_rel_id stays DBNull. Save relies on this to choose between
			// matching on rel_data_id and matching on rel_data_b.
			relData.Columns.Add("old_rel_id");
			object obj;
			
			foreach(System.Data.DataRow dr in relData.Rows)
			{
				if(dr["rel_id"].ToString() == "2")
				{
					// spouseID is overwritten on every rel_id 2 row.
					spouseID = DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " + SqlNumber(dr["rel_data_b"]) + " AND rel_data_a != " + SqlNumber(recordID));
				
					// When another record points at the same rel_data_b, that record replaces
					// rel_data_b and the shared value moves to old_rel_id. When none is found,
					// rel_data_b becomes "0" and old_rel_id stays empty.
					if(spouseID != null)
					{
						dr["old_rel_id"] = dr["rel_data_b"].ToString();
						dr["rel_data_b"] = spouseID;
					}
					else
						dr["rel_data_b"] = "0";
				}

			
				// Looks up the name of whatever rel_data_b now holds; if no row is found the name
				// is empty. The spouseName field is reused for every relationship type, not just
				// spouses.
				obj = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + SqlNumber(dr["rel_data_b"]));

				if(obj != null)
				{
					spouseName=obj.ToString();
				}
				else
				{
					spouseName="";
				}
				
				dr["record_name"] = spouseName;

				// rel_active is compared through its text form, so only a value that prints as
				// "False" gets the Inactive suffix.
				if(dr["rel_active"].ToString() == "False")
					dr["rel_name"] += " (Inactive)";

			}
			lstRelationships.DataSource = relData;
		}

		/// <summary>
		/// gets (overridden) - Tells the host what types of records it supports.
		/// WARNING: You must specify record types as numerical strings, starting with 1.
		/// Wrong : String[] { "Individual", "Organisation" }  
		/// Right: String[] { "1", "2" }
		/// </summary>
		public override string[] SupportedRecordTypes
		{
			get
			{
				return new string[] {"1"}; // Individual only
			}
		}

		private void cmdInactivate_Click(object sender, System.EventArgs e)
		{	
			string oldSpouseEnvNum="";

			if(lstRelationships.SelectedIndex == -1)
				Prompt.Alert("Please select a relationship from the list!","Inactivate Relationship");
			else if(relData.DefaultView[lstRelationships.SelectedIndex]["rel_active"].ToString() == "False")
				Prompt.Alert("This relationship has already been inactivated!","Inactivate Relationship");
			else if(Prompt.YesNo("Are you sure you want to inactivate this relationship?","Inactivate relationship") == System.Windows.Forms.DialogResult.Yes)
			{
				inactivateRel = true;
				System.Data.DataRow markedRow = relData.DefaultView[lstRelationships.SelectedIndex].Row;
				inactivateRows.Add(markedRow);
				
				try
				{
					// Looks for a tblCRN entry held by the shared old_rel_id. For non-spouse rows
					// old_rel_id is DBNull, which SqlNumber turns into NULL, so nothing matches.
					// If the lookup gives null, the caught exception leaves oldSpouseEnvNum empty
					// and no envelope prompt appears.
					oldSpouseEnvNum = DataManager.ReturnValue("SELECT record_id FROM tblCRN WHERE record_id = " + SqlNumber(relData.DefaultView[lstRelationships.SelectedIndex]["old_rel_id"])).ToString();
				}
				catch(NullReferenceException)
				{
				}


				if(!String.IsNullOrEmpty(oldSpouseEnvNum))
				{
					if(Prompt.YesNo("This relationship has a joint envelope allocated to it. Do you want to unallocate the joint envelope at this time?", "Incativate Relationship") == System.Windows.Forms.DialogResult.Yes)
					{
						unallocateEnv = true;
						unallocateRows.Add(markedRow);
					}
				}

				Prompt.Alert("This relationship has been marked for inactivation. The changes will not be applied until you click the Finish button of this wizard.", "Inactivate Relationship");
			}
		}

		private void cmdEdit_Click(object sender, System.EventArgs e)
		{	
			if(lstRelationships.SelectedIndex == -1)
				Prompt.Alert("Please select a relationship from the list!", "Edit Relationship");
			
			else if(relData.DefaultView[lstRelationships.SelectedIndex]["rel_id"].ToString() != "2")
					Prompt.Alert("Sorry, you can only edit marriage relationship types", "Edit Relationship");
			
			else
			{
				Renlabex.Omega.Membership.EditRelationshipsDialog edtReltDlg = new Renlabex.Omega.Membership.EditRelationshipsDialog(relData.DefaultView[lstRelationships.SelectedIndex]["old_rel_id"].ToString());
				edtReltDlg.ShowDialog();
			}

			
		}

		/// <summary>
		/// Both updates read the rows recorded when they were marked, not the current selection.
		/// </summary>
		public override void Save()
		{
			if(inactivateRel)
				foreach(System.Data.DataRow row in inactivateRows)
				{
					// For spouse rows, every tblRelData row pointing at the shared value is
					// deactivated, covering both partners; other rows deactivate only their own
					// rel_data_id.
					if(row["old_rel_id"] == DBNull.Value)
						DataManager.Execute("UPDATE tblRelData SET rel_active = 0 WHERE rel_data_id = " + SqlNumber(row["rel_data_id"]));
					else
						DataManager.Execute("UPDATE tblRelData SET rel_active = 0 WHERE rel_data_b = " + SqlNumber(row["old_rel_id"]));
				}

			if(unallocateEnv)
			{	
				foreach(System.Data.DataRow row in unallocateRows)
				{
					// For each queued row, frees the envelope held by the shared record, then
					// clears record_crn on both the other party and this record.
					DataManager.Execute("UPDATE tblCRN SET record_id = null, gift_id = null, name_id = null, crn_in_use = 0, record_id_display = null WHERE record_id = " + SqlNumber(row["old_rel_id"]));
					DataManager.Execute("UPDATE tblRecord SET record_crn = null WHERE record_id = " + SqlNumber(row["rel_data_b"]));
					DataManager.Execute("UPDATE tblRecord SET record_crn = null WHERE record_id = " + SqlNumber(recordID));
				}
			}
		}
	}
}
