using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Membership
{
    partial class FamilyPrint
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FamilyPrint));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.districtFilter1 = new Renlabex.Omega.Controls.DistrictFilter();
            this.reportOrder1 = new Renlabex.Omega.Controls.ReportOrder();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.helpButton4 = new Renlabex.Controls.HelpButton();
            this.chkNonMembers = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.rbPrintOut = new System.Windows.Forms.RadioButton();
            this.helpButton2 = new Renlabex.Controls.HelpButton();
            this.pnlLetter = new System.Windows.Forms.Panel();
            this.cmbTemplates = new System.Windows.Forms.ComboBox();
            this.helpButton3 = new Renlabex.Controls.HelpButton();
            this.cmdConfiure = new System.Windows.Forms.Button();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.rbLetter = new System.Windows.Forms.RadioButton();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.pnlLetter.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.tabControl1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.users_family_shadow_24;
            this.screenPanel1.ScreenName = "Family Print";
            this.screenPanel1.Size = new System.Drawing.Size(357, 332);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 332);
            this.pnlButtonBar.Size = new System.Drawing.Size(357, 50);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(257, 14);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(163, 14);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 28);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "    &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // districtFilter1
            // 
            this.districtFilter1.Location = new System.Drawing.Point(21, 42);
            this.districtFilter1.Name = "districtFilter1";
            this.districtFilter1.Size = new System.Drawing.Size(245, 68);
            this.districtFilter1.TabIndex = 0;
            // 
            // reportOrder1
            // 
            this.reportOrder1.Location = new System.Drawing.Point(18, 6);
            this.reportOrder1.Name = "reportOrder1";
            this.reportOrder1.ShowEnvelopeOrder = false;
            this.reportOrder1.Size = new System.Drawing.Size(229, 162);
            this.reportOrder1.TabIndex = 1;
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 44);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 2;
            this.infoImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(289, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Use this screen to produce a list of members for each family.";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 75);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(332, 254);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.helpButton4);
            this.tabPage1.Controls.Add(this.chkNonMembers);
            this.tabPage1.Controls.Add(this.districtFilter1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(324, 228);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Selection";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // helpButton4
            // 
            this.helpButton4.BackColor = System.Drawing.Color.Transparent;
            this.helpButton4.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton4.ButtonText = "";
            this.helpButton4.HelpText = "A non member family is one where each family member is marked as a non member. I" +
    "f this box is ticked, it will include these families in this report.";
            this.helpButton4.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton4.ImageOff")));
            this.helpButton4.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton4.ImageOn")));
            this.helpButton4.Location = new System.Drawing.Point(188, 15);
            this.helpButton4.Name = "helpButton4";
            this.helpButton4.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton4.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton4.Size = new System.Drawing.Size(16, 16);
            this.helpButton4.TabIndex = 7;
            this.helpButton4.Tooltip = "";
            // 
            // chkNonMembers
            // 
            this.chkNonMembers.AutoSize = true;
            this.chkNonMembers.Location = new System.Drawing.Point(25, 15);
            this.chkNonMembers.Name = "chkNonMembers";
            this.chkNonMembers.Size = new System.Drawing.Size(168, 17);
            this.chkNonMembers.TabIndex = 6;
            this.chkNonMembers.Text = "Include Non Member Families ";
            this.chkNonMembers.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.reportOrder1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(324, 228);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Order";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.rbPrintOut);
            this.tabPage3.Controls.Add(this.helpButton2);
            this.tabPage3.Controls.Add(this.pnlLetter);
            this.tabPage3.Controls.Add(this.rbLetter);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(324, 228);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Layout";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // rbPrintOut
            // 
            this.rbPrintOut.AutoSize = true;
            this.rbPrintOut.Checked = true;
            this.rbPrintOut.Location = new System.Drawing.Point(21, 42);
            this.rbPrintOut.Name = "rbPrintOut";
            this.rbPrintOut.Size = new System.Drawing.Size(66, 17);
            this.rbPrintOut.TabIndex = 12;
            this.rbPrintOut.TabStop = true;
            this.rbPrintOut.Text = "Print Out";
            this.rbPrintOut.UseVisualStyleBackColor = true;
            // 
            // helpButton2
            // 
            this.helpButton2.BackColor = System.Drawing.Color.Transparent;
            this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.ButtonText = "";
            this.helpButton2.HelpText = "This will produce a letter for each family listing all their members.";
            this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
            this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
            this.helpButton2.Location = new System.Drawing.Point(79, 65);
            this.helpButton2.Name = "helpButton2";
            this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton2.Size = new System.Drawing.Size(16, 16);
            this.helpButton2.TabIndex = 11;
            this.helpButton2.TabStop = false;
            this.helpButton2.Tooltip = "";
            // 
            // pnlLetter
            // 
            this.pnlLetter.Controls.Add(this.cmbTemplates);
            this.pnlLetter.Controls.Add(this.helpButton3);
            this.pnlLetter.Controls.Add(this.cmdConfiure);
            this.pnlLetter.Controls.Add(this.helpButton1);
            this.pnlLetter.Location = new System.Drawing.Point(21, 97);
            this.pnlLetter.Name = "pnlLetter";
            this.pnlLetter.Size = new System.Drawing.Size(227, 78);
            this.pnlLetter.TabIndex = 10;
            this.pnlLetter.Visible = false;
            // 
            // cmbTemplates
            // 
            this.cmbTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplates.FormattingEnabled = true;
            this.cmbTemplates.Location = new System.Drawing.Point(3, 3);
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.Size = new System.Drawing.Size(191, 21);
            this.cmbTemplates.TabIndex = 7;
            // 
            // helpButton3
            // 
            this.helpButton3.BackColor = System.Drawing.Color.Transparent;
            this.helpButton3.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.ButtonText = "";
            this.helpButton3.HelpText = "The letters feature requires you to select a template, please select a template " +
    "from the drop down.";
            this.helpButton3.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOff")));
            this.helpButton3.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOn")));
            this.helpButton3.Location = new System.Drawing.Point(200, 8);
            this.helpButton3.Name = "helpButton3";
            this.helpButton3.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton3.Size = new System.Drawing.Size(16, 16);
            this.helpButton3.TabIndex = 9;
            this.helpButton3.TabStop = false;
            this.helpButton3.Tooltip = "";
            // 
            // cmdConfiure
            // 
            this.cmdConfiure.Image = global::Renlabex.Omega.Properties.Resources.gear_plain_16;
            this.cmdConfiure.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdConfiure.Location = new System.Drawing.Point(3, 39);
            this.cmdConfiure.Name = "cmdConfiure";
            this.cmdConfiure.Size = new System.Drawing.Size(138, 28);
            this.cmdConfiure.TabIndex = 5;
            this.cmdConfiure.Text = "    &Configure Templates";
            this.cmdConfiure.UseVisualStyleBackColor = true;
            this.cmdConfiure.Click += new System.EventHandler(this.cmdConfiure_Click);
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "To add or edit templates please click \'Configure Templates\'. The templates must b" +
    "e in a folder called Membership.";
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(147, 49);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 8;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // rbLetter
            // 
            this.rbLetter.AutoSize = true;
            this.rbLetter.Location = new System.Drawing.Point(21, 65);
            this.rbLetter.Name = "rbLetter";
            this.rbLetter.Size = new System.Drawing.Size(52, 17);
            this.rbLetter.TabIndex = 0;
            this.rbLetter.Text = "Letter";
            this.rbLetter.UseVisualStyleBackColor = true;
            this.rbLetter.CheckedChanged += new System.EventHandler(this.rbLetter_CheckedChanged);
            // 
            // FamilyPrint
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(357, 382);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FamilyPrint";
            this.Text = "Family Print";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.pnlLetter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private Renlabex.Omega.Controls.ReportOrder reportOrder1;
        private Renlabex.Omega.Controls.DistrictFilter districtFilter1;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.RadioButton rbLetter;
        private System.Windows.Forms.ComboBox cmbTemplates;
        private System.Windows.Forms.Button cmdConfiure;
        private Renlabex.Controls.HelpButton helpButton3;
        private Renlabex.Controls.HelpButton helpButton1;
        private System.Windows.Forms.Panel pnlLetter;
        private Renlabex.Controls.HelpButton helpButton2;
        private Renlabex.Controls.HelpButton helpButton4;
        private System.Windows.Forms.CheckBox chkNonMembers;
        private System.Windows.Forms.RadioButton rbPrintOut;



    }
}
