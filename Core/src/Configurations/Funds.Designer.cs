namespace Renlabex.Omega.Configurations
{
    partial class Funds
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Funds));
            this.lstFunds = new Renlabex.Controls.RenlabexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.cmdDeleteFund = new System.Windows.Forms.Button();
            this.cmdEditCategory = new System.Windows.Forms.Button();
            this.cmdAddCategory = new System.Windows.Forms.Button();
            this.chkShowAll = new System.Windows.Forms.CheckBox();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.SuspendLayout();
            // 
            // lstFunds
            // 
            this.lstFunds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFunds.BackColor = System.Drawing.Color.White;
            this.lstFunds.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstFunds.BorderWidth = 1;
            this.lstFunds.DefaultColumnWidth = 100;
            this.lstFunds.DefaultRowHeight = 18;
            this.lstFunds.EmptyMessage = "No Funds setup";
            this.lstFunds.FireEvents = true;
            this.lstFunds.GridBehaviour = null;
            this.lstFunds.HeadingHeight = 18;
            this.lstFunds.Location = new System.Drawing.Point(3, 52);
            this.lstFunds.Name = "lstFunds";
            this.lstFunds.PrintColumnWidths = "";
            this.lstFunds.PrintLandscape = false;
            this.lstFunds.PrintTitle = "Untitled";
            this.lstFunds.SelectedIndex = -1;
            this.lstFunds.SelectedValue = null;
            this.lstFunds.Size = new System.Drawing.Size(285, 178);
            this.lstFunds.SortColumn = null;
            this.lstFunds.SortDirection = true;
            this.lstFunds.TabIndex = 0;
            this.lstFunds.VScrollPosition = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(25, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(420, 40);
            this.label1.TabIndex = 4;
            this.label1.Text = "To record income you first need to create funds. You can create as many funds as" +
                " you need, and can return to add new funds at any time.";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(3, 9);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 5;
            this.infoImage1.Tooltip = "";
            // 
            // cmdDeleteFund
            // 
            this.cmdDeleteFund.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeleteFund.AutoSize = true;
            this.cmdDeleteFund.BackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteFund.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDeleteFund.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdDeleteFund.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDeleteFund.Location = new System.Drawing.Point(294, 120);
            this.cmdDeleteFund.Name = "cmdDeleteFund";
            this.cmdDeleteFund.Size = new System.Drawing.Size(151, 28);
            this.cmdDeleteFund.TabIndex = 3;
            this.cmdDeleteFund.Text = "&Delete Fund...";
            this.cmdDeleteFund.UseVisualStyleBackColor = false;
            this.cmdDeleteFund.Click += new System.EventHandler(this.cmdDeleteFund_Click);
            // 
            // cmdEditCategory
            // 
            this.cmdEditCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditCategory.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditCategory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdEditCategory.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEditCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEditCategory.Location = new System.Drawing.Point(294, 86);
            this.cmdEditCategory.Name = "cmdEditCategory";
            this.cmdEditCategory.Size = new System.Drawing.Size(151, 28);
            this.cmdEditCategory.TabIndex = 2;
            this.cmdEditCategory.Text = "&Edit Fund...";
            this.cmdEditCategory.UseVisualStyleBackColor = false;
            this.cmdEditCategory.Click += new System.EventHandler(this.cmdEditCategory_Click);
            // 
            // cmdAddCategory
            // 
            this.cmdAddCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddCategory.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddCategory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddCategory.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdAddCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddCategory.Location = new System.Drawing.Point(294, 52);
            this.cmdAddCategory.Name = "cmdAddCategory";
            this.cmdAddCategory.Size = new System.Drawing.Size(151, 28);
            this.cmdAddCategory.TabIndex = 1;
            this.cmdAddCategory.Text = "&Create Fund...";
            this.cmdAddCategory.UseVisualStyleBackColor = false;
            this.cmdAddCategory.Click += new System.EventHandler(this.cmdAddCategory_Click);
            // 
            // chkShowAll
            // 
            this.chkShowAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowAll.AutoSize = true;
            this.chkShowAll.Location = new System.Drawing.Point(3, 240);
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.Size = new System.Drawing.Size(242, 17);
            this.chkShowAll.TabIndex = 6;
            this.chkShowAll.Text = "Show all funds when recording sundry income";
            this.chkShowAll.UseVisualStyleBackColor = true;
            this.chkShowAll.CheckedChanged += new System.EventHandler(this.chkShowAll_CheckedChanged);
            // 
            // helpButton1
            // 
            this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "When ticked, this option means that when recording sundry income, only those fund" +
                "s marked as \"Sundry Fund Only\" are shown. When unticked, all funds will be displa" +
                "yed when recording sundry income";
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(246, 241);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 7;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // Funds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.chkShowAll);
            this.Controls.Add(this.infoImage1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdDeleteFund);
            this.Controls.Add(this.cmdEditCategory);
            this.Controls.Add(this.cmdAddCategory);
            this.Controls.Add(this.lstFunds);
            this.Description = "Create funds for categorising income.";
            this.Name = "Funds";
            this.Priority = 40;
            this.SecurityCode = "Finance\\Income Recording\\Setup";
            this.Size = new System.Drawing.Size(448, 266);
            this.Title = "Funds";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Renlabex.Controls.RenlabexGrid lstFunds;
        private System.Windows.Forms.Button cmdDeleteFund;
        private System.Windows.Forms.Button cmdEditCategory;
        private System.Windows.Forms.Button cmdAddCategory;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.CheckBox chkShowAll;
        private Renlabex.Controls.HelpButton helpButton1;
       
    }
}
