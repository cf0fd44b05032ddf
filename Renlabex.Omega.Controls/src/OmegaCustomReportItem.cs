/*
 * Shows one stored custom report as a clickable list item, reading its name and a type-based icon
 * from tblReports when constructed. Clicking the item hands it to the owning ReportCategoryLayout.
 * The context menu and the two image buttons edit, delete, clone or export the report row
 * identified by reportId. Delete, edit and clone all use ReportCategoryLayout afterwards, so it
 * must be assigned before those actions run.
 */
using System;
using System.Data;
using System.Collections.Generic;

using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;


using Renlabex.Controls;
using Renlabex.Reports.Controls;
using Renlabex.Reports.Exceptions;

using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Controls.Reports;
using Renlabex.Omega.Controls.Properties;


namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
    public class OmegaCustomReportItem : ReportItem
    {
        private string reportId;
        private Renlabex.Reports.Controls.ReportCategoryLayout reportCategoryLayout;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToFileToolStripMenuItem;
        private Renlabex.Controls.ImageButton cmdEdit;
        private Renlabex.Controls.ImageButton cmdDelete;
        private System.Windows.Forms.ToolStripMenuItem cloneReportToolStripMenuItem;

		public string ReportID
		{
			get { return this.reportId; }
			set { this.reportId = value; }
		}

		public Renlabex.Reports.Controls.ReportCategoryLayout ReportCategoryLayout
		{
			get { return this.reportCategoryLayout; }
			set { this.reportCategoryLayout = value; }
		}

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// reportId must be stored before LoadReportDetails runs, because the query reads it. The
        /// fixed height of 23 replaces the designer height of 30 set in InitializeComponent.
        /// </summary>
        public OmegaCustomReportItem(OmegaReportCategory category, string reportId, Image icon)
        {
            this.InitializeComponent();
            this.reportId = reportId;
            this.LoadReportDetails();
            this.Height = 23;
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.ForeColor = Color.MidnightBlue;
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Normalises reportId to an invariant-culture integer string for the SQL text. TryParse
        /// leaves id at 0 when parsing fails, so "42" yields "42", while "abc", an empty string or
        /// null all yield "0".
        /// </summary>
        private string ReportIdValue()
        {
            long id;
            long.TryParse(this.reportId, NumberStyles.Integer, CultureInfo.InvariantCulture, out id);
            return id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only the first returned row is used. When no row matches, ReportName and Icon keep
        /// whatever values they already had. Any report_type other than Listing, Word or Labels,
        /// including an empty one, gets the export icon.
        /// </summary>
        private void LoadReportDetails()
        {
			// Load ReportName and ReportType from reportId
            DataTable reportQuery = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT report_name, report_type FROM tblReports WHERE report_id = " + this.ReportIdValue());
            if (reportQuery.Rows.Count > 0)
            {
                DataRow reportRow = reportQuery.Rows[0];
                this.ReportName = reportRow["report_name"].ToString();
                switch (reportRow["report_type"].ToString())
                {
                    case "Listing":
						this.Icon = Renlabex.Omega.Controls.Properties.Resources.document_16_plain;
                        break;
                    case "Word":
                        this.Icon = Renlabex.Omega.Controls.Properties.Resources.text_rich_colored_16_plain;
                        break;
                    case "Labels":
                        this.Icon = Renlabex.Omega.Controls.Properties.Resources.table_16_plain;
                        break;
                    default:
                        this.Icon = Renlabex.Omega.Controls.Properties.Resources.export1_16_plain;
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing until ReportCategoryLayout has been assigned.
        /// </summary>
        public override void Launch()
        {
			if (this.reportCategoryLayout != null)
			{
				this.reportCategoryLayout.OnReportClicked(this);
			}
        
        }

        /// <summary>
        /// Only a Yes answer deletes; No and Cancel both leave the row in place. Reloading the
        /// layout afterwards rebuilds the list, which is how this item leaves the view.
        /// </summary>
        private void deleteReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Prompt.YesNoCancel("Are you sure you want to delete this report?", "Delete Report") == DialogResult.Yes)
            {
                Renlabex.Omega.Core.Managers.DataManager.Execute("DELETE FROM tblReports WHERE report_id = " + this.ReportIdValue());
                this.reportCategoryLayout.ReloadReports();
            }
        }

        /// <summary>
        /// Asks the owner to repaint the report items once the menu closes, however it was closed.
        /// </summary>
        private void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            this.Owner.RedrawReports();
        }

        /// <summary>
        /// Writes the stored report_content bytes unchanged to the chosen .ors file, and
        /// File.Create replaces any existing file of that name.
        /// </summary>
        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
			SaveFileDialog fs = new SaveFileDialog();
			fs.Title = "Choose a filename for your report file";
			fs.Filter = "Omega Report Settings File (*.ors)|*.ors";

			if (fs.ShowDialog() == DialogResult.OK)
			{
				Byte[] data = (Byte[])Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT report_content FROM tblReports WHERE report_id = " 
                                                                       + this.ReportIdValue());
				FileStream reportFile = File.Create(fs.FileName);
				reportFile.Write(data, 0, data.Length);
				reportFile.Close();
			}
        }

		/// <summary>
		/// The resolve handler is attached only while the wizard loads and runs, so that
		/// Renlabex.Reports and module assemblies can be found. After the dialog closes, the layout
		/// switches to the report's category as the wizard reports it.
		/// </summary>
		private void editReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ResolveEventHandler handler = new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			AppDomain.CurrentDomain.AssemblyResolve += handler;

			try
			{
				OmegaReportWizard ow = new OmegaReportWizard(this.ReportID);
				ow.ShowDialog();
				this.reportCategoryLayout.SelectCategory(ow.Report.CategoryName);
				Invalidate();
			}
			catch (ReportLoadException)
			{
				Prompt.Error("Sorry, an error occurred when loading your report. Please contact support.", "Report Error");
			}

			AppDomain.CurrentDomain.AssemblyResolve -= handler;
		}

		/// <summary>
		/// Matches on the simple assembly name, so "Renlabex.Reports, Culture=neutral" splits to
		/// "Renlabex.Reports". Other names are looked up in ModuleManager.ModuleAssemblies.
		/// Returning null lets the runtime treat the load as failed.
		/// </summary>
		private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			string assemblyName = args.Name.Split(',')[0];
			if (assemblyName == "Renlabex.Reports")
			{
				// Any request for Renlabex.Reports gets the assembly already loaded in this
				// process.
				return Assembly.GetAssembly(typeof(Renlabex.Reports.RenlabexReport));
			}
			else if (Renlabex.Omega.Core.ModuleManager.ModuleAssemblies.ContainsKey(assemblyName))
			{
				return Renlabex.Omega.Core.ModuleManager.ModuleAssemblies[assemblyName] as Assembly;
			}
			return null;
		}

        /// <summary>
        /// Both image buttons reuse the menu handlers, so edit and delete behave the same from
        /// either place.
        /// </summary>
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            this.editReportToolStripMenuItem_Click(sender, e);
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            this.deleteReportToolStripMenuItem_Click(sender, e);
        }

        private void cloneReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloneReport clone = new CloneReport(this.reportId);
            if (clone.ShowDialog() == DialogResult.OK)
            {
                // The layout moves to the clone's category only when the dialog returns OK.
                this.reportCategoryLayout.SelectCategory(clone.CategoryName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu and places the edit and delete buttons at the right edge. They
        /// are anchored top-right so they follow the item's width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cloneReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdEdit = new Renlabex.Controls.ImageButton();
            this.cmdDelete = new Renlabex.Controls.ImageButton();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editReportToolStripMenuItem,
            this.deleteReportToolStripMenuItem,
            this.cloneReportToolStripMenuItem,
            this.saveToFileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(146, 92);
            this.contextMenuStrip1.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStrip1_Closed);
            // 
            // editReportToolStripMenuItem
            // 
            this.editReportToolStripMenuItem.Name = "editReportToolStripMenuItem";
            this.editReportToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.editReportToolStripMenuItem.Text = "&Edit Report";
            this.editReportToolStripMenuItem.Click += new System.EventHandler(this.editReportToolStripMenuItem_Click);
            // 
            // deleteReportToolStripMenuItem
            // 
            this.deleteReportToolStripMenuItem.Name = "deleteReportToolStripMenuItem";
            this.deleteReportToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.deleteReportToolStripMenuItem.Text = "Delete Report";
            this.deleteReportToolStripMenuItem.Click += new System.EventHandler(this.deleteReportToolStripMenuItem_Click);
            // 
            // cloneReportToolStripMenuItem
            // 
            this.cloneReportToolStripMenuItem.Name = "cloneReportToolStripMenuItem";
            this.cloneReportToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.cloneReportToolStripMenuItem.Text = "Clone Report";
            this.cloneReportToolStripMenuItem.Click += new System.EventHandler(this.cloneReportToolStripMenuItem_Click);
            // 
            // saveToFileToolStripMenuItem
            // 
            this.saveToFileToolStripMenuItem.Name = "saveToFileToolStripMenuItem";
            this.saveToFileToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.saveToFileToolStripMenuItem.Text = "Save To File...";
            this.saveToFileToolStripMenuItem.Click += new System.EventHandler(this.saveToFileToolStripMenuItem_Click);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEdit.BackColor = System.Drawing.Color.Transparent;
            this.cmdEdit.BorderColor = System.Drawing.Color.Transparent;
            this.cmdEdit.ButtonText = "";
            this.cmdEdit.ImageOff = Renlabex.Omega.Controls.Properties.Resources.edit_16_shadow;
            this.cmdEdit.ImageOn = Renlabex.Omega.Controls.Properties.Resources.edit_16_plain;
            this.cmdEdit.Location = new System.Drawing.Point(200, 5);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdEdit.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdEdit.Size = new System.Drawing.Size(16, 16);
            this.cmdEdit.TabIndex = 1;
            this.cmdEdit.Tooltip = "Press to edit this report.";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDelete.BackColor = System.Drawing.Color.Transparent;
            this.cmdDelete.BorderColor = System.Drawing.Color.Transparent;
            this.cmdDelete.ButtonText = "";
            this.cmdDelete.ImageOff = Renlabex.Omega.Controls.Properties.Resources.delete_16_shadow;
            this.cmdDelete.ImageOn = Renlabex.Omega.Controls.Properties.Resources.delete_plain_16;
            this.cmdDelete.Location = new System.Drawing.Point(222, 5);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdDelete.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdDelete.Size = new System.Drawing.Size(16, 16);
            this.cmdDelete.TabIndex = 1;
            this.cmdDelete.Tooltip = "Press to delete this report.";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // OmegaCustomReportItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdEdit);
            this.Name = "OmegaCustomReportItem";
            this.Size = new System.Drawing.Size(247, 30);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
