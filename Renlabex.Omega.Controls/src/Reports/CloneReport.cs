/*
 * Dialog that copies a stored report under a new name and category. The constructor normalises the
 * id, loads the tblReports row, fills in the old name and offers categories from module-defined
 * OmegaReportCategory objects plus the tblReportCategories table. On OK, the input is validated
 * and the old row is read through one cloned tblReports Table while a new record is added through
 * another. The stored report bytes are deserialized with an AssemblyResolve hook in place, renamed
 * and recategorised, then written to the new row as ReportSettings. The new row is saved and the
 * dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Renlabex;

using Renlabex.Omega;
using Renlabex.Omega.Core;


namespace Renlabex.Omega.Controls.Reports
{
	public class CloneReport : OmegaBaseForm
	{

		/// <summary>
		/// Kept so cmdOK_Click can reject a new name equal to this one.
		/// </summary>
		private string oldReportName;
		private string reportId;

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtReportName;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.ComboBox cmbCategory;
		private System.ComponentModel.IContainer components = null;

		public CloneReport(string reportId)
		{
			// Parses the id as a long and writes it back in invariant culture, so only an
			// integer's digits reach the SQL at both query sites. For example, " 42 " becomes
			// "42"; non-numeric text throws FormatException before the form is built.
			this.reportId = long.Parse(reportId.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
			InitializeComponent();

			System.Data.DataTable reportDetails = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT * FROM tblReports WHERE report_id = " + this.reportId);

			System.Diagnostics.Debug.Assert(reportDetails.Rows.Count > 0, "reportData.Rows.Count > 0");

			// With no matching row, Rows[0] throws; Debug.Assert only checks this in debug builds.
			oldReportName = reportDetails.Rows[0]["report_name"].ToString();
			txtReportName.Text = oldReportName;

			string oldReportCategory = reportDetails.Rows[0]["report_cat"].ToString();

			foreach (string cat in this.ReportCategories)
				cmbCategory.Items.Add(cat);

			// Runs after the loop so the combo already holds the categories it selects from.
			Renlabex.Controls.Toolkit.SelectItemInCombo(cmbCategory, oldReportCategory);
		}
	
		/// <summary>
		/// Module categories come first, followed by database categories sorted by name. Duplicates
		/// are not removed, and the list is rebuilt on each read.
		/// </summary>
		private string[] ReportCategories
		{
			get
			{
				// Full list of report categories
				System.Collections.Generic.List<string> allCategories = new System.Collections.Generic.List<string>();
				
				
				// Get the category name from module classes
				object[] objects = Renlabex.Reports.Generation.Reflection.CreateObjectsByType("OmegaReportCategory");
				foreach (object o in objects)
				{
					// Skips returned objects that are not OmegaReportCategory instances.
					if (!(o is OmegaReportCategory))
						continue;
					
					OmegaReportCategory mrCat = o as OmegaReportCategory;

					allCategories.Add(mrCat.CategoryName);
				}
				

				DataTable categories = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT * FROM tblReportCategories ORDER BY category_name");
				foreach (DataRow dr in categories.Rows)
				{					
					allCategories.Add(dr["category_name"].ToString());
				}

				return allCategories.ToArray();
			}
		}


		/// <summary>
		/// The checks run in order and each one returns early, leaving the dialog open: empty name,
		/// same name as the original, then no category.
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			if (txtReportName.Text.Trim() == "")
			{
				Renlabex.Controls.Prompt.Alert("Sorry, you must specify a report name to continue.", "No Report Name");
				return;
			}

			// The comparison ignores case, so "Sales" against an original "sales" is rejected.
			if (string.Compare(txtReportName.Text.Trim(), this.oldReportName, true) == 0)
			{
				Renlabex.Controls.Prompt.Alert("Sorry, you must specify a report name that is different from the report you are copying to continue.", "No Report Name");
				return;
			}

			if (cmbCategory.SelectedItem == null)
			{
				Renlabex.Controls.Prompt.Alert("Sorry, you must select a report category for the cloned report.", "No category selected");
				return;
			}

			// Two separate clones are used so the old row's query and the new record keep separate
			// current rows.
			Table oldData = Renlabex.Omega.Core.Managers.RelationshipManager.Tables["tblReports"].Clone();
			Table newData = Renlabex.Omega.Core.Managers.RelationshipManager.Tables["tblReports"].Clone();

			oldData.Query("report_id=" + this.reportId);
			newData.NewRecord();

			// Copy fields across
			newData.CurrentRow["report_name"] = this.txtReportName.Text.Trim();
			newData.CurrentRow["report_cat"] = this.cmbCategory.SelectedItem.ToString();

		

			// While the stored report is deserialized, its type references to Renlabex.Reports and
			// module assemblies must resolve to the copies already loaded.
			ResolveEventHandler resolveEvent = new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			// Registered before FromByteArray so that type references in the stored bytes bind to
			// the assemblies already loaded.
			AppDomain.CurrentDomain.AssemblyResolve += resolveEvent;
			try
			{
		

				// The cast throws InvalidCastException if the column does not hold a byte array;
				// that case is caught below.
				Renlabex.Reports.RenlabexReport report = Renlabex.Reports.RenlabexReport.FromByteArray( (byte[]) oldData.CurrentRow["report_content"]);
				report.CategoryName = this.cmbCategory.SelectedItem.ToString();
				report.ReportName = this.txtReportName.Text.Trim();
			
				// Serialize the report
				newData.CurrentRow["report_content"] = report.ReportSettings;
			}
			catch (InvalidCastException)
			{
				// Both failure paths show the same message and leave the dialog open without
				// saving.
				Renlabex.Controls.Prompt.Error("Sorry, an error occurred when cloning your report. Please contact support.", "Report Error");
				return;
			}
			catch (Renlabex.Reports.Exceptions.ReportLoadException)
			{
				Renlabex.Controls.Prompt.Error("Sorry, an error occurred when cloning your report. Please contact support.", "Report Error");
				return;
			}

			AppDomain.CurrentDomain.AssemblyResolve -= resolveEvent;
			
			
			
			// Saves the new row; setting DialogResult afterwards closes a modal dialog with OK.
			newData.Save();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Returns the already-loaded Renlabex.Reports assembly, or a module assembly keyed by its
		/// simple name. Returning null lets resolution fail as normal.
		/// </summary>
		private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {

			// The name looks like "Renlabex.Reports, Version=..., Culture=...". Only the simple
			// name before the first comma is matched, so any version binds.
			string assemblyName = args.Name.Split(new char[] { ',' })[0];
			
			if (assemblyName == "Renlabex.Reports")
			{
				return System.Reflection.Assembly.GetAssembly(typeof(Renlabex.Reports.RenlabexReport));
			}
			else if (Renlabex.Omega.Core.ModuleManager.ModuleAssemblies.ContainsKey(assemblyName))
			{
				return Renlabex.Omega.Core.ModuleManager.ModuleAssemblies[assemblyName] as System.Reflection.Assembly;
			}
			

			return null;        

		}

		/// <summary>
		/// Reads the combo directly; with nothing selected, SelectedItem is null and this getter
		/// throws. cmdOK_Click only closes with OK once a category is chosen.
		/// </summary>
		public string CategoryName
		{
			get 
			{
				return this.cmbCategory.SelectedItem.ToString();
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloneReport));
			this.label1 = new System.Windows.Forms.Label();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.txtReportName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbCategory = new System.Windows.Forms.ComboBox();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.cmbCategory);
			this.screenPanel1.Controls.Add(this.label3);
			this.screenPanel1.Controls.Add(this.label2);
			this.screenPanel1.Controls.Add(this.txtReportName);
			this.screenPanel1.Controls.Add(this.infoImage1);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Icon = global::Renlabex.Omega.Controls.Properties.Resources.presentation_chart_24_shadow;
			this.screenPanel1.ScreenName = "Clone Report"; 
			this.screenPanel1.Size = new System.Drawing.Size(439, 206);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdOK);
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 206);
			this.pnlButtonBar.Size = new System.Drawing.Size(439, 50);
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label1.Location = new System.Drawing.Point(34, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(393, 77);
			this.label1.TabIndex = 0;
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(12, 47);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 1;
			this.infoImage1.Tooltip = "";
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Controls.Properties.Resources.delete_plain_16;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(333, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(94, 28);
			this.cmdCancel.TabIndex = 0;
			this.cmdCancel.Text = "   &Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cmdOK.Image = global::Renlabex.Omega.Controls.Properties.Resources.check_plain_16;
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(233, 10);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(94, 28);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "   &OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// txtReportName
			// 
			this.txtReportName.Location = new System.Drawing.Point(169, 130);
			this.txtReportName.Name = "txtReportName";
			this.txtReportName.Size = new System.Drawing.Size(219, 20);
			this.txtReportName.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(49, 133);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(98, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "New Report Name:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(49, 162);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Category:";
			// 
			// cmbCategory
			// 
			this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory.FormattingEnabled = true;
			this.cmbCategory.Location = new System.Drawing.Point(169, 159);
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(219, 21);
			this.cmbCategory.TabIndex = 6;
			// 
			// CloneReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(439, 256);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CloneReport";
			this.Text = "Clone Report";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
