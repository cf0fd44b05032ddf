namespace Renlabex.Omega.Configurations
{
	partial class Tools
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
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.txtTrans = new System.Windows.Forms.TextBox();
			this.journal_date = new System.Windows.Forms.DateTimePicker();
			this.cmdUpdateFundBalances = new System.Windows.Forms.Button();
			this.cmdRejournal = new System.Windows.Forms.Button();
			this.cmdImportNominals = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdCodes = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(397, 257);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cmdCodes);
			this.tabPage1.Controls.Add(this.button1);
			this.tabPage1.Controls.Add(this.txtTrans);
			this.tabPage1.Controls.Add(this.journal_date);
			this.tabPage1.Controls.Add(this.cmdUpdateFundBalances);
			this.tabPage1.Controls.Add(this.cmdRejournal);
			this.tabPage1.Controls.Add(this.cmdImportNominals);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(389, 231);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Accounts";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.Location = new System.Drawing.Point(133, 190);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(86, 28);
			this.button1.TabIndex = 4;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// txtTrans
			// 
			this.txtTrans.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtTrans.Location = new System.Drawing.Point(30, 164);
			this.txtTrans.Name = "txtTrans";
			this.txtTrans.Size = new System.Drawing.Size(332, 20);
			this.txtTrans.TabIndex = 3;
			// 
			// journal_date
			// 
			this.journal_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.journal_date.Location = new System.Drawing.Point(53, 125);
			this.journal_date.Name = "journal_date";
			this.journal_date.Size = new System.Drawing.Size(123, 20);
			this.journal_date.TabIndex = 2;
			// 
			// cmdUpdateFundBalances
			// 
			this.cmdUpdateFundBalances.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdUpdateFundBalances.Location = new System.Drawing.Point(225, 190);
			this.cmdUpdateFundBalances.Name = "cmdUpdateFundBalances";
			this.cmdUpdateFundBalances.Size = new System.Drawing.Size(137, 28);
			this.cmdUpdateFundBalances.TabIndex = 1;
			this.cmdUpdateFundBalances.Text = "Update Fund Balances";
			this.cmdUpdateFundBalances.UseVisualStyleBackColor = true;
			this.cmdUpdateFundBalances.Click += new System.EventHandler(this.cmdUpdateFundBalances_Click);
			// 
			// cmdRejournal
			// 
			this.cmdRejournal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdRejournal.Location = new System.Drawing.Point(225, 122);
			this.cmdRejournal.Name = "cmdRejournal";
			this.cmdRejournal.Size = new System.Drawing.Size(137, 28);
			this.cmdRejournal.TabIndex = 1;
			this.cmdRejournal.Text = "Re Journal Transactions";
			this.cmdRejournal.UseVisualStyleBackColor = true;
			this.cmdRejournal.Click += new System.EventHandler(this.cmdRejournal_Click);
			// 
			// cmdImportNominals
			// 
			this.cmdImportNominals.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdImportNominals.Location = new System.Drawing.Point(225, 52);
			this.cmdImportNominals.Name = "cmdImportNominals";
			this.cmdImportNominals.Size = new System.Drawing.Size(137, 28);
			this.cmdImportNominals.TabIndex = 1;
			this.cmdImportNominals.Text = "Import Nominals...";
			this.cmdImportNominals.UseVisualStyleBackColor = true;
			this.cmdImportNominals.Click += new System.EventHandler(this.cmdImportNominals_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(21, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(141, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Re journal transactions from:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(21, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(341, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Import new nominals (nominal balances and fund journals will be wiped)";
			// 
			// cmdCodes
			// 
			this.cmdCodes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCodes.Location = new System.Drawing.Point(41, 190);
			this.cmdCodes.Name = "cmdCodes";
			this.cmdCodes.Size = new System.Drawing.Size(86, 28);
			this.cmdCodes.TabIndex = 4;
			this.cmdCodes.Text = "Copy codes";
			this.cmdCodes.UseVisualStyleBackColor = true;
			this.cmdCodes.Click += new System.EventHandler(this.cmdCodes_Click);
			// 
			// Tools
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Description = "Data manipulation tools for use by RENLABEX Technologies.";
			this.Name = "Tools";
			this.Priority = 140;
			this.Size = new System.Drawing.Size(397, 257);
			this.Title = "Tools";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Button cmdImportNominals;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker journal_date;
		private System.Windows.Forms.Button cmdRejournal;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTrans;
		private System.Windows.Forms.Button cmdUpdateFundBalances;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button cmdCodes;
	}
}
