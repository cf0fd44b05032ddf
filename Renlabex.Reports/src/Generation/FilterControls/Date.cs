/*
 * Provides a date filter control where a combo box picks Before, After, On or Between and one or
 * two date pickers hold the bounds. Filter walks every row of the table, reporting progress on
 * each row. It returns the rows whose value does not meet the chosen condition, and also the rows
 * whose value is blank or cannot be read as a date. The second picker is shown only while Between
 * is selected.
 */
namespace Renlabex.Reports.Generation.FilterControls
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Resources;
	using System.Data;
	using Renlabex.Reports.Dialogs;
	using Renlabex.Reports.Generation.Filters;

    /// <summary>
    /// Filtering on date values.
    /// </summary>
    public class Date : FilterControl
    {
        private System.Windows.Forms.ComboBox cmbDate;
        private System.Windows.Forms.DateTimePicker from;
        private System.Windows.Forms.DateTimePicker to;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Constructor
        /// </summary>
        /// <param name="filterItemSettings">Filter settings this control is configured against</param>
        public Date(FilterItemSettings filterItemSettings)
            :base(filterItemSettings)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts both pickers at today's date; the constructor that takes settings does not set
        /// them.
        /// </summary>
        public Date()
        {
            InitializeComponent();
            from.Value = DateTime.Today;
            to.Value = DateTime.Today;
        }

        /// <summary> 
        /// Filter a set of rows
        /// </summary>
        /// <param name="reportData">Data</param>
        /// <param name="field">Contains information about a field that needs filtering.</param>
        public override ArrayList Filter(System.Data.DataTable reportData, Field field)
        {
            int count = 0;
            ProgressDialog progressDialog = ProgressDialog.GetDialog("Generation");
            ProgressInformation progress = progressDialog[FilterItemSettings.FilterProgressName];
        
            ArrayList returnValue = new ArrayList();

            foreach (DataRow row in reportData.Rows)
            {
                // Holds the 1-based position of the current row and is used only for progress.
                count++;
                progress.Count = reportData.Rows.Count;
                progress.Position = count;
                progress.Message = "Filtering " + field.FieldName;
                progress.Complete = false;
                progressDialog.UpdateStatus();

                // An empty cell is returned without checking the condition; this includes DBNull,
                // whose string form is empty.
                if (row[field.FieldName].ToString() == "")
                {
                    returnValue.Add(row);
                    continue;
                }

                DateTime dateValue;
                // Text that DateTime.TryParse rejects under the current culture is also returned.
                if (!DateTime.TryParse(row[field.FieldName].ToString(), out dateValue))
                {
                    returnValue.Add(row);
                    continue;
                }

                // A combo text that matches none of the cases below leaves the row out of the
                // result.
                string filter = cmbDate.Text;
                // Going through the short date string sets the lower bound to midnight of the from
                // day and the upper bound to 23:59:59 of the to day; for example, a from date of 5
                // Jan gives 5 Jan 00:00:00.
                DateTime fromValue = DateTime.Parse(from.Value.ToShortDateString() + " 00:00:00");
                DateTime toValue = DateTime.Parse(to.Value.ToShortDateString() + " 23:59:59");

                // Each case returns the rows outside its condition. Before returns values later
                // than midnight of the from day, so 4 Jan 18:00 is not returned but 5 Jan 09:00
                // is. On returns values on any other day. Between returns values not strictly
                // between from 00:00:00 and to 23:59:59.
                switch (filter)
                {
                    case "Before":
                        if (dateValue > fromValue) returnValue.Add(row);
                        break;
                    case "After":
                        if (dateValue < fromValue) returnValue.Add(row);
                        break;
                    case "On":
                        if (dateValue.Date != fromValue.Date) returnValue.Add(row);
                        break;
                    case "Between":
                        if (!(dateValue > fromValue && dateValue < toValue)) returnValue.Add(row);
                        break;
                }
            }
            // Sets the progress entry to finished at the row count, which also covers an empty
            // table.
            progress.Count = reportData.Rows.Count;
            progress.Position = reportData.Rows.Count;
            progress.Message = "Filtering " + field.FieldName;
            progressDialog.UpdateStatus();
        
            return returnValue;
        }

        private void cmbDate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only the Between case reads the to picker, so the picker is shown only for that
            // choice.
            to.Visible = false;
            if (cmbDate.Text == "Between")
                to.Visible = true;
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Date));
            this.cmbDate = new System.Windows.Forms.ComboBox();
            this.from = new System.Windows.Forms.DateTimePicker();
            this.to = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // cmbDate
            // 
            this.cmbDate.FormattingEnabled = true;
            this.cmbDate.Items.AddRange(new object[] {
            "Before",
            "After",
            "On",
            "Between"});
            this.cmbDate.Location = new System.Drawing.Point(3, 3);
            this.cmbDate.Name = "cmbDate";
            this.cmbDate.Size = new System.Drawing.Size(121, 21);
            this.cmbDate.TabIndex = 0;
            this.cmbDate.Text = "Before";
            this.cmbDate.SelectedIndexChanged += new System.EventHandler(this.cmbDate_SelectedIndexChanged);
            // 
            // from
            // 
            this.from.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.from.Location = new System.Drawing.Point(130, 4);
            this.from.Name = "from";
            this.from.Size = new System.Drawing.Size(88, 20);
            this.from.TabIndex = 1;
            // 
            // to
            // 
            this.to.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.to.Location = new System.Drawing.Point(224, 4);
            this.to.Name = "to";
            this.to.Size = new System.Drawing.Size(88, 20);
            this.to.TabIndex = 2;
            this.to.Visible = false;
            // 
            // Date
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.to);
            this.Controls.Add(this.from);
            this.Controls.Add(this.cmbDate);
            this.ControlSettings = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("$this.ControlSettings")));
            this.Name = "Date";
            this.Size = new System.Drawing.Size(319, 31);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
