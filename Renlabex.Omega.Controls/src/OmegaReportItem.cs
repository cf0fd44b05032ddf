/*
 * A list entry control that wraps an OmegaReport, taking the report's name, icon and security code
 * at construction and styling itself as a transparent, hand-cursor link. Launch gates opening:
 * when a security code is set, it asks SecurityManager to test that privilege for the current user
 * and shows the report as a dialog only if the result code is "1000".
 */
using Renlabex.Reports;
using Renlabex.Reports.Controls;

namespace Renlabex.Omega.Controls {
    public class OmegaReportItem : ReportItem {
        public OmegaReportItem(OmegaReport report) {
            InitializeComponent();
            this.report = report;
            ReportName = report.ReportName;
            this.Icon = report.IconImage;
            this.Height = 23;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.MidnightBlue;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            SecurityCode = report.SecurityCode;
        }
        OmegaReport report;

        public override void Launch() {
            // A null or empty security code skips the privilege check entirely, so the report
            // opens for any user.
            if (this.SecurityCode != null && this.SecurityCode != "") {
                // Any result code other than "1000" shows a warning and returns without opening
                // the report.
                if (Omega.Core.Managers.SecurityManager.TestPrivilege(this.SecurityCode, Omega.Core.Managers.CurrentUser, 0).Code != "1000") {
                    System.Windows.Forms.MessageBox.Show("Sorry you don't have permission to use this feature. Please contact your System Administrator.", "Permission Denied", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
            }
            report.ShowDialog();
        }

        protected override void Dispose(bool disposing) {
            // The designer container is released only on explicit disposal, not during
            // finalization.
            if (disposing && (components != null)) {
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

            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        }
        private System.ComponentModel.IContainer components = null;

        #endregion

    }
}
