/*
 * Shows, in a dialog, the communion dates recorded for one record ID, newest first. The
 * constructor stores the ID, sets up a one-column date grid over a DataTable and loads the rows
 * straight away. Close, Escape and Enter all end the dialog through the same button.
 */
using System;
using System.Drawing;

using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using Renlabex.Omega.Controls;
using Renlabex.Controls;

namespace Renlabex.Omega.Communion
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for CommunionHistoryScreen.
	/// </summary>
	public class CommunionHistoryScreen : Renlabex.Omega.Controls.OmegaBaseForm
	{
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label label1;
        private RenlabexGrid lstCommunion;
        private string recordID;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunionHistoryScreen));
            this.cmdClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lstCommunion = new Renlabex.Controls.RenlabexGrid();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.lstCommunion);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.drink_red_shadow_24;
            this.screenPanel1.ScreenName = "Communion Attendance";
            this.screenPanel1.Size = new System.Drawing.Size(307, 250);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 250);
            this.pnlButtonBar.Size = new System.Drawing.Size(307, 50);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(207, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(88, 28);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "   Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "This person has attended communion on the following dates:";
            // 
            // lstCommunion
            // 
            this.lstCommunion.AutoScroll = true;
            this.lstCommunion.BackColor = System.Drawing.Color.White;
            this.lstCommunion.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstCommunion.BorderWidth = 1;
            this.lstCommunion.DefaultColumnWidth = 100;
            this.lstCommunion.DefaultRowHeight = 18;
            this.lstCommunion.EmptyMessage = "This person has not  attended any communions.";
            this.lstCommunion.FireEvents = true;
            this.lstCommunion.GridBehaviour = null;
            this.lstCommunion.HeadingHeight = 18;
            this.lstCommunion.Location = new System.Drawing.Point(6, 73);
            this.lstCommunion.Name = "lstCommunion";
            this.lstCommunion.PrintColumnWidths = "";
            this.lstCommunion.PrintLandscape = false;
            this.lstCommunion.PrintTitle = "Untitled";
            this.lstCommunion.SelectedIndex = -1;
            this.lstCommunion.SelectedValue = null;
            this.lstCommunion.Size = new System.Drawing.Size(290, 171);
            this.lstCommunion.SortColumn = null;
            this.lstCommunion.SortDirection = true;
            this.lstCommunion.TabIndex = 1;
            this.lstCommunion.VScrollPosition = 0;
            // 
            // CommunionHistoryScreen
            // 
            this.AcceptButton = this.cmdClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(307, 300);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommunionHistoryScreen";
            this.Text = "Communion Attendance";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private System.ComponentModel.IContainer components = null;


		public CommunionHistoryScreen(string recordID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.recordID = recordID;

            // The column key matches the comm_date field selected in LoadCommunions, so renaming
            // one means renaming the other.
            lstCommunion.Columns.NewColumn("comm_date", "Date", RenlabexGridCellBehaviourType.ShortDate);
            lstCommunion.ColumnWidths = "100%";

            // The column and the data control are in place before LoadCommunions assigns
            // DataSource.
            lstCommunion.DataControl = new RenlabexGridDataControlDataTable(lstCommunion);
            LoadCommunions();
		}

        private void LoadCommunions()
        {
            Debug.Assert( !String.IsNullOrEmpty( recordID ));
            long id;
            // A non-numeric ID returns here with no data source set. Because of the parse, only
            // the number, not the raw string, goes into the SQL text.
            if (!long.TryParse(recordID, out id))
                return;
            // A SqlException from the query is caught and ignored, which leaves the grid without
            // rows.
            try
            {
                DataTable dt =
                    DataManager.Query(
                    "SELECT comm_date FROM tblCommunion WHERE record_id = " + id +
                    " ORDER BY comm_date DESC"
                    );
                lstCommunion.DataSource = dt;
            }
            catch (SqlException)
            {
            }
        }

        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
	}
}
