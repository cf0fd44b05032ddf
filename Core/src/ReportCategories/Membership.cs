using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.ReportCategories
{
    /// <summary>
    /// Report category titled "Membership": the membership reports: members, families, households, districts, voters, communicants and declarations (the reports and
    /// data selections whose category is "Membership"). Its name, icons and priority are all set in
    /// InitializeComponent.
    /// </summary>
    public class Membership : Renlabex.Omega.Controls.OmegaReportCategory
    {
        private System.ComponentModel.IContainer components = null;

        public Membership()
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
            this.BackgroundImage = global::Renlabex.Omega.Properties.Resources.users_family_32;
            this.CategoryName = "Membership";
            this.IconImage = global::Renlabex.Omega.Properties.Resources.users_family_shadow_24;
            this.Name = "Membership";
            this.Priority = 20;
            this.ResumeLayout(false);
        }
    }
}
