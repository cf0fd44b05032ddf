/*
 * Provides a dialog that prints an upcoming pastoral schedule, either for one staff member or for
 * a whole schedule. The two radio buttons switch which half of a split container is shown, so only
 * the matching combo is visible, and the description text changes with them. Run checks the chosen
 * item and the week count, then builds a StaffSchedules or Schedule object carrying the non-member
 * option. It shows that object's report in a modal preview. Run does not close the form, so
 * another report can be run afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Pastoral;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Class to allow a staff member or schedule to be selected, and a schedule report to be launched.
    /// </summary>
    public class frmPrintSchedule : OmegaBaseForm
    {
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RadioButton rbSchedule;
        private System.Windows.Forms.RadioButton rbStaff;
        private System.Windows.Forms.ComboBox cmbStaff;
        private System.Windows.Forms.ComboBox cmbWeeks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbSchedule;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkNonMembers;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="frmPrintSchedule"/> class.
        /// </summary>
        public frmPrintSchedule()
        {
            InitializeComponent();

            // Both lists are bound by their id columns, and cmdOk_Click reads those ids back
            // through SelectedValue.
            DataTable dtStaff = DataManager.Query("SELECT * FROM tblPastoralStaff WHERE pastoral_staff_hide = 0");
            cmbStaff.DataSource = Service.ReturnBlankRowDataTable(dtStaff);
            cmbStaff.ValueMember = "pastoral_staff_id";
            cmbStaff.DisplayMember = "pastoral_staff_name";

            DataTable dtSchedule = DataManager.Query("SELECT * FROM tblSchedule");
            cmbSchedule.DataSource = Service.ReturnBlankRowDataTable(dtSchedule);
            cmbSchedule.ValueMember = "schedule_id";
            cmbSchedule.DisplayMember = "schedule_description";

            // rbStaff is checked in InitializeComponent before its handler is attached, so no
            // event fires for it. The staff panel therefore has to be shown here.
            splitContainer1.Panel2Collapsed = true;
            splitContainer1.Panel1Collapsed = false;
        }

        /// <summary>
        /// Radio buttons in one container raise CheckedChanged on both the old and the new choice.
        /// The Checked guard lets only the newly selected button change the layout.
        /// </summary>
        private void rbStaff_CheckedChanged(object sender, EventArgs e)
        {
            //Staff option chose, show the staff splitContainer1 panel. 
            if (rbStaff.Checked == true)
            {
                splitContainer1.Panel2Collapsed = true;
                splitContainer1.Panel1Collapsed = false;
                lblDescription.Text = "Select a staff member to view their pastoral visitations.";
            }
        }

        private void rbSchedule_CheckedChanged(object sender, EventArgs e)
        {
            //Schedule option chose, show the schedule splitContainer1 panel. 
            if (rbSchedule.Checked == true)
            {
                splitContainer1.Panel2Collapsed = false;
                splitContainer1.Panel1Collapsed = true;
                lblDescription.Text = "Select a schedule to view the visits for all staff members on that schedule.";
            }
        }

        /// <summary>
        /// The two branches are separate ifs, but the radio buttons are exclusive, so at most one
        /// branch runs per click.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            
            //Staff chosen. Generate a schedule report for the staff member.
            if (rbStaff.Checked == true)
            {
                // A null selection and the value "0" both count as no staff member chosen, and
                // either one stops the run with an alert.
                if (cmbStaff.SelectedValue == null || cmbStaff.SelectedValue.ToString() == "0")
                {
                    Prompt.Alert("Please select a staff member", "Print Schedule");
                    return;
                }

                // The non-members option goes into the schedule object here; CreateReport later
                // receives only the week count.
                StaffSchedules staffSchedules = new StaffSchedules(cmbStaff.SelectedValue.ToString(), chkNonMembers.Checked);

                int weeks;
                // cmbWeeks is editable, so its text is parsed rather than its selected item. Any
                // integer passes, including values outside the listed 1 to 8, while text that is
                // not a whole number stops the run.
                if (!Int32.TryParse(cmbWeeks.Text, out weeks))
                {
                    Prompt.Alert("Please select a number of weeks", "Print Schedule");
                    return;
                }

                Renlabex.Reports.Layout.ReportDocument document = staffSchedules.CreateReport(weeks);

                Renlabex.Reports.Layout.PrintPreviewDialog dialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
                dialog.Document = document;

                dialog.ShowDialog();
            }

            //Schedule chosen, generate a schedule report for the schedule.
            if (rbSchedule.Checked == true)
            {
                // Same rule as the staff branch: a null or "0" schedule id counts as no selection.
                if (cmbSchedule.SelectedValue == null || cmbSchedule.SelectedValue.ToString() == "0")
                {
                    Prompt.Alert("Please select a schedule", "Print Schedule");
                    return;
                }

                // The schedule id and the non-member option are passed in together, as in the
                // staff branch.
                Pastoral.Schedule schedule = new Schedule(cmbSchedule.SelectedValue.ToString(), chkNonMembers.Checked);

                int weeks;
                if (!Int32.TryParse(cmbWeeks.Text, out weeks))
                {
                    Prompt.Alert("Please select a number of weeks", "Print Schedule");
                    return;
                }

                Renlabex.Reports.Layout.ReportDocument document = schedule.CreateReport(weeks);

                Renlabex.Reports.Layout.PrintPreviewDialog dialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
                dialog.Document = document;

                // The preview is modal, so the handler returns only once it closes, leaving this
                // form open.
                dialog.ShowDialog();
            }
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
        /// cmdCancel carries DialogResult.Cancel, which closes the form when it is shown as a
        /// dialog. cmdOk has no DialogResult and relies only on its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbWeeks = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cmbStaff = new System.Windows.Forms.ComboBox();
            this.cmbSchedule = new System.Windows.Forms.ComboBox();
            this.rbSchedule = new System.Windows.Forms.RadioButton();
            this.rbStaff = new System.Windows.Forms.RadioButton();
            this.chkNonMembers = new System.Windows.Forms.CheckBox();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Icon = Renlabex.Omega.Properties.Resources.printer_view;
            this.screenPanel1.ScreenName = "Print Pastoral Schedule";
            this.screenPanel1.Size = new System.Drawing.Size(388, 267);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdOk);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 267);
            this.pnlButtonBar.Size = new System.Drawing.Size(388, 50);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Image = Renlabex.Omega.Properties.Resources.check;
            this.cmdOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOk.Location = new System.Drawing.Point(195, 10);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 28);
            this.cmdOk.TabIndex = 9;
            this.cmdOk.Text = " &Run";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(289, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 10;
            this.cmdCancel.Text = "    &Cancel";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(376, 34);
            this.label1.TabIndex = 2;
            this.label1.Text = "From here you can view and print a pastoral schedule, either by staff member or by the schedule itself. ";
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.chkNonMembers);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.cmbWeeks);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.lblDescription);
            this.groupBoxArea1.Controls.Add(this.splitContainer1);
            this.groupBoxArea1.Controls.Add(this.rbSchedule);
            this.groupBoxArea1.Controls.Add(this.rbStaff);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(6, 75);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(376, 186);
            this.groupBoxArea1.TabIndex = 3;
            this.groupBoxArea1.Title = "Report Options";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(204, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "weeks";
            // 
            // cmbWeeks
            // 
            this.cmbWeeks.FormattingEnabled = true;
            this.cmbWeeks.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.cmbWeeks.Location = new System.Drawing.Point(150, 120);
            this.cmbWeeks.Name = "cmbWeeks";
            this.cmbWeeks.Size = new System.Drawing.Size(50, 21);
            this.cmbWeeks.TabIndex = 10;
            this.cmbWeeks.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "View schedule for upcoming ";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(5, 58);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(368, 22);
            this.lblDescription.TabIndex = 8;
            this.lblDescription.Text = "Select a staff member to view their pastoral visitations.";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(3, 74);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.cmbStaff);
            this.splitContainer1.Panel2.Controls.Add(this.cmbSchedule);
            this.splitContainer1.Size = new System.Drawing.Size(322, 41);
            this.splitContainer1.SplitterDistance = 147;
            this.splitContainer1.TabIndex = 7;
            // 
            // cmbStaff
            // 
            this.cmbStaff.FormattingEnabled = true;
            this.cmbStaff.Location = new System.Drawing.Point(4, 9);
            this.cmbStaff.Name = "cmbStaff";
            this.cmbStaff.Size = new System.Drawing.Size(140, 21);
            this.cmbStaff.TabIndex = 9;
            // 
            // cmbSchedule
            // 
            this.cmbSchedule.FormattingEnabled = true;
            this.cmbSchedule.Location = new System.Drawing.Point(6, 9);
            this.cmbSchedule.Name = "cmbSchedule";
            this.cmbSchedule.Size = new System.Drawing.Size(140, 21);
            this.cmbSchedule.TabIndex = 10;
            // 
            // rbSchedule
            // 
            this.rbSchedule.AutoSize = true;
            this.rbSchedule.Location = new System.Drawing.Point(117, 29);
            this.rbSchedule.Name = "rbSchedule";
            this.rbSchedule.Size = new System.Drawing.Size(108, 17);
            this.rbSchedule.TabIndex = 6;
            this.rbSchedule.Text = "Print by Schedule";
            this.rbSchedule.UseVisualStyleBackColor = true;
            this.rbSchedule.CheckedChanged += new System.EventHandler(this.rbSchedule_CheckedChanged);
            // 
            // rbStaff
            // 
            this.rbStaff.AutoSize = true;
            this.rbStaff.Checked = true;
            this.rbStaff.Location = new System.Drawing.Point(8, 29);
            this.rbStaff.Name = "rbStaff";
            this.rbStaff.Size = new System.Drawing.Size(85, 17);
            this.rbStaff.TabIndex = 5;
            this.rbStaff.TabStop = true;
            this.rbStaff.Text = "Print by Staff";
            this.rbStaff.UseVisualStyleBackColor = true;
            this.rbStaff.CheckedChanged += new System.EventHandler(this.rbStaff_CheckedChanged);
            // 
            // chkNonMembers
            // 
            this.chkNonMembers.AutoSize = true;
            this.chkNonMembers.Location = new System.Drawing.Point(7, 156);
            this.chkNonMembers.Name = "chkNonMembers";
            this.chkNonMembers.Size = new System.Drawing.Size(130, 17);
            this.chkNonMembers.TabIndex = 12;
            this.chkNonMembers.Text = "Include Non Members";
            this.chkNonMembers.UseVisualStyleBackColor = true;
            // 
            // frmPrintSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 317);
            this.Name = "frmPrintSchedule";
            this.Text = "Print Schedule";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
