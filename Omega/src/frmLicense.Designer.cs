namespace Renlabex.Omega
{
	partial class frmLicense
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLicense));
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.lblConcurrent = new System.Windows.Forms.Label();
			this.lblLicense = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.cmdInstall = new System.Windows.Forms.Button();
			this.txtLicense = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
			this.label5 = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblProduct = new System.Windows.Forms.Label();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.groupBoxArea1);
			this.screenPanel1.Controls.Add(this.groupBoxArea2);
			this.screenPanel1.Controls.Add(this.label4);
			this.screenPanel1.Controls.Add(this.label5);
			this.screenPanel1.Controls.Add(this.ideaImage1);
			this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.form_yellow_24_shadow;
			this.screenPanel1.ScreenName = "User License";
			this.screenPanel1.Size = new System.Drawing.Size(558, 388);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdClose);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 388);
			this.pnlButtonBar.Size = new System.Drawing.Size(558, 50);
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.lblConcurrent);
			this.groupBoxArea1.Controls.Add(this.lblProduct);
			this.groupBoxArea1.Controls.Add(this.lblLicense);
			this.groupBoxArea1.Controls.Add(this.label6);
			this.groupBoxArea1.Controls.Add(this.label3);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(12, 142);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(534, 111);
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Title = "Current License Information";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// lblConcurrent
			// 
			this.lblConcurrent.AutoSize = true;
			this.lblConcurrent.Location = new System.Drawing.Point(159, 81);
			this.lblConcurrent.Name = "lblConcurrent";
			this.lblConcurrent.Size = new System.Drawing.Size(112, 13);
			this.lblConcurrent.TabIndex = 0;
			this.lblConcurrent.Text = "Max Concurrent Users";
			// 
			// lblLicense
			// 
			this.lblLicense.AutoSize = true;
			this.lblLicense.Location = new System.Drawing.Point(159, 57);
			this.lblLicense.Name = "lblLicense";
			this.lblLicense.Size = new System.Drawing.Size(72, 13);
			this.lblLicense.TabIndex = 0;
			this.lblLicense.Text = "License Code";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 81);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Max Concurrent Users";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 57);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "License Code";
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.label1);
			this.groupBoxArea2.Controls.Add(this.cmdInstall);
			this.groupBoxArea2.Controls.Add(this.txtLicense);
			this.groupBoxArea2.Controls.Add(this.label8);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(12, 263);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(534, 110);
			this.groupBoxArea2.TabIndex = 0;
			this.groupBoxArea2.Title = "Install a new license";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdInstall
			// 
			this.cmdInstall.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdInstall.Image = ((System.Drawing.Image)(resources.GetObject("cmdInstall.Image")));
			this.cmdInstall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdInstall.Location = new System.Drawing.Point(416, 67);
			this.cmdInstall.Name = "cmdInstall";
			this.cmdInstall.Size = new System.Drawing.Size(95, 23);
			this.cmdInstall.TabIndex = 2;
			this.cmdInstall.Text = "&Install";
			this.cmdInstall.UseVisualStyleBackColor = true;
			this.cmdInstall.Click += new System.EventHandler(this.cmdInstall_Click);
			// 
			// txtLicense
			// 
			this.txtLicense.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLicense.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtLicense.Location = new System.Drawing.Point(162, 69);
			this.txtLicense.Name = "txtLicense";
			this.txtLicense.Size = new System.Drawing.Size(240, 20);
			this.txtLicense.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(17, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "License Code";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(15, 49);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(531, 46);
			this.label4.TabIndex = 1;
			this.label4.Text = resources.GetString("label4.Text");
			// 
			// ideaImage1
			// 
			this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
			this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
			this.ideaImage1.Location = new System.Drawing.Point(15, 106);
			this.ideaImage1.Name = "ideaImage1";
			this.ideaImage1.Size = new System.Drawing.Size(16, 16);
			this.ideaImage1.TabIndex = 2;
			this.ideaImage1.Tooltip = "";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(46, 107);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(286, 13);
			this.label5.TabIndex = 3;
			this.label5.Text = "To purchase a new license please contact Omega support.";
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
			this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdClose.Location = new System.Drawing.Point(434, 10);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(112, 28);
			this.cmdClose.TabIndex = 4;
			this.cmdClose.Text = "&Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(348, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Simply type or paste your new license code in the box and press \"Install\"";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(17, 33);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(44, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Product";
			// 
			// lblProduct
			// 
			this.lblProduct.AutoSize = true;
			this.lblProduct.Location = new System.Drawing.Point(159, 33);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(44, 13);
			this.lblProduct.TabIndex = 0;
			this.lblProduct.Text = "Product";
			// 
			// frmLicense
			// 
			this.AcceptButton = this.cmdInstall;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(558, 438);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmLicense";
			this.Text = "User License";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.Label lblConcurrent;
		private System.Windows.Forms.Label lblLicense;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.Button cmdInstall;
		private System.Windows.Forms.TextBox txtLicense;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label4;
		private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label1;

	}
}
