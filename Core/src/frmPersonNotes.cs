/*
 * Lists the pastoral notes for one record in a grid, newest visit first. For a person record, the
 * list merges the person's notes with their family's notes and ticks a Family Note column on the
 * family's rows. For any other record, only its own notes are shown. The notes load once, from the
 * constructor, and the Print button stays hidden.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Omega.BlockControls;
using Renlabex.Omega.Reports;

namespace Renlabex.Omega
{
    public class frmPersonNotes : OmegaBaseForm 
    {
        private Renlabex.Controls.RenlabexGrid lstNotes;
        private System.Windows.Forms.Button cmdPrint;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label lblLabel;
        string recordID;
        private System.ComponentModel.Container components = null;

        public frmPersonNotes(string RecordID)
        {
            InitializeComponent();
            recordID = RecordID;

            lstNotes.Columns.NewColumn("pastoral_visited_date", "Date");
            lstNotes.Columns.NewColumn("pastoral_note", "Note");
            // The third column has an empty key, so loadNotes addresses it by index 2. The columns
            // must exist before loadNotes adds rows.
            lstNotes.Columns.NewColumn("", "Family Note", Renlabex.Controls.RenlabexGridCellBehaviourType.Boolean);
            lstNotes.ColumnWidths = "70,100%,85";
            loadNotes();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersonNotes));
            this.cmdPrint = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lstNotes = new Renlabex.Controls.RenlabexGrid();
            this.lblLabel = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.lblLabel);
            this.screenPanel1.Controls.Add(this.lstNotes);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.form_yellow_edit_shadow_24;
            this.screenPanel1.ScreenName = "Pastoral Notes";
            this.screenPanel1.Size = new System.Drawing.Size(576, 404);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdPrint);
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 404);
            this.pnlButtonBar.Size = new System.Drawing.Size(576, 50);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPrint.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
            this.cmdPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPrint.Location = new System.Drawing.Point(382, 10);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(88, 28);
            this.cmdPrint.TabIndex = 8;
            this.cmdPrint.Text = "    &Print";
            this.cmdPrint.Visible = false;
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(476, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(88, 28);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "    &Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click_1);
            // 
            // lstNotes
            // 
            this.lstNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstNotes.BackColor = System.Drawing.Color.White;
            this.lstNotes.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstNotes.BorderWidth = 1;
            this.lstNotes.DefaultColumnWidth = 100;
            this.lstNotes.DefaultRowHeight = 18;
            this.lstNotes.EmptyMessage = "";
            this.lstNotes.FireEvents = true;
            this.lstNotes.GridBehaviour = null;
            this.lstNotes.HeadingHeight = 18;
            this.lstNotes.Location = new System.Drawing.Point(3, 67);
            this.lstNotes.Name = "lstNotes";
            this.lstNotes.PrintColumnWidths = "";
            this.lstNotes.PrintLandscape = false;
            this.lstNotes.PrintTitle = "Untitled";
            this.lstNotes.SelectedIndex = -1;
            this.lstNotes.SelectedValue = null;
            this.lstNotes.Size = new System.Drawing.Size(570, 332);
            this.lstNotes.SortColumn = null;
            this.lstNotes.SortDirection = true;
            this.lstNotes.TabIndex = 0;
            this.lstNotes.VScrollPosition = 0;
            // 
            // lblLabel
            // 
            this.lblLabel.Location = new System.Drawing.Point(5, 41);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(552, 23);
            this.lblLabel.TabIndex = 2;
            // 
            // frmPersonNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(576, 454);
            this.Name = "frmPersonNotes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pastoral Notes";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private void loadNotes()
        {
            long id;
            // A non-numeric recordID leaves id at 0, so every query below runs with record_id 0
            // rather than with the raw text.
            long.TryParse(recordID, out id);
            string safeID = id.ToString();

            DataTable dtRecord = Managers.DataManager.Query("SELECT * FROM tblRecord WHERE record_id = " + safeID);
            DataTable dt;
            string familyID = "";

            // The record must exist, because Rows[0] is read without checking the row count.
            if (dtRecord.Rows[0]["record_type"].ToString() == "1")
            {
                // A type 1 record takes its family from a tblRelData row whose rel_data_a is this
                // record, with no rel_id filter. The result is used without a null check, so such
                // a link must exist.
                familyID = Managers.DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_data_a = " + safeID).ToString();
                dt = Managers.DataManager.Query("SELECT * FROM tblPastoralNotes WHERE record_id = " + safeID + " OR record_id = " + familyID + " ORDER BY pastoral_visited_date DESC");
                lblLabel.Text = "Below is list of notes recorded against each visit for the selected person and their family";

            }
            else
            {
                dt = Managers.DataManager.Query("SELECT * FROM tblPastoralNotes WHERE record_id = " + safeID + " ORDER BY pastoral_visited_date DESC");
                lblLabel.Text = "Below is list of notes recorded against each visit for the selected family";
            }

            foreach (DataRow dr in dt.Rows)
            {
                Renlabex.Controls.RenlabexGridRow gr = lstNotes.Rows.NewRow();
                gr["pastoral_visited_date"].Value = dr["pastoral_visited_date"].ToString();
                gr["pastoral_note"].Value = dr["pastoral_note"].ToString();
                // familyID stays empty for non-person records, so the box is ticked only on rows
                // merged in from the family. Example: for person 12 in family 5, rows with
                // record_id 5 are ticked.
                if (dr["record_id"].ToString() == familyID) gr[2].Value = true; else gr[2].Value =false;
            }

        }
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cmdPrint_Click(object sender, System.EventArgs e)
        {
        }

        private void cmdClose_Click_1(object sender, System.EventArgs e)
        {
            this.Close();
        }

    }
}
