namespace Renlabex.Omega
{
    partial class OrganisationConsents
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrganisationConsents));
            this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.grpKey = new Renlabex.Controls.GroupBoxArea();
            this.cmdActions = new Renlabex.Controls.ImageButton();
            this.cmdConsentForms = new Renlabex.Controls.ImageButton();
            this.label1 = new System.Windows.Forms.Label();
            this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
            this.organisationPeriod1 = new Renlabex.Omega.Controls.OrganisationPeriod();
            this.lstOrganisationConsent = new Renlabex.Controls.RenlabexGrid();
            this.pnlScreen.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.focusArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.infoImage1);
            this.pnlScreen.Controls.Add(this.groupBoxArea1);
            this.pnlScreen.Controls.Add(this.grpKey);
            this.pnlScreen.Controls.Add(this.cmdActions);
            this.pnlScreen.Controls.Add(this.cmdConsentForms);
            this.pnlScreen.Controls.Add(this.label1);
            this.pnlScreen.Controls.Add(this.focusArea1);
            this.pnlScreen.Controls.Add(this.lstOrganisationConsent);
            this.pnlScreen.HelpTopic = "";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.note_ok_24_shadow;
            this.pnlScreen.Location = new System.Drawing.Point(3, 1);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Organisation Consents";
            this.pnlScreen.SecurityCode = "Organisations\\Recording";
            this.pnlScreen.Size = new System.Drawing.Size(796, 582);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 0;
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(7, 45);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 53;
            this.infoImage1.Tooltip = "";
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.cmdEdit);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(588, 159);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(200, 113);
            this.groupBoxArea1.TabIndex = 52;
            this.groupBoxArea1.Title = "Edit Consent";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(191, 47);
            this.label2.TabIndex = 52;
            this.label2.Text = "To edit this persons consent for each item for this organisation and period press 'Edit'.";
            // 
            // cmdEdit
            // 
            this.cmdEdit.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEdit.Location = new System.Drawing.Point(83, 75);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(101, 28);
            this.cmdEdit.TabIndex = 51;
            this.cmdEdit.Text = "    &Edit";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // grpKey
            // 
            this.grpKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpKey.BackColor = System.Drawing.Color.White;
            this.grpKey.BarColor = System.Drawing.Color.DarkRed;
            this.grpKey.DisabledBarColor = System.Drawing.Color.Transparent;
            this.grpKey.Highlighted = false;
            this.grpKey.Location = new System.Drawing.Point(588, 278);
            this.grpKey.Name = "grpKey";
            this.grpKey.Size = new System.Drawing.Size(200, 296);
            this.grpKey.TabIndex = 50;
            this.grpKey.Title = "Key: Column Name - Item Name";
            this.grpKey.TitleColor = System.Drawing.Color.White;
            this.grpKey.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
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
            this.cmdActions.Location = new System.Drawing.Point(671, 3);
            this.cmdActions.Name = "cmdActions";
            this.cmdActions.RollBorderColor = System.Drawing.Color.Black;
            this.cmdActions.RollOverBackColor = System.Drawing.Color.AliceBlue;
            this.cmdActions.Size = new System.Drawing.Size(117, 27);
            this.cmdActions.TabIndex = 49;
            this.cmdActions.Tooltip = "";
            this.cmdActions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmdActions_MouseClick);
            // 
            // cmdConsentForms
            // 
            this.cmdConsentForms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdConsentForms.BackColor = System.Drawing.Color.Transparent;
            this.cmdConsentForms.BorderColor = System.Drawing.Color.Transparent;
            this.cmdConsentForms.ButtonText = "Consent Items";
            this.cmdConsentForms.ImageOff = global::Renlabex.Omega.Properties.Resources.document_info_shadow_16;
            this.cmdConsentForms.ImageOn = global::Renlabex.Omega.Properties.Resources.document_info_plain_16;
            this.cmdConsentForms.Location = new System.Drawing.Point(538, 3);
            this.cmdConsentForms.Name = "cmdConsentForms";
            this.cmdConsentForms.RollBorderColor = System.Drawing.Color.Black;
            this.cmdConsentForms.RollOverBackColor = System.Drawing.Color.AliceBlue;
            this.cmdConsentForms.Size = new System.Drawing.Size(109, 27);
            this.cmdConsentForms.TabIndex = 4;
            this.cmdConsentForms.Tooltip = "";
            this.cmdConsentForms.Click += new System.EventHandler(this.cmdConsentForms_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(26, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(759, 33);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select the correct Organisation and Period to show the consent item status for each indivdual for the organisation for the period. See below for the key to the column names.";
            // 
            // focusArea1
            // 
            this.focusArea1.BackColor = System.Drawing.Color.Transparent;
            this.focusArea1.BarColor = System.Drawing.Color.Teal;
            this.focusArea1.Controls.Add(this.organisationPeriod1);
            this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.column_preferences;
            this.focusArea1.Location = new System.Drawing.Point(9, 81);
            this.focusArea1.Name = "focusArea1";
            this.focusArea1.Size = new System.Drawing.Size(293, 72);
            this.focusArea1.TabIndex = 1;
            this.focusArea1.Title = "Organisation and Period";
            this.focusArea1.TitleColor = System.Drawing.Color.White;
            this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // organisationPeriod1
            // 
            this.organisationPeriod1.Location = new System.Drawing.Point(7, 36);
            this.organisationPeriod1.Name = "organisationPeriod1";
            this.organisationPeriod1.Size = new System.Drawing.Size(278, 28);
            this.organisationPeriod1.TabIndex = 5;
            this.organisationPeriod1.PeriodChanged += new System.EventHandler(this.organisationPeriod1_PeriodChanged);
            // 
            // lstOrganisationConsent
            // 
            this.lstOrganisationConsent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstOrganisationConsent.BackColor = System.Drawing.Color.White;
            this.lstOrganisationConsent.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstOrganisationConsent.BorderWidth = 1;
            this.lstOrganisationConsent.DefaultColumnWidth = 100;
            this.lstOrganisationConsent.DefaultRowHeight = 18;
            this.lstOrganisationConsent.EmptyMessage = "There are no results. Please ensure you have selected an Organisation and Period.";
            this.lstOrganisationConsent.FireEvents = true;
            this.lstOrganisationConsent.GridBehaviour = null;
            this.lstOrganisationConsent.HeadingHeight = 18;
            this.lstOrganisationConsent.Location = new System.Drawing.Point(9, 159);
            this.lstOrganisationConsent.Name = "lstOrganisationConsent";
            this.lstOrganisationConsent.PrintColumnWidths = "";
            this.lstOrganisationConsent.PrintLandscape = false;
            this.lstOrganisationConsent.PrintTitle = "Untitled";
            this.lstOrganisationConsent.SelectedIndex = -1;
            this.lstOrganisationConsent.SelectedValue = null;
            this.lstOrganisationConsent.Size = new System.Drawing.Size(573, 415);
            this.lstOrganisationConsent.SortColumn = null;
            this.lstOrganisationConsent.SortDirection = true;
            this.lstOrganisationConsent.TabIndex = 0;
            this.lstOrganisationConsent.VScrollPosition = 0;
            this.lstOrganisationConsent.DoubleClick += new System.EventHandler(this.lstOrganisationConsent_DoubleClick);
            this.lstOrganisationConsent.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstOrganisationConsent_RowSelected);
            // 
            // OrganisationConsents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 584);
            this.Controls.Add(this.pnlScreen);
            this.Name = "OrganisationConsents";
            this.Text = "OrganisationConsents";
            this.pnlScreen.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.focusArea1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public Renlabex.Omega.Controls.ScreenPanel pnlScreen;
        private Renlabex.Controls.RenlabexGrid lstOrganisationConsent;
        private Renlabex.Omega.Controls.FocusArea focusArea1;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.ImageButton cmdConsentForms;
        private Renlabex.Omega.Controls.OrganisationPeriod organisationPeriod1;
        private Renlabex.Controls.ImageButton cmdActions;
        private Renlabex.Controls.GroupBoxArea grpKey;
        private System.Windows.Forms.Button cmdEdit;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
    }
}
