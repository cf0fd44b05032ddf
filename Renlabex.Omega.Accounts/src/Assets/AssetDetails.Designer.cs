namespace Renlabex.Omega.Accounts.Assets
{
    partial class AssetDetails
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetDetails));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.asset_description = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.asset_reference = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.asset_purchase_price = new Renlabex.Controls.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.asset_value = new Renlabex.Controls.NumericTextBox();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdFundSplit = new System.Windows.Forms.Button();
            this.asset_ie_ledger = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
            this.asset_bs_ledger = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
            this.asset_depreciation_rate = new Renlabex.Controls.NumericTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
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
            this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.car_sedan_grey_24_shadow;
            this.screenPanel1.ScreenName = "Edit Asset Details";
            this.screenPanel1.Size = new System.Drawing.Size(453, 380);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 380);
            this.pnlButtonBar.Size = new System.Drawing.Size(453, 50);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(351, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 28);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "   &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(255, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(90, 28);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "   &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Asset Name";
            // 
            // asset_description
            // 
            this.asset_description.Location = new System.Drawing.Point(148, 29);
            this.asset_description.Name = "asset_description";
            this.asset_description.Size = new System.Drawing.Size(265, 20);
            this.asset_description.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Reference";
            // 
            // asset_reference
            // 
            this.asset_reference.Location = new System.Drawing.Point(148, 61);
            this.asset_reference.Name = "asset_reference";
            this.asset_reference.Size = new System.Drawing.Size(265, 20);
            this.asset_reference.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Purchase Price";
            // 
            // asset_purchase_price
            // 
            this.asset_purchase_price.AllowDecimalValues = true;
            this.asset_purchase_price.Location = new System.Drawing.Point(148, 90);
            this.asset_purchase_price.Name = "asset_purchase_price";
            this.asset_purchase_price.Size = new System.Drawing.Size(136, 20);
            this.asset_purchase_price.TabIndex = 2;
            this.asset_purchase_price.Text = "0.00";
            this.asset_purchase_price.TreatBlankAsZero = false;
            this.asset_purchase_price.Leave += new System.EventHandler(this.asset_purchase_price_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Current Value";
            // 
            // asset_value
            // 
            this.asset_value.AllowDecimalValues = true;
            this.asset_value.Location = new System.Drawing.Point(148, 119);
            this.asset_value.Name = "asset_value";
            this.asset_value.Size = new System.Drawing.Size(136, 20);
            this.asset_value.TabIndex = 3;
            this.asset_value.Text = "0.00";
            this.asset_value.TreatBlankAsZero = false;
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.asset_value);
            this.groupBoxArea1.Controls.Add(this.asset_purchase_price);
            this.groupBoxArea1.Controls.Add(this.asset_reference);
            this.groupBoxArea1.Controls.Add(this.asset_description);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(10, 50);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(428, 154);
            this.groupBoxArea1.TabIndex = 3;
            this.groupBoxArea1.Title = "General Details";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.helpButton1);
            this.groupBoxArea2.Controls.Add(this.label8);
            this.groupBoxArea2.Controls.Add(this.cmdFundSplit);
            this.groupBoxArea2.Controls.Add(this.asset_ie_ledger);
            this.groupBoxArea2.Controls.Add(this.asset_bs_ledger);
            this.groupBoxArea2.Controls.Add(this.asset_depreciation_rate);
            this.groupBoxArea2.Controls.Add(this.label7);
            this.groupBoxArea2.Controls.Add(this.label6);
            this.groupBoxArea2.Controls.Add(this.label5);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(10, 210);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(428, 155);
            this.groupBoxArea2.TabIndex = 4;
            this.groupBoxArea2.Title = "Depretiation Information";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = resources.GetString("helpButton1.HelpText");
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(241, 34);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 5;
            this.helpButton1.Tooltip = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(220, 34);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "%";
            // 
            // cmdFundSplit
            // 
            this.cmdFundSplit.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdFundSplit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdFundSplit.Location = new System.Drawing.Point(148, 115);
            this.cmdFundSplit.Name = "cmdFundSplit";
            this.cmdFundSplit.Size = new System.Drawing.Size(119, 23);
            this.cmdFundSplit.TabIndex = 3;
            this.cmdFundSplit.Text = "Fund Split...";
            this.cmdFundSplit.UseVisualStyleBackColor = true;
            this.cmdFundSplit.Click += new System.EventHandler(this.cmdFundSplit_Click);
            // 
            // asset_ie_ledger
            // 
            this.asset_ie_ledger.AllowCategorySelection = false;
            this.asset_ie_ledger.BackColor = System.Drawing.SystemColors.Window;
            this.asset_ie_ledger.IncludeArchived = false;
            this.asset_ie_ledger.LedgerID = "";
            this.asset_ie_ledger.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.IncomeAndExpense;
            this.asset_ie_ledger.Location = new System.Drawing.Point(148, 88);
            this.asset_ie_ledger.MaximumSize = new System.Drawing.Size(10000, 21);
            this.asset_ie_ledger.Name = "asset_ie_ledger";
            this.asset_ie_ledger.SelectedNode = null;
            this.asset_ie_ledger.SelectedValue = "";
            this.asset_ie_ledger.SelectNullTags = true;
            this.asset_ie_ledger.Size = new System.Drawing.Size(260, 21);
            this.asset_ie_ledger.TabIndex = 2;
            // 
            // asset_bs_ledger
            // 
            this.asset_bs_ledger.AllowCategorySelection = false;
            this.asset_bs_ledger.BackColor = System.Drawing.SystemColors.Window;
            this.asset_bs_ledger.IncludeArchived = false;
            this.asset_bs_ledger.LedgerID = "";
            this.asset_bs_ledger.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.AssetAndLiability;
            this.asset_bs_ledger.Location = new System.Drawing.Point(148, 58);
            this.asset_bs_ledger.MaximumSize = new System.Drawing.Size(10000, 21);
            this.asset_bs_ledger.Name = "asset_bs_ledger";
            this.asset_bs_ledger.SelectedNode = null;
            this.asset_bs_ledger.SelectedValue = "";
            this.asset_bs_ledger.SelectNullTags = true;
            this.asset_bs_ledger.Size = new System.Drawing.Size(260, 21);
            this.asset_bs_ledger.TabIndex = 1;
            // 
            // asset_depreciation_rate
            // 
            this.asset_depreciation_rate.AllowDecimalValues = true;
            this.asset_depreciation_rate.Location = new System.Drawing.Point(149, 31);
            this.asset_depreciation_rate.Name = "asset_depreciation_rate";
            this.asset_depreciation_rate.Size = new System.Drawing.Size(66, 20);
            this.asset_depreciation_rate.TabIndex = 0;
            this.asset_depreciation_rate.Text = "25.00";
            this.asset_depreciation_rate.TreatBlankAsZero = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(132, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Income/Expense Nominal:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(121, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Balance Sheet Nominal:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Depretiation Rate";
            // 
            // AssetDetails
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(453, 430);
            this.Name = "AssetDetails";
            this.Text = "Edit Asset Details";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.TextBox asset_description;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private Renlabex.Controls.NumericTextBox asset_value;
        private Renlabex.Controls.NumericTextBox asset_purchase_price;
        private System.Windows.Forms.TextBox asset_reference;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree asset_ie_ledger;
        private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree asset_bs_ledger;
        private Renlabex.Controls.NumericTextBox asset_depreciation_rate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdFundSplit;
        private System.Windows.Forms.Label label8;
        private Renlabex.Controls.HelpButton helpButton1;
    }
}
