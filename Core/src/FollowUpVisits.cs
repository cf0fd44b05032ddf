/*
 * Lists scheduled pastoral follow-up visits for one staff member across a date range and shows
 * them in a print preview. The constructor binds cmbStaff to tblPastoralStaff after passing it
 * through ReturnBlankRowDataTable. LaunchReport checks that a staff member is selected, then
 * builds one SQL query from the two date pickers and the selected staff id. It wraps the result in
 * a DataSet table named FollowUpVisits and lays out a template whose subtitle repeats the staff
 * name and dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Layout;
using Renlabex.Omega.Properties;


namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class FollowUpVisits : OmegaReport
    {
        private Label label1;
        private Label label3;
        private Label label2;
        /// <summary>
        /// The start and end of the range, read as dates only when the report is launched.
        /// </summary>
        private Renlabex.Controls.SmartDateTimePicker dateFrom;
        private Renlabex.Controls.SmartDateTimePicker dateTo;
        private Label label4;
        /// <summary>
        /// Bound to tblPastoralStaff; its SelectedValue is the pastoral_staff_id placed in the
        /// query.
        /// </summary>
        private ComboBox cmbStaff;
        private IContainer components = null;

        public FollowUpVisits()
        {
            InitializeComponent();
            
            this.IconImage = Renlabex.Omega.Properties.Resources.calendar_preferences_plain_16;          
            
            reportName = "Follow Up Visits";
            categoryName = "Pastoral"; 
            securityCode = "Pastoral\\View";

            // The staff table goes through ReturnBlankRowDataTable before binding, and the value
            // and display members are set after the DataSource.
            DataTable tbl = DataManager.Query("SELECT * FROM tblPastoralStaff");
            cmbStaff.DataSource = Service.ReturnBlankRowDataTable(tbl);
            cmbStaff.ValueMember = "pastoral_staff_id";
            cmbStaff.DisplayMember = "pastoral_staff_name";
        }

        /// <summary>
        /// Generates report item object from report.
        /// </summary>        
        public override OmegaReportItem ReportItem
        {
            get
            {
                OmegaReportItem item = new OmegaReportItem(this);

                return item;
            }
        }

        /// <summary>
        /// Add the report to the selection list and pass it to the report
        /// writer to generate the report.
        /// </summary>
        protected override void LaunchReport()
        {
            // When nothing is selected, or the selected value is "0", the user gets an alert and
            // no query runs.
            if (cmbStaff.SelectedValue == null || cmbStaff.SelectedValue.ToString() == "0")
            {
                Renlabex.Controls.Prompt.Alert("Please select a staff member from the drop down", "Pastoral Reports");
                return;
            }

            string SQL = "";

            // ToShortDateString drops the time of day and uses the current culture's format. The
            // same strings go into the SQL and the subtitle.
            string startDate = dateFrom.Value.ToShortDateString();
            string endDate = dateTo.Value.ToShortDateString();

            // Because the joins are inner joins, a follow-up whose record, person or staff row is
            // missing is left out. A record with several tblPerson rows gives one report row per
            // person for each follow-up.
            SQL = "SELECT * FROM tblPastoralFollowUps " +
                    "INNER JOIN tblRecord ON tblRecord.record_id = tblPastoralFollowUps.record_id " +
                         "INNER JOIN tblPerson ON tblPerson.record_id = tblRecord.record_id " +
                          "INNER JOIN tblPastoralStaff ON follow_up_staff = pastoral_staff_id " +
                             "WHERE follow_up_date >= '" + startDate + "'" +
                                    " AND follow_up_date <= '" + endDate + "'" +
                                    
                                    " AND follow_up_staff" + " = " + cmbStaff.SelectedValue.ToString() +
                                    " ORDER BY follow_up_date, record_sort";


            DataTable table = DataManager.Query(SQL);

            // This name must match the tableName given to the template and the first argument of
            // each AddColumn, or the columns bind to nothing.
            table.TableName = "FollowUpVisits";

            DataSet data = new DataSet();
            data.Tables.Add(table);


            string title = "Scheduled Follow Up Visits";
            string tableName = "FollowUpVisits";
            // The subtitle reads as the staff name, a colon, then the start date "to" the end
            // date.
            OmegaReportTemplate template = new OmegaReportTemplate(title, tableName, cmbStaff.Text.ToString() + ": " + startDate + " to " + endDate);
           
            template.AddColumn("FollowUpVisits", "person_surname", "Surname", 75, new System.Drawing.Font("Arial", 8));
            template.AddColumn("FollowUpVisits", "record_address_1", "Address", 160, new System.Drawing.Font("Arial", 8));
            template.AddColumn("FollowUpVisits", "person_title", "Title", 50, new System.Drawing.Font("Arial", 8));
            template.AddColumn("FollowUpVisits", "person_forename", "Forename", 80, new System.Drawing.Font("Arial", 8));
            
            template.AddColumn("FollowUpVisits", "follow_up_date", "Follow Up Date", 100, new System.Drawing.Font("Arial", 8));
            template.AddColumn("FollowUpVisits", "follow_up_note", "Notes", 160, new System.Drawing.Font("Arial", 8));

            template.ReportPages[0].ReportData = data;


            // The address and surname columns are registered for SuppressIfNoChange keyed on
            // record_family.
            template.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("record_address_1", "record_family"));
            template.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("person_surname", "record_family"));

            Renlabex.Reports.Layout.PrintPreviewDialog preview = new Renlabex.Reports.Layout.PrintPreviewDialog();

            //  Assign the report document instance to the preview dialog
            //  that has been created from the subclassed report
            preview.Document = template;

            //  Show the preview dialog
            preview.ShowDialog();


            // The base LaunchReport runs after the preview has been shown.
            base.LaunchReport();           
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and only on an explicit dispose; the
            // base handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateFrom = new Renlabex.Controls.SmartDateTimePicker();
            this.dateTo = new Renlabex.Controls.SmartDateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbStaff = new System.Windows.Forms.ComboBox();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.cmbStaff);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.dateFrom);
            this.groupBoxArea1.Controls.Add(this.dateTo);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Size = new System.Drawing.Size(409, 159);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(409, 159);
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Follow Up Visits";
            this.screenPanel1.Size = new System.Drawing.Size(424, 208);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 208);
            this.pnlButtonBar.Size = new System.Drawing.Size(424, 50);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(375, 29);
            this.label1.TabIndex = 0;
            this.label1.Text = "Use this report to display a list of scheduled follow up visits for a staff membe" +
    "r across the specified date period";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(233, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "to";
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new System.Drawing.Point(94, 78);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(130, 20);
            this.dateFrom.TabIndex = 17;
            // 
            // dateTo
            // 
            this.dateTo.Location = new System.Drawing.Point(259, 78);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(130, 20);
            this.dateTo.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Date Range";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(14, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Staff Member";
            // 
            // cmbStaff
            // 
            this.cmbStaff.FormattingEnabled = true;
            this.cmbStaff.Location = new System.Drawing.Point(94, 112);
            this.cmbStaff.Name = "cmbStaff";
            this.cmbStaff.Size = new System.Drawing.Size(130, 21);
            this.cmbStaff.TabIndex = 22;
            // 
            // FollowUpVisits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 258);
            this.Name = "FollowUpVisits";
            this.Text = "FollowUpVisits";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
