/*
 * Shows a filter-building dialog over the Members data selection and runs a search when Search is
 * pressed. The constructor joins one GenerationSettings, the data selection and the filter list
 * into a shared settings object. cmdSearch_Click asks the generator for four fixed fields plus a
 * hidden inactive flag, keeps the first returned table, and closes with OK only when that table
 * has rows. Callers read the outcome through ReportData or Results once the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Membership
{
    using Renlabex.Reports.Generation;
    using Renlabex.Reports.Generation.Filters;

    using Renlabex.Omega.Controls;

    public class frmAdvancedSearch : OmegaBaseForm, IAdvancedSearchForm
    {
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Button cmdSearch;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdvancedSearch));
            this.filterList1 = new Renlabex.Reports.Generation.Filters.FilterList();
            this.label1 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.cmdSearch = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            //
            // screenPanel1
            //
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.filterList1);
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
            this.screenPanel1.ScreenName = "Advanced Search";
            this.screenPanel1.Size = new System.Drawing.Size(518, 329);
            //
            // pnlButtonBar
            //
            this.pnlButtonBar.Controls.Add(this.button1);
            this.pnlButtonBar.Controls.Add(this.cmdSearch);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 329);
            this.pnlButtonBar.Size = new System.Drawing.Size(518, 50);
            //
            // filterList1
            //
            this.filterList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.filterList1.DataSelection = null;
            this.filterList1.FilterListSettings = null;
            this.filterList1.Location = new System.Drawing.Point(12, 91);
            this.filterList1.LogicalOperator = "AND";
            this.filterList1.Name = "filterList1";
            this.filterList1.Size = new System.Drawing.Size(494, 232);
            this.filterList1.TabIndex = 0;
            //
            // label1
            //
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(34, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(472, 36);
            this.label1.TabIndex = 1;
            this.label1.Text = "Using the advanced search you can quickly find individuals using very powerful s" +
    "earch criteria. To begin, simply click to add filters below and then press \'Sear" +
    "ch\'";
            //
            // infoImage1
            //
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 52);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 20);
            this.infoImage1.TabIndex = 2;
            this.infoImage1.Tooltip = "";
            //
            // cmdSearch
            //
            this.cmdSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSearch.Image = global::Renlabex.Omega.Properties.Resources.find_plain_16;
            this.cmdSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSearch.Location = new System.Drawing.Point(290, 10);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(103, 28);
            this.cmdSearch.TabIndex = 3;
            this.cmdSearch.Text = "&Search";
            this.cmdSearch.UseVisualStyleBackColor = true;
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            //
            // cmdCancel
            //
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(399, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(107, 28);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(12, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // frmAdvancedSearch
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 379);
            this.Name = "frmAdvancedSearch";
            this.Text = "Advanced Search";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Both objects are created as field initializers, so they already exist when the
        /// constructor body links them, and the same pair serves every search made on this form.
        /// </summary>
        DataSelections.Members dataSelection = new Renlabex.Omega.DataSelections.Members();
        GenerationSettings generator = new GenerationSettings();

        public frmAdvancedSearch()
        {
            InitializeComponent();

            // The data selection must be attached before the filter settings are built from this
            // generator.
            generator.DataSelection = (DataSelection)dataSelection;

            // The filter settings link three ways: built from the generator, pointed back at the
            // filter list, then handed to the generator, so the generator and the filter list
            // share one settings object.
            filterList1.FilterListSettings = new FilterListSettings(generator);
            filterList1.FilterListSettings.FilterList = filterList1;
            generator.FilterListSettings = filterList1.FilterListSettings;

        }

        private Renlabex.Reports.Generation.Filters.FilterList filterList1;
        private System.Windows.Forms.Label label1;

        private DataTable reportData = null;

        public DataTable ReportData
        {
            get { return reportData; }
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            List<Field> fields = new List<Field>();

            // Each field is looked up by name in the Members selection. These names also become
            // the result's column names, which is why RecordName and Address1 can be renamed
            // further down.
            fields.Add(dataSelection.FieldByName("RecordNumber"));
            fields.Add(dataSelection.FieldByName("Address1"));
            fields.Add(dataSelection.FieldByName("RecordName"));
            fields.Add(dataSelection.FieldByName("NonMember"));            
            ((DbDataSelection)dataSelection).ExtraHiddenFields.Add("record_inactive");
            ((DbDataSelection)dataSelection).KeepHiddenFields = true;
            // The generator was handed filterList1's settings in the constructor, so this call
            // runs against the filters the user set up in the list.
            DataSet dataSet = generator.GenerateData(fields);

            // Only the first table of the returned DataSet is kept, and each click replaces any
            // earlier result.
            reportData = dataSet.Tables[0];

            // With no rows the form stays open, but ReportData still holds the empty table.
            if (reportData.Rows.Count == 0)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, no matches were returned by your search", "Advanced Search");
            }
            else
            {
                // The renames must come before the sort, which uses the new column name.
                reportData.Columns["RecordName"].ColumnName = "record_name";
                reportData.Columns["Address1"].ColumnName = "record_address_1";

                // Only the DefaultView is ordered; the table's own rows keep their returned order.
                reportData.DefaultView.Sort = "record_name ASC";

                // DialogResult is set before Close so that ShowDialog returns OK. Cancel gets its
                // result from the button's own DialogResult property instead.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// This is null until a search has run.
        /// </summary>
        public System.Data.DataTable Results
        {
            get { return ReportData; }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            filterList1.ArrangeFilters();
        }

    }
}
