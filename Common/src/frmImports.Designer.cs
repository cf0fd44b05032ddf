using System;
using System.Windows.Forms;

namespace Renlabex.Omega
{
    partial class frmImports
    {
        #region Fields (12)

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.RenlabexGrid lstPrevious;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.IconImages.WarningImage warningImage1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        #endregion Fields

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImports));
            this.cmdClose = new System.Windows.Forms.Button();
            this.lstPrevious = new Renlabex.Controls.RenlabexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.warningImage1 = new Renlabex.Controls.IconImages.WarningImage();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.cmdImport = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.textBox2);
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.Controls.Add(this.cmdImport);
            this.screenPanel1.Controls.Add(this.cmdBrowse);
            this.screenPanel1.Controls.Add(this.txtFilename);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.warningImage1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.lstPrevious);
            this.screenPanel1.Icon = Renlabex.Omega.Properties.Resources.data_into_24_shadow;
            this.screenPanel1.ScreenName = "Contact Imports";
            this.screenPanel1.Size = new System.Drawing.Size(600, 315);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 315);
            this.pnlButtonBar.Size = new System.Drawing.Size(600, 50);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Image = Renlabex.Omega.Properties.Resources.check;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(498, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(90, 28);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "  &Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            // 
            // lstPrevious
            // 
            this.lstPrevious.BackColor = System.Drawing.Color.White;
            this.lstPrevious.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstPrevious.BorderWidth = 1;
            this.lstPrevious.DefaultColumnWidth = 100;
            this.lstPrevious.DefaultRowHeight = 18;
            this.lstPrevious.EmptyMessage = "";
            this.lstPrevious.FireEvents = true;
            this.lstPrevious.GridBehaviour = null;
            this.lstPrevious.HeadingHeight = 18;
            this.lstPrevious.Location = new System.Drawing.Point(12, 173);
            this.lstPrevious.Name = "lstPrevious";
            this.lstPrevious.PrintColumnWidths = "";
            this.lstPrevious.PrintLandscape = false;
            this.lstPrevious.PrintTitle = "Untitled";
            this.lstPrevious.SelectedIndex = -1;
            this.lstPrevious.SelectedValue = null;
            this.lstPrevious.Size = new System.Drawing.Size(576, 126);
            this.lstPrevious.SortColumn = null;
            this.lstPrevious.SortDirection = true;
            this.lstPrevious.TabIndex = 0;
            this.lstPrevious.VScrollPosition = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(34, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(554, 41);
            this.label1.TabIndex = 1;
            this.label1.Text = "Importing contacts is dangerous and can cause damage to your data if use irresponsibly. Please ensure you have take adequate backups before continuing.";
            // 
            // warningImage1
            // 
            this.warningImage1.BackColor = System.Drawing.Color.Transparent;
            this.warningImage1.Image = ((System.Drawing.Image)(resources.GetObject("warningImage1.Image")));
            this.warningImage1.Location = new System.Drawing.Point(12, 49);
            this.warningImage1.Name = "warningImage1";
            this.warningImage1.Size = new System.Drawing.Size(16, 16);
            this.warningImage1.TabIndex = 2;
            this.warningImage1.Tooltip = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "File:";
            // 
            // txtFilename
            // 
            this.txtFilename.Location = new System.Drawing.Point(94, 105);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(262, 20);
            this.txtFilename.TabIndex = 4;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(362, 103);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(91, 23);
            this.cmdBrowse.TabIndex = 5;
            this.cmdBrowse.Text = "Browse...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Description:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(94, 132);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(262, 20);
            this.textBox2.TabIndex = 7;
            // 
            // cmdImport
            // 
            this.cmdImport.Image = Renlabex.Omega.Properties.Resources.data_into_16_plain;
            this.cmdImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdImport.Location = new System.Drawing.Point(362, 129);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(91, 23);
            this.cmdImport.TabIndex = 5;
            this.cmdImport.Text = "  &Import";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // frmImports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(600, 365);
            this.Name = "frmImports";
            this.Text = "Contact Imports";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
