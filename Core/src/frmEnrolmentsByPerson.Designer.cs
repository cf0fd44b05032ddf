namespace Renlabex.Omega
{
    partial class frmEnrolmentsByPerson
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label3;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        public Controls.ScreenPanel pnlScreen;
        private Renlabex.Controls.GroupBoxArea gbStep1;
        private Controls.FocusArea focusArea1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private Controls.RecordSearchBox recordSearchBox1;
        private Renlabex.Controls.GroupBoxArea gbConsent;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Label label8;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Panel pnlConsent;
        private Renlabex.Controls.ImageButton cmdActions;
        private System.Windows.Forms.Button cmdPersonalDetails;
        private System.Windows.Forms.Panel pnlOrganisations;
        private Renlabex.Controls.HelpButton helpButton1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnrolmentsByPerson));
            this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
            this.cmdActions = new Renlabex.Controls.ImageButton();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.cmdSave = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.gbStep1 = new Renlabex.Controls.GroupBoxArea();
            this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.pnlOrganisations = new System.Windows.Forms.Panel();
            this.cmdPersonalDetails = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.recordSearchBox1 = new Renlabex.Omega.Controls.RecordSearchBox();
            this.gbConsent = new Renlabex.Controls.GroupBoxArea();
            this.pnlConsent = new System.Windows.Forms.Panel();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlScreen.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.gbStep1.SuspendLayout();
            this.focusArea1.SuspendLayout();
            this.gbConsent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.cmdActions);
            this.pnlScreen.Controls.Add(this.groupBoxArea1);
            this.pnlScreen.Controls.Add(this.gbStep1);
            this.pnlScreen.Controls.Add(this.gbConsent);
            this.pnlScreen.Controls.Add(this.infoImage1);
            this.pnlScreen.Controls.Add(this.label3);
            this.pnlScreen.HelpTopic = "";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.user1_into_24;
            this.pnlScreen.Location = new System.Drawing.Point(0, 2);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Enrolments by Person";
            this.pnlScreen.SecurityCode = "Organisations\\Recording";
            this.pnlScreen.Size = new System.Drawing.Size(773, 543);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 0;
            // 
            // cmdActions
            // 
            this.cmdActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdActions.BackColor = System.Drawing.Color.Transparent;
            this.cmdActions.BorderColor = System.Drawing.Color.Transparent;
            this.cmdActions.ButtonText = "Take me to...";
            this.cmdActions.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdActions.ForeColor = System.Drawing.Color.DarkRed;
            this.cmdActions.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdActions.ImageOff")));
            this.cmdActions.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdActions.ImageOn")));
            this.cmdActions.Location = new System.Drawing.Point(642, 2);
            this.cmdActions.Name = "cmdActions";
            this.cmdActions.RollBorderColor = System.Drawing.Color.Black;
            this.cmdActions.RollOverBackColor = System.Drawing.Color.AliceBlue;
            this.cmdActions.Size = new System.Drawing.Size(112, 27);
            this.cmdActions.TabIndex = 55;
            this.cmdActions.Tooltip = "";
            this.cmdActions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmdActions_MouseClick);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.cmdSave);
            this.groupBoxArea1.Controls.Add(this.label6);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(579, 78);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(187, 105);
            this.groupBoxArea1.TabIndex = 54;
            this.groupBoxArea1.Title = "Step 3: Commit";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdSave
            // 
            this.cmdSave.BackColor = System.Drawing.Color.Transparent;
            this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(95, 67);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(80, 28);
            this.cmdSave.TabIndex = 55;
            this.cmdSave.Text = "   &Save";
            this.cmdSave.UseVisualStyleBackColor = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(173, 41);
            this.label6.TabIndex = 6;
            this.label6.Text = "Commit your selections for this person by clicking the \"Save\" button";
            // 
            // gbStep1
            // 
            this.gbStep1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.gbStep1.BackColor = System.Drawing.Color.White;
            this.gbStep1.BarColor = System.Drawing.Color.DarkRed;
            this.gbStep1.Controls.Add(this.focusArea1);
            this.gbStep1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.gbStep1.Highlighted = false;
            this.gbStep1.Location = new System.Drawing.Point(8, 78);
            this.gbStep1.Name = "gbStep1";
            this.gbStep1.Size = new System.Drawing.Size(342, 457);
            this.gbStep1.TabIndex = 54;
            this.gbStep1.Title = "Step 1: Select person and organisations";
            this.gbStep1.TitleColor = System.Drawing.Color.White;
            this.gbStep1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // focusArea1
            // 
            this.focusArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea1.BackColor = System.Drawing.Color.Transparent;
            this.focusArea1.BarColor = System.Drawing.Color.Teal;
            this.focusArea1.Controls.Add(this.helpButton1);
            this.focusArea1.Controls.Add(this.pnlOrganisations);
            this.focusArea1.Controls.Add(this.cmdPersonalDetails);
            this.focusArea1.Controls.Add(this.label5);
            this.focusArea1.Controls.Add(this.label4);
            this.focusArea1.Controls.Add(this.recordSearchBox1);
            this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
            this.focusArea1.Location = new System.Drawing.Point(3, 25);
            this.focusArea1.Name = "focusArea1";
            this.focusArea1.Size = new System.Drawing.Size(336, 429);
            this.focusArea1.TabIndex = 52;
            this.focusArea1.Title = "Select person and organisations";
            this.focusArea1.TitleColor = System.Drawing.Color.White;
            this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "If an organisation doesn\'t have any periods set up it will be displayed in red.";
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(95, 122);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 59;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // pnlOrganisations
            // 
            this.pnlOrganisations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlOrganisations.AutoScroll = true;
            this.pnlOrganisations.Location = new System.Drawing.Point(8, 141);
            this.pnlOrganisations.Name = "pnlOrganisations";
            this.pnlOrganisations.Size = new System.Drawing.Size(304, 282);
            this.pnlOrganisations.TabIndex = 58;
            // 
            // cmdPersonalDetails
            // 
            this.cmdPersonalDetails.BackColor = System.Drawing.Color.Transparent;
            this.cmdPersonalDetails.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdPersonalDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPersonalDetails.Location = new System.Drawing.Point(203, 52);
            this.cmdPersonalDetails.Name = "cmdPersonalDetails";
            this.cmdPersonalDetails.Size = new System.Drawing.Size(130, 28);
            this.cmdPersonalDetails.TabIndex = 57;
            this.cmdPersonalDetails.Text = "      &Edit Personal Details";
            this.cmdPersonalDetails.UseVisualStyleBackColor = false;
            this.cmdPersonalDetails.Click += new System.EventHandler(this.cmdPersonalDetails_Click);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(5, 95);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(318, 43);
            this.label5.TabIndex = 52;
            this.label5.Text = "Choose each organisation that you want to enrol this person into. They will autom" +
                "atically be enrolled into the most recent period for that organisation.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(5, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(269, 13);
            this.label4.TabIndex = 47;
            this.label4.Text = "Search for and select the person that you want to enrol ";
            // 
            // recordSearchBox1
            // 
            this.recordSearchBox1.Location = new System.Drawing.Point(8, 56);
            this.recordSearchBox1.Name = "recordSearchBox1";
            this.recordSearchBox1.RecordDisplay = null;
            this.recordSearchBox1.RecordID = null;
            this.recordSearchBox1.RecordName = null;
            this.recordSearchBox1.RecordSearch = null;
            this.recordSearchBox1.Size = new System.Drawing.Size(190, 20);
            this.recordSearchBox1.TabIndex = 49;
            // 
            // gbConsent
            // 
            this.gbConsent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbConsent.AutoScroll = true;
            this.gbConsent.BackColor = System.Drawing.Color.White;
            this.gbConsent.BarColor = System.Drawing.Color.DarkRed;
            this.gbConsent.Controls.Add(this.pnlConsent);
            this.gbConsent.Controls.Add(this.chkSelectAll);
            this.gbConsent.Controls.Add(this.label8);
            this.gbConsent.DisabledBarColor = System.Drawing.Color.Transparent;
            this.gbConsent.Highlighted = false;
            this.gbConsent.Location = new System.Drawing.Point(354, 78);
            this.gbConsent.Name = "gbConsent";
            this.gbConsent.Size = new System.Drawing.Size(221, 457);
            this.gbConsent.TabIndex = 53;
            this.gbConsent.Title = "Step 2: Specify consent";
            this.gbConsent.TitleColor = System.Drawing.Color.White;
            this.gbConsent.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // pnlConsent
            // 
            this.pnlConsent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConsent.AutoScroll = true;
            this.pnlConsent.Location = new System.Drawing.Point(8, 94);
            this.pnlConsent.Name = "pnlConsent";
            this.pnlConsent.Size = new System.Drawing.Size(207, 349);
            this.pnlConsent.TabIndex = 6;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Checked = true;
            this.chkSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAll.Location = new System.Drawing.Point(11, 67);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(70, 17);
            this.chkSelectAll.TabIndex = 5;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.Location = new System.Drawing.Point(5, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(214, 41);
            this.label8.TabIndex = 4;
            this.label8.Text = "Below are the different items of consent you can set for this person across all s" +
                "elected organisations.  ";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(8, 41);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 42;
            this.infoImage1.Tooltip = "";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(26, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(745, 36);
            this.label3.TabIndex = 41;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // frmEnrolmentsByPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 549);
            this.Controls.Add(this.pnlScreen);
            this.Name = "frmEnrolmentsByPerson";
            this.Text = "frmEnrolmentsByPerson";
            this.pnlScreen.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.gbStep1.ResumeLayout(false);
            this.focusArea1.ResumeLayout(false);
            this.focusArea1.PerformLayout();
            this.gbConsent.ResumeLayout(false);
            this.gbConsent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
