/*
 * A report category control that sets its own look when built: white background, dark cyan text,
 * the category name "General", and background and icon images read from its embedded resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Reports.Controls.Categories
{
    public class General : ReportCategory
    {
        public General()
        {
            InitializeComponent();
            
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(General));
            this.SuspendLayout();
            // 
            // General
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CategoryName = "General";
            this.ForeColor = System.Drawing.Color.DarkCyan;
            this.IconImage = ((System.Drawing.Image)(resources.GetObject("$this.IconImage")));
            this.Name = "General";
            this.Size = new System.Drawing.Size(326, 252);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
