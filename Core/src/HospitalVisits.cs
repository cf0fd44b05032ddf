/*
 * Builds and previews a report of hospital visits within a chosen date range, optionally narrowed
 * to one pastoral staff member. The constructor fills the staff combo box from the staff rows that
 * are not hidden, and the checkbox handler turns that box on only while the filter is ticked.
 * LaunchReport reads both date pickers and the combo selection, then queries pastoral notes joined
 * to their record and person rows. It wraps the result in a DataSet and lays out an eight-column
 * template, which a print preview dialog shows modally before control passes to the base
 * LaunchReport.
 */
#region Using Directives
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Core = Renlabex.Omega.Core;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Omega.Core;
using Renlabex.Omega;

#endregion

namespace Renlabex.Omega 
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Report showing all hospital visits 
    /// </summary>
    public partial class HospitalVisits : OmegaReport
    {
        public HospitalVisits()
        {
            InitializeComponent();

            this.IconImage = (System.Drawing.Image)(Omega.Properties.Resources.hospital_shadow_24);
            reportName = "Hospital Visits";
            categoryName = "Pastoral";
            securityCode = "Pastoral\\View";


            //staff
            DataTable dtStaff = DataManager.Query("SELECT * FROM tblPastoralStaff WHERE pastoral_staff_hide = 0");

            cmbStaff.DataSource = Service.ReturnBlankRowDataTable(dtStaff);
            // ValueMember makes SelectedValue return pastoral_staff_id, which LaunchReport appends
            // to the SQL as the staff filter.
            cmbStaff.ValueMember = "pastoral_staff_id";
            cmbStaff.DisplayMember = "pastoral_staff_name";

        }

        #region Properties

        public override OmegaReportItem ReportItem
        {
            get
            {
                OmegaReportItem item = new OmegaReportItem(this);
                return item;
            }
        }

        #endregion

        #region Report

        protected override void LaunchReport()
        {
            
            string strSQL = "";
            // ToShortDateString drops the time of day and formats the date in the current culture,
            // and that text is what goes into the SQL date literals.
            string dtFrom = dateFrom.Value.ToShortDateString();
            string dtTo = dateTo.Value.ToShortDateString();

            strSQL = "SELECT * FROM tblPastoralNotes " +
                             "INNER JOIN tblRecord " +
                             "ON tblRecord.record_id = tblPastoralNotes.record_id " +
                             "INNER JOIN tblPerson " +
                             "ON tblPerson.record_id = tblRecord.record_id " +
                             "WHERE pastoral_visited_date >= '" + dtFrom + "' " +
                             "AND pastoral_visited_date <= '" + dtTo + "' " +
                             "AND hospital_visit = 1";

            // The staff clause is added only when the box is ticked and an item is selected, so a
            // null SelectedValue leaves every staff member in the results.
            if (chkStaffFilter.Checked && cmbStaff.SelectedValue != null)
                strSQL = strSQL + " AND pastoral_staff_id = " + cmbStaff.SelectedValue.ToString();

            // Sorting by record_sort first keeps rows with the same record_sort value next to each
            // other, which the repeat-suppression rules below depend on.
            strSQL += " ORDER BY record_sort, pastoral_visited_date";

            // Query database
            DataTable data = DataManager.Query(strSQL);
            // The name must match the "HospitalVisits" data member that the template and every
            // AddColumn call refer to, or the columns find no data.
            data.TableName = "HospitalVisits";

            // Datasets are required for template
            DataSet ds = new DataSet();
            ds.Tables.Add(data);

            // Create template
            OmegaReportTemplate report = new OmegaReportTemplate("Hospital Visits", "HospitalVisits", "");
            // The column widths sum to 75+160+50+80+80+75+75+100 = 695.
            report.AddColumn("HospitalVisits", "person_surname", "Surname", 75, new Font("Arial", 8));
            report.AddColumn("HospitalVisits", "record_address_1", "Address", 160, new Font("Arial", 8));
            report.AddColumn("HospitalVisits", "person_title", "Title", 50, new Font("Arial", 8));
            report.AddColumn("HospitalVisits", "person_forename", "Forename", 80, new Font("Arial", 8));
            report.AddColumn("HospitalVisits", "hospital_name", "Hospital", 80, new Font("Arial", 8));
            report.AddColumn("HospitalVisits", "hospital_ward", "Ward", 75, new Font("Arial", 8));
            report.AddColumn("HospitalVisits", "pastoral_visited_date", "Date Visited", 75, new Font("Arial", 8));
            report.AddColumn("HospitalVisits", "pastoral_staff_initials", "Staff Member", 100, new Font("Arial", 8));

            report.ReportPages[0].ReportData = ds;

            // These four person-level fields are keyed on record_id, so a person's details are not
            // printed again on consecutive rows with the same record_id.
            report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("person_title", "record_id"));
            report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("person_forename", "record_id"));
            report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("record_address_1", "record_id"));
            report.list.SupressFieldsIfNoChange.Add(new SuppressIfNoChange("person_surname", "record_id"));

            // Create the report viewer
            Renlabex.Reports.Layout.PrintPreviewDialog preview = new Renlabex.Reports.Layout.PrintPreviewDialog();
            preview.Document = report;
            // ShowDialog blocks until the preview closes, so base.LaunchReport runs only
            // afterwards.
            preview.ShowDialog();


            base.LaunchReport();
        }

        #endregion

        #region Events


        /// <summary>
        /// Unticking the box disables the combo but keeps its selection, and LaunchReport ignores
        /// that selection while the box is unchecked.
        /// </summary>
        private void chkStaffFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (chkStaffFilter.Checked)
                cmbStaff.Enabled = true;
            else
                cmbStaff.Enabled = false;
        }





        #endregion

        #region Dispose Method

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

        #endregion


    }
}
