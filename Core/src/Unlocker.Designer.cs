namespace Renlabex.Omega {
    partial class Unlocker {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Unlocker));
            this.cmdReactivate = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lstInactive = new Renlabex.Controls.RenlabexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.cmdSearch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdReactivate
            // 
            this.cmdReactivate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdReactivate.Image = global::Renlabex.Omega.Properties.Resources.user1_refresh_plain_16;
            this.cmdReactivate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdReactivate.Location = new System.Drawing.Point(368, 355);
            this.cmdReactivate.Name = "cmdReactivate";
            this.cmdReactivate.Size = new System.Drawing.Size(99, 28);
            this.cmdReactivate.TabIndex = 1;
            this.cmdReactivate.Text = "    &Reactivate";
            this.cmdReactivate.UseVisualStyleBackColor = true;
            this.cmdReactivate.Click += new System.EventHandler(this.cmdReactivate_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(7, 84);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(237, 20);
            this.txtSearch.TabIndex = 2;
            // 
            // lstInactive
            // 
            this.lstInactive.BackColor = System.Drawing.Color.White;
            this.lstInactive.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstInactive.BorderWidth = 1;
            this.lstInactive.DefaultColumnWidth = 100;
            this.lstInactive.DefaultRowHeight = 18;
            this.lstInactive.EmptyMessage = "";
            this.lstInactive.FireEvents = true;
            this.lstInactive.GridBehaviour = null;
            this.lstInactive.HeadingHeight = 18;
            this.lstInactive.Location = new System.Drawing.Point(7, 119);
            this.lstInactive.Name = "lstInactive";
            this.lstInactive.PrintColumnWidths = "";
            this.lstInactive.PrintLandscape = false;
            this.lstInactive.PrintTitle = "Untitled";
            this.lstInactive.SelectedIndex = -1;
            this.lstInactive.SelectedValue = null;
            this.lstInactive.Size = new System.Drawing.Size(355, 264);
            this.lstInactive.SortColumn = null;
            this.lstInactive.SortDirection = true;
            this.lstInactive.TabIndex = 3;
            this.lstInactive.VScrollPosition = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(29, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(434, 55);
            this.label1.TabIndex = 5;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(7, 9);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 4;
            this.infoImage1.Tooltip = "";
            // 
            // cmdSearch
            // 
            this.cmdSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdSearch.Image = global::Renlabex.Omega.Properties.Resources.find_plain_16;
            this.cmdSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSearch.Location = new System.Drawing.Point(263, 79);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(99, 28);
            this.cmdSearch.TabIndex = 0;
            this.cmdSearch.Text = "    &Search";
            this.cmdSearch.UseVisualStyleBackColor = true;
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // Unlocker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.infoImage1);
            this.Controls.Add(this.lstInactive);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.cmdReactivate);
            this.Controls.Add(this.cmdSearch);
            this.Description = "Reactivate a record";
            this.Name = "Unlocker";
            this.Priority = 120;
            this.SecurityCode = "Membership\\Administration";
            this.Size = new System.Drawing.Size(477, 395);
            this.Title = "Unlocker";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdSearch;
        private System.Windows.Forms.Button cmdReactivate;
        private System.Windows.Forms.TextBox txtSearch;
        private Renlabex.Controls.RenlabexGrid lstInactive;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Label label1;
    }
}
