/*
 * Base edit form. Assigning ID stores the value and then calls the virtual LoadDetails with it.
 * LoadDetails does nothing here, so subclasses override it to fill their controls. The designer
 * code only sizes the inherited screenPanel1 and pnlButtonBar.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Renlabex.Omega.Accounts.Controls
{
    public class EditForm : Renlabex.Omega.Controls.OmegaBaseForm
    {
        /// <summary>
        /// Stays empty until the ID setter runs, and nothing in this class reads it.
        /// </summary>
        string id = "";

        public EditForm()
        {
            InitializeComponent();
        }

        public string ID
        {
            set
            {
                this.id = value;
                // The id is stored before LoadDetails runs, so an override can read the field as
                // well as its argument.
                this.LoadDetails(this.id);
            }
        }

        public virtual void LoadDetails(string id)
        {
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Size = new System.Drawing.Size(300, 191);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Size = new System.Drawing.Size(300, 50);
            // 
            // EditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 241);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditForm";
            this.Text = "EditForm";
            this.ResumeLayout(false);

        }
    }
}
