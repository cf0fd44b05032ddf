/*
 * Info panel showing a record's pastoral type, date of last visit and next follow-up. The
 * constructor builds three display-table items, each bound to a column name. LoadRecord queries
 * the record's row, adds a computed NextVisit column, and hands that row to every field item so
 * each can read its column. The Notes and History buttons open dialogs for the record ID kept by
 * the most recent LoadRecord call.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Controls.DisplayTable;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
	public class PastoralInfo : Renlabex.Omega.Controls.InfoPanel
	{		
		private Renlabex.Controls.DisplayTable.DisplayTable displayTable1;		

		private string recordID;
		private System.Windows.Forms.Button cmdNotes;
		private System.Windows.Forms.Button cmdHistory;
		private System.ComponentModel.IContainer components = null;

		public PastoralInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Replaces the 0.5 ratio set in InitializeComponent, so this line has to come after
			// that call.
			displayTable1.LabelValueRatio = 0.55;

			Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue f1 = new Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue("Pastoral Type", "pastoral_type_name");
			// Unlike the two date rows below, which set HideIfBlank to false, the type row is
			// hidden when its value is blank.
			f1.HideIfBlank = true;
			displayTable1.AddItem(f1);
            
            Renlabex.Controls.DisplayTable.DisplayTableItemFieldValueDate f2 = new Renlabex.Controls.DisplayTable.DisplayTableItemFieldValueDate("Date of Last Visit", "record_dolv");
            f2.HideIfBlank = false;
			f2.CheckValue = "";
			f2.DefaultValue = ("None recorded");
			displayTable1.AddItem(f2);	
			
			// NextVisit is not a database column. LoadRecord adds it to the result table and fills
			// it from the follow-ups query.
			Renlabex.Controls.DisplayTable.DisplayTableItemFieldValueDate f3 = new Renlabex.Controls.DisplayTable.DisplayTableItemFieldValueDate("Next Visit", "NextVisit");
			f3.HideIfBlank = false;
			f3.CheckValue = "";
			f3.DefaultValue = ("None scheduled");
			displayTable1.AddItem(f3);			
						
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PastoralInfo));
            this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
            this.cmdNotes = new System.Windows.Forms.Button();
            this.cmdHistory = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // displayTable1
            // 
            this.displayTable1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.displayTable1.BackColor = System.Drawing.Color.Transparent;
            this.displayTable1.Cursor = System.Windows.Forms.Cursors.Default;
            this.displayTable1.LabelValueRatio = 0.5D;
            this.displayTable1.Location = new System.Drawing.Point(15, 34);
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new System.Drawing.Size(205, 113);
            this.displayTable1.TabIndex = 1;
            // 
            // cmdNotes
            // 
            this.cmdNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdNotes.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.form_blue_edit_plain_16));
            this.cmdNotes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdNotes.Location = new System.Drawing.Point(141, 115);
            this.cmdNotes.Name = "cmdNotes";
            this.cmdNotes.Size = new System.Drawing.Size(75, 23);
            this.cmdNotes.TabIndex = 2;
            this.cmdNotes.Text = "    Notes";
            this.cmdNotes.UseVisualStyleBackColor = true;
            this.cmdNotes.Click += new System.EventHandler(this.cmdNotes_Click);
            // 
            // cmdHistory
            // 
            this.cmdHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdHistory.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.line_chart_16_plain));
            this.cmdHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdHistory.Location = new System.Drawing.Point(60, 115);
            this.cmdHistory.Name = "cmdHistory";
            this.cmdHistory.Size = new System.Drawing.Size(75, 23);
            this.cmdHistory.TabIndex = 3;
            this.cmdHistory.Text = "      History";
            this.cmdHistory.UseVisualStyleBackColor = true;
            this.cmdHistory.Click += new System.EventHandler(this.cmdHistory_Click);
            // 
            // PastoralInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.cmdHistory);
            this.Controls.Add(this.cmdNotes);
            this.Controls.Add(this.displayTable1);
            this.IconImage = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.pastoral_shadow_24));
            this.Name = "PastoralInfo";
            this.Priority = 35;
            this.SecurityCode = "Pastoral\\Membership Settings";
            this.Size = new System.Drawing.Size(223, 150);
            this.Title = "Pastoral";
            this.Controls.SetChildIndex(this.displayTable1, 0);
            this.Controls.SetChildIndex(this.cmdNotes, 0);
            this.Controls.SetChildIndex(this.cmdHistory, 0);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// gets - Tells the host what types of records it supports.
		/// WARNING: You must specify record types as numerical strings, starting with 1.
		/// Wrong : String[] { "Individual", "Organisation" }  
		/// Right: String[] { "1", "2" }
		/// </summary>
		public override string[] SupportedRecordTypes
		{
			get { return new string[] {"1","3"}; }
		}

		/// <summary>
		/// gets (overridden) - Panels can update the tab control host with the tab they want selected.
		/// If null, then no tab is selected.
		/// </summary>
		public override string SelectedTab
		{
			get 
			{
				return "PastoralTab";
			}
		}

		/// <summary>
		/// Returns the value as whole-number text when it parses as a long, and the literal NULL
		/// otherwise. For example, "42" gives 42, while "abc" or null gives NULL, and a test such
		/// as record_id = NULL matches no row.
		/// </summary>
		static string SqlNumber(object value)
		{
			long number;
			if(value != null && long.TryParse(value.ToString(), out number))
				return number.ToString();
			return "NULL";
		}
		
		public override void LoadRecord(string recordID)
		{
			this.recordID = recordID;

			// load record
      string sql = "SELECT tblPastoralType.pastoral_type_name, record_dolv FROM tblRecord LEFT JOIN tblPastoralType" +
        " ON tblRecord.pastoral_type_id = tblPastoralType.pastoral_type_id" +
        " WHERE tblRecord.record_id = " + SqlNumber(recordID);
      System.Data.DataTable pstTbl = DataManager.Query(sql);

			// The column is added before any row is read, so the row written below has a NextVisit
			// field; if there are no rows, nothing is written.
			pstTbl.Columns.Add("NextVisit");
			// determine next visit	
			string nextVisit = "";
			
			try
			{
				// MIN picks the earliest follow-up dated today or later.
				string DateSql = "SELECT MIN(follow_up_date) AS NextVisit FROM tblPastoralFollowUps" + " WHERE record_id = " + SqlNumber(recordID) + " AND follow_up_date >= '" + System.DateTime.Today + "'";
				// Any exception here, including one raised when a null result is converted to
				// text, is swallowed and leaves nextVisit as an empty string.
				nextVisit = DataManager.ReturnValue(DateSql).ToString();
			}
			catch (Exception ex)
			{
			}

			// If no record matches, itemDr stays null and every field item is given null data.
			DataRow itemDr = null;			
            if (pstTbl.Rows.Count > 0)
            {
                pstTbl.Rows[0]["NextVisit"] = nextVisit;
                itemDr = pstTbl.Rows[0];
            }
			
			// Load the dynamic display table item
			foreach(DisplayTableItem item in displayTable1.Items)
			{
				if(item is DisplayTableItemFieldValue)
				{
					DisplayTableItemFieldValue fval = item as DisplayTableItemFieldValue;
					fval.Data = itemDr;
				}
			}

		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);

			// A collapsed panel keeps its height; an expanded one is set back to 150 on every
			// paint.
			if(!this.Expanded) return;

			this.Height = 150;
	
		}

		private void cmdNotes_Click(object sender, System.EventArgs e)
		{
			// Uses the recordID kept by the last LoadRecord call, which is null if no record has
			// been loaded.
			frmPersonNotes pNotes = new frmPersonNotes(recordID);
			pNotes.ShowDialog();
		}

		private void cmdHistory_Click(object sender, System.EventArgs e)
		{
			frmPastoralHistory P_Hist = new frmPastoralHistory(recordID);
			P_Hist.ShowDialog();
		}
	}
}
