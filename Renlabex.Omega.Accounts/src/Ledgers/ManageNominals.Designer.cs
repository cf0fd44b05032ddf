namespace Renlabex.Omega.Accounts.Ledgers
{
    partial class ManageNominals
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageNominals));
            this.cmdOK = new System.Windows.Forms.Button();
            this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
            this.cmbAccountType = new System.Windows.Forms.ComboBox();
            this.nominalCode = new Renlabex.Controls.NumericTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblNominalCategory = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdAttachNominal = new System.Windows.Forms.Button();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.categoryCodeMax = new Renlabex.Controls.NumericTextBox();
            this.categoryCodeMin = new Renlabex.Controls.NumericTextBox();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.label4 = new System.Windows.Forms.Label();
            this.rbHeadingSub = new System.Windows.Forms.RadioButton();
            this.rbHeadingTli = new System.Windows.Forms.RadioButton();
            this.cmdAddHeading = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNewCategory = new System.Windows.Forms.TextBox();
            this.grpRemove = new Renlabex.Controls.GroupBoxArea();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.nominalTree = new Renlabex.Omega.Accounts.Controls.LedgerTreeView();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea3.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.grpRemove.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.grpRemove);
            this.screenPanel1.Controls.Add(this.groupBoxArea3);
            this.screenPanel1.Controls.Add(this.groupBoxArea2);
            this.screenPanel1.Controls.Add(this.nominalTree);
            this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.books_preferences_shadow_24;
            this.screenPanel1.ScreenName = "Manage Nominals";
            this.screenPanel1.Size = new System.Drawing.Size(730, 466);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 466);
            this.pnlButtonBar.Size = new System.Drawing.Size(730, 50);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(628, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(90, 28);
            this.cmdOK.TabIndex = 12;
            this.cmdOK.Text = "   &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // groupBoxArea3
            // 
            this.groupBoxArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea3.BackColor = System.Drawing.Color.White;
            this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea3.Controls.Add(this.cmbAccountType);
            this.groupBoxArea3.Controls.Add(this.nominalCode);
            this.groupBoxArea3.Controls.Add(this.label10);
            this.groupBoxArea3.Controls.Add(this.label8);
            this.groupBoxArea3.Controls.Add(this.txtAccountName);
            this.groupBoxArea3.Controls.Add(this.lblNominalCategory);
            this.groupBoxArea3.Controls.Add(this.label7);
            this.groupBoxArea3.Controls.Add(this.label3);
            this.groupBoxArea3.Controls.Add(this.cmdAttachNominal);
            this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea3.Highlighted = false;
            this.groupBoxArea3.Location = new System.Drawing.Point(325, 244);
            this.groupBoxArea3.Name = "groupBoxArea3";
            this.groupBoxArea3.Size = new System.Drawing.Size(393, 139);
            this.groupBoxArea3.TabIndex = 16;
            this.groupBoxArea3.Title = "Add a new nominal account";
            this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmbAccountType
            // 
            this.cmbAccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccountType.FormattingEnabled = true;
            this.cmbAccountType.Location = new System.Drawing.Point(226, 57);
            this.cmbAccountType.Name = "cmbAccountType";
            this.cmbAccountType.Size = new System.Drawing.Size(127, 21);
            this.cmbAccountType.TabIndex = 21;
            // 
            // nominalCode
            // 
            this.nominalCode.AllowDecimalValues = false;
            this.nominalCode.Location = new System.Drawing.Point(100, 58);
            this.nominalCode.Name = "nominalCode";
            this.nominalCode.Size = new System.Drawing.Size(83, 20);
            this.nominalCode.TabIndex = 20;
            this.nominalCode.Text = "0";
            this.nominalCode.TreatBlankAsZero = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(189, 61);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "Type";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Code";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAccountName.Location = new System.Drawing.Point(100, 32);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(279, 20);
            this.txtAccountName.TabIndex = 15;
            // 
            // lblNominalCategory
            // 
            this.lblNominalCategory.AutoSize = true;
            this.lblNominalCategory.Location = new System.Drawing.Point(16, 113);
            this.lblNominalCategory.Name = "lblNominalCategory";
            this.lblNominalCategory.Size = new System.Drawing.Size(60, 13);
            this.lblNominalCategory.TabIndex = 16;
            this.lblNominalCategory.Text = "Sub item of";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Account Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(158, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Attach this account or category:";
            // 
            // cmdAttachNominal
            // 
            this.cmdAttachNominal.Image = global::Renlabex.Omega.Accounts.Properties.Resources.add2_16_plain;
            this.cmdAttachNominal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAttachNominal.Location = new System.Drawing.Point(264, 91);
            this.cmdAttachNominal.Name = "cmdAttachNominal";
            this.cmdAttachNominal.Size = new System.Drawing.Size(115, 25);
            this.cmdAttachNominal.TabIndex = 10;
            this.cmdAttachNominal.Text = "   Add &Nominal";
            this.cmdAttachNominal.UseVisualStyleBackColor = true;
            this.cmdAttachNominal.Click += new System.EventHandler(this.cmdAttachNominal_Click);
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.categoryCodeMax);
            this.groupBoxArea2.Controls.Add(this.categoryCodeMin);
            this.groupBoxArea2.Controls.Add(this.infoImage1);
            this.groupBoxArea2.Controls.Add(this.label4);
            this.groupBoxArea2.Controls.Add(this.rbHeadingSub);
            this.groupBoxArea2.Controls.Add(this.rbHeadingTli);
            this.groupBoxArea2.Controls.Add(this.cmdAddHeading);
            this.groupBoxArea2.Controls.Add(this.label1);
            this.groupBoxArea2.Controls.Add(this.label6);
            this.groupBoxArea2.Controls.Add(this.label5);
            this.groupBoxArea2.Controls.Add(this.label2);
            this.groupBoxArea2.Controls.Add(this.txtNewCategory);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(325, 48);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(393, 190);
            this.groupBoxArea2.TabIndex = 15;
            this.groupBoxArea2.Title = "Add a new category";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // categoryCodeMax
            // 
            this.categoryCodeMax.AllowDecimalValues = false;
            this.categoryCodeMax.Location = new System.Drawing.Point(273, 84);
            this.categoryCodeMax.Name = "categoryCodeMax";
            this.categoryCodeMax.Size = new System.Drawing.Size(83, 20);
            this.categoryCodeMax.TabIndex = 18;
            this.categoryCodeMax.Text = "9,999";
            this.categoryCodeMax.TreatBlankAsZero = false;
            // 
            // categoryCodeMin
            // 
            this.categoryCodeMin.AllowDecimalValues = false;
            this.categoryCodeMin.Location = new System.Drawing.Point(100, 84);
            this.categoryCodeMin.Name = "categoryCodeMin";
            this.categoryCodeMin.Size = new System.Drawing.Size(83, 20);
            this.categoryCodeMin.TabIndex = 18;
            this.categoryCodeMin.Text = "0";
            this.categoryCodeMin.TreatBlankAsZero = false;
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(7, 25);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 17;
            this.infoImage1.Tooltip = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Create this heading as a:";
            // 
            // rbHeadingSub
            // 
            this.rbHeadingSub.AutoSize = true;
            this.rbHeadingSub.Location = new System.Drawing.Point(19, 160);
            this.rbHeadingSub.Name = "rbHeadingSub";
            this.rbHeadingSub.Size = new System.Drawing.Size(81, 17);
            this.rbHeadingSub.TabIndex = 15;
            this.rbHeadingSub.Text = "Sub item of ";
            this.rbHeadingSub.UseVisualStyleBackColor = true;
            this.rbHeadingSub.Visible = false;
            // 
            // rbHeadingTli
            // 
            this.rbHeadingTli.AutoSize = true;
            this.rbHeadingTli.Checked = true;
            this.rbHeadingTli.Location = new System.Drawing.Point(19, 138);
            this.rbHeadingTli.Name = "rbHeadingTli";
            this.rbHeadingTli.Size = new System.Drawing.Size(96, 17);
            this.rbHeadingTli.TabIndex = 14;
            this.rbHeadingTli.TabStop = true;
            this.rbHeadingTli.Text = "Top Level Item";
            this.rbHeadingTli.UseVisualStyleBackColor = true;
            // 
            // cmdAddHeading
            // 
            this.cmdAddHeading.Image = global::Renlabex.Omega.Accounts.Properties.Resources.add2_16_plain;
            this.cmdAddHeading.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddHeading.Location = new System.Drawing.Point(264, 118);
            this.cmdAddHeading.Name = "cmdAddHeading";
            this.cmdAddHeading.Size = new System.Drawing.Size(115, 25);
            this.cmdAddHeading.TabIndex = 2;
            this.cmdAddHeading.Text = "   &Add Category";
            this.cmdAddHeading.UseVisualStyleBackColor = true;
            this.cmdAddHeading.Click += new System.EventHandler(this.cmdAddHeading_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(304, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Categories help you group together nominals of a simliar nature.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(189, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Maximum Code";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Minimum Code";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Category Text:";
            // 
            // txtNewCategory
            // 
            this.txtNewCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewCategory.Location = new System.Drawing.Point(100, 54);
            this.txtNewCategory.Name = "txtNewCategory";
            this.txtNewCategory.Size = new System.Drawing.Size(279, 20);
            this.txtNewCategory.TabIndex = 0;
            // 
            // grpRemove
            // 
            this.grpRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRemove.BackColor = System.Drawing.Color.White;
            this.grpRemove.BarColor = System.Drawing.Color.DarkRed;
            this.grpRemove.Controls.Add(this.cmdRemove);
            this.grpRemove.Controls.Add(this.label9);
            this.grpRemove.DisabledBarColor = System.Drawing.Color.Transparent;
            this.grpRemove.Highlighted = false;
            this.grpRemove.Location = new System.Drawing.Point(325, 389);
            this.grpRemove.Name = "grpRemove";
            this.grpRemove.Size = new System.Drawing.Size(393, 71);
            this.grpRemove.TabIndex = 17;
            this.grpRemove.Title = "Remove a nominal account or category";
            this.grpRemove.TitleColor = System.Drawing.Color.White;
            this.grpRemove.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete2_16_plain;
            this.cmdRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemove.Location = new System.Drawing.Point(264, 30);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(115, 25);
            this.cmdRemove.TabIndex = 18;
            this.cmdRemove.Text = "   &Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(220, 34);
            this.label9.TabIndex = 17;
            this.label9.Text = "Select a category or account to remove and press the Remove button.";
            // 
            // nominalTree
            // 
            this.nominalTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nominalTree.FilterForChartID = "";
            this.nominalTree.HideSelection = false;
            this.nominalTree.ImageIndex = 0;
            this.nominalTree.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerTreeView.LedgerChoiceTypes.All;
            this.nominalTree.Location = new System.Drawing.Point(12, 48);
            this.nominalTree.Name = "nominalTree";
            this.nominalTree.SelectedImageIndex = 0;
            this.nominalTree.Size = new System.Drawing.Size(328, 412);
            this.nominalTree.TabIndex = 0;
            this.nominalTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ledgerTreeView1_AfterSelect);
            // 
            // ManageNominals
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 516);
            this.Name = "ManageNominals";
            this.Text = "Manage Nominals";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea3.ResumeLayout(false);
            this.groupBoxArea3.PerformLayout();
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea2.PerformLayout();
            this.grpRemove.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Renlabex.Omega.Accounts.Controls.LedgerTreeView nominalTree;
        private System.Windows.Forms.Button cmdOK;
        private Renlabex.Controls.GroupBoxArea groupBoxArea3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdAttachNominal;
        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbHeadingSub;
        private System.Windows.Forms.RadioButton rbHeadingTli;
        private System.Windows.Forms.Button cmdAddHeading;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNewCategory;
        private Renlabex.Controls.NumericTextBox categoryCodeMax;
        private Renlabex.Controls.NumericTextBox categoryCodeMin;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private Renlabex.Controls.NumericTextBox nominalCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblNominalCategory;
        private Renlabex.Controls.GroupBoxArea grpRemove;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbAccountType;
    }
}
