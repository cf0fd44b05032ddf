/*
 * Declares the "Pastoral" report category with its background image, icon and priority 40, all set
 * in InitializeComponent from the constructor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.ReportCategories
{
    public class Pastoral : Renlabex.Omega.Controls.OmegaReportCategory
    {
        private System.ComponentModel.IContainer components = null;

        public Pastoral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer container is released only when disposing is true, before the base class
        /// disposes the rest.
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Renlabex.Omega.Properties.Resources.sun_and_cloud_plain_128;
            this.CategoryName = "Pastoral";
            this.IconImage = global::Renlabex.Omega.Properties.Resources.sun_and_cloud_shadow_24;
            this.Name = "Pastoral";
            this.Priority = 40;
            this.ResumeLayout(false);
        }
    }
}
