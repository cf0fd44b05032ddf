/*
 * Collects a report period and shows the statistics report in a modal print preview. The
 * constructor builds the controls. Run reads the start and end dates from the date-range control,
 * passes them to PCIReportDisplay and hands the resulting document to a preview dialog. Cancel
 * closes the form.
 */
using System;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using System.Windows.Forms;
using System.ComponentModel;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Reports;
using Renlabex.Reports.Layout;

namespace Renlabex.Omega.Membership.Reports
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Dialog that takes a report period and opens the statistics report in a print preview.
    /// </summary>
    public class PCIReport : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdRun;
        private Renlabex.Omega.Controls.DateRangeSetting dateRangeSetting1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;


        /// <summary>
        /// Disposes the designer components container, if one was created, before the base form
        /// does its own disposal.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PCIReport));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdRun = new System.Windows.Forms.Button();
            this.dateRangeSetting1 = new Renlabex.Omega.Controls.DateRangeSetting();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.dateRangeSetting1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.note_ok_24_shadow;
            this.screenPanel1.ScreenName = "PCI Report";
            this.screenPanel1.Size = new System.Drawing.Size(436, 165);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdRun);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 165);
            this.pnlButtonBar.Size = new System.Drawing.Size(436, 50);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(343, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(81, 28);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdRun
            // 
            this.cmdRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRun.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRun.Location = new System.Drawing.Point(255, 10);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(82, 28);
            this.cmdRun.TabIndex = 1;
            this.cmdRun.Text = "    &Run";
            this.cmdRun.UseVisualStyleBackColor = true;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // dateRangeSetting1
            // 
            this.dateRangeSetting1.DateValues = ((Renlabex.Omega.Controls.DateRangeValues)(resources.GetObject("dateRangeSetting1.DateValues")));
            this.dateRangeSetting1.EndDate = new System.DateTime(2008, 1, 10, 0, 0, 0, 0);
            this.dateRangeSetting1.Location = new System.Drawing.Point(12, 71);
            this.dateRangeSetting1.Name = "dateRangeSetting1";
            this.dateRangeSetting1.Size = new System.Drawing.Size(408, 32);
            this.dateRangeSetting1.StartDate = new System.DateTime(2008, 1, 10, 0, 0, 0, 0);
            this.dateRangeSetting1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Report Period";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(50, 117);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(253, 38);
            this.label2.TabIndex = 2;
            this.label2.Text = "The date specified here will only affect statistics that are period dependant suc" +
                "h as questions 4 and 5.";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((global::System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(24, 117);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 3;
            this.infoImage1.Tooltip = "";
            // 
            // PCIReport
            // 
            this.AcceptButton = this.cmdRun;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(436, 215);
            this.Name = "PCIReport";
            this.Text = "PCI Report";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        public PCIReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs from the Run button and also on Enter, because cmdRun is set as the form's
        /// AcceptButton.
        /// </summary>
        private void cmdRun_Click(object sender, EventArgs e)
        {
            DateTime startdate = this.dateRangeSetting1.StartDate;
            DateTime enddate = this.dateRangeSetting1.EndDate;

            // The on-screen note says only period-dependent statistics use these dates, so the
            // rest of the report is the same for any range.
            ReportDocument pci = new PCIReportDisplay(startdate, enddate);

            Renlabex.Reports.Layout.PrintPreviewDialog dlg = new Renlabex.Reports.Layout.PrintPreviewDialog();
            dlg.Document = pci;
            // The preview is modal and this dialog is not closed afterwards, so another period can
            // be run straight away.
            dlg.ShowDialog();
        }

        /// <summary>
        /// Runs from the Cancel button and also on Escape, because cmdCancel is set as the form's
        /// CancelButton.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
