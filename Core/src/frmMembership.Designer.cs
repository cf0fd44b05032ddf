namespace Renlabex.Omega
{
	partial class frmMembership
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// A screen that is gone no longer answers the signals.
			if (disposing) Renlabex.Omega.Core.Managers.ModuleManager.Signalled -= ModuleManager_Signalled;
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMembership));
			this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
			this.cmdNew = new Renlabex.Omega.Controls.SecureButton();
			this.cmdEdit = new Renlabex.Omega.Controls.SecureButton();
			this.cmdDeparted = new Renlabex.Omega.Controls.SecureButton();
			this.cmdDeceased = new Renlabex.Omega.Controls.SecureButton();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.cmdSearch = new System.Windows.Forms.Button();
			this.cmdAdvancedSearch = new System.Windows.Forms.Button();
			this.lblFound = new System.Windows.Forms.Label();
			this.lstRecords = new Renlabex.Controls.RenlabexGrid();
			this.cmdBatchCategories = new Renlabex.Omega.Controls.SecureButton();
			this.lblRecord = new System.Windows.Forms.Label();
			this.pnlPanels = new System.Windows.Forms.Panel();
			this.panelViewer = new Renlabex.Omega.Controls.PanelViewer();
			this.pnlScreen.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.pnlPanels.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlScreen
			// 
			this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlScreen.Controls.Add(this.cmdNew);
			this.pnlScreen.Controls.Add(this.cmdEdit);
			this.pnlScreen.Controls.Add(this.cmdDeparted);
			this.pnlScreen.Controls.Add(this.cmdDeceased);
			this.pnlScreen.Controls.Add(this.groupBoxArea1);
			this.pnlScreen.Controls.Add(this.lblRecord);
			this.pnlScreen.Controls.Add(this.pnlPanels);
			this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlScreen.HelpTopic = "Membership";
			this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.users1_shadow_24;
			this.pnlScreen.Location = new System.Drawing.Point(0, 0);
			this.pnlScreen.Name = "pnlScreen";
			this.pnlScreen.ScreenName = "Membership";
			this.pnlScreen.SecurityCode = "Membership\\View";
			this.pnlScreen.Size = new System.Drawing.Size(784, 562);
			this.pnlScreen.SplitPanelBorders = true;
			this.pnlScreen.TabIndex = 0;
			// 
			// cmdNew
			// 
			this.cmdNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdNew.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdNew.Image = global::Renlabex.Omega.Properties.Resources.add2;
			this.cmdNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdNew.Location = new System.Drawing.Point(386, 6);
			this.cmdNew.Name = "cmdNew";
			this.cmdNew.SecurityFunction = "Membership\\Administration";
			this.cmdNew.Size = new System.Drawing.Size(90, 26);
			this.cmdNew.TabIndex = 1;
			this.cmdNew.Text = "    &New";
			this.cmdNew.UseVisualStyleBackColor = true;
			this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdEdit.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdEdit.Image = global::Renlabex.Omega.Properties.Resources.edit;
			this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEdit.Location = new System.Drawing.Point(482, 6);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.SecurityFunction = "Membership\\Administration";
			this.cmdEdit.Size = new System.Drawing.Size(90, 26);
			this.cmdEdit.TabIndex = 2;
			this.cmdEdit.Text = "    &Edit";
			this.cmdEdit.UseVisualStyleBackColor = true;
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// cmdDeparted
			// 
			this.cmdDeparted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdDeparted.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdDeparted.Image = global::Renlabex.Omega.Properties.Resources.user1_into_24;
			this.cmdDeparted.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdDeparted.Location = new System.Drawing.Point(578, 6);
			this.cmdDeparted.Name = "cmdDeparted";
			this.cmdDeparted.SecurityFunction = "Membership\\Administration";
			this.cmdDeparted.Size = new System.Drawing.Size(96, 26);
			this.cmdDeparted.TabIndex = 3;
			this.cmdDeparted.Text = "    &Departed";
			this.cmdDeparted.UseVisualStyleBackColor = true;
			this.cmdDeparted.Click += new System.EventHandler(this.cmdDeparted_Click);
			// 
			// cmdDeceased
			// 
			this.cmdDeceased.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdDeceased.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdDeceased.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdDeceased.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdDeceased.Location = new System.Drawing.Point(680, 6);
			this.cmdDeceased.Name = "cmdDeceased";
			this.cmdDeceased.SecurityFunction = "Membership\\Administration";
			this.cmdDeceased.Size = new System.Drawing.Size(96, 26);
			this.cmdDeceased.TabIndex = 4;
			this.cmdDeceased.Text = "    De&ceased";
			this.cmdDeceased.UseVisualStyleBackColor = true;
			this.cmdDeceased.Click += new System.EventHandler(this.cmdDeceased_Click);
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.txtSearch);
			this.groupBoxArea1.Controls.Add(this.cmdSearch);
			this.groupBoxArea1.Controls.Add(this.cmdAdvancedSearch);
			this.groupBoxArea1.Controls.Add(this.lblFound);
			this.groupBoxArea1.Controls.Add(this.lstRecords);
			this.groupBoxArea1.Controls.Add(this.cmdBatchCategories);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(8, 44);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(270, 510);
			this.groupBoxArea1.TabIndex = 5;
			this.groupBoxArea1.Title = "Search for people and families";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// txtSearch
			// 
			this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSearch.Location = new System.Drawing.Point(8, 26);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(178, 20);
			this.txtSearch.TabIndex = 0;
			this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
			// 
			// cmdSearch
			// 
			this.cmdSearch.Image = global::Renlabex.Omega.Properties.Resources.find_plain_16;
			this.cmdSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSearch.Location = new System.Drawing.Point(190, 24);
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.Size = new System.Drawing.Size(72, 24);
			this.cmdSearch.TabIndex = 1;
			this.cmdSearch.Text = "    &Search";
			this.cmdSearch.UseVisualStyleBackColor = true;
			this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
			// 
			// cmdAdvancedSearch
			// 
			this.cmdAdvancedSearch.Image = global::Renlabex.Omega.Properties.Resources.view_16_plain;
			this.cmdAdvancedSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAdvancedSearch.Location = new System.Drawing.Point(8, 52);
			this.cmdAdvancedSearch.Name = "cmdAdvancedSearch";
			this.cmdAdvancedSearch.Size = new System.Drawing.Size(130, 24);
			this.cmdAdvancedSearch.TabIndex = 2;
			this.cmdAdvancedSearch.Text = "    &Advanced Search";
			this.cmdAdvancedSearch.UseVisualStyleBackColor = true;
			this.cmdAdvancedSearch.Click += new System.EventHandler(this.cmdAdvancedSearch_Click);
			// 
			// lblFound
			// 
			this.lblFound.Location = new System.Drawing.Point(144, 57);
			this.lblFound.Name = "lblFound";
			this.lblFound.Size = new System.Drawing.Size(118, 16);
			this.lblFound.TabIndex = 3;
			this.lblFound.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lstRecords
			// 
			this.lstRecords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.lstRecords.BackColor = System.Drawing.Color.White;
			this.lstRecords.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstRecords.BorderWidth = 1;
			this.lstRecords.DefaultColumnWidth = 100;
			this.lstRecords.DefaultRowHeight = 18;
			this.lstRecords.EmptyMessage = "No records listed";
			this.lstRecords.FireEvents = true;
			this.lstRecords.GridBehaviour = null;
			this.lstRecords.HeadingHeight = 18;
			this.lstRecords.Location = new System.Drawing.Point(8, 80);
			this.lstRecords.Name = "lstRecords";
			this.lstRecords.PrintColumnWidths = "";
			this.lstRecords.PrintLandscape = false;
			this.lstRecords.PrintTitle = "Untitled";
			this.lstRecords.SelectedIndex = -1;
			this.lstRecords.SelectedValue = null;
			this.lstRecords.Size = new System.Drawing.Size(254, 390);
			this.lstRecords.SortColumn = null;
			this.lstRecords.SortDirection = false;
			this.lstRecords.TabIndex = 4;
			this.lstRecords.VScrollPosition = 0;
			this.lstRecords.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstRecords_RowSelected);
			// 
			// cmdBatchCategories
			// 
			this.cmdBatchCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdBatchCategories.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdBatchCategories.Image = global::Renlabex.Omega.Properties.Resources.checkbox_16_shadow;
			this.cmdBatchCategories.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdBatchCategories.Location = new System.Drawing.Point(8, 476);
			this.cmdBatchCategories.Name = "cmdBatchCategories";
			this.cmdBatchCategories.SecurityFunction = "Membership\\Administration";
			this.cmdBatchCategories.Size = new System.Drawing.Size(160, 26);
			this.cmdBatchCategories.TabIndex = 5;
			this.cmdBatchCategories.Text = "    &Batch Add to Category";
			this.cmdBatchCategories.UseVisualStyleBackColor = true;
			this.cmdBatchCategories.Click += new System.EventHandler(this.cmdBatchCategories_Click);
			// 
			// lblRecord
			// 
			this.lblRecord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblRecord.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblRecord.Location = new System.Drawing.Point(288, 44);
			this.lblRecord.Name = "lblRecord";
			this.lblRecord.Size = new System.Drawing.Size(488, 20);
			this.lblRecord.TabIndex = 6;
			// 
			// pnlPanels
			// 
			this.pnlPanels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlPanels.AutoScroll = true;
			this.pnlPanels.Controls.Add(this.panelViewer);
			this.pnlPanels.Location = new System.Drawing.Point(284, 66);
			this.pnlPanels.Name = "pnlPanels";
			this.pnlPanels.Size = new System.Drawing.Size(496, 488);
			this.pnlPanels.TabIndex = 7;
			// 
			// panelViewer
			// 
			this.panelViewer.Location = new System.Drawing.Point(0, 0);
			this.panelViewer.Name = "panelViewer";
			this.panelViewer.Size = new System.Drawing.Size(490, 150);
			this.panelViewer.TabIndex = 0;
			// 
			// frmMembership
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.pnlScreen);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMembership";
			this.Text = "Membership";
			this.pnlScreen.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.pnlPanels.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public Renlabex.Omega.Controls.ScreenPanel pnlScreen;
		private Renlabex.Omega.Controls.SecureButton cmdNew;
		private Renlabex.Omega.Controls.SecureButton cmdEdit;
		private Renlabex.Omega.Controls.SecureButton cmdDeparted;
		private Renlabex.Omega.Controls.SecureButton cmdDeceased;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button cmdSearch;
		private System.Windows.Forms.Button cmdAdvancedSearch;
		private System.Windows.Forms.Label lblFound;
		private Renlabex.Controls.RenlabexGrid lstRecords;
		private Renlabex.Omega.Controls.SecureButton cmdBatchCategories;
		private System.Windows.Forms.Label lblRecord;
		private System.Windows.Forms.Panel pnlPanels;
		private Renlabex.Omega.Controls.PanelViewer panelViewer;
	}
}
