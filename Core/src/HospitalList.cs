/*
 * Lists people admitted to hospital between two chosen dates, as a printable report. The
 * constructor sets the report's identity, and the form's controls hold the user's choices.
 * LaunchReport turns those choices into one SQL query that joins hospital, record and person rows.
 * If the query returns no rows, the user gets a message. Otherwise the rows become an eight-column
 * report template, which opens in a print preview before the base launch step runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class HospitalList : OmegaReport
    {
        private Label label2;
        private Label label3;
        private Label label1;
        /// <summary>
        /// The two pickers bound the admission date range. LaunchReport reads only their date
        /// parts, so any time of day they hold is ignored.
        /// </summary>
        private SmartDateTimePicker dateTo;
        private SmartDateTimePicker dateFrom;
        private Label label4;
        /// <summary>
        /// Checked by default; while checked, the query keeps only rows whose hospital_discharged
        /// is 0.
        /// </summary>
        private CheckBox chkDischarged;
        private GroupBox groupBox1;
        /// <summary>
        /// Both radio buttons sit in groupBox1, so WinForms keeps at most one checked and
        /// LaunchReport appends at most one ORDER BY; surname is the default.
        /// </summary>
        private RadioButton rbSurname;
        private RadioButton rbDateEntered;
        /// <summary>
        /// Checked by default; while checked, only rows with record_inactive = 0 are kept.
        /// </summary>
        private CheckBox chkExcludeInactive;
        /// <summary>
        /// Stays null unless the designer adds components, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        private IContainer components = null;

        public HospitalList()
        {
            InitializeComponent();

            IconImage = Properties.Resources.hospital_shadow_24;
            reportName = "Hospital List";
            categoryName = "Pastoral";
            securityCode = "Pastoral\\View";
        }

        /// <summary>
        /// Sets up a report item to be included in a menu or a list.
        /// </summary>
        public override OmegaReportItem ReportItem
        {
            get
            {
                // A new item wrapping this report is built on every read of the property.
                OmegaReportItem item = new OmegaReportItem(this);
                return item;
            }
        }

        /// <summary>
        /// Launches the appropriate documents and screens for the condition.
        /// </summary>
        protected override void LaunchReport()
        {
            string qry = "";
            // Each date is cut to its date part in the current culture's short format, and the
            // query adds 00:00:00 and 23:59:59 so both end days count whole; e.g. From and To on
            // the same day select every admission on that day.
            string first = dateFrom.Value.ToShortDateString();
            string last = dateTo.Value.ToShortDateString();

            qry = "SELECT * \r\n" +
                "                FROM tblHospital \r\n" +
                "                INNER JOIN tblRecord ON tblRecord.record_id = tblHospital.record_id \r\n" +
                "                INNER JOIN tblPerson ON tblPerson.record_id = tblRecord.record_id \r\n" +
                "                WHERE hospital_date_in >= '" + first +
                " 00:00:00' AND hospital_date_in <= '" + last +
                " 23:59:59'";

            // The filters are appended before any ORDER BY because SQL needs WHERE conditions to
            // come before the ordering clause.
            if (chkDischarged.Checked)
                qry += " AND hospital_discharged = 0";

            if (chkExcludeInactive.Checked)
                qry += " AND record_inactive = 0";

            if (rbDateEntered.Checked)
                qry += " ORDER BY hospital_date_in";

            if (rbSurname.Checked)
                qry += " ORDER BY person_surname";

            DataTable dt = DataManager.Query(qry);
            // The table name must match the first argument of every AddColumn call below, which
            // ties those columns to this table.
            dt.TableName = "HospitalList";

            // When nothing matches, only the message appears: no preview is opened and
            // base.LaunchReport is not called.
            if (dt.Rows.Count == 0)
            {
                Prompt.Information("Sorry there were no people on hospital between these dates.",
                    "Hospital List");
            }

            else
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                
                OmegaReportTemplate doc = new OmegaReportTemplate("Hospital List", "HospitalList", "");
               
                // Each column names a field of the joined row, its header text, a width and an
                // 8-point Arial font.
                doc.AddColumn("HospitalList", "person_surname", "Surname", 75f, new Font("Arial", 8));
                doc.AddColumn("HospitalList", "record_address_1", "Address", 160f, new Font("Arial", 8));
                doc.AddColumn("HospitalList", "person_title", "Title", 50f, new Font("Arial", 8));
                doc.AddColumn("HospitalList", "person_forename", "Forename", 80f, new Font("Arial", 8));
                doc.AddColumn("HospitalList", "hospital_name", "Hospital", 80f, new Font("Arial", 8));
                doc.AddColumn("HospitalList", "hospital_ward", "Ward", 75f, new Font("Arial", 8));
                doc.AddColumn("HospitalList", "hospital_date_in", "Admitted", 75f, new Font("Arial", 8));
                doc.AddColumn("HospitalList", "hospital_date_discharged", "Discharged", 75f, new Font("Arial", 8));

                doc.ReportPages[0].ReportData = ds;

                // Address and surname are each paired with record_id as the field that decides
                // whether they count as unchanged from the row before.
                doc.list.SupressFieldsIfNoChange.Add(
                    new SuppressIfNoChange("record_address_1", "record_id"));

                doc.list.SupressFieldsIfNoChange.Add(
                    new SuppressIfNoChange("person_surname", "record_id"));


                Renlabex.Reports.Layout.PrintPreviewDialog pv = new Renlabex.Reports.Layout.PrintPreviewDialog();
                pv.Document = doc;
                // ShowDialog is modal, so base.LaunchReport runs only after the preview is closed.
                pv.ShowDialog();

                base.LaunchReport();
            }
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label2 = new Label();
            dateFrom = new SmartDateTimePicker();
            dateTo = new SmartDateTimePicker();
            label1 = new Label();
            label3 = new Label();
            label4 = new Label();
            chkDischarged = new CheckBox();
            rbDateEntered = new RadioButton();
            rbSurname = new RadioButton();
            groupBox1 = new GroupBox();
            chkExcludeInactive = new CheckBox();
            groupBoxArea1.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.SuspendLayout();
            screenPanel1.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxArea1
            // 
            groupBoxArea1.Controls.Add(chkExcludeInactive);
            groupBoxArea1.Controls.Add(groupBox1);
            groupBoxArea1.Controls.Add(chkDischarged);
            groupBoxArea1.Controls.Add(label4);
            groupBoxArea1.Controls.Add(label3);
            groupBoxArea1.Controls.Add(label1);
            groupBoxArea1.Controls.Add(dateTo);
            groupBoxArea1.Controls.Add(dateFrom);
            groupBoxArea1.Controls.Add(label2);
            groupBoxArea1.Size = new Size(386, 290);
            // 
            // splitContainer1
            // 
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Size = new Size(386, 290);
            // 
            // screenPanel1
            // 
            screenPanel1.ScreenName = "Hospital List";
            screenPanel1.Size = new Size(401, 339);
            // 
            // pnlButtonBar
            // 
            pnlButtonBar.Location = new Point(0, 339);
            pnlButtonBar.Size = new Size(401, 50);
            // 
            // label2
            // 
			            label2.Location = new Point(14, 26);
            label2.Name = "label2";
            label2.Size = new Size(347, 32);
            label2.TabIndex = 0;
            label2.Text = "Use this report to print out a list of people who are or who have been in hospital";
            // 
            // dateFrom
            // 
            dateFrom.Location = new Point(57, 85);
            dateFrom.Name = "dateFrom";
            dateFrom.Size = new Size(130, 20);
            dateFrom.TabIndex = 1;
            // 
            // dateTo
            // 
            dateTo.Location = new Point(219, 85);
            dateTo.Name = "dateTo";
            dateTo.Size = new Size(130, 20);
            dateTo.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(192, 88);
            label1.Name = "label1";
            label1.Size = new Size(20, 13);
            label1.TabIndex = 3;
            label1.Text = "To";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(14, 87);
            label3.Name = "label3";
            label3.Size = new Size(30, 13);
            label3.TabIndex = 4;
            label3.Text = "From";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new Point(14, 61);
            label4.Name = "label4";
            label4.Size = new Size(72, 13);
            label4.TabIndex = 7;
            label4.Text = "In Hospital:";
            // 
            // chkDischarged
            // 
            chkDischarged.AutoSize = true;
            chkDischarged.Checked = true;
            chkDischarged.CheckState = CheckState.Checked;
            chkDischarged.Location = new Point(17, 123);
            chkDischarged.Name = "chkDischarged";
            chkDischarged.Size = new Size(210, 17);
            chkDischarged.TabIndex = 8;
            chkDischarged.Text = "Exclude those discharged from hospital";
            chkDischarged.UseVisualStyleBackColor = true;
            // 
            // rbDateEntered
            // 
            rbDateEntered.AutoSize = true;
            rbDateEntered.Location = new Point(14, 46);
            rbDateEntered.Name = "rbDateEntered";
            rbDateEntered.Size = new Size(129, 17);
            rbDateEntered.TabIndex = 10;
            rbDateEntered.Text = "Date Entered Hospital";
            rbDateEntered.UseVisualStyleBackColor = true;
            // 
            // rbSurname
            // 
            rbSurname.AutoSize = true;
            rbSurname.Checked = true;
            rbSurname.Location = new Point(14, 23);
            rbSurname.Name = "rbSurname";
            rbSurname.Size = new Size(67, 17);
            rbSurname.TabIndex = 11;
            rbSurname.TabStop = true;
            rbSurname.Text = "Surname";
            rbSurname.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(rbSurname);
            groupBox1.Controls.Add(rbDateEntered);
            groupBox1.Location = new Point(17, 185);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(153, 81);
            groupBox1.TabIndex = 12;
            groupBox1.TabStop = false;
            groupBox1.Text = "Order report by";
            // 
            // chkExcludeInactive
            // 
            chkExcludeInactive.AutoSize = true;
            chkExcludeInactive.Checked = true;
            chkExcludeInactive.CheckState = CheckState.Checked;
            chkExcludeInactive.Location = new Point(17, 149);
            chkExcludeInactive.Name = "chkExcludeInactive";
            chkExcludeInactive.Size = new Size(142, 17);
            chkExcludeInactive.TabIndex = 13;
            chkExcludeInactive.Text = "Exclude inactive records";
            chkExcludeInactive.UseVisualStyleBackColor = true;
            // 
            // HospitalList
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(401, 389);
            Name = "HospitalList";
            ReportText = "Hospital List";
            Tag = "";
            Text = "Hospital List";
            groupBoxArea1.ResumeLayout(false);
            groupBoxArea1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            screenPanel1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
