/*
 * Defines a pastoral report form that lists home visits between two chosen dates, optionally for
 * one staff member. The constructor fills the staff combo with pastoral staff whose hide flag is
 * 0. The check box turns that combo on and off. LaunchReport builds a SQL query from the current
 * control values and loads the result into a named table. It then lays out report columns over
 * that table and shows it in a modal print preview, before passing on to the base report's launch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class HomeVisits : OmegaReport
    {
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.SmartDateTimePicker dateFrom;
        private Renlabex.Controls.SmartDateTimePicker dateTo;
        private System.Windows.Forms.CheckBox chkStaffFilter;
        private System.Windows.Forms.ComboBox cmbStaff;
        private System.ComponentModel.IContainer components = null;

        public HomeVisits()
        {
            InitializeComponent();
            IconImage = Renlabex.Omega.Properties.Resources.sun_and_cloud_plain_16;


            reportName = "Home Visits";
            categoryName = "Pastoral";
            securityCode = "Pastoral\\View";

            // Only staff rows with pastoral_staff_hide = 0 are offered. The id column bound as
            // ValueMember is the value LaunchReport later appends to its staff filter.
            DataTable dtStaff = DataManager.Query("SELECT * FROM tblPastoralStaff WHERE pastoral_staff_hide = 0");
            cmbStaff.DataSource = Service.ReturnBlankRowDataTable(dtStaff);
            cmbStaff.ValueMember = "pastoral_staff_id";
            cmbStaff.DisplayMember = "pastoral_staff_name";
        }

        public override OmegaReportItem ReportItem
        {
            get
            {
                OmegaReportItem item = new OmegaReportItem(this);
                return item;
            }
        }

        protected override void LaunchReport()
        {
            string query = "";
            // Both bounds go into the query as quoted date text, and the comparisons below are
            // inclusive at each end.
            string from = dateFrom.Value.ToShortDateString();
            string to = dateTo.Value.ToShortDateString();

            // Joins each pastoral note to its record and person rows, and keeps only notes whose
            // hospital_visit flag is 0.
            query = "SELECT * FROM tblPastoralNotes INNER JOIN tblRecord " +
                  "ON tblRecord.record_id = tblPastoralNotes.record_id " +
                  "INNER JOIN tblPerson ON tblPerson.record_id = tblRecord.record_id " +
                  "WHERE pastoral_visited_date >= '" + from + "' AND pastoral_visited_date <= '" + to + "' " +
                  "AND hospital_visit = 0";

            // The staff filter is added only while the box is ticked and a value is selected;
            // otherwise visits by every staff member are included.
            if (chkStaffFilter.Checked == true && cmbStaff.SelectedValue != null)
                query = query + " AND pastoral_staff_id = " + cmbStaff.SelectedValue.ToString();

            // Sorting on record_sort first keeps each record's visits next to each other, and in
            // date order within the record.
            query = query + " ORDER BY record_sort, pastoral_visited_date";

            DataTable dtNotes = DataManager.Query(query);
            // The template and the column definitions below refer to the table by this same name,
            // so these strings must stay equal.
            dtNotes.TableName = "HomeVisits";

            DataSet dataset = new DataSet();
            dataset.Tables.Add(dtNotes);

            OmegaReportTemplate report = new OmegaReportTemplate("Home Visits", "HomeVisits", "");

            report.AddColumn("HomeVisits", "person_surname", "Surname", 75, new Font("Arial", 8));
            report.AddColumn("HomeVisits", "record_address_1", "Address", 160, new Font("Arial", 8));
            report.AddColumn("HomeVisits", "person_title", "Title", 50, new Font("Arial", 8));
            report.AddColumn("HomeVisits", "person_forename", "Forename", 80, new Font("Arial", 8));
            report.AddColumn("HomeVisits", "pastoral_visited_date", "Date Visited", 75, new Font("Arial", 8));
            report.AddColumn("HomeVisits", "pastoral_staff_initials", "Staff Member", 80, new Font("Arial", 8));
            report.AddColumn("HomeVisits", "pastoral_out", "Out?", 100, new Font("Arial", 8));

            report.ReportPages[0].ReportData = dataset;

            // Each rule pairs a printed field with a key column. Address and surname are paired
            // with record_family, while title and forename are paired with record_id.
            report.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("record_address_1", "record_family"));
            report.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("person_surname", "record_family"));
            report.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("person_title", "record_id"));
            report.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("person_forename", "record_id"));


            Renlabex.Reports.Layout.PrintPreviewDialog dialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
            dialog.Document = report;

            // ShowDialog is modal, so the base launch runs only after the preview window is
            // closed.
            dialog.ShowDialog();

            base.LaunchReport();
        }

        /// <summary>
        /// Keeps the staff combo usable only while filtering is ticked; InitializeComponent starts
        /// it disabled to match the unticked box.
        /// </summary>
        private void chkStaffFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (chkStaffFilter.Checked == true)
                cmbStaff.Enabled = true;
            else
                cmbStaff.Enabled = false;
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
        /// Places the date pickers, staff controls and labels in the base form's group area and
        /// resizes its panels. Layout is suspended around these changes and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateFrom = new Renlabex.Controls.SmartDateTimePicker();
            this.dateTo = new Renlabex.Controls.SmartDateTimePicker();
            this.cmbStaff = new System.Windows.Forms.ComboBox();
            this.chkStaffFilter = new System.Windows.Forms.CheckBox();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.chkStaffFilter);
            this.groupBoxArea1.Controls.Add(this.cmbStaff);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.dateFrom);
            this.groupBoxArea1.Controls.Add(this.dateTo);
            this.groupBoxArea1.Size = new System.Drawing.Size(390, 192);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(390, 192);
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Home Visits";
            this.screenPanel1.Size = new System.Drawing.Size(405, 241);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 241);
            this.pnlButtonBar.Size = new System.Drawing.Size(405, 50);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(16, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Visited between:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(340, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Use this report to give you a list of home visits over the specified period";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(155, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "and";
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new System.Drawing.Point(19, 81);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(130, 20);
            this.dateFrom.TabIndex = 14;
            // 
            // dateTo
            // 
            this.dateTo.Location = new System.Drawing.Point(184, 81);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(130, 20);
            this.dateTo.TabIndex = 15;
            // 
            // cmbStaff
            // 
            this.cmbStaff.Enabled = false;
            this.cmbStaff.FormattingEnabled = true;
            this.cmbStaff.Location = new System.Drawing.Point(19, 147);
            this.cmbStaff.Name = "cmbStaff";
            this.cmbStaff.Size = new System.Drawing.Size(130, 21);
            this.cmbStaff.TabIndex = 18;
            // 
            // chkStaffFilter
            // 
            this.chkStaffFilter.AutoSize = true;
            this.chkStaffFilter.Location = new System.Drawing.Point(19, 124);
            this.chkStaffFilter.Name = "chkStaffFilter";
            this.chkStaffFilter.Size = new System.Drawing.Size(125, 17);
            this.chkStaffFilter.TabIndex = 19;
            this.chkStaffFilter.Text = "Filter by staff member";
            this.chkStaffFilter.UseVisualStyleBackColor = true;
            this.chkStaffFilter.CheckedChanged += new System.EventHandler(this.chkStaffFilter_CheckedChanged);
            // 
            // HomeVisits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 291);
            this.Name = "HomeVisits";
            this.ReportText = "Home Visits";
            this.Text = "Home Visits";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
