using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.ReportCategories
{
    /// <summary>
    /// Report category titled "Finance": the finance reports: envelopes, transactions and fund summaries (the reports and
    /// data selections whose category is "Finance"). Its name, icons and priority are all set in
    /// InitializeComponent.
    /// </summary>
    public class Finance : Renlabex.Omega.Controls.OmegaReportCategory
    {
        private System.ComponentModel.IContainer components = null;

        public Finance()
        {
            InitializeComponent();
        }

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Renlabex.Omega.Properties.Resources.money_envelope_shadow_32;
            this.CategoryName = "Finance";
            this.IconImage = global::Renlabex.Omega.Properties.Resources.money_envelope_shadow_24;
            this.Name = "Finance";
            this.Priority = 30;
            this.ResumeLayout(false);
        }
    }
}
