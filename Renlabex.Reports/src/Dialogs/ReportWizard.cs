/*
 * Lets a user set up a report step by step: pick a data selection type, name and category, then
 * filters, sorts and an output format. Assigning Report moves the filter and sort list controls
 * from the report's generation settings into this form's panels. It also fills the report-type
 * list and restores the last output choice. Picking a report type stores it on the report and,
 * once the base form has built its tabs, puts that selection's own settings control on a tab at
 * index 1. Validation, preview and the settings buttons all read and write the same report object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlabex.Reports.Generation.Filters;
using Renlabex.Controls;
using Renlabex.Controls.IconList;
using Renlabex.Reports.Generation;
using Renlabex.Controls.IconImages;
using Renlabex.Reports.Exceptions;
using Renlabex.Reports.Output.Layout;
using System.Drawing;
using System.ComponentModel;
using Renlabex.Reports.Output.Csv;
using Renlabex.Reports.Output.Labels;
using Renlabex.Reports.Properties;

namespace Renlabex.Reports.Dialogs
{
	public class ReportWizard : WizardForm
	{
		/// <summary>
		/// Filter list control taken from the current report's settings; preview and ValidateStep
		/// call RemoveBlanks on it.
		/// </summary>
		private FilterList filterList;
		private TabPage settingsPage;
		/// <summary>
		/// Kept between preview clicks and reused until the user closes it, which disposes it.
		/// </summary>
		private PreviewDialog previewDialog;

		// The report to configure
		protected RenlabexReport report = new RenlabexReport();

		/// <summary>
		/// A new report starts with the placeholder name that ValidateStep rejects, so the user
		/// must rename it before leaving step 0.
		/// </summary>
		public ReportWizard() : base()
		{
			InitializeComponent();
			Setup();

			report.ReportName = "My Custom Report";
			Report = report;
			// The designer sets rbExport.Checked before it attaches CheckedChanged, so no event
			// shows pnlExport at startup; this call shows it.
			ShowOutputPanel(pnlExport);
		}

		/// <summary>
		/// Unlike the default constructor, this shows an output panel only through the Report
		/// setter.
		/// </summary>
		public ReportWizard(RenlabexReport report)
		{
			InitializeComponent();
			Setup();
			Report = report;
		}

		/// <summary>
		/// Fills the category combo and hides it and its label when there are no categories, which
		/// is the case unless a subclass overrides ReportCategories.
		/// </summary>
		private void Setup()
		{
			string[] categories = ReportCategories;
			if (categories.Length == 0)
			{
				cmbCategory.Visible = false;
				lblCategory.Visible = false;
			}

			foreach (string cat in categories)
			{
				cmbCategory.Items.Add(cat);
			}
		}

		public bool RunOnFinish
		{
			get { return chkRunReport.Checked; }
			set { chkRunReport.Checked = value; }
		}

		protected virtual string[] ReportCategories
		{
			get { return new string[0]; }
		}

		/// <summary>
		/// Gets or sets the report to configure
		/// </summary>
		public RenlabexReport Report
		{
			get { return report; }
			set
			{
				report = value;

				// The filter and sort controls belong to the report, so assigning another report
				// replaces the controls in both panels.
				filterList = report.GenerationSettings.FilterListSettings.FilterList;
				filterList.Dock = DockStyle.Fill;
				pnlFilters.Controls.Clear();
				pnlFilters.Controls.Add(filterList);

				pnlSorts.Controls.Clear();
				pnlSorts.Controls.Add(report.GenerationSettings.SortListSettings.SortList);
				report.GenerationSettings.SortListSettings.SortList.Dock = DockStyle.Fill;
				report.GenerationSettings.SortListSettings.SortList.Visible = true;

				// Load up our datasources!!!
				DataSelection[] selectors = Reflection.DataSelections;
				// selindex picks the row to select: the selector whose type name matches the
				// report's current selection, or, when the report has none, the last one flagged
				// IsDefault; otherwise row 0. Example: sorted selectors A, B, C with the report
				// holding a B gives 1.
				int count = 0;
				int selindex = 0;
				lstReportType.Items.Clear();
				List<DataSelection> selectorlist = new List<DataSelection>();
				foreach (DataSelection selector in selectors) { selectorlist.Add(selector); }
				// Sorting first means the list order and selindex both follow the comparer's
				// order.
				selectorlist.Sort(new DataSelectionComparer());

				foreach (DataSelection selector in selectorlist)
				{
					if (report.GenerationSettings.DataSelection != null && selector.GetType().Name == report.GenerationSettings.DataSelection.GetType().Name)
						selindex = count;
					else
					{
						if (report.GenerationSettings.DataSelection == null && selector.IsDefault)
							selindex = count;
					}
					count++;
					lstReportType.Items.Add(selector.IconListItem);
				}

				// Guards against an empty list. Setting SelectedIndex raises SelectedIndexChanged,
				// which keeps the report's own selection instance when the type names match.
				if (lstReportType.Items.Count > selindex)
					lstReportType.SelectedIndex = selindex;

				// Only Export calls ShowOutputPanel, because rbExport may already be checked and
				// then raises no CheckedChanged; the other buttons change state and show their
				// panel through rbExport_CheckedChanged.
				if (report.LastOutputType == "Export") { rbExport.Checked = true; ShowOutputPanel(pnlExport); }
				if (report.LastOutputType == "Word") rbWord.Checked = true;
				if (report.LastOutputType == "Listing") rbListing.Checked = true;
				if (report.LastOutputType == "Labels") rbLabels.Checked = true;

				txtReportName.Text = report.ReportName;
				Toolkit.SelectItemInCombo(cmbCategory, report.CategoryName);
			}
		}

		protected String CategoryName
		{
			get { return cmbCategory.Text;  }
		}

		/// <summary>
		/// A selection of the same type keeps the existing, already configured instance. A
		/// different type replaces it with the list's instance and moves the category combo to that
		/// selection's category. Both paths rebuild the settings tab.
		/// </summary>
		private void lstReportType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (report.GenerationSettings.DataSelection != null &&
				report.GenerationSettings.DataSelection.GetType().Name ==
				((lstReportType.SelectedItem as IconListItem).Reference as DataSelection).GetType().Name)
			{
				CheckSettingsTabApplied();
			}
			else
			{
				report.GenerationSettings.DataSelection =
					(lstReportType.SelectedItem as IconListItem).Reference as DataSelection;

				Toolkit.SelectItemInCombo(cmbCategory, report.GenerationSettings.DataSelection.Category);

				CheckSettingsTabApplied();
			}
		}

		/// <summary>
		/// Calls made before the tabs existed returned early, so the settings tab is applied once
		/// the base form reports that its tabs are built.
		/// </summary>
		protected override void OnTabPagesBuilt()
		{
			CheckSettingsTabApplied();
		}

		/// <summary>
		/// Removes any page inserted earlier at index 1, then inserts the current selection's
		/// settings control there. With a settings page present, Filters shifts from index 1 to 2.
		/// It reads DataSelection without a null check, so a selection must already be set.
		/// </summary>
		private void CheckSettingsTabApplied()
		{
			if (!TabPagesBuilt)
			{
				return;
			}
			if (settingsPage != null)
			{
				settingsPage = null;
				RemoveTabPage(1);
			}
			Control cont = report.GenerationSettings.DataSelection.SettingsControl;
			if (cont != null)
			{
				settingsPage = new TabPage();
				settingsPage.Tag = "Customise this selection";
				cont.Dock = DockStyle.Fill;
				settingsPage.Controls.Add(cont);
				InsertTabPage(settingsPage, 1);
			}
		}

		/// <summary>
		/// Step 1 is the selection's settings page when one was inserted, and the filters page
		/// otherwise.
		/// </summary>
		protected override WizardFormValidation ValidateStep(int from, int to)
		{
			if (from == 0)
			{
				if (report.GenerationSettings.DataSelection == null)
				{
					return new WizardFormValidation(false, "You must select a report type before continuing");
				}
				// Only the exact placeholder text is rejected; any other name passes this check.
				if (report.ReportName == "My Custom Report")
				{ 
					return new WizardFormValidation(false, "You must specify a report name");
				}
			}
			if (from == 1)
			{
				filterList.RemoveBlanks();
			}
			return base.ValidateStep(from, to);
		}

		/// <summary>
		/// Keeps the report name in step with every edit, including the one made when the Report
		/// setter fills the box.
		/// </summary>
		private void txtReportName_TextChanged(object sender, EventArgs e)
		{
			report.ReportName = txtReportName.Text;
		}

		/// <summary>
		/// Blank filter rows are removed before generating. A ReportCancelledException is
		/// swallowed, so cancelling leaves the dialog hidden.
		/// </summary>
		private void cmdPreview_Click(object sender, EventArgs e)
		{
			filterList.RemoveBlanks();
			if (previewDialog == null || previewDialog.IsDisposed) { previewDialog = new PreviewDialog(report); }
			try
			{
				previewDialog.GeneratePreview();
				previewDialog.Show();
			}
			catch (ReportCancelledException) { }
		}

		protected override void OnToggleAdvanced()
		{
			pnlAddField.Visible = ShowAdvanced;
			// pnlFilters starts at y 54: 54 + 261 = 315 fills down to the hint text, while 54 +
			// 213 = 267 clears room for pnlAddField at y 283.
			pnlFilters.Height = (ShowAdvanced ? 213 : 261);
		}

		private void cmdCreateField_Click(object sender, EventArgs e)
		{
			CustomFieldsDialog dlg = new CustomFieldsDialog(report.GenerationSettings.DataSelection);
			dlg.ShowDialog();
		}

		private void cmdListing_Click(object sender, EventArgs e)
		{
			report.LastOutputType = "Listing";
			// Sets LastOutputType before the dialog opens. The new layout settings are kept only
			// when the dialog returns OK.
			LayoutOutputSettingsDialog outputDialog = new LayoutOutputSettingsDialog(report);
			outputDialog.LayoutOutputSettings = report.LayoutOutputSettings;
			if (outputDialog.ShowDialog() == DialogResult.OK)
				report.LayoutOutputSettings = outputDialog.LayoutOutputSettings;
		}

		private void cmdPreviewSorts_Click(object sender, EventArgs e)
		{
			cmdPreview_Click(sender, e);
		}

		private void cmdExport_Click(object sender, EventArgs e)
		{
			CsvOutputSettingsDialog dlg = new CsvOutputSettingsDialog(report);
			dlg.CsvOutputSettings = report.CsvOutputSettings;
			dlg.ShowDialog();
			// The settings are copied back whatever the dialog returns.
			report.CsvOutputSettings = dlg.CsvOutputSettings;
		}

		/// <summary>
		/// Shared by all four radio buttons. A switch fires it for both the button being cleared
		/// and the one being checked. Hiding every panel first leaves only the checked option's
		/// panel shown.
		/// </summary>
		private void rbExport_CheckedChanged(object sender, EventArgs e)
		{
			pnlExport.Visible = false;
			pnlListing.Visible = false;
			pnlWord.Visible = false;
			pnlLabels.Visible = false;
			if (rbExport.Checked)
			{
				ShowOutputPanel(pnlExport);
				report.LastOutputType = "Export";
			}
			if (rbListing.Checked)
			{
				ShowOutputPanel(pnlListing);
				report.LastOutputType = "Listing";
			}
			if (rbWord.Checked)
			{
				ShowOutputPanel(pnlWord);
				report.LastOutputType = "Word";
			}
			if (rbLabels.Checked)
			{
				ShowOutputPanel(pnlLabels);
				report.LastOutputType = "Labels";
			}
		}

		/// <summary>
		/// Places every output panel at the same spot, replacing designer positions: 30 px in from
		/// the left, 30 px short of the form's outer Width on the right, at y 108, 150 px tall.
		/// </summary>
		private void ShowOutputPanel(Panel pnl)
		{
			pnl.Left = 30;
			pnl.Width = Width - 60;
			pnl.Top = 108;
			pnl.Height = 150;
			pnl.Visible = true;
		}

		private void cmdLabelSettings_Click(object sender, EventArgs e)
		{
			LabelOutputSettingsDialog d = new LabelOutputSettingsDialog(report);
			// The static CurrentDataSelection is set before the dialog receives its settings; the
			// result is kept only on OK.
			LabelsOutputSettings.CurrentDataSelection = report.GenerationSettings.DataSelection;
			d.OutputSettings = report.LabelsOutputSettings;
			if(d.ShowDialog() == DialogResult.OK) report.LabelsOutputSettings = d.OutputSettings;
		}


		#region Designer Code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// tbControl and panel1 are not created here; they come from the base form. Event handlers
		/// are attached after initial values are set, so no handler runs during construction.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportWizard));
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.cmbCategory = new System.Windows.Forms.ComboBox();
			this.helpButton2 = new Renlabex.Controls.HelpButton();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.txtReportName = new System.Windows.Forms.TextBox();
			this.lblCategory = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lstReportType = new Renlabex.Controls.IconList.IconList();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.pnlAddField = new System.Windows.Forms.Panel();
			this.cmdCustomFields = new System.Windows.Forms.Button();
			this.ideaImage2 = new Renlabex.Controls.IconImages.IdeaImage();
			this.label20 = new System.Windows.Forms.Label();
			this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
			this.cmdPreview = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.pnlFilters = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.chkRunReport = new System.Windows.Forms.CheckBox();
			this.pnlLabels = new System.Windows.Forms.Panel();
			this.cmdLabelSettings = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.pnlWord = new System.Windows.Forms.Panel();
			this.cmdWord = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.pnlListing = new System.Windows.Forms.Panel();
			this.cmdListing = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.pnlExport = new System.Windows.Forms.Panel();
			this.cmdExport = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.rbLabels = new System.Windows.Forms.RadioButton();
			this.rbWord = new System.Windows.Forms.RadioButton();
			this.rbListing = new System.Windows.Forms.RadioButton();
			this.rbExport = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.ideaImage3 = new Renlabex.Controls.IconImages.IdeaImage();
			this.cmdPreviewSorts = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.lifeBeltImage2 = new Renlabex.Controls.IconImages.LifebeltImage();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.pnlSorts = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.tbControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.pnlAddField.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.pnlLabels.SuspendLayout();
			this.pnlWord.SuspendLayout();
			this.pnlListing.SuspendLayout();
			this.pnlExport.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbControl
			// 
			this.tbControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbControl.Controls.Add(this.tabPage1);
			this.tbControl.Controls.Add(this.tabPage2);
			this.tbControl.Controls.Add(this.tabPage4);
			this.tbControl.Controls.Add(this.tabPage3);
			this.tbControl.Dock = System.Windows.Forms.DockStyle.None;
			this.tbControl.Size = new System.Drawing.Size(660, 393);
			// 
			// panel1
			// 
			this.panel1.Size = new System.Drawing.Size(660, 64);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cmbCategory);
			this.tabPage1.Controls.Add(this.helpButton2);
			this.tabPage1.Controls.Add(this.helpButton1);
			this.tabPage1.Controls.Add(this.txtReportName);
			this.tabPage1.Controls.Add(this.lblCategory);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.lstReportType);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(652, 367);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Tag = "Choose a report type";
			this.tabPage1.Text = "Report Type";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// cmbCategory
			// 
			this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory.FormattingEnabled = true;
			this.cmbCategory.Location = new System.Drawing.Point(221, 316);
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(250, 21);
			this.cmbCategory.TabIndex = 5;
			// 
			// helpButton2
			// 
			this.helpButton2.BackColor = System.Drawing.Color.Transparent;
			this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.ButtonText = "";
			this.helpButton2.HelpText = "The choice you make here will affect what fields are available to your report. If" +
				" you can\'t find the type of report you need, please contact support.";
			this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
			this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
			this.helpButton2.Location = new System.Drawing.Point(613, 49);
			this.helpButton2.Name = "helpButton2";
			this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton2.Size = new System.Drawing.Size(16, 16);
			this.helpButton2.TabIndex = 4;
			this.helpButton2.TabStop = false;
			this.helpButton2.Tooltip = "";
			// 
			// helpButton1
			// 
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = "Use a descriptive name which will be easily identified when you come to rerun thi" +
				"s report later on.";
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(487, 291);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(16, 16);
			this.helpButton1.TabIndex = 4;
			this.helpButton1.TabStop = false;
			this.helpButton1.Tooltip = "";
			// 
			// txtReportName
			// 
			this.txtReportName.Location = new System.Drawing.Point(221, 288);
			this.txtReportName.Name = "txtReportName";
			this.txtReportName.Size = new System.Drawing.Size(250, 20);
			this.txtReportName.TabIndex = 3;
			this.txtReportName.Text = "My Custom Report";
			this.txtReportName.TextChanged += new System.EventHandler(this.txtReportName_TextChanged);
			// 
			// lblCategory
			// 
			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new System.Drawing.Point(27, 320);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(162, 13);
			this.lblCategory.TabIndex = 2;
			this.lblCategory.Text = "Choose a category for the report:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(27, 291);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(148, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Choose a name for this report:";
			// 
			// lstReportType
			// 
			this.lstReportType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstReportType.FormattingEnabled = true;
			this.lstReportType.Location = new System.Drawing.Point(44, 49);
			this.lstReportType.Name = "lstReportType";
			this.lstReportType.Size = new System.Drawing.Size(563, 215);
			this.lstReportType.TabIndex = 1;
			this.lstReportType.SelectedIndexChanged += new System.EventHandler(this.lstReportType_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(27, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(233, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Choose which type of report you want to create.";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.pnlAddField);
			this.tabPage2.Controls.Add(this.ideaImage1);
			this.tabPage2.Controls.Add(this.cmdPreview);
			this.tabPage2.Controls.Add(this.label6);
			this.tabPage2.Controls.Add(this.pnlFilters);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(652, 367);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Tag = "Filter your data";
			this.tabPage2.Text = "Filters";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// pnlAddField
			// 
			this.pnlAddField.Controls.Add(this.cmdCustomFields);
			this.pnlAddField.Controls.Add(this.ideaImage2);
			this.pnlAddField.Controls.Add(this.label20);
			this.pnlAddField.Location = new System.Drawing.Point(3, 283);
			this.pnlAddField.Name = "pnlAddField";
			this.pnlAddField.Size = new System.Drawing.Size(614, 32);
			this.pnlAddField.TabIndex = 6;
			this.pnlAddField.Visible = false;
			// 
			// cmdCustomFields
			// 
			this.cmdCustomFields.Image = global::Renlabex.Reports.Properties.Resources.document_gear_16_plain;
			this.cmdCustomFields.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCustomFields.Location = new System.Drawing.Point(494, 2);
			this.cmdCustomFields.Name = "cmdCustomFields";
			this.cmdCustomFields.Size = new System.Drawing.Size(120, 30);
			this.cmdCustomFields.TabIndex = 4;
			this.cmdCustomFields.Text = "     Custom &Fields...";
			this.cmdCustomFields.UseVisualStyleBackColor = true;
			this.cmdCustomFields.Click += new System.EventHandler(this.cmdCreateField_Click);
			// 
			// ideaImage2
			// 
			this.ideaImage2.BackColor = System.Drawing.Color.Transparent;
			this.ideaImage2.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage2.Image")));
			this.ideaImage2.Location = new System.Drawing.Point(10, 10);
			this.ideaImage2.Name = "ideaImage2";
			this.ideaImage2.Size = new System.Drawing.Size(16, 16);
			this.ideaImage2.TabIndex = 5;
			this.ideaImage2.Tooltip = "";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(32, 10);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(433, 21);
			this.label20.TabIndex = 3;
			this.label20.Text = "To filter against more complicated criteria, try creating a custom field.";
			// 
			// ideaImage1
			// 
			this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
			this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
			this.ideaImage1.Location = new System.Drawing.Point(13, 325);
			this.ideaImage1.Name = "ideaImage1";
			this.ideaImage1.Size = new System.Drawing.Size(16, 16);
			this.ideaImage1.TabIndex = 5;
			this.ideaImage1.Tooltip = "";
			// 
			// cmdPreview
			// 
			this.cmdPreview.Image = ((System.Drawing.Image)(resources.GetObject("cmdPreview.Image")));
			this.cmdPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPreview.Location = new System.Drawing.Point(497, 321);
			this.cmdPreview.Name = "cmdPreview";
			this.cmdPreview.Size = new System.Drawing.Size(120, 30);
			this.cmdPreview.TabIndex = 4;
			this.cmdPreview.Text = "&Preview";
			this.cmdPreview.UseVisualStyleBackColor = true;
			this.cmdPreview.Click += new System.EventHandler(this.cmdPreview_Click);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(35, 325);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(433, 34);
			this.label6.TabIndex = 3;
			this.label6.Text = "To check the effect of your filters, press Preview to see a sample of the data av" +
				"ailable to your report.";
			// 
			// pnlFilters
			// 
			this.pnlFilters.Location = new System.Drawing.Point(26, 54);
			this.pnlFilters.Name = "pnlFilters";
			this.pnlFilters.Size = new System.Drawing.Size(590, 261);
			this.pnlFilters.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(602, 31);
			this.label2.TabIndex = 1;
			this.label2.Text = "Filtering your data allows you to query your database for very specific informatio" +
				"n. Set up your filters by using the filter list below.";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.chkRunReport);
			this.tabPage3.Controls.Add(this.pnlLabels);
			this.tabPage3.Controls.Add(this.pnlWord);
			this.tabPage3.Controls.Add(this.pnlListing);
			this.tabPage3.Controls.Add(this.pnlExport);
			this.tabPage3.Controls.Add(this.rbLabels);
			this.tabPage3.Controls.Add(this.rbWord);
			this.tabPage3.Controls.Add(this.rbListing);
			this.tabPage3.Controls.Add(this.rbExport);
			this.tabPage3.Controls.Add(this.label3);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(652, 367);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Tag = "Select how your report should be presented";
			this.tabPage3.Text = "Output Report";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// chkRunReport
			// 
			this.chkRunReport.AutoSize = true;
			this.chkRunReport.Checked = true;
			this.chkRunReport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRunReport.Location = new System.Drawing.Point(19, 323);
			this.chkRunReport.Name = "chkRunReport";
			this.chkRunReport.Size = new System.Drawing.Size(192, 17);
			this.chkRunReport.TabIndex = 13;
			this.chkRunReport.Text = "Run this report when I press \'Finish\'";
			this.chkRunReport.UseVisualStyleBackColor = true;
			// 
			// pnlLabels
			// 
			this.pnlLabels.Controls.Add(this.cmdLabelSettings);
			this.pnlLabels.Controls.Add(this.label10);
			this.pnlLabels.Location = new System.Drawing.Point(403, 237);
			this.pnlLabels.Name = "pnlLabels";
			this.pnlLabels.Size = new System.Drawing.Size(201, 82);
			this.pnlLabels.TabIndex = 10;
			this.pnlLabels.Visible = false;
			// 
			// cmdLabelSettings
			// 
			this.cmdLabelSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdLabelSettings.Image = global::Renlabex.Reports.Properties.Resources.table_16_plain;
			this.cmdLabelSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdLabelSettings.Location = new System.Drawing.Point(10, 52);
			this.cmdLabelSettings.Name = "cmdLabelSettings";
			this.cmdLabelSettings.Size = new System.Drawing.Size(140, 28);
			this.cmdLabelSettings.TabIndex = 4;
			this.cmdLabelSettings.Text = "  La&bel Settings";
			this.cmdLabelSettings.UseVisualStyleBackColor = true;
			this.cmdLabelSettings.Click += new System.EventHandler(this.cmdLabelSettings_Click);
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label10.Location = new System.Drawing.Point(10, 10);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(186, 31);
			this.label10.TabIndex = 4;
			this.label10.Text = "Print your selected data as labels direct to your printer.";
			// 
			// pnlWord
			// 
			this.pnlWord.Controls.Add(this.cmdWord);
			this.pnlWord.Controls.Add(this.label17);
			this.pnlWord.Location = new System.Drawing.Point(424, 139);
			this.pnlWord.Name = "pnlWord";
			this.pnlWord.Size = new System.Drawing.Size(201, 82);
			this.pnlWord.TabIndex = 10;
			this.pnlWord.Visible = false;
			// 
			// cmdWord
			// 
			this.cmdWord.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdWord.Image = global::Renlabex.Reports.Properties.Resources.text_rich_colored_plain_16;
			this.cmdWord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdWord.Location = new System.Drawing.Point(10, 69);
			this.cmdWord.Name = "cmdWord";
			this.cmdWord.Size = new System.Drawing.Size(140, 28);
			this.cmdWord.TabIndex = 4;
			this.cmdWord.Text = "  &Word Settings";
			this.cmdWord.UseVisualStyleBackColor = true;
			// 
			// label17
			// 
			this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label17.Location = new System.Drawing.Point(10, 10);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(186, 31);
			this.label17.TabIndex = 4;
			this.label17.Text = "You can merge your data directly to a Word template.";
			// 
			// pnlListing
			// 
			this.pnlListing.Controls.Add(this.cmdListing);
			this.pnlListing.Controls.Add(this.label14);
			this.pnlListing.Location = new System.Drawing.Point(214, 177);
			this.pnlListing.Name = "pnlListing";
			this.pnlListing.Size = new System.Drawing.Size(145, 101);
			this.pnlListing.TabIndex = 9;
			this.pnlListing.Visible = false;
			// 
			// cmdListing
			// 
			this.cmdListing.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdListing.Image = global::Renlabex.Reports.Properties.Resources.document_gear_plain_16;
			this.cmdListing.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdListing.Location = new System.Drawing.Point(13, 69);
			this.cmdListing.Name = "cmdListing";
			this.cmdListing.Size = new System.Drawing.Size(151, 28);
			this.cmdListing.TabIndex = 4;
			this.cmdListing.Text = "  &Listing Settings";
			this.cmdListing.UseVisualStyleBackColor = true;
			this.cmdListing.Click += new System.EventHandler(this.cmdListing_Click);
			// 
			// label14
			// 
			this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label14.Location = new System.Drawing.Point(10, 10);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(132, 51);
			this.label14.TabIndex = 4;
			this.label14.Text = "A listing is a great way to present your report in an easy to read and print form" +
				"at.";
			// 
			// pnlExport
			// 
			this.pnlExport.Controls.Add(this.cmdExport);
			this.pnlExport.Controls.Add(this.label9);
			this.pnlExport.Location = new System.Drawing.Point(19, 108);
			this.pnlExport.Name = "pnlExport";
			this.pnlExport.Size = new System.Drawing.Size(159, 149);
			this.pnlExport.TabIndex = 8;
			this.pnlExport.Visible = false;
			// 
			// cmdExport
			// 
			this.cmdExport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdExport.Image = global::Renlabex.Reports.Properties.Resources.arrow_right_blue_plain_16;
			this.cmdExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdExport.Location = new System.Drawing.Point(13, 69);
			this.cmdExport.Name = "cmdExport";
			this.cmdExport.Size = new System.Drawing.Size(143, 28);
			this.cmdExport.TabIndex = 4;
			this.cmdExport.Text = "  E&xport Settings";
			this.cmdExport.UseVisualStyleBackColor = true;
			this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label9.Location = new System.Drawing.Point(10, 10);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(134, 64);
			this.label9.TabIndex = 4;
			this.label9.Text = "Choose export if you want to import data into another program, use third party ma" +
				"il merge tools or want to work with your data in Excel or another spreadsheet.";
			// 
			// rbLabels
			// 
			this.rbLabels.AutoSize = true;
			this.rbLabels.Location = new System.Drawing.Point(313, 73);
			this.rbLabels.Name = "rbLabels";
			this.rbLabels.Size = new System.Drawing.Size(56, 17);
			this.rbLabels.TabIndex = 7;
			this.rbLabels.Text = "Labels";
			this.rbLabels.UseVisualStyleBackColor = true;
			this.rbLabels.CheckedChanged += new System.EventHandler(this.rbExport_CheckedChanged);
			// 
			// rbWord
			// 
			this.rbWord.AutoSize = true;
			this.rbWord.Location = new System.Drawing.Point(403, 73);
			this.rbWord.Name = "rbWord";
			this.rbWord.Size = new System.Drawing.Size(118, 17);
			this.rbWord.TabIndex = 7;
			this.rbWord.Text = "Mail Merge to Word";
			this.rbWord.UseVisualStyleBackColor = true;
			this.rbWord.Visible = false;
			this.rbWord.CheckedChanged += new System.EventHandler(this.rbExport_CheckedChanged);
			// 
			// rbListing
			// 
			this.rbListing.AutoSize = true;
			this.rbListing.Location = new System.Drawing.Point(223, 73);
			this.rbListing.Name = "rbListing";
			this.rbListing.Size = new System.Drawing.Size(55, 17);
			this.rbListing.TabIndex = 7;
			this.rbListing.Text = "Listing";
			this.rbListing.UseVisualStyleBackColor = true;
			this.rbListing.CheckedChanged += new System.EventHandler(this.rbExport_CheckedChanged);
			// 
			// rbExport
			// 
			this.rbExport.AutoSize = true;
			this.rbExport.Checked = true;
			this.rbExport.Location = new System.Drawing.Point(112, 73);
			this.rbExport.Name = "rbExport";
			this.rbExport.Size = new System.Drawing.Size(81, 17);
			this.rbExport.TabIndex = 7;
			this.rbExport.TabStop = true;
			this.rbExport.Text = "Data Export";
			this.rbExport.UseVisualStyleBackColor = true;
			this.rbExport.CheckedChanged += new System.EventHandler(this.rbExport_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(13, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(477, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Now that you have configured the data for your report, you can present your repor" +
				"t in different ways.";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.ideaImage3);
			this.tabPage4.Controls.Add(this.cmdPreviewSorts);
			this.tabPage4.Controls.Add(this.label21);
			this.tabPage4.Controls.Add(this.lifeBeltImage2);
			this.tabPage4.Controls.Add(this.label8);
			this.tabPage4.Controls.Add(this.label7);
			this.tabPage4.Controls.Add(this.pnlSorts);
			this.tabPage4.Controls.Add(this.label4);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(652, 367);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Tag = "Choose how your report should be sorted.";
			this.tabPage4.Text = "Sorting";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// ideaImage3
			// 
			this.ideaImage3.BackColor = System.Drawing.Color.Transparent;
			this.ideaImage3.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage3.Image")));
			this.ideaImage3.Location = new System.Drawing.Point(23, 298);
			this.ideaImage3.Name = "ideaImage3";
			this.ideaImage3.Size = new System.Drawing.Size(16, 16);
			this.ideaImage3.TabIndex = 8;
			this.ideaImage3.Tooltip = "";
			// 
			// cmdPreviewSorts
			// 
			this.cmdPreviewSorts.Image = ((System.Drawing.Image)(resources.GetObject("cmdPreviewSorts.Image")));
			this.cmdPreviewSorts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPreviewSorts.Location = new System.Drawing.Point(497, 298);
			this.cmdPreviewSorts.Name = "cmdPreviewSorts";
			this.cmdPreviewSorts.Size = new System.Drawing.Size(120, 30);
			this.cmdPreviewSorts.TabIndex = 7;
			this.cmdPreviewSorts.Text = "&Preview";
			this.cmdPreviewSorts.UseVisualStyleBackColor = true;
			this.cmdPreviewSorts.Click += new System.EventHandler(this.cmdPreviewSorts_Click);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(45, 298);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(433, 34);
			this.label21.TabIndex = 6;
			this.label21.Text = "To check the effect of your sort settings, press Preview.";
			// 
			// lifeBeltImage2
			// 
			this.lifeBeltImage2.BackColor = System.Drawing.Color.Transparent;
			this.lifeBeltImage2.Image = ((System.Drawing.Image)(resources.GetObject("lifeBeltImage2.Image")));
			this.lifeBeltImage2.Location = new System.Drawing.Point(23, 331);
			this.lifeBeltImage2.Name = "lifeBeltImage2";
			this.lifeBeltImage2.Size = new System.Drawing.Size(16, 16);
			this.lifeBeltImage2.TabIndex = 4;
			this.lifeBeltImage2.Tooltip = "";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(45, 332);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(251, 13);
			this.label8.TabIndex = 3;
			this.label8.Text = "To remove a sort, simply choose \'None\' from the list.";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(51, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(111, 13);
			this.label7.TabIndex = 2;
			this.label7.Text = "Sort by (select a field):";
			// 
			// pnlSorts
			// 
			this.pnlSorts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlSorts.AutoScroll = true;
			this.pnlSorts.Location = new System.Drawing.Point(48, 72);
			this.pnlSorts.Name = "pnlSorts";
			this.pnlSorts.Size = new System.Drawing.Size(637, 34);
			this.pnlSorts.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(569, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Alter how your report data is sorted by choosing a field and sort direction. You " +
				"can sort by as many fields as you choose.";
			// 
			// ReportWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(660, 492);
			this.HasAdvancedOptions = true;
			this.HideTabs = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ReportWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Report Wizard";
			this.WizardIcon = ((System.Drawing.Image)(resources.GetObject("$this.WizardIcon")));
			this.WizardTitle = "Report Wizard";
			this.tbControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.pnlAddField.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.pnlLabels.ResumeLayout(false);
			this.pnlWord.ResumeLayout(false);
			this.pnlListing.ResumeLayout(false);
			this.pnlExport.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.IconList.IconList lstReportType;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Panel pnlFilters;
		private System.Windows.Forms.TextBox txtReportName;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button cmdPreview;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel pnlSorts;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button cmdExport;
		private System.Windows.Forms.Button cmdListing;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button cmdWord;
		private System.Windows.Forms.Label label17;
		private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
		private Renlabex.Controls.IconImages.LifebeltImage lifeBeltImage2;
		private Renlabex.Controls.HelpButton helpButton1;
		private Renlabex.Controls.HelpButton helpButton2;
		private System.Windows.Forms.Panel pnlAddField;
		private System.Windows.Forms.Button cmdCustomFields;
		private Renlabex.Controls.IconImages.IdeaImage ideaImage2;
		private System.Windows.Forms.Label label20;
		private Renlabex.Controls.IconImages.IdeaImage ideaImage3;
		private System.Windows.Forms.Button cmdPreviewSorts;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.RadioButton rbLabels;
		private System.Windows.Forms.RadioButton rbWord;
		private System.Windows.Forms.RadioButton rbListing;
		private System.Windows.Forms.RadioButton rbExport;
		private System.Windows.Forms.Panel pnlWord;
		private System.Windows.Forms.Panel pnlListing;
		private System.Windows.Forms.Panel pnlExport;
		private System.Windows.Forms.Panel pnlLabels;
		private System.Windows.Forms.Button cmdLabelSettings;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cmbCategory;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.CheckBox chkRunReport;
		#endregion
	}
}
