/*
 * Windows Forms dialog that gathers a report title, a subtitle, the page orientation and a chain
 * of nested GroupControl instances, then either previews the layout or closes with OK. Only the
 * outermost GroupControl sits directly inside groupBoxAreaBody; each outer level holds the next
 * inner one through GroupControl1. Add Group wraps the current control in a new outer level, and
 * RemoveOuterGroup unwraps one level. Both the LayoutOutputSettings getter and Preview build a new
 * LayoutOutputSettings from whatever the controls show at that moment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlabex.Reports.Output.Layout;
using Renlabex.Controls;
using Renlabex.Reports.Layout;
using System.Drawing;

namespace Renlabex.Reports.Output.Layout
{
    public class LayoutOutputSettingsDialog : Form
    {
        private RenlabexReport report;
        private System.Windows.Forms.Button cmdSave;
        private GroupControl groupControl;
        private Renlabex.Controls.GroupBoxArea groupBoxAreaTitle;
        private Renlabex.Controls.GroupBoxArea groupBoxAreaBody;
        private System.Windows.Forms.TextBox ReportTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdAddGroup;
        private System.Windows.Forms.RadioButton rdPortrait;
        private System.Windows.Forms.RadioButton rdLandscape;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.Button cmdPreview;
        private LayoutOutputSettings layoutOutputSettings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ReportSubTitle;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdHelp;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the designer controls are created here, so report and groupControl stay unset and
        /// Add Group's Contains check finds nothing to wrap.
        /// </summary>
        public LayoutOutputSettingsDialog()
        {
            // Initialise all components on the dialog.
            InitializeComponent();
        }

        public LayoutOutputSettingsDialog(RenlabexReport report)
        {
            // Initialise all components on the dialog.

            InitializeComponent();
            this.report = report;
            // The GroupControl has to be created after InitializeComponent, because
            // groupBoxAreaBody must exist before the control can be added to it.
            groupControl = new GroupControl(this.report);
            this.groupBoxAreaBody.Controls.Add(groupControl);
            // The first and innermost level lists body fields only, so its group-by options are
            // hidden; only the outer levels added by Add Group show them.
            groupControl.ShowGroupByOptions = false;
            groupControl.Top = 30;
            groupControl.Left = 10;
            // The designer checks rdPortrait, so this starts as false.
            groupControl.PrintLandscape = rdLandscape.Checked;
            // The control is sized from the body area with a 10 px margin at the sides and room
            // for the title bar, e.g. 374 - 40 = 334 high and 554 - 20 = 534 wide.
            groupControl.Height = this.groupBoxAreaBody.Height -40;
            groupControl.Width = this.groupBoxAreaBody.Width - 20;
            groupControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right; 
        }
      
        public LayoutOutputSettings LayoutOutputSettings
        {
            // Each read builds a new settings object from the current control values rather than
            // returning the one last assigned, and it also pushes the orientation down into
            // groupControl.
            get
            {
                layoutOutputSettings = new LayoutOutputSettings(report);
                
                layoutOutputSettings.Title = ReportTitle.Text.ToString();
                layoutOutputSettings.SubTitle = ReportSubTitle.Text.ToString();
                if (rdLandscape.Checked) layoutOutputSettings.PrintLandscape = true; else layoutOutputSettings.PrintLandscape = false;
                groupControl.PrintLandscape = layoutOutputSettings.PrintLandscape;
                layoutOutputSettings.GroupControlSettings = groupControl.GroupControlSettings;
                return layoutOutputSettings;
            }
            set
            {
                layoutOutputSettings = value;
                ReportTitle.Text = layoutOutputSettings.Title;
                ReportSubTitle.Text = layoutOutputSettings.SubTitle;
                // Both radio buttons live in groupBoxArea1, so checking one unchecks the other.
                if (layoutOutputSettings.PrintLandscape)
                {
                    rdLandscape.Checked = true;
                    groupControl.PrintLandscape = true;
                }
                else
                {
                    rdPortrait.Checked = true;
                    groupControl.PrintLandscape = false;
                }
                groupControl.GroupControlSettings = layoutOutputSettings.GroupControlSettings;
            }
        }


        private void cmdSave_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that whoever showed this modally sees OK; Cancel
            // only closes the form.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdAddGroup_Click(object sender, EventArgs e)
        {
            // Add a grouping level to the existing group control.
            
            // Check if 'groupControl' has already been added, and proceed if it has.
            if (groupBoxAreaBody.Controls.Contains(groupControl))
            {
                // Rescue existing groupControl for use as subgroup control.
                GroupControl hold = groupControl;

                // Remove existing groupControl.
                groupBoxAreaBody.Controls.Clear();
                
                // Pushing an empty GroupControl into the parent container.
                groupControl = new GroupControl(report);
                // Clear only detaches hold from the panel; the hold reference keeps it alive so it
                // can become the inner group below.
                groupBoxAreaBody.Controls.Add(groupControl);
                
                // We are adding a 'parent' group i.e. we need to show the groupby field options
                groupControl.ShowGroupByOptions = true;
                 
                // Set orientation of group control.
                groupControl.PrintLandscape = rdLandscape.Checked;
                
                // Set position and dimension of new container.
                groupControl.Top = 30;
                // These are the same position and size the constructor gives the first control, so
                // the outermost level always fills the body area.
                groupControl.Left = 10;
                groupControl.Width = this.groupBoxAreaBody.Width - 20;
                groupControl.Height = this.groupBoxAreaBody.Height - 40;
                groupControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                
                // Set the previous group control as the inner group.
                groupControl.GroupControl1 = hold;
            }
        }      

        private void cmdPreview_Click(object sender, EventArgs e)
        {
            // This repeats the property getter's steps, so the preview reflects the form's current
            // edits even before Save.
            layoutOutputSettings = new LayoutOutputSettings(report);

            layoutOutputSettings.Title = ReportTitle.Text.ToString();
            layoutOutputSettings.SubTitle = ReportSubTitle.Text.ToString();
            if (rdLandscape.Checked) layoutOutputSettings.PrintLandscape = true; else layoutOutputSettings.PrintLandscape = false;
            groupControl.PrintLandscape = layoutOutputSettings.PrintLandscape;
            layoutOutputSettings.GroupControlSettings = groupControl.GroupControlSettings;
          
            // LaunchLayout builds the page, generates the data and shows a modal print preview, so
            // this call blocks until the preview closes.
            layoutOutputSettings.LaunchLayout();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        internal void RemoveOuterGroup()
        {
            /*
             * Remove the listed parent group control and make the inner group control the main one.
             * 
             * There is no public interface to remove objects, hence need to retreive the sub group
             * before we destroy the listed control.
            */

            // Remove the listed parent group control
            groupBoxAreaBody.Controls.Remove(groupControl);

            // Store the inner group control in the 'groupControl' variable.
            this.groupControl = this.groupControl.GroupControl1;

            // Now add the inner group control into the parent container.
            groupBoxAreaBody.Controls.Add(groupControl);

            // Set formatting.
            groupControl.Top = 30;
            groupControl.Left = 10;
            groupControl.Width = this.groupBoxAreaBody.Width - 20;
            groupControl.Height = this.groupBoxAreaBody.Height - 40;
            groupControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            // The help form is shown modally, so the dialog waits until it is closed.
            frmLayoutHelp help = new frmLayoutHelp();
            help.ShowDialog();
        }
       

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// groupBoxAreaBody is left empty here; the GroupControl is added in code after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxAreaTitle = new Renlabex.Controls.GroupBoxArea();
            this.label2 = new System.Windows.Forms.Label();
            this.ReportSubTitle = new System.Windows.Forms.TextBox();
            this.ReportTitle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxAreaBody = new Renlabex.Controls.GroupBoxArea();
            this.rdPortrait = new System.Windows.Forms.RadioButton();
            this.rdLandscape = new System.Windows.Forms.RadioButton();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdPreview = new System.Windows.Forms.Button();
            this.cmdAddGroup = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.groupBoxAreaTitle.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAreaTitle
            // 
            this.groupBoxAreaTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAreaTitle.BackColor = System.Drawing.Color.White;
            this.groupBoxAreaTitle.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxAreaTitle.Controls.Add(this.label2);
            this.groupBoxAreaTitle.Controls.Add(this.ReportSubTitle);
            this.groupBoxAreaTitle.Controls.Add(this.ReportTitle);
            this.groupBoxAreaTitle.Controls.Add(this.label1);
            this.groupBoxAreaTitle.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxAreaTitle.Highlighted = false;
            this.groupBoxAreaTitle.Location = new System.Drawing.Point(12, 12);
            this.groupBoxAreaTitle.Name = "groupBoxAreaTitle";
            this.groupBoxAreaTitle.Size = new System.Drawing.Size(554, 101);
            this.groupBoxAreaTitle.TabIndex = 1;
            this.groupBoxAreaTitle.Title = "Report Titles";
            this.groupBoxAreaTitle.TitleColor = System.Drawing.Color.White;
            this.groupBoxAreaTitle.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Sub Title";
            // 
            // ReportSubTitle
            // 
            this.ReportSubTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ReportSubTitle.Location = new System.Drawing.Point(78, 65);
            this.ReportSubTitle.Name = "ReportSubTitle";
            this.ReportSubTitle.Size = new System.Drawing.Size(363, 20);
            this.ReportSubTitle.TabIndex = 2;
            // 
            // ReportTitle
            // 
            this.ReportTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ReportTitle.Location = new System.Drawing.Point(78, 35);
            this.ReportTitle.Name = "ReportTitle";
            this.ReportTitle.Size = new System.Drawing.Size(363, 20);
            this.ReportTitle.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Main Title";
            // 
            // groupBoxAreaBody
            // 
            this.groupBoxAreaBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAreaBody.BackColor = System.Drawing.Color.White;
            this.groupBoxAreaBody.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxAreaBody.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxAreaBody.Highlighted = false;
            this.groupBoxAreaBody.Location = new System.Drawing.Point(12, 119);
            this.groupBoxAreaBody.Name = "groupBoxAreaBody";
            this.groupBoxAreaBody.Size = new System.Drawing.Size(554, 374);
            this.groupBoxAreaBody.TabIndex = 2;
            this.groupBoxAreaBody.Title = "Report Body";
            this.groupBoxAreaBody.TitleColor = System.Drawing.Color.White;
            this.groupBoxAreaBody.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // rdPortrait
            // 
            this.rdPortrait.AutoSize = true;
            this.rdPortrait.Checked = true;
            this.rdPortrait.Location = new System.Drawing.Point(12, 37);
            this.rdPortrait.Name = "rdPortrait";
            this.rdPortrait.Size = new System.Drawing.Size(58, 17);
            this.rdPortrait.TabIndex = 4;
            this.rdPortrait.TabStop = true;
            this.rdPortrait.Text = "Portrait";
            this.rdPortrait.UseVisualStyleBackColor = true;
            // 
            // rdLandscape
            // 
            this.rdLandscape.AutoSize = true;
            this.rdLandscape.Location = new System.Drawing.Point(12, 67);
            this.rdLandscape.Name = "rdLandscape";
            this.rdLandscape.Size = new System.Drawing.Size(78, 17);
            this.rdLandscape.TabIndex = 5;
            this.rdLandscape.Text = "Landscape";
            this.rdLandscape.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.rdPortrait);
            this.groupBoxArea1.Controls.Add(this.rdLandscape);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(573, 12);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(99, 101);
            this.groupBoxArea1.TabIndex = 7;
            this.groupBoxArea1.Title = "Orientation";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdHelp.Image = global::Renlabex.Reports.Properties.Resources.help2_16_plain;
            this.cmdHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdHelp.Location = new System.Drawing.Point(574, 153);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(98, 28);
            this.cmdHelp.TabIndex = 10;
            this.cmdHelp.Text = "    &Help";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Image = global::Renlabex.Reports.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(573, 499);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(98, 28);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdPreview
            // 
            this.cmdPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPreview.Image = global::Renlabex.Reports.Properties.Resources.view_16_plain;
            this.cmdPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPreview.Location = new System.Drawing.Point(572, 465);
            this.cmdPreview.Name = "cmdPreview";
            this.cmdPreview.Size = new System.Drawing.Size(99, 28);
            this.cmdPreview.TabIndex = 8;
            this.cmdPreview.Text = "    &Preview";
            this.cmdPreview.UseVisualStyleBackColor = true;
            this.cmdPreview.Click += new System.EventHandler(this.cmdPreview_Click);
            // 
            // cmdAddGroup
            // 
            this.cmdAddGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddGroup.Image = global::Renlabex.Reports.Properties.Resources.table_selection_block_plain_16;
            this.cmdAddGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddGroup.Location = new System.Drawing.Point(573, 119);
            this.cmdAddGroup.Name = "cmdAddGroup";
            this.cmdAddGroup.Size = new System.Drawing.Size(99, 28);
            this.cmdAddGroup.TabIndex = 3;
            this.cmdAddGroup.Text = "    &Add Group";
            this.cmdAddGroup.UseVisualStyleBackColor = true;
            this.cmdAddGroup.Click += new System.EventHandler(this.cmdAddGroup_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Image = global::Renlabex.Reports.Properties.Resources.check_plain_16;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(467, 499);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(99, 28);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Text = "    &Save && Close";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // LayoutOutputSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 539);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdPreview);
            this.Controls.Add(this.groupBoxArea1);
            this.Controls.Add(this.cmdAddGroup);
            this.Controls.Add(this.groupBoxAreaBody);
            this.Controls.Add(this.groupBoxAreaTitle);
            this.Controls.Add(this.cmdSave);
            this.Name = "LayoutOutputSettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Listing Settings";
            this.groupBoxAreaTitle.ResumeLayout(false);
            this.groupBoxAreaTitle.PerformLayout();
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
