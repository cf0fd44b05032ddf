/*
 * Report category listed as "Organisations", with its icon, background image and priority of 50
 * all set in InitializeComponent; the constructor only runs that setup.
 */
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.ReportCategories {
    public class Organisations : OmegaReportCategory {

        #region Component Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container only on an explicit dispose and only when one was
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        public Organisations() {
            // Initialize components.
            InitializeComponent();
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // Organisations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Renlabex.Omega.Properties.Resources.checkbox_128_plain;
            this.CategoryName = "Organisations";
            this.IconImage = global::Renlabex.Omega.Properties.Resources.checkbox_shadow_24;
            this.Name = "Organisations";
            this.Priority = 50;
            this.ResumeLayout(false);
        }
    }

}
