namespace Renlabex.Omega.Configurations 
{
    partial class DefaultLedgers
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultLedgers));
            this.label1 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.envelope = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
            this.cash = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
            this.direct = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(25, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(420, 40);
            this.label1.TabIndex = 4;
            this.label1.Text = "Setting a default nominal account for the following types of income can save your" +
                " counting teams some time.";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(3, 9);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 5;
            this.infoImage1.Tooltip = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Envelope";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Cash and Cheque";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 134);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Direct Payment";
            // 
            // envelope
            // 
            this.envelope.AllowCategorySelection = false;
            this.envelope.BackColor = System.Drawing.SystemColors.Window;
            this.envelope.IncludeArchived = false;
            this.envelope.LedgerID = "";
            this.envelope.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.Income;
            this.envelope.Location = new System.Drawing.Point(150, 65);
            this.envelope.MaximumSize = new System.Drawing.Size(10000, 21);
            this.envelope.Name = "envelope";
            this.envelope.SelectedNode = null;
            this.envelope.SelectedValue = "";
            this.envelope.SelectNullTags = true;
            this.envelope.Size = new System.Drawing.Size(260, 21);
            this.envelope.TabIndex = 7;
            // 
            // cash
            // 
            this.cash.AllowCategorySelection = false;
            this.cash.BackColor = System.Drawing.SystemColors.Window;
            this.cash.IncludeArchived = false;
            this.cash.LedgerID = "";
            this.cash.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.Income;
            this.cash.Location = new System.Drawing.Point(150, 98);
            this.cash.MaximumSize = new System.Drawing.Size(10000, 21);
            this.cash.Name = "cash";
            this.cash.SelectedNode = null;
            this.cash.SelectedValue = "";
            this.cash.SelectNullTags = true;
            this.cash.Size = new System.Drawing.Size(260, 21);
            this.cash.TabIndex = 8;
            // 
            // direct
            // 
            this.direct.AllowCategorySelection = false;
            this.direct.BackColor = System.Drawing.SystemColors.Window;
            this.direct.IncludeArchived = false;
            this.direct.LedgerID = "";
            this.direct.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.Income;
            this.direct.Location = new System.Drawing.Point(150, 130);
            this.direct.MaximumSize = new System.Drawing.Size(10000, 21);
            this.direct.Name = "direct";
            this.direct.SelectedNode = null;
            this.direct.SelectedValue = "";
            this.direct.SelectNullTags = true;
            this.direct.Size = new System.Drawing.Size(260, 21);
            this.direct.TabIndex = 9;
            // 
            // DefaultLedgers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.direct);
            this.Controls.Add(this.cash);
            this.Controls.Add(this.envelope);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.infoImage1);
            this.Controls.Add(this.label1);
            this.Description = "Set default nominals for a range of income types.";
            this.Name = "DefaultLedgers";
            this.Priority = 40;
            this.SecurityCode = "Finance\\Income Recording\\Setup";
            this.Size = new System.Drawing.Size(448, 194);
            this.Title = "Default Nominals";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree envelope;
        private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree cash;
        private Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree direct;
    }
}
