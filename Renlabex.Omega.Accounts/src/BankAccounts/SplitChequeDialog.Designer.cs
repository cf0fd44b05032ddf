namespace Renlabex.Omega.Accounts.BankAccounts
{
    partial class SplitChequeDialog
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
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblRemoveSplits = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.totalAmount_ctl = new Renlabex.Controls.NumericTextBox();
            this.pnlSplits = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTotalSplit = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.lblTotalSplit);
            this.screenPanel1.Controls.Add(this.label5);
            this.screenPanel1.Controls.Add(this.label4);
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.pnlSplits);
            this.screenPanel1.Controls.Add(this.totalAmount_ctl);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Icon = Renlabex.Omega.Accounts.Properties.Resources.pie_chart_24_shadow;
            this.screenPanel1.ScreenName = "Split Cheque";
            this.screenPanel1.Size = new System.Drawing.Size(748, 339);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.lblRemoveSplits);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 339);
            this.pnlButtonBar.Size = new System.Drawing.Size(748, 50);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(539, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(93, 28);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(638, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(98, 28);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "   &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // lblRemoveSplits
            // 
            this.lblRemoveSplits.AutoSize = true;
            this.lblRemoveSplits.Location = new System.Drawing.Point(12, 10);
            this.lblRemoveSplits.Name = "lblRemoveSplits";
            this.lblRemoveSplits.Size = new System.Drawing.Size(75, 13);
            this.lblRemoveSplits.TabIndex = 0;
            this.lblRemoveSplits.TabStop = true;
            this.lblRemoveSplits.Text = "Remove Splits";
            this.lblRemoveSplits.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblRemoveSplits_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Total:";
            // 
            // totalAmount_ctl
            // 
            this.totalAmount_ctl.AllowDecimalValues = true;
            this.totalAmount_ctl.Location = new System.Drawing.Point(108, 58);
            this.totalAmount_ctl.Name = "totalAmount";
            this.totalAmount_ctl.ReadOnly = true;
            this.totalAmount_ctl.Size = new System.Drawing.Size(127, 20);
            this.totalAmount_ctl.TabIndex = 1;
            this.totalAmount_ctl.Text = "0.00";
            this.totalAmount_ctl.TreatBlankAsZero = false;
            // 
            // pnlSplits
            // 
            this.pnlSplits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSplits.AutoScroll = true;
            this.pnlSplits.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSplits.Location = new System.Drawing.Point(16, 112);
            this.pnlSplits.Name = "pnlSplits";
            this.pnlSplits.Size = new System.Drawing.Size(720, 221);
            this.pnlSplits.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(242, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Fund";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Nominal";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(450, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Amount";
            // 
            // lblTotalSplit
            // 
            this.lblTotalSplit.AutoSize = true;
            this.lblTotalSplit.Location = new System.Drawing.Point(279, 61);
            this.lblTotalSplit.Name = "lblTotalSplit";
            this.lblTotalSplit.Size = new System.Drawing.Size(91, 13);
            this.lblTotalSplit.TabIndex = 4;
            this.lblTotalSplit.Text = "Total Split So Far:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(512, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Notes";
            // 
            // SplitChequeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 389);
            this.Name = "SplitChequeDialog";
            this.Text = "Split Cheque";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LinkLabel lblRemoveSplits;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Panel pnlSplits;
        private Renlabex.Controls.NumericTextBox totalAmount_ctl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTotalSplit;
        private System.Windows.Forms.Label label5;
    }
}
