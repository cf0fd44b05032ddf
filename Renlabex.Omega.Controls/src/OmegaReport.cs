/*
 * Base dialog for reports: a header panel holding a "Report Settings" group box above a button bar
 * with Run and Cancel. The static constructor, when Connected is true, fills a shared list with
 * the OmegaReport objects that Reflection.CreateObjectsByType returns for "OmegaReport", which
 * Reports then exposes. Derived reports set the category, name and security code fields and
 * override LaunchReport, which Run calls. A ReportCancelledException thrown from it ends the run
 * without an error, and Cancel closes the form.
 */
namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;


    using Renlabex.Controls;
    using Renlabex.Reports.Generation;

    public class OmegaReport : OmegaBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        protected string categoryName = "";
        protected string reportName  = "";
        protected string securityCode = "";

        /// <summary>
        /// Runs once, before the type is first used; when not connected the load is skipped and
        /// Reports stays null for the rest of the process.
        /// </summary>
        static OmegaReport()
        {
            if (Connected)
                LoadOmegaReports();
        }

        public OmegaReport()
        {
            InitializeComponent();
        }

        public static List<OmegaReport> Reports
        {
            get
            {
                return reports;
            }
        }

        /// <summary>
        /// The null check makes the load happen at most once. The cast in the foreach sits inside
        /// the try, so an element that is not an OmegaReport stops the loop there, and the reports
        /// already added are kept.
        /// </summary>
        private static void LoadOmegaReports()
        {
            if (reports != null) return;

            reports = new List<OmegaReport>();

            object[] objectList = Reflection.CreateObjectsByType("OmegaReport");
            try
            {
                foreach (OmegaReport or in objectList)
                {
                    reports.Add(or);
                }
            }
            catch (Exception) { }
        }

        public string CategoryName
        {
            get
            {
                return categoryName;
            }
        }

        public string ReportName
        {
            get
            {
                return reportName;
            }
        }

        public Image IconImage
        {
            get
            {
                return iconImage;
            }
            set
            {
                iconImage = value;
            }
        }

        public string SecurityCode
        {
            get
            {
                return securityCode;
            }
            set
            {
                securityCode = value;
            }
        }

        public string ReportText
        {
            get
            {
                // The title shown in the screen panel, which the designer sets to "Report".
                return screenPanel1.ScreenName;
            }
            set
            {
                screenPanel1.ScreenName = value;
            }
        }

        private static List<OmegaReport> reports;
        private Image iconImage;

        private void cmdRun_Click(object sender, EventArgs e)
        {
            try
            {
                LaunchReport();
            }
            catch (Renlabex.Reports.Exceptions.ReportCancelledException)
            {
            }
        }

        /// <summary>
        /// Empty here, so Run on the base form does nothing; derived reports override it.
        /// </summary>
        protected virtual void LaunchReport()
        {
           
        }


        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Dispose code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      
        #endregion

        #region Designer Code

        #region Extra Properties

        /// <summary>
        /// Null in the base form; derived reports can override it to supply their item.
        /// </summary>
        public virtual OmegaReportItem ReportItem
        {
            get { return null; }
        }

        #endregion

        private System.Windows.Forms.Button cmdRun;
        private System.Windows.Forms.Button cmdCancel;
        protected Renlabex.Controls.GroupBoxArea groupBoxArea1;
        public System.Windows.Forms.SplitContainer splitContainer1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OmegaReport));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdRun = new System.Windows.Forms.Button();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.splitContainer1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Controls.Properties.Resources.presentation_chart_24_shadow;
            this.screenPanel1.ScreenName = "Report";
            this.screenPanel1.Size = new System.Drawing.Size(544, 326);
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdRun);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 326);
            this.pnlButtonBar.Size = new System.Drawing.Size(544, 50);
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Controls.Properties.Resources.delete_plain_16;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(444, 12);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdRun
            // 
            this.cmdRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRun.Image = global::Renlabex.Omega.Controls.Properties.Resources.check_plain_16;
            this.cmdRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRun.Location = new System.Drawing.Point(350, 12);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(88, 28);
            this.cmdRun.TabIndex = 1;
            this.cmdRun.Text = "Run";
            this.cmdRun.UseVisualStyleBackColor = true;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea1.Margin = new System.Windows.Forms.Padding(8);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(529, 277);
            this.groupBoxArea1.TabIndex = 1;
            this.groupBoxArea1.Title = "Report Settings";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(7, 42);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxArea1);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Panel2MinSize = 0;
            this.splitContainer1.Size = new System.Drawing.Size(529, 277);
            this.splitContainer1.SplitterDistance = 524;
            this.splitContainer1.TabIndex = 2;
            // OmegaReport
            // 
            this.AcceptButton = this.cmdRun;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(544, 376);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OmegaReport";
            this.Text = "Report";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

     
        #endregion
    }
}
