using Renlabex.Omega.Properties;using System.ComponentModel;

namespace Renlabex.Omega
{
    partial class frmDataCheck
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Label label1;
        private global::Renlabex.Controls.IconImages.LifebeltImage lifeBeltImage1;
        private System.Windows.Forms.Button cmdBegin;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdViewReport;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataCheck));
            this.lifeBeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.cmdBegin = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdViewReport = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.cmdBegin);
            this.screenPanel1.Controls.Add(this.progressBar1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.lifeBeltImage1);
            this.screenPanel1.Icon = Resources.data_ok_24_shadow;
            this.screenPanel1.ScreenName = "Data Consistancy Check";
            this.screenPanel1.Size = new System.Drawing.Size(536, 200);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdViewReport);
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 200);
            this.pnlButtonBar.Size = new System.Drawing.Size(536, 50);
            // 
            // lifeBeltImage1
            // 
            this.lifeBeltImage1.BackColor = System.Drawing.Color.Transparent;
            this.lifeBeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifeBeltImage1.Image")));
            this.lifeBeltImage1.Location = new System.Drawing.Point(22, 51);
            this.lifeBeltImage1.Name = "lifeBeltImage1";
            this.lifeBeltImage1.Size = new System.Drawing.Size(16, 16);
            this.lifeBeltImage1.TabIndex = 0;
            this.lifeBeltImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(52, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(472, 52);
            this.label1.TabIndex = 1;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(55, 139);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(332, 23);
            this.progressBar1.TabIndex = 2;
            // 
            // cmdBegin
            // 
            this.cmdBegin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdBegin.Image = Resources.gear_16_plain;
            this.cmdBegin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdBegin.Location = new System.Drawing.Point(393, 139);
            this.cmdBegin.Name = "cmdBegin";
            this.cmdBegin.Size = new System.Drawing.Size(83, 23);
            this.cmdBegin.TabIndex = 3;
            this.cmdBegin.Text = "   &Begin";
            this.cmdBegin.UseVisualStyleBackColor = true;
            this.cmdBegin.Click += new System.EventHandler(this.cmdBegin_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Image = Resources.delete_plain_16;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(428, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(96, 28);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "   &Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            // 
            // cmdViewReport
            // 
            this.cmdViewReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdViewReport.Image = Resources.view_16_plain;
            this.cmdViewReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdViewReport.Location = new System.Drawing.Point(12, 10);
            this.cmdViewReport.Name = "cmdViewReport";
            this.cmdViewReport.Size = new System.Drawing.Size(117, 29);
            this.cmdViewReport.TabIndex = 1;
            this.cmdViewReport.Text = "   &View Report";
            this.cmdViewReport.UseVisualStyleBackColor = true;
            this.cmdViewReport.Visible = false;
            this.cmdViewReport.Click += new System.EventHandler(this.cmdViewReport_Click);
            // 
            // frmDataCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 250);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataCheck";
            this.Text = "Data Consistancy Check";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
