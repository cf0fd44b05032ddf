/*
 * Lets the user pick a label sheet and edits a LabelsOutputSettings through that choice. Both
 * constructors build the controls, fill the sheet combo from LabelSheet.LabelSheetProvider and
 * then assign OutputSettings. That assignment passes the settings to the label designer and syncs
 * the selected sheet in both directions. Changing the combo resizes the designer's label and, once
 * settings exist, stores the sheet in them. Preview marks the report's last output as labels and
 * launches it, and New asks the provider for a sheet and reloads the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Reports.Output.Labels
{
	/// <summary>
	/// Summary description for LabelOutputSettingsDialog.
	/// </summary>
	public class LabelOutputSettingsDialog : System.Windows.Forms.Form
	{

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label label1;
		private ComboBox cmbLabelSheet;
		private Button cmdNewLabelSheet;
		private Button cmdPreview;
		private Button cmdClose;
		private LabelDesigner labelDesigner1;
		private CheckBox chkShowDialog;
        private Label label3;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;

		/// <summary>
		/// Stays null when the dialog is built from settings alone.
		/// </summary>
		private RenlabexReport renlabexReport;

		/// <summary>
		/// The label designer is given this same object, so both work on one settings instance.
		/// </summary>
		private LabelsOutputSettings outputSettings;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelOutputSettingsDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbLabelSheet = new System.Windows.Forms.ComboBox();
            this.cmdNewLabelSheet = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdPreview = new System.Windows.Forms.Button();
            this.chkShowDialog = new System.Windows.Forms.CheckBox();
            this.labelDesigner1 = new Renlabex.Reports.Output.Labels.LabelDesigner();
            this.label3 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 116);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select a Label Sheet";
            // 
            // cmbLabelSheet
            // 
            this.cmbLabelSheet.FormattingEnabled = true;
            this.cmbLabelSheet.Location = new System.Drawing.Point(145, 113);
            this.cmbLabelSheet.Name = "cmbLabelSheet";
            this.cmbLabelSheet.Size = new System.Drawing.Size(201, 21);
            this.cmbLabelSheet.TabIndex = 1;
            this.cmbLabelSheet.SelectedValueChanged += new System.EventHandler(this.cmbLabelSheet_SelectedValueChanged);
            // 
            // cmdNewLabelSheet
            // 
            this.cmdNewLabelSheet.Image = global::Renlabex.Reports.Properties.Resources.add2;
            this.cmdNewLabelSheet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdNewLabelSheet.Location = new System.Drawing.Point(352, 111);
            this.cmdNewLabelSheet.Name = "cmdNewLabelSheet";
            this.cmdNewLabelSheet.Size = new System.Drawing.Size(75, 23);
            this.cmdNewLabelSheet.TabIndex = 2;
            this.cmdNewLabelSheet.Text = "   &New";
            this.cmdNewLabelSheet.UseVisualStyleBackColor = true;
            this.cmdNewLabelSheet.Click += new System.EventHandler(this.cmdNewLabelSheet_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdClose.Image = global::Renlabex.Reports.Properties.Resources.check_plain_16;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(572, 414);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(110, 28);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdPreview
            // 
            this.cmdPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPreview.Image = global::Renlabex.Reports.Properties.Resources.printer3_16_plain;
            this.cmdPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPreview.Location = new System.Drawing.Point(441, 414);
            this.cmdPreview.Name = "cmdPreview";
            this.cmdPreview.Size = new System.Drawing.Size(125, 28);
            this.cmdPreview.TabIndex = 2;
            this.cmdPreview.Text = "&Preview && Print";
            this.cmdPreview.UseVisualStyleBackColor = true;
            this.cmdPreview.Click += new System.EventHandler(this.cmdPreview_Click);
            // 
            // chkShowDialog
            // 
            this.chkShowDialog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowDialog.AutoSize = true;
            this.chkShowDialog.Location = new System.Drawing.Point(27, 425);
            this.chkShowDialog.Name = "chkShowDialog";
            this.chkShowDialog.Size = new System.Drawing.Size(259, 17);
            this.chkShowDialog.TabIndex = 4;
            this.chkShowDialog.Text = "Always show this dialog before running the report.";
            this.chkShowDialog.UseVisualStyleBackColor = true;
            // 
            // labelDesigner1
            // 
            this.labelDesigner1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDesigner1.LabelSize = new System.Drawing.SizeF(240F, 258F);
            this.labelDesigner1.Location = new System.Drawing.Point(12, 140);
            this.labelDesigner1.Name = "labelDesigner1";
            this.labelDesigner1.OutputSettings = null;
            this.labelDesigner1.Size = new System.Drawing.Size(675, 261);
            this.labelDesigner1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(37, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(650, 81);
            this.label3.TabIndex = 11;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(14, 12);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 10;
            this.infoImage1.Tooltip = "";
            // 
            // LabelOutputSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 458);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.infoImage1);
            this.Controls.Add(this.labelDesigner1);
            this.Controls.Add(this.chkShowDialog);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdPreview);
            this.Controls.Add(this.cmdNewLabelSheet);
            this.Controls.Add(this.cmbLabelSheet);
            this.Controls.Add(this.label1);
            this.Name = "LabelOutputSettingsDialog";
            this.Text = "Label Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		public LabelOutputSettingsDialog(RenlabexReport renlabexReport)
		{
			this.renlabexReport = renlabexReport;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must run before OutputSettings is assigned. The combo is filled here, and the
			// handler call inside it finds outputSettings still null, so only the designer's label
			// size is set.
			this.LoadLabelSheets ();

			//Show our selections
			this.OutputSettings = renlabexReport.LabelsOutputSettings;
			// Set through the type name, so the value is not tied to this dialog's settings
			// object.
			LabelsOutputSettings.CurrentDataSelection = renlabexReport.GenerationSettings.DataSelection;
		}


		/// <summary>
		/// This overload has no report, so Preview is hidden. cmdPreview_Click would otherwise fail
		/// its assert on renlabexReport.
		/// </summary>
		public LabelOutputSettingsDialog(LabelsOutputSettings labelSettings)
		{
			this.InitializeComponent ();

			this.LoadLabelSheets ();

			this.OutputSettings = labelSettings;

			this.cmdPreview.Visible = false;
			// The checkbox is hidden but still holds the stored value, so the getter writes
			// AlwaysRedisplayDialog back unchanged.
			this.chkShowDialog.Visible = false;
			
			
		}
		
		
		
		private void LoadLabelSheets ()
		{
			if (Renlabex.Controls.WizardForm.StandardIcon != null)
			{
				this.Icon = Renlabex.Controls.WizardForm.StandardIcon;
			}
			System.Diagnostics.Debug.Assert (LabelSheet.LabelSheetProvider != null, "LabelSheet.LabelSheetProvider != null");

			LabelSheet.LabelSheetProvider.PopulateSheetDropDown (this.cmbLabelSheet);

			// Called directly so the designer's label size matches the selected sheet, whether or
			// not filling the combo raised the event.
			this.cmbLabelSheet_SelectedValueChanged (this.cmbLabelSheet, new EventArgs ());

		}


		/// <summary>
		/// Gets or sets the output settings stored in the Dialog
		/// </summary>
		public LabelsOutputSettings OutputSettings
		{
			get
			{
				// Reading the property copies the checkbox state into the settings, so callers get
				// the user's choice without an extra step.
				this.outputSettings.AlwaysRedisplayDialog = chkShowDialog.Checked;

				return this.outputSettings;
				
			}

			set
			{
				// A null value is replaced with a new default settings object, so the designer and
				// the getter never see null.
				if (value == null)
				{
					this.outputSettings = new LabelsOutputSettings ();
				}
				else
				{
					this.outputSettings = value;

					
				}

				this.labelDesigner1.OutputSettings = this.outputSettings ;

				if (this.outputSettings.LabelSheetValue != null)
					Renlabex.Controls.Toolkit.SelectItemInCombo(this.cmbLabelSheet, this.outputSettings.LabelSheetValue.ToString());

				// The combo's actual selection is written back. If the stored sheet value was not
				// found, the settings take whatever the combo currently shows.
				if (this.cmbLabelSheet.SelectedValue != null) 
				{
					this.outputSettings.LabelSheetValue = this.cmbLabelSheet.SelectedValue;
					this.outputSettings.LabelSheet = LabelSheet.LabelSheetProvider.ReturnSheet (this.cmbLabelSheet.SelectedValue);
				}
				this.chkShowDialog.Checked = this.outputSettings.AlwaysRedisplayDialog;
			}
		}


		private void cmbLabelSheet_SelectedValueChanged(object sender, EventArgs e)
		{
			// With nothing selected, neither the designer nor the settings change.
			if (this.cmbLabelSheet.SelectedValue == null) return;

			LabelSheet ls = LabelSheet.LabelSheetProvider.ReturnSheet (this.cmbLabelSheet.SelectedValue);

			this.labelDesigner1.LabelSize = new SizeF (ls.LabelWidth, ls.LabelHeight);
			
			if (this.outputSettings == null) return;
			
			this.outputSettings.LabelSheetValue = this.cmbLabelSheet.SelectedValue;

			this.outputSettings.LabelSheet = ls;

		}

		private void cmdPreview_Click(object sender, EventArgs e)
		{
			if (this.cmbLabelSheet.SelectedValue == null ) 
			{

				Renlabex.Controls.Prompt.Alert ("Sorry, you must select or create a label sheet to continue.", "No label sheet selected");

				return;
			}

			System.Diagnostics.Debug.Assert (this.renlabexReport != null, "renlabexReport != null");

			this.renlabexReport.LastOutputType = "Labels";
			
			this.renlabexReport.Launch ();


		}

		private void cmdNewLabelSheet_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Debug.Assert (LabelSheet.LabelSheetProvider != null, "LabelSheet.LabelSheetProvider != null");

			// A null result leaves the combo as it is. Otherwise the list is reloaded so the new
			// sheet appears, and that sheet is then selected by its text.
			object o = LabelSheet.LabelSheetProvider.NewSheet ();

			if (o != null)
			{
				this.LoadLabelSheets ();

				Renlabex.Controls.Toolkit.SelectItemInCombo (this.cmbLabelSheet, o.ToString ());
			}
		}

		/// <summary>
		/// Closing comes from the button's DialogResult of OK set in InitializeComponent. When the
		/// form is shown with ShowDialog, clicking it closes the form with that result.
		/// </summary>
		private void cmdClose_Click(object sender, EventArgs e)
		{
		
		
		}
	}
}
