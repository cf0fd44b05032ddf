/*
 * A dialog for choosing one field to group a report by, drawn from the report's data selection.
 * The drop-down list is filled once during construction. Picking a heading line resets the choice
 * to "None". GroupBylistedField converts between the current selection and a ListedField. OK and
 * Cancel only set DialogResult, which closes the form when it is shown modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Reports.Output.Layout
{
    public class frmConfigureGroupBy : Form
    {

        RenlabexReport report = null;

        public frmConfigureGroupBy(RenlabexReport report)
        {
            InitializeComponent();

            this.report = report;
            this.LoadAllFields();

        }

        private void LoadAllFields() 
        {
            // "None" is always the first entry, even when there is no data selection.
            this.cmbGroupBy.Items.Add("None");
            // The report and its GenerationSettings must be non-null, or this throws.
            Renlabex.Reports.Generation.DataSelection dataSelections =  report.GenerationSettings.DataSelection;

            if (dataSelections != null)
            {
                List<String> fieldCategories = dataSelections.FieldCategories;
                // Keyed by field name, so its values come out in name order and a repeated name
                // keeps only the first field added.
                SortedList<String, Renlabex.Reports.Generation.Field> fields = new SortedList<String, Renlabex.Reports.Generation.Field>();
                List<Renlabex.Reports.Generation.Field> allFields = dataSelections.StandardFields;
                Renlabex.Reports.Generation.Field field;

                //Load the specific fields for each category
                foreach (String category in fieldCategories)
                {
                    // Category fields keep the order of StandardFields and are not sorted. A name
                    // can appear under several categories.
                    cmbGroupBy.Items.Add("--- " + category + " ---");

                    foreach (Renlabex.Reports.Generation.Field fieldX in allFields)
                    {
                        field = (Renlabex.Reports.Generation.Field)fieldX;
                        // Only fields that have a FilterControl are offered, in every section.
                        if (field.FilterControl != null)
                            if (field.FieldCategory == category)
                                cmbGroupBy.Items.Add(field.FieldName);
                    }
                }

                //Load the common fields
                cmbGroupBy.Items.Add("--- Common Fields ---");
                foreach (Renlabex.Reports.Generation.Field fieldX in allFields)
                {
                    field = (Renlabex.Reports.Generation.Field)fieldX;
                    if (field.FilterControl != null)
                        if (field.CommonField == true)
                            if (!fields.ContainsKey(field.FieldName))
                                fields.Add(field.FieldName, field);
                }
                foreach (Renlabex.Reports.Generation.Field fieldX in fields.Values)
                {
                    field = (Renlabex.Reports.Generation.Field)fieldX;
                    cmbGroupBy.Items.Add(field.FieldName);
                }

                // The same sorted list is reused for the all-fields section, so it is emptied
                // first to drop the common fields.
                fields.Clear();
                //load the all the fields provided.
                cmbGroupBy.Items.Add("--- All Fields ---");
                foreach (Renlabex.Reports.Generation.Field fieldX in allFields)
                {
                    field = (Renlabex.Reports.Generation.Field)fieldX;
                    if (field.FilterControl != null)
                      if (!fields.ContainsKey(field.FieldName))
                          fields.Add(field.FieldName, field);
                }
                foreach (Renlabex.Reports.Generation.Field fieldX in fields.Values)
                {
                    field = (Renlabex.Reports.Generation.Field)fieldX;
                    cmbGroupBy.Items.Add(field.FieldName);
                }
            }
        }


        public ListedField GroupBylistedField 
        {
            get 
            {
                // The getter always returns a new object. When "None" or nothing is selected,
                // FieldName is left at its default and Width is not set.
                ListedField lf = new ListedField();
                if (cmbGroupBy.Text != "None" && cmbGroupBy.Text != "")
                {
                    lf.FieldName = cmbGroupBy.Text;
                    // Every chosen group field gets a fixed width of 200.
                    lf.Width = 200;
                } 

             return lf; 
            }
            set
            {
                if (value == null)
                    Renlabex.Controls.Toolkit.SelectItemInCombo(cmbGroupBy, "None");
                else
                    Renlabex.Controls.Toolkit.SelectItemInCombo(cmbGroupBy, value.FieldName);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void cmbGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The length check keeps Substring from throwing on short text. Worked example:
            // picking "--- Common Fields ---" sets the text to "None", which raises this event
            // again, but "Non" is not "---", so nothing further happens.
            if (cmbGroupBy.Text.Length > 3)
            {
                if (cmbGroupBy.Text.Substring(0, 3) == "---")
                    cmbGroupBy.Text = "None";
            }
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbGroupBy;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigureGroupBy));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbGroupBy = new System.Windows.Forms.ComboBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group By Field";
            // 
            // cmbGroupBy
            // 
            this.cmbGroupBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupBy.FormattingEnabled = true;
            this.cmbGroupBy.Location = new System.Drawing.Point(101, 53);
            this.cmbGroupBy.Name = "cmbGroupBy";
            this.cmbGroupBy.Size = new System.Drawing.Size(166, 21);
            this.cmbGroupBy.TabIndex = 1;
            this.cmbGroupBy.SelectedIndexChanged += new System.EventHandler(this.cmbGroupBy_SelectedIndexChanged);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Image = global::Renlabex.Reports.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(196, 95);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 28);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = global::Renlabex.Reports.Properties.Resources.check_plain_16;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(115, 95);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 28);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "    &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(228, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Select the field you wish to group the report by.";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 15);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 5;
            this.infoImage1.Tooltip = "";
            // 
            // frmConfigureGroupBy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 135);
            this.Controls.Add(this.infoImage1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmbGroupBy);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigureGroupBy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Group By";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
