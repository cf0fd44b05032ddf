namespace Renlabex.Omega.Accounts.IncomeExpense
{
    partial class PostChequeRequest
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostChequeRequest));
            this.helpButton3 = new Renlabex.Controls.HelpButton();
            this.cmdSplit = new System.Windows.Forms.Button();
            this.payment_amount = new Renlabex.Controls.NumericTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.payment_date = new System.Windows.Forms.DateTimePicker();
            this.cmbCancel = new System.Windows.Forms.Button();
            this.cmbSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdPost = new System.Windows.Forms.Button();
            this.payment_number = new System.Windows.Forms.TextBox();
            this.lblPayee = new System.Windows.Forms.Label();
            this.payment_payee = new System.Windows.Forms.TextBox();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.payment_payee);
            this.screenPanel1.Controls.Add(this.payment_number);
            this.screenPanel1.Controls.Add(this.lblPayee);
            this.screenPanel1.Controls.Add(this.cmdPost);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.helpButton3);
            this.screenPanel1.Controls.Add(this.payment_date);
            this.screenPanel1.Controls.Add(this.cmdSplit);
            this.screenPanel1.Controls.Add(this.payment_amount);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.label11);
            this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.safe_into_24_shadow;
            this.screenPanel1.ScreenName = "Post Request";
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmbCancel);
            this.pnlButtonBar.Controls.Add(this.cmbSave);
            // 
            // helpButton3
            // 
            this.helpButton3.BackColor = System.Drawing.Color.Transparent;
            this.helpButton3.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.ButtonText = "";
            this.helpButton3.HelpText = "To split this cheque across multiple funds and nominal codes, use the Split func" +
                "tion.";
            this.helpButton3.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOff")));
            this.helpButton3.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOn")));
            this.helpButton3.Location = new System.Drawing.Point(299, 88);
            this.helpButton3.Name = "helpButton3";
            this.helpButton3.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton3.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton3.Size = new System.Drawing.Size(16, 16);
            this.helpButton3.TabIndex = 58;
            this.helpButton3.Tooltip = "";
            // 
            // cmdSplit
            // 
            this.cmdSplit.Image = global::Renlabex.Omega.Accounts.Properties.Resources.pie_chart_16_plain;
            this.cmdSplit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSplit.Location = new System.Drawing.Point(218, 85);
            this.cmdSplit.Name = "cmdSplit";
            this.cmdSplit.Size = new System.Drawing.Size(75, 23);
            this.cmdSplit.TabIndex = 57;
            this.cmdSplit.Text = "   &Split...";
            this.cmdSplit.UseVisualStyleBackColor = true;
            this.cmdSplit.Click += new System.EventHandler(this.cmdSplit_Click);
            // 
            // payment_amount
            // 
            this.payment_amount.AllowDecimalValues = true;
            this.payment_amount.Location = new System.Drawing.Point(137, 85);
            this.payment_amount.Name = "payment_amount";
            this.payment_amount.Size = new System.Drawing.Size(75, 20);
            this.payment_amount.TabIndex = 56;
            this.payment_amount.Text = "0.00";
            this.payment_amount.TreatBlankAsZero = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(28, 88);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 55;
            this.label11.Text = "Amount";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 59;
            this.label1.Text = "Cheque Number";
            // 
            // payment_date
            // 
            this.payment_date.Location = new System.Drawing.Point(137, 144);
            this.payment_date.Name = "payment_date";
            this.payment_date.Size = new System.Drawing.Size(136, 20);
            this.payment_date.TabIndex = 60;
            // 
            // cmbCancel
            // 
            this.cmbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbCancel.Location = new System.Drawing.Point(302, 11);
            this.cmbCancel.Name = "cmbCancel";
            this.cmbCancel.Size = new System.Drawing.Size(88, 28);
            this.cmbCancel.TabIndex = 61;
            this.cmbCancel.Text = "   Cancel";
            this.cmbCancel.UseVisualStyleBackColor = true;
            // 
            // cmbSave
            // 
            this.cmbSave.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmbSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbSave.Location = new System.Drawing.Point(13, 11);
            this.cmbSave.Name = "cmbSave";
            this.cmbSave.Size = new System.Drawing.Size(88, 28);
            this.cmbSave.TabIndex = 62;
            this.cmbSave.Text = "   Save";
            this.cmbSave.UseVisualStyleBackColor = true;
            this.cmbSave.Click += new System.EventHandler(this.cmbSave_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 150);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 55;
            this.label2.Text = "Post On:";
            // 
            // cmdPost
            // 
            this.cmdPost.Image = global::Renlabex.Omega.Accounts.Properties.Resources.safe_into_16_plain;
            this.cmdPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPost.Location = new System.Drawing.Point(279, 141);
            this.cmdPost.Name = "cmdPost";
            this.cmdPost.Size = new System.Drawing.Size(75, 23);
            this.cmdPost.TabIndex = 61;
            this.cmdPost.Text = "   &Post";
            this.cmdPost.UseVisualStyleBackColor = true;
            this.cmdPost.Click += new System.EventHandler(this.cmdPost_Click);
            // 
            // payment_number
            // 
            this.payment_number.Location = new System.Drawing.Point(137, 57);
            this.payment_number.Name = "payment_number";
            this.payment_number.Size = new System.Drawing.Size(100, 20);
            this.payment_number.TabIndex = 62;
            // 
            // lblPayee
            // 
            this.lblPayee.AutoSize = true;
            this.lblPayee.Location = new System.Drawing.Point(28, 114);
            this.lblPayee.Name = "lblPayee";
            this.lblPayee.Size = new System.Drawing.Size(37, 13);
            this.lblPayee.TabIndex = 59;
            this.lblPayee.Text = "Payee";
            // 
            // payment_payee
            // 
            this.payment_payee.Location = new System.Drawing.Point(137, 111);
            this.payment_payee.Name = "payment_payee";
            this.payment_payee.Size = new System.Drawing.Size(100, 20);
            this.payment_payee.TabIndex = 62;
            // 
            // PostChequeRequest
            // 
            this.AcceptButton = this.cmbSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmbCancel;
            this.ClientSize = new System.Drawing.Size(402, 241);
            this.Name = "PostChequeRequest";
            this.Text = "Post Request";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Renlabex.Omega.Core.Table tblBankPayment;
        private Renlabex.Controls.HelpButton helpButton3;
        private System.Windows.Forms.Button cmdSplit;
        private Renlabex.Controls.NumericTextBox payment_amount;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker payment_date;
        private System.Windows.Forms.Button cmdPost;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmbCancel;
        private System.Windows.Forms.Button cmbSave;
        private System.Windows.Forms.TextBox payment_number;
        private System.Windows.Forms.TextBox payment_payee;
        private System.Windows.Forms.Label lblPayee;
    }
}
