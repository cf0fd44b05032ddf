namespace Renlabex.Omega.Accounts.IncomeExpense
{
    partial class PostTransferRequest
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
            this.transfer_amount = new Renlabex.Controls.NumericTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.transfer_date = new System.Windows.Forms.DateTimePicker();
            this.cmbCancel = new System.Windows.Forms.Button();
            this.cmbSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdPost = new System.Windows.Forms.Button();
            this.lblPayee = new System.Windows.Forms.Label();
            this.transfer_notes = new System.Windows.Forms.TextBox();
            this.transfer_to = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
            this.transfer_from = new Renlabex.Omega.Accounts.Controls.BanksDropDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.transfer_cheque_number = new System.Windows.Forms.TextBox();
            this.transfer_direct = new System.Windows.Forms.RadioButton();
            this.transfer_cheque = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.transfer_cheque_number);
            this.screenPanel1.Controls.Add(this.transfer_direct);
            this.screenPanel1.Controls.Add(this.transfer_cheque);
            this.screenPanel1.Controls.Add(this.label14);
            this.screenPanel1.Controls.Add(this.label13);
            this.screenPanel1.Controls.Add(this.transfer_to);
            this.screenPanel1.Controls.Add(this.transfer_from);
            this.screenPanel1.Controls.Add(this.label9);
            this.screenPanel1.Controls.Add(this.label12);
            this.screenPanel1.Controls.Add(this.transfer_notes);
            this.screenPanel1.Controls.Add(this.lblPayee);
            this.screenPanel1.Controls.Add(this.cmdPost);
            this.screenPanel1.Controls.Add(this.transfer_date);
            this.screenPanel1.Controls.Add(this.transfer_amount);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.label11);
            this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.safe_into_24_shadow;
            this.screenPanel1.ScreenName = "Post Request";
            this.screenPanel1.Size = new System.Drawing.Size(409, 299);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmbCancel);
            this.pnlButtonBar.Controls.Add(this.cmbSave);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 299);
            this.pnlButtonBar.Size = new System.Drawing.Size(409, 50);
            // 
            // transfer_amount
            // 
            this.transfer_amount.AllowDecimalValues = true;
            this.transfer_amount.Location = new System.Drawing.Point(137, 58);
            this.transfer_amount.Name = "transfer_amount";
            this.transfer_amount.Size = new System.Drawing.Size(75, 20);
            this.transfer_amount.TabIndex = 56;
            this.transfer_amount.Text = "0.00";
            this.transfer_amount.TreatBlankAsZero = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(28, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 55;
            this.label11.Text = "Amount";
            // 
            // transfer_date
            // 
            this.transfer_date.Location = new System.Drawing.Point(137, 239);
            this.transfer_date.Name = "transfer_date";
            this.transfer_date.Size = new System.Drawing.Size(136, 20);
            this.transfer_date.TabIndex = 60;
            // 
            // cmbCancel
            // 
            this.cmbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmbCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbCancel.Location = new System.Drawing.Point(309, 11);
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
            this.label2.Location = new System.Drawing.Point(28, 245);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 55;
            this.label2.Text = "Post On:";
            // 
            // cmdPost
            // 
            this.cmdPost.Image = global::Renlabex.Omega.Accounts.Properties.Resources.safe_into_16_plain;
            this.cmdPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPost.Location = new System.Drawing.Point(279, 236);
            this.cmdPost.Name = "cmdPost";
            this.cmdPost.Size = new System.Drawing.Size(75, 23);
            this.cmdPost.TabIndex = 61;
            this.cmdPost.Text = "   &Post";
            this.cmdPost.UseVisualStyleBackColor = true;
            this.cmdPost.Click += new System.EventHandler(this.cmdPost_Click);
            // 
            // lblPayee
            // 
            this.lblPayee.AutoSize = true;
            this.lblPayee.Location = new System.Drawing.Point(28, 87);
            this.lblPayee.Name = "lblPayee";
            this.lblPayee.Size = new System.Drawing.Size(35, 13);
            this.lblPayee.TabIndex = 59;
            this.lblPayee.Text = "Notes";
            // 
            // transfer_notes
            // 
            this.transfer_notes.Location = new System.Drawing.Point(137, 84);
            this.transfer_notes.Name = "transfer_notes";
            this.transfer_notes.Size = new System.Drawing.Size(243, 20);
            this.transfer_notes.TabIndex = 62;
            // 
            // transfer_to
            // 
            this.transfer_to.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.transfer_to.FormattingEnabled = true;
            this.transfer_to.Location = new System.Drawing.Point(137, 205);
            this.transfer_to.Name = "transfer_to";
            this.transfer_to.Size = new System.Drawing.Size(162, 21);
            this.transfer_to.TabIndex = 64;
            // 
            // transfer_from
            // 
            this.transfer_from.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.transfer_from.FormattingEnabled = true;
            this.transfer_from.Location = new System.Drawing.Point(137, 181);
            this.transfer_from.Name = "transfer_from";
            this.transfer_from.Size = new System.Drawing.Size(162, 21);
            this.transfer_from.TabIndex = 63;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 213);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 66;
            this.label9.Text = "Funds To:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(25, 182);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 13);
            this.label12.TabIndex = 65;
            this.label12.Text = "Funds From:";
            // 
            // transfer_cheque_number
            // 
            this.transfer_cheque_number.Location = new System.Drawing.Point(137, 136);
            this.transfer_cheque_number.Name = "transfer_cheque_number";
            this.transfer_cheque_number.Size = new System.Drawing.Size(120, 20);
            this.transfer_cheque_number.TabIndex = 69;
            // 
            // transfer_direct
            // 
            this.transfer_direct.AutoSize = true;
            this.transfer_direct.Checked = true;
            this.transfer_direct.Location = new System.Drawing.Point(137, 110);
            this.transfer_direct.Name = "transfer_direct";
            this.transfer_direct.Size = new System.Drawing.Size(95, 17);
            this.transfer_direct.TabIndex = 67;
            this.transfer_direct.TabStop = true;
            this.transfer_direct.Text = "Direct Transfer";
            this.transfer_direct.UseVisualStyleBackColor = true;
            // 
            // transfer_cheque
            // 
            this.transfer_cheque.AutoSize = true;
            this.transfer_cheque.Location = new System.Drawing.Point(238, 110);
            this.transfer_cheque.Name = "transfer_cheque";
            this.transfer_cheque.Size = new System.Drawing.Size(62, 17);
            this.transfer_cheque.TabIndex = 68;
            this.transfer_cheque.Text = "Cheque";
            this.transfer_cheque.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(40, 139);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(87, 13);
            this.label14.TabIndex = 71;
            this.label14.Text = "Cheque Number:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(82, 112);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(49, 13);
            this.label13.TabIndex = 70;
            this.label13.Text = "This is a ";
            // 
            // PostTransferRequest
            // 
            this.AcceptButton = this.cmbSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmbCancel;
            this.ClientSize = new System.Drawing.Size(409, 349);
            this.Name = "PostTransferRequest";
            this.Text = "Post Request";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Renlabex.Controls.NumericTextBox transfer_amount;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker transfer_date;
        private System.Windows.Forms.Button cmdPost;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmbCancel;
        private System.Windows.Forms.Button cmbSave;
        private System.Windows.Forms.TextBox transfer_notes;
        private System.Windows.Forms.Label lblPayee;
        private Renlabex.Omega.Accounts.Controls.BanksDropDown transfer_to;
        private Renlabex.Omega.Accounts.Controls.BanksDropDown transfer_from;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox transfer_cheque_number;
        private System.Windows.Forms.RadioButton transfer_direct;
        private System.Windows.Forms.RadioButton transfer_cheque;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
    }
}
