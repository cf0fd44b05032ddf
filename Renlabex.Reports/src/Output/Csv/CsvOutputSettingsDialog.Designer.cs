namespace Renlabex.Reports.Output.Csv
{
    partial class CsvOutputSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CsvOutputSettingsDialog));
            this.lstAvailable = new Renlabex.Controls.RenlabexGrid();
            this.lstInUse = new Renlabex.Controls.RenlabexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdDown = new System.Windows.Forms.Button();
            this.cmdUp = new System.Windows.Forms.Button();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdUse = new System.Windows.Forms.Button();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.label2 = new System.Windows.Forms.Label();
            this.chkShowDialog = new System.Windows.Forms.CheckBox();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.chkExport = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lstAvailable
            // 
            this.lstAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstAvailable.BackColor = System.Drawing.Color.White;
            this.lstAvailable.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstAvailable.BorderWidth = 1;
            this.lstAvailable.DefaultColumnWidth = 100;
            this.lstAvailable.DefaultRowHeight = 18;
            this.lstAvailable.FireEvents = true;
            this.lstAvailable.GridBehaviour = null;
            this.lstAvailable.HeadingHeight = 18;
            this.lstAvailable.Location = new System.Drawing.Point(12, 87);
            this.lstAvailable.Name = "lstAvailable";
            this.lstAvailable.PrintColumnWidths = "";
            this.lstAvailable.PrintLandscape = false;
            this.lstAvailable.PrintTitle = "Untitled";
            this.lstAvailable.SelectedIndex = -1;
            this.lstAvailable.SelectedValue = null;
            this.lstAvailable.Size = new System.Drawing.Size(197, 220);
            this.lstAvailable.SortColumn = null;
            this.lstAvailable.SortDirection = true;
            this.lstAvailable.TabIndex = 0;
            this.lstAvailable.VScrollPosition = 0;
            this.lstAvailable.DoubleClick += new System.EventHandler(this.lstAvailable_DoubleClick);
            // 
            // lstInUse
            // 
            this.lstInUse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstInUse.BackColor = System.Drawing.Color.White;
            this.lstInUse.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstInUse.BorderWidth = 1;
            this.lstInUse.DefaultColumnWidth = 100;
            this.lstInUse.DefaultRowHeight = 18;
            this.lstInUse.FireEvents = true;
            this.lstInUse.GridBehaviour = null;
            this.lstInUse.HeadingHeight = 18;
            this.lstInUse.Location = new System.Drawing.Point(318, 87);
            this.lstInUse.Name = "lstInUse";
            this.lstInUse.PrintColumnWidths = "";
            this.lstInUse.PrintLandscape = false;
            this.lstInUse.PrintTitle = "Untitled";
            this.lstInUse.SelectedIndex = -1;
            this.lstInUse.SelectedValue = null;
            this.lstInUse.Size = new System.Drawing.Size(176, 224);
            this.lstInUse.SortColumn = null;
            this.lstInUse.SortDirection = true;
            this.lstInUse.TabIndex = 0;
            this.lstInUse.VScrollPosition = 0;
            this.lstInUse.DoubleClick += new System.EventHandler(this.lstInUse_DoubleClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(36, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(466, 66);
            this.label1.TabIndex = 3;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Reports.Properties.Resources.check_plain_16;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(432, 373);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(115, 28);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "   &Save && Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdDown
            // 
            this.cmdDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDown.Image = global::Renlabex.Reports.Properties.Resources.arrow_down_green_16_plain;
            this.cmdDown.Location = new System.Drawing.Point(500, 179);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(47, 23);
            this.cmdDown.TabIndex = 5;
            this.cmdDown.UseVisualStyleBackColor = true;
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // 
            // cmdUp
            // 
            this.cmdUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUp.Image = global::Renlabex.Reports.Properties.Resources.arrow_up_green_16_plain;
            this.cmdUp.Location = new System.Drawing.Point(500, 150);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(47, 23);
            this.cmdUp.TabIndex = 4;
            this.cmdUp.UseVisualStyleBackColor = true;
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(14, 18);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 2;
            this.infoImage1.Tooltip = "";
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemove.Image = global::Renlabex.Reports.Properties.Resources.arrow_left_blue_16_plain;
            this.cmdRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemove.Location = new System.Drawing.Point(215, 179);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(97, 23);
            this.cmdRemove.TabIndex = 1;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdUse
            // 
            this.cmdUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUse.Image = global::Renlabex.Reports.Properties.Resources.arrow_right_blue_plain_16;
            this.cmdUse.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdUse.Location = new System.Drawing.Point(215, 150);
            this.cmdUse.Name = "cmdUse";
            this.cmdUse.Size = new System.Drawing.Size(97, 23);
            this.cmdUse.TabIndex = 1;
            this.cmdUse.Text = "Add";
            this.cmdUse.UseVisualStyleBackColor = true;
            this.cmdUse.Click += new System.EventHandler(this.cmdUse_Click);
            // 
            // ideaImage1
            // 
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(14, 316);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 6;
            this.ideaImage1.Tooltip = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(36, 317);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(327, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Hint: Try double-clicking field names to add or remove them.";
            // 
            // chkShowDialog
            // 
            this.chkShowDialog.AutoSize = true;
            this.chkShowDialog.Location = new System.Drawing.Point(39, 380);
            this.chkShowDialog.Name = "chkShowDialog";
            this.chkShowDialog.Size = new System.Drawing.Size(260, 17);
            this.chkShowDialog.TabIndex = 7;
            this.chkShowDialog.Text = "Always show this dialog before running this report.";
            this.chkShowDialog.UseVisualStyleBackColor = true;
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "Once configured this report will automatically export with the settings configure" +
                "d here. By checking this box it will cause this dialog to reappear just before r" +
                "unning the report each time.";
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(305, 380);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 8;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // chkExport
            // 
            this.chkExport.AutoSize = true;
            this.chkExport.Location = new System.Drawing.Point(39, 351);
            this.chkExport.Name = "chkExport";
            this.chkExport.Size = new System.Drawing.Size(271, 17);
            this.chkExport.TabIndex = 7;
            this.chkExport.Text = "Save this export as a file instead of opening in Excel";
            this.chkExport.UseVisualStyleBackColor = true;
            // 
            // CsvOutputSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 416);
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.chkExport);
            this.Controls.Add(this.chkShowDialog);
            this.Controls.Add(this.ideaImage1);
            this.Controls.Add(this.cmdDown);
            this.Controls.Add(this.cmdUp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.infoImage1);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdUse);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lstInUse);
            this.Controls.Add(this.lstAvailable);
            this.Name = "CsvOutputSettingsDialog";
            this.Text = "Export Field Selection";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Renlabex.Controls.RenlabexGrid lstAvailable;
        private Renlabex.Controls.RenlabexGrid lstInUse;
        private System.Windows.Forms.Button cmdUse;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdDown;
        private System.Windows.Forms.Button cmdUp;
        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkShowDialog;
        private Renlabex.Controls.HelpButton helpButton1;
        private System.Windows.Forms.CheckBox chkExport;




    }
}
