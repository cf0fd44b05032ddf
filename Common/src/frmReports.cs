/*
 * Fills a two-column report category layout from two sources. First come category objects created
 * by reflection for the OmegaReportCategory type, sorted by OmegaReportCategoryComparer. Then one
 * generic category is added for each row of tblReportCategories, in name order. LoadCategories
 * clears the layout first, so it is rerun after the categories dialog closes and whenever the
 * layout raises ReportChanged. Clicking a custom report loads its stored bytes from tblReports,
 * checks any security code on its data selection and launches it. While that runs, a temporary
 * AssemblyResolve handler maps requested assembly names to the reports library or to loaded module
 * assemblies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmReports : System.Windows.Forms.Form
	{

		private Renlabex.Controls.ImageButton cmdNewReport;
		public ScreenPanel pnlScreen;
		private System.ComponentModel.IContainer components = null;
		private Renlabex.Controls.ImageButton cmdWordTemplates;
        private Renlabex.Controls.ImageButton cmdLabels;
		private Renlabex.Reports.Controls.ReportCategoryLayout reportCategoryLayout;
		private Renlabex.Controls.ImageButton cmdCategories;

		#region Constructors

		public frmReports()
		{
			InitializeComponent();
			// The category list is built once at construction and rebuilt only by the handlers
			// below.
			LoadCategories();
		}

		#endregion

		private void LoadCategories()
		{
			// Clearing first lets this method run repeatedly without adding the same categories
			// twice.
			reportCategoryLayout.ClearCategories();

			object[] categories = Renlabex.Reports.Generation.Reflection.CreateObjectsByType("OmegaReportCategory");

			List<OmegaReportCategory> sorted = new List<OmegaReportCategory>();

			foreach (object o in categories)
			{
				// If any created object is not an OmegaReportCategory, the method returns here, so
				// no sorted or database categories are added in that case.
				if (!(o is OmegaReportCategory)) return;

				OmegaReportCategory orc = o as OmegaReportCategory;
				sorted.Add(orc);
			}

			// Sorting before the loop makes the order of AddCategory calls follow the comparer.
			sorted.Sort(new OmegaReportCategoryComparer());

			foreach (OmegaReportCategory orc in sorted)
			{
				// Each category receives the layout reference before its items load, and gets the
				// fixed width of 370 before it is added.
				orc.ReportCategoryLayout = reportCategoryLayout;
				orc.LoadReportItems();
				orc.Width = 370;
				reportCategoryLayout.AddCategory(orc);
			}

			#region "Add Generic Report Categories"

			// Database categories are appended after the reflected ones, each with a shared icon
			// and with its category_name also used as the control Name.
			DataTable dt = DataManager.Query("SELECT * FROM tblReportCategories ORDER BY category_name");

			foreach (DataRow dr in dt.Rows)
			{
				OmegaReportCategory orc = new OmegaReportCategory();
				orc.IconImage = Omega.Properties.Resources.components_24_shadow;
				orc.CategoryName = dr["category_name"].ToString();
				orc.Name = orc.CategoryName;
				orc.ReportCategoryLayout = reportCategoryLayout;
				orc.LoadReportItems();
				orc.Width = 370;
				reportCategoryLayout.AddCategory(orc);
				
			}

			#endregion
		}

		private void cmdNewReport_Click(object sender, EventArgs e)
		{
			OmegaReportWizard orw = new OmegaReportWizard();
			if (orw.ShowDialog() == DialogResult.OK)
			{
				// After a successful wizard run, the layout switches to the category of the new
				// report.
				reportCategoryLayout.SelectCategory(orw.Report.CategoryName);
			}
		}

		/// <summary>
		/// Looks the assembly up by simple name only, ignoring version, culture and key.
		/// Renlabex.Reports maps to the assembly already loaded, and other names map to loaded
		/// modules. An unknown name returns null, so normal probing failure applies.
		/// </summary>
		static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, System.ResolveEventArgs args)
		{
			// Only the simple name is kept. For example, "Renlabex.Reports, Culture=neutral"
			// splits on commas into two parts, and the first part, "Renlabex.Reports", becomes the
			// title.
			string[] parts = args.Name.Split(new char[] { ',' });
			string title = parts[0];

			if (title == "Renlabex.Reports")
			{
				// Hands back the assembly that contains RenlabexReport, whatever version or key
				// the request named.
				return System.Reflection.Assembly.GetAssembly(typeof(Renlabex.Reports.RenlabexReport));
			}
			// Module names are looked up in ModuleAssemblies; a miss returns null, so the
			// runtime's normal resolution failure follows.
			if (Omega.Core.ModuleManager.ModuleAssemblies.ContainsKey(title))
				return Omega.Core.ModuleManager.ModuleAssemblies[title] as System.Reflection.Assembly;
			else
				return null;
		}

        private void button1_Click(object sender, EventArgs e)
        {
			ResolveEventHandler rev;
            // The resolver stays attached only while the wizard dialog is open and is removed once
            // ShowDialog returns.
            rev = new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            AppDomain.CurrentDomain.AssemblyResolve += rev;


            Renlabex.Reports.RenlabexReport grp = Renlabex.Reports.RenlabexReport.OpenFromFile("");
            OmegaReportWizard orw = new OmegaReportWizard(grp);
            orw.ShowDialog();

            AppDomain.CurrentDomain.AssemblyResolve -= rev;
        }

		private void reportCategoryLayout_ReportClicked(Renlabex.Reports.Controls.ReportItem reportItem)
		{
			
			// Only OmegaCustomReportItem clicks are handled; any other report item is ignored.
			if (reportItem is OmegaCustomReportItem)
			{
				OmegaCustomReportItem ocri = (OmegaCustomReportItem)reportItem;

				ResolveEventHandler rev;
				rev = new ResolveEventHandler(CurrentDomain_AssemblyResolve);
				// The resolver is attached before the stored bytes are deserialized, because the
				// report may reference types in the reports library or in module assemblies. The
				// finally block detaches it on every exit path, including the early permission
				// return.
				AppDomain.CurrentDomain.AssemblyResolve += rev;
				
				try
				{
					DataTable dt = DataManager.Query("SELECT report_name, report_cat, report_content FROM tblReports WHERE report_id = " + ocri.ReportID);
					DataRow dr = dt.Rows[0];

					// report_content is cast to byte[]; a value of another type throws
					// InvalidCastException, which is handled below.
					Renlabex.Reports.RenlabexReport report = Renlabex.Reports.RenlabexReport.FromByteArray((byte[])dr["report_content"]);

					// Only an OmegaDataSelection carries a security code; a null or empty code
					// skips the privilege check entirely.
					if (report.GenerationSettings.DataSelection is Omega.Controls.OmegaDataSelection)
					{
						string securityCode = (report.GenerationSettings.DataSelection as Omega.Controls.OmegaDataSelection).SecurityCode;
					
						if (!string.IsNullOrEmpty(securityCode))
						{
							// Any result code from TestPrivilege other than "1000" is treated as a
							// refusal.
							if (Core.Managers.SecurityManager.TestPrivilege(securityCode, CurrentUser, 0).Code != "1000")
							{
								Prompt.Alert("Sorry you don't have permission to use this report type. Please contact your System Administrator.","Permission Denied");
								return;
							}
						}
					}

					report.Launch();
				}
				catch (InvalidCastException)
				{
					// Cast failures and report load failures show the same message, while a
					// cancelled report is swallowed with no message.
					Prompt.Error("Sorry, an error occurred when loading your report. Please contact support.", "Report Error");
				}
				catch (Renlabex.Reports.Exceptions.ReportLoadException)
				{
                    Prompt.Error("Sorry, an error occurred when loading your report. Please contact support.", "Report Error");
				}
				catch (Renlabex.Reports.Exceptions.ReportCancelledException)
				{
				}
				finally
				{
					AppDomain.CurrentDomain.AssemblyResolve -= rev;
				}
			} 
		}

		private void cmdWordTemplates_Click(object sender, EventArgs e)
		{
            Reports.frmWordTemplates of = new Renlabex.Omega.Reports.frmWordTemplates();
			of.ShowDialog();
		}

		private void cmdLabels_Click(object sender, EventArgs e)
		{
            Reports.frmLabelSheets of = new Renlabex.Omega.Reports.frmLabelSheets();
			of.ShowDialog();
		}

		private void cmdCategories_Click(object sender, EventArgs e)
		{
            Reports.frmReportCategories of = new Renlabex.Omega.Reports.frmReportCategories();
			of.ShowDialog();
			// The layout reloads whatever the dialog returned, so category edits appear
			// immediately.
			LoadCategories();
		}

		private void reportCategoryLayout_ReportChanged(object sender, EventArgs e)
		{
			// Any change raised by the layout rebuilds every category, reflected and database
			// alike.
			LoadCategories();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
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

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReports));
			this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
			this.reportCategoryLayout = new Renlabex.Reports.Controls.ReportCategoryLayout();
			this.cmdWordTemplates = new Renlabex.Controls.ImageButton();
			this.cmdLabels = new Renlabex.Controls.ImageButton();
			this.cmdCategories = new Renlabex.Controls.ImageButton();
			this.cmdNewReport = new Renlabex.Controls.ImageButton();
			this.pnlScreen.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlScreen
			// 
			this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlScreen.Controls.Add(this.reportCategoryLayout);
			this.pnlScreen.Controls.Add(this.cmdWordTemplates);
            this.pnlScreen.Controls.Add(this.cmdLabels);
			this.pnlScreen.Controls.Add(this.cmdCategories);
			this.pnlScreen.Controls.Add(this.cmdNewReport);
			this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlScreen.HelpTopic = "Reports";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.presentation_chart_24_shadow;
			this.pnlScreen.Location = new System.Drawing.Point(0, 0);
			this.pnlScreen.Name = "pnlScreen";
			this.pnlScreen.ScreenName = "Reports";
			this.pnlScreen.SecurityCode = "";
			this.pnlScreen.Size = new System.Drawing.Size(638, 387);
			this.pnlScreen.SplitPanelBorders = false;
			this.pnlScreen.TabIndex = 0;
			// 
			// reportCategoryLayout
			// 
			this.reportCategoryLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.reportCategoryLayout.Location = new System.Drawing.Point(1, 36);
			this.reportCategoryLayout.Name = "reportCategoryLayout";
			this.reportCategoryLayout.NumberOfColumns = 2;
			this.reportCategoryLayout.Size = new System.Drawing.Size(636, 350);
			this.reportCategoryLayout.TabIndex = 1;
			this.reportCategoryLayout.ReportClicked += new Renlabex.Reports.Controls.ReportCategoryLayout.ReportClickedHandler(this.reportCategoryLayout_ReportClicked);
			this.reportCategoryLayout.ReportChanged += new EventHandler(this.reportCategoryLayout_ReportChanged);
			// 
			// cmdWordTemplates
			// 
			this.cmdWordTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdWordTemplates.BackColor = System.Drawing.Color.Transparent;
			this.cmdWordTemplates.BorderColor = System.Drawing.Color.Transparent;
			this.cmdWordTemplates.ButtonText = "Word Templates";
			this.cmdWordTemplates.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdWordTemplates.ImageOff")));
			this.cmdWordTemplates.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdWordTemplates.ImageOn")));
			this.cmdWordTemplates.Location = new System.Drawing.Point(508, 4);
			this.cmdWordTemplates.Name = "cmdWordTemplates";
			this.cmdWordTemplates.RollBorderColor = System.Drawing.Color.Black;
			this.cmdWordTemplates.RollOverBackColor = System.Drawing.Color.AliceBlue;
			this.cmdWordTemplates.Size = new System.Drawing.Size(118, 29);
			this.cmdWordTemplates.TabIndex = 0;
			this.cmdWordTemplates.Tooltip = "";
			this.cmdWordTemplates.Click += new EventHandler(this.cmdWordTemplates_Click);
			// 
			// cmdLabels
			// 
			this.cmdLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdLabels.BackColor = System.Drawing.Color.Transparent;
			this.cmdLabels.BorderColor = System.Drawing.Color.Transparent;
			this.cmdLabels.ButtonText = "Labels";
			this.cmdLabels.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdLabels.ImageOff")));
			this.cmdLabels.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdLabels.ImageOn")));
			this.cmdLabels.Location = new System.Drawing.Point(416, 4);
			this.cmdLabels.Name = "cmdLabels";
			this.cmdLabels.RollBorderColor = System.Drawing.Color.Black;
			this.cmdLabels.RollOverBackColor = System.Drawing.Color.AliceBlue;
			this.cmdLabels.Size = new System.Drawing.Size(86, 29);
			this.cmdLabels.TabIndex = 0;
			this.cmdLabels.Tooltip = "";
			this.cmdLabels.Click += new EventHandler(this.cmdLabels_Click);
			// 
			// cmdCategories
			// 
			this.cmdCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCategories.BackColor = System.Drawing.Color.Transparent;
			this.cmdCategories.BorderColor = System.Drawing.Color.Transparent;
			this.cmdCategories.ButtonText = "Categories";
            this.cmdCategories.ImageOff = global::Renlabex.Omega.Properties.Resources.folder_24_shadow;
            this.cmdCategories.ImageOn = global::Renlabex.Omega.Properties.Resources.folder_24_plain;
			this.cmdCategories.Location = new System.Drawing.Point(319, 3);
			this.cmdCategories.Name = "cmdCategories";
			this.cmdCategories.RollBorderColor = System.Drawing.Color.Black;
			this.cmdCategories.RollOverBackColor = System.Drawing.Color.AliceBlue;
			this.cmdCategories.Size = new System.Drawing.Size(91, 28);
			this.cmdCategories.TabIndex = 0;
			this.cmdCategories.Tooltip = "";
			this.cmdCategories.Click += new EventHandler(this.cmdCategories_Click);
			// 
			// cmdNewReport
			// 
			this.cmdNewReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdNewReport.BackColor = System.Drawing.Color.Transparent;
			this.cmdNewReport.BorderColor = System.Drawing.Color.Transparent;
			this.cmdNewReport.ButtonText = "New Report";
			this.cmdNewReport.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdNewReport.ImageOff")));
			this.cmdNewReport.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdNewReport.ImageOn")));
			this.cmdNewReport.Location = new System.Drawing.Point(212, 4);
			this.cmdNewReport.Name = "cmdNewReport";
			this.cmdNewReport.RollBorderColor = System.Drawing.Color.Black;
			this.cmdNewReport.RollOverBackColor = System.Drawing.Color.AliceBlue;
			this.cmdNewReport.Size = new System.Drawing.Size(101, 29);
			this.cmdNewReport.TabIndex = 0;
			this.cmdNewReport.Tooltip = "";
			this.cmdNewReport.Click += new EventHandler(this.cmdNewReport_Click);
			// 
			// frmReports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(638, 387);
			this.Controls.Add(this.pnlScreen);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmReports";
			this.Text = "frmReports";
			this.pnlScreen.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
