/*
 * Shows one individual's involvement rows in a grid, filled from a query that joins each row to
 * its involvement name and sorts by end date, newest first. Load stores the record id, and the
 * create and delete button handlers use it, so Load must run before either button is used. After
 * the create dialog returns OK, or after a row is deleted, Load runs again to rebuild the grid.
 * New, Save, Enable and Disable are empty.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Tabs
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for Involvements.
	/// </summary>
	public class Involvements : System.Windows.Forms.UserControl , ITab
	{
		private Renlabex.Controls.RenlabexGrid lstInvolvements;

		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label20;
		private Renlabex.Omega.Controls.SecureButton cmdMarkInvolvement;
		private Renlabex.Omega.Controls.SecureButton cmdDeleteInvolvement;
        /// <summary>
        /// Set by Load and null until then. The create handler passes it to the dialog, and both
        /// handlers reload with it.
        /// </summary>
        string recordId;

		private System.ComponentModel.Container components = null;

		public Involvements()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These column keys must match the keys that Load writes into each row.
			this.lstInvolvements.Columns.NewColumn("involvement_name","Organisation");
			this.lstInvolvements.Columns.NewColumn("involvement_period", "Period");

			this.lstInvolvements.ColumnWidths = "100%,170";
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lstInvolvements = new Renlabex.Controls.RenlabexGrid();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cmdDeleteInvolvement = new Renlabex.Omega.Controls.SecureButton();
            this.cmdMarkInvolvement = new Renlabex.Omega.Controls.SecureButton();
            this.label20 = new System.Windows.Forms.Label();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstInvolvements
            // 
            this.lstInvolvements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstInvolvements.BackColor = System.Drawing.Color.White;
            this.lstInvolvements.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstInvolvements.BorderWidth = 1;
            this.lstInvolvements.DefaultColumnWidth = 100;
            this.lstInvolvements.DefaultRowHeight = 18;
            this.lstInvolvements.FireEvents = true;
            this.lstInvolvements.GridBehaviour = null;
            this.lstInvolvements.HeadingHeight = 18;
            this.lstInvolvements.Location = new System.Drawing.Point(8, 8);
            this.lstInvolvements.Name = "lstInvolvements";
            this.lstInvolvements.SelectedIndex = -1;
            this.lstInvolvements.SelectedValue = null;
            this.lstInvolvements.Size = new System.Drawing.Size(504, 168);
            this.lstInvolvements.SortColumn = null;
            this.lstInvolvements.SortDirection = false;
            this.lstInvolvements.TabIndex = 15;
            this.lstInvolvements.VScrollPosition = 0;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.cmdDeleteInvolvement);
            this.panel5.Controls.Add(this.cmdMarkInvolvement);
            this.panel5.Controls.Add(this.lstInvolvements);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(664, 184);
            this.panel5.TabIndex = 13;
            // 
            // cmdDeleteInvolvement
            // 
            this.cmdDeleteInvolvement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeleteInvolvement.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdDeleteInvolvement.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDeleteInvolvement.ForeColor = System.Drawing.Color.Black;
            this.cmdDeleteInvolvement.Location = new System.Drawing.Point(520, 40);
            this.cmdDeleteInvolvement.Name = "cmdDeleteInvolvement";
            this.cmdDeleteInvolvement.SecurityFunction = "Modules\\Involvements\\Features\\Delete Involvement";
            this.cmdDeleteInvolvement.Size = new System.Drawing.Size(136, 23);
            this.cmdDeleteInvolvement.TabIndex = 10;
            this.cmdDeleteInvolvement.Text = "Delete Membership";
            this.cmdDeleteInvolvement.Click += new System.EventHandler(this.cmdDeleteInvolvement_Click);
            // 
            // cmdMarkInvolvement
            // 
            this.cmdMarkInvolvement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdMarkInvolvement.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdMarkInvolvement.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdMarkInvolvement.ForeColor = System.Drawing.Color.Black;
            this.cmdMarkInvolvement.Location = new System.Drawing.Point(520, 8);
            this.cmdMarkInvolvement.Name = "cmdMarkInvolvement";
            this.cmdMarkInvolvement.SecurityFunction = "Modules\\Involvements\\Features\\Mark Involvement";
            this.cmdMarkInvolvement.Size = new System.Drawing.Size(136, 23);
            this.cmdMarkInvolvement.TabIndex = 4;
            this.cmdMarkInvolvement.Text = "Create a Membership";
            this.cmdMarkInvolvement.Click += new System.EventHandler(this.cmdMarkInvolvement_Click);
            // 
            // label20
            // 
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(8, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(320, 23);
            this.label20.TabIndex = 12;
            this.label20.Text = "Involvements recorded against this individual:";
            // 
            // Involvements
            // 
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label20);
            this.Name = "Involvements";
            this.Size = new System.Drawing.Size(664, 184);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region ITab Members

		public string Title
		{
			get
			{
				return "Involvements";
			}
		}


		public void New()
		{
			
		}

		public void Load(string recordId)
		{
			this.recordId = recordId;

			// Clearing first stops a reload after a create or delete from adding the same rows
			// twice.
			this.lstInvolvements.Rows.Clear();

			// The LEFT JOIN keeps rows with no matching tblInvolvement entry. Their
			// involvement_name is DBNull, which ToString turns into an empty cell.
			DataTable results = DataManager.Query("SELECT * FROM tblInvolvements LEFT JOIN tblInvolvement ON tblInvolvements.involvement_id = tblInvolvement.involvement_id WHERE record_id = " + recordId + " ORDER BY tblInvolvements.involvement_end DESC");
			foreach( DataRow dr in results.Rows )
			{
				RenlabexGridRow row = this.lstInvolvements.Rows.NewRow();

				row["involvement_name"].Value = dr["involvement_name"].ToString();

				DateTime start,end;

				// If parsing fails, the dates fall back to today.
				start = DateTime.Today;
				end = DateTime.Today;

				// Both parses share one try. If start parses and end does not, start keeps its
				// parsed value and end stays today. If start fails, both stay today.
				try
				{
					start = DateTime.Parse(dr["involvement_start"].ToString());
					end = DateTime.Parse(dr["involvement_end"].ToString());
				}
				catch (Exception) { }

				row["involvement_period"].Value = start.ToShortDateString() + " to " + end.ToShortDateString();
				// The row's value is the tblInvolvements id, which the delete handler reads back
				// through SelectedValue.
				row.Value = dr["id"].ToString();
			}
		}

		public void Save(string recordId)
		{
			
		}

		public void Enable()
		{
			
		}

		public void Disable()
		{
			
		}
		#endregion
		#region events
		private void cmdMarkInvolvement_Click(object sender, System.EventArgs e)
		{
            frmMembershipCreateSingle markInvolvementForm = new frmMembershipCreateSingle(recordId);
            if (markInvolvementForm.ShowDialog() == DialogResult.OK)
            {
                // refresh the list
                this.Load(recordId);
            }
		}

		private void cmdDeleteInvolvement_Click(object sender, System.EventArgs e)
		{
			// A SelectedIndex of -1 means no row is selected.
			if (this.lstInvolvements.SelectedIndex == -1)
			{
				MessageBox.Show("Please select a membership to remove first.", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if (MessageBox.Show("Are you sure you want to delete this membership activity?", "Omega.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
				return;

			// SelectedValue is the id that Load stored in row.Value.
			DataManager.Execute("DELETE FROM tblInvolvements WHERE id = " + this.lstInvolvements.SelectedValue.ToString());

            this.Load(recordId);
		}
		#endregion
	}
}
