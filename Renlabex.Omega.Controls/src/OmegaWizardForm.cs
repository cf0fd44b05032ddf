/*
 * A WizardForm subclass that only restyles the inherited panel1 with a dim grey background and
 * white text, and sets a 696×407 client size and the resource icon; it adds no behaviour of its
 * own.
 */
namespace Renlabex.Omega.Controls
{
    #region Using directives

    using System.ComponentModel;
    using System.Windows.Forms;

    #endregion

    public class OmegaWizardForm : Renlabex.Controls.WizardForm
    {
        private System.ComponentModel.IContainer components = null;

        public OmegaWizardForm()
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OmegaWizardForm));
            this.SuspendLayout();
            // panel1
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.ForeColor = System.Drawing.Color.White;
            // OmegaWizardForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 407);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OmegaWizardForm";
            this.Text = "OmegaWizardForm";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
