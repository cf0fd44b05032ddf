namespace Renlabex.Omega.Accounts.Ledgers.Controls
{
    partial class OpeningBalanceFundItem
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
            this.txtFund = new System.Windows.Forms.TextBox();
            this.txtType = new System.Windows.Forms.TextBox();
            this.txtBalance = new Renlabex.Controls.NumericTextBox();
            this.SuspendLayout();
            // 
            // txtFund
            // 
            this.txtFund.Location = new System.Drawing.Point(11, 6);
            this.txtFund.Name = "txtFund";
            this.txtFund.ReadOnly = true;
            this.txtFund.Size = new System.Drawing.Size(317, 20);
            this.txtFund.TabIndex = 0;
            this.txtFund.TabStop = false;
            // 
            // txtType
            // 
            this.txtType.Location = new System.Drawing.Point(334, 6);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new System.Drawing.Size(124, 20);
            this.txtType.TabIndex = 1;
            this.txtType.TabStop = false;
            // 
            // txtBalance
            // 
            this.txtBalance.AllowDecimalValues = true;
            this.txtBalance.Location = new System.Drawing.Point(464, 6);
            this.txtBalance.Name = "txtBalance";
            this.txtBalance.Size = new System.Drawing.Size(108, 20);
            this.txtBalance.TabIndex = 3;
            this.txtBalance.Text = "0.00";
            this.txtBalance.TreatBlankAsZero = true;
            this.txtBalance.TextChanged += new System.EventHandler(this.txtBalance_TextChanged);
            // 
            // OpeningBalanceFundItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtBalance);
            this.Controls.Add(this.txtType);
            this.Controls.Add(this.txtFund);
            this.Name = "OpeningBalanceFundItem";
            this.Size = new System.Drawing.Size(575, 29);
            this.Load += new System.EventHandler(this.OpeningBalanceItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtFund;
        private System.Windows.Forms.TextBox txtType;
        private Renlabex.Controls.NumericTextBox txtBalance;
    }
}
