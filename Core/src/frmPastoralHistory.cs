/*
 * Lists the pastoral visit notes for one record in a grid and opens that record's notes form on
 * request. The constructor defines five grid columns and then calls loadHistory. loadHistory looks
 * up the record's type, queries the notes and fills one grid row per note, marking which rows
 * count as family visits. The record id passed in is used both for the queries and for the Notes
 * button.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmPastoralHistory.
	/// </summary>
	public class frmPastoralHistory : OmegaBaseForm
	{
		private string recordID;
		private Button cmdClose;
		private Button cmdNotes;
		private RenlabexGrid lstHistory;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmPastoralHistory(string recordID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.recordID = recordID;

			lstHistory.Columns.NewColumn("pastoral_visited_date","Date",RenlabexGridCellBehaviourType.Date);

			lstHistory.Columns.NewColumn("pastoral_staff_initials","Staff");
			lstHistory.Columns.NewColumn("family_visit","Family Visit",RenlabexGridCellBehaviourType.CheckBox);
			lstHistory.Columns.NewColumn("hospital_visit","Hospital Visit",RenlabexGridCellBehaviourType.CheckBox);
			lstHistory.Columns.NewColumn("pastoral_out","Out",RenlabexGridCellBehaviourType.CheckBox);

			// One width per column, in the order the columns were added above.
			lstHistory.ColumnWidths = "100%,70,100,100,100";

			loadHistory();

			
		}

		private void loadHistory()
		{
			// Parsing to long and back means only a plain integer reaches the SQL text; a null,
			// non-numeric or out-of-range id throws here, before any query runs.
			string safeRecordID = long.Parse(recordID).ToString();

			DataTable person = DataManager.Query("SELECT * FROM tblRecord WHERE record_id = " + safeRecordID);
			
			DataTable notes;
			string sFamily = "";

			// Rows[0] assumes the record exists; an empty result throws.
			if (person.Rows[0]["record_type"].ToString() == "1")
			{
				object relValue = DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_data_a = " + safeRecordID);
				// Convert.ToString turns a null or DBNull result into an empty string, and an
				// empty string selects the query for this record's notes alone.
				sFamily = Convert.ToString(relValue);

				if (sFamily == "")
					notes = DataManager.Query("SELECT * FROM tblPastoralNotes INNER JOIN tblPastoralStaff ON tblPastoralStaff.pastoral_staff_id = tblPastoralNotes.pastoral_staff_id WHERE record_id = " + safeRecordID + " ORDER BY pastoral_visited_date DESC");
				else
					notes = DataManager.Query("SELECT * FROM tblPastoralNotes INNER JOIN tblPastoralStaff ON tblPastoralStaff.pastoral_staff_id = tblPastoralNotes.pastoral_staff_id WHERE record_id = " + safeRecordID + " OR record_id = " + sFamily + " ORDER BY pastoral_visited_date DESC");
			}else
			{
				notes = DataManager.Query("SELECT * FROM tblPastoralNotes INNER JOIN tblPastoralStaff ON tblPastoralStaff.pastoral_staff_id = tblPastoralNotes.pastoral_staff_id WHERE record_id = " + safeRecordID + " ORDER BY pastoral_visited_date DESC");
				// For records that are not type 1, every note row matches sFamily, so each one is
				// shown as a family visit. For type 1, only rows of the related record are marked.
				// Example: type-1 record 42 related to 7 shows the notes of both 42 and 7, and
				// only the rows for 7 are ticked.
				sFamily = recordID;
			}

			RenlabexGridRow gr;

			foreach (DataRow dr in notes.Rows)
			{
				gr = lstHistory.Rows.NewRow();
				gr["pastoral_visited_date"].Value = dr["pastoral_visited_date"].ToString();
				gr["pastoral_staff_initials"].Value = dr["pastoral_staff_initials"].ToString();
				
				if (dr["record_id"].ToString() == sFamily)
					gr["family_visit"].Value = true;
				else
					gr["family_visit"].Value = false;

				// A NULL flag becomes an empty string, which Boolean.Parse rejects with a
				// FormatException.
				gr["pastoral_out"].Value = Boolean.Parse(dr["pastoral_out"].ToString());
				gr["hospital_visit"].Value = Boolean.Parse(dr["hospital_visit"].ToString());

			}




		}
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		private void cmdNotes_Click(object sender, System.EventArgs e)
		{
			frmPersonNotes personNotes = new frmPersonNotes(recordID);
			personNotes.ShowDialog();		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPastoralHistory));
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdNotes = new System.Windows.Forms.Button();
			this.lstHistory = new Renlabex.Controls.RenlabexGrid();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.screenPanel1.Controls.Add(this.lstHistory);
			this.screenPanel1.Dock = System.Windows.Forms.DockStyle.None;
			this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.sun_and_cloud_plain_24;
			this.screenPanel1.ScreenName = "Pastoral History";
			this.screenPanel1.Size = new System.Drawing.Size(510, 316);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdNotes);
			this.pnlButtonBar.Controls.Add(this.cmdClose);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 316);
			this.pnlButtonBar.Size = new System.Drawing.Size(510, 50);
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdClose.Location = new System.Drawing.Point(412, 12);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(88, 28);
			this.cmdClose.TabIndex = 0;
			this.cmdClose.Text = "   &Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdNotes
			// 
			this.cmdNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdNotes.Image = global::Renlabex.Omega.Properties.Resources.form_blue_edit_plain_16;
			this.cmdNotes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdNotes.Location = new System.Drawing.Point(318, 12);
			this.cmdNotes.Name = "cmdNotes";
			this.cmdNotes.Size = new System.Drawing.Size(88, 28);
			this.cmdNotes.TabIndex = 1;
			this.cmdNotes.Text = "   &Notes";
			this.cmdNotes.UseVisualStyleBackColor = true;
			this.cmdNotes.Click += new System.EventHandler(this.cmdNotes_Click);
			// 
			// lstHistory
			// 
			this.lstHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstHistory.BackColor = System.Drawing.Color.White;
			this.lstHistory.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstHistory.BorderWidth = 1;
			this.lstHistory.DefaultColumnWidth = 100;
			this.lstHistory.DefaultRowHeight = 18;
			this.lstHistory.EmptyMessage = "";
			this.lstHistory.FireEvents = true;
			this.lstHistory.GridBehaviour = null;
			this.lstHistory.HeadingHeight = 18;
			this.lstHistory.Location = new System.Drawing.Point(11, 40);
			this.lstHistory.Name = "lstHistory";
			this.lstHistory.PrintColumnWidths = "";
			this.lstHistory.PrintLandscape = false;
			this.lstHistory.PrintTitle = "Untitled";
			this.lstHistory.SelectedIndex = -1;
			this.lstHistory.SelectedValue = null;
			this.lstHistory.Size = new System.Drawing.Size(488, 268);
			this.lstHistory.SortColumn = null;
			this.lstHistory.SortDirection = true;
			this.lstHistory.TabIndex = 0;
			this.lstHistory.VScrollPosition = 0;
			// 
			// frmPastoralHistory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(510, 366);
			this.Name = "frmPastoralHistory";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = "";
			this.Text = "Pastoral History";
			this.screenPanel1.ResumeLayout(false);
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
