namespace Renlabex.Omega.Organisations
{
    partial class ConsentForms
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsentForms));
            this.lstConsentForms = new Renlabex.Controls.RenlabexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea2);
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.lstConsentForms);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.document_info_shadow_24;
            this.screenPanel1.ScreenName = "Consent Items";
            this.screenPanel1.Size = new System.Drawing.Size(661, 507);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 507);
            this.pnlButtonBar.Size = new System.Drawing.Size(661, 50);
            // 
            // lstConsentForms
            // 
            this.lstConsentForms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstConsentForms.BackColor = System.Drawing.Color.White;
            this.lstConsentForms.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstConsentForms.BorderWidth = 1;
            this.lstConsentForms.DefaultColumnWidth = 100;
            this.lstConsentForms.DefaultRowHeight = 18;
            this.lstConsentForms.EmptyMessage = "No Consent Items setup.";
            this.lstConsentForms.FireEvents = true;
            this.lstConsentForms.GridBehaviour = null;
            this.lstConsentForms.HeadingHeight = 18;
            this.lstConsentForms.Location = new System.Drawing.Point(12, 73);
            this.lstConsentForms.Name = "lstConsentForms";
            this.lstConsentForms.PrintColumnWidths = "";
            this.lstConsentForms.PrintLandscape = false;
            this.lstConsentForms.PrintTitle = "Consent Forms";
            this.lstConsentForms.SelectedIndex = -1;
            this.lstConsentForms.SelectedValue = null;
            this.lstConsentForms.Size = new System.Drawing.Size(444, 428);
            this.lstConsentForms.SortColumn = null;
            this.lstConsentForms.SortDirection = true;
            this.lstConsentForms.TabIndex = 0;
            this.lstConsentForms.VScrollPosition = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(523, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Below is a list of all the consent items in your system. Use this screen to creat" +
                "e new and delete Consent Items.";
            // 
            // cmdNew
            // 
            this.cmdNew.Image = global::Renlabex.Omega.Properties.Resources.add2_shadow_16;
            this.cmdNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdNew.Location = new System.Drawing.Point(76, 63);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(85, 28);
            this.cmdNew.TabIndex = 2;
            this.cmdNew.Text = "    &New";
            this.cmdNew.UseVisualStyleBackColor = true;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(563, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(88, 28);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "    &Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.cmdNew);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(462, 73);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(187, 100);
            this.groupBoxArea1.TabIndex = 3;
            this.groupBoxArea1.Title = "New Consent Item";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(172, 34);
            this.label2.TabIndex = 3;
            this.label2.Text = "To Create a new Consent Item press the New button below.";
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.cmdDelete);
            this.groupBoxArea2.Controls.Add(this.label3);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(462, 179);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(187, 114);
            this.groupBoxArea2.TabIndex = 4;
            this.groupBoxArea2.Title = "Delete Consent Item";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelete.Location = new System.Drawing.Point(76, 75);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(85, 28);
            this.cmdDelete.TabIndex = 1;
            this.cmdDelete.Text = "    &Delete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(174, 42);
            this.label3.TabIndex = 0;
            this.label3.Text = "To delete a Consent Item select the Consent Item from the list opposite and press" +
                " Delete.";
            // 
            // ConsentForms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(661, 557);
            this.Name = "ConsentForms";
            this.Text = "Consent Items";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Renlabex.Controls.RenlabexGrid lstConsentForms;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdNew;
        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Label label3;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.Label label2;
    }
}
