namespace Renlabex.Omega.DataSelections {
    public class MembersSettings : System.Windows.Forms.UserControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MembersSettings() {
            InitializeComponent();
        }

        public bool IncludeInactive {
            get { return chkInactive.Checked; }
            set { chkInactive.Checked = value; }
        }

        public bool IncludeNonMembers {
            get { return chkNonMembers.Checked; }
            set { chkNonMembers.Checked = value; }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MembersSettings));
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.label1 = new System.Windows.Forms.Label();
            this.chkInactive = new System.Windows.Forms.CheckBox();
            this.chkNonMembers = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ideaImage1
            // 
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(22, 33);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 1;
            this.ideaImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(44, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(305, 41);
            this.label1.TabIndex = 2;
            this.label1.Text = "You can include records normally excluded.";
            // 
            // chkInactive
            // 
            this.chkInactive.AutoSize = true;
            this.chkInactive.Location = new System.Drawing.Point(84, 80);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(139, 17);
            this.chkInactive.TabIndex = 11;
            this.chkInactive.Text = "Include inactive records";
            this.chkInactive.UseVisualStyleBackColor = true;
            // 
            // chkNonMembers
            // 
            this.chkNonMembers.AutoSize = true;
            this.chkNonMembers.Location = new System.Drawing.Point(84, 108);
            this.chkNonMembers.Name = "chkNonMembers";
            this.chkNonMembers.Size = new System.Drawing.Size(127, 17);
            this.chkNonMembers.TabIndex = 11;
            this.chkNonMembers.Text = "Include non members";
            this.chkNonMembers.UseVisualStyleBackColor = true;
            // 
            // MembersSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkNonMembers);
            this.Controls.Add(this.chkInactive);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ideaImage1);
            this.Name = "MembersSettings";
            this.Size = new System.Drawing.Size(457, 244);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkInactive;
        private System.Windows.Forms.CheckBox chkNonMembers;
    }
}
