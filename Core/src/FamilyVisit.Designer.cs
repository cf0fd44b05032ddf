namespace Renlabex.Omega {
	public class FamilyVisit : Renlabex.Omega.Controls.OmegaBaseForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FamilyVisit(string familyNote) {
			InitializeComponent();
			txtFamilyNote.Text = familyNote;
		}

		public string FamilyNote {
			get {
				return txtFamilyNote.Text.ToString();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FamilyVisit));
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.lifebeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
			this.txtFamilyNote = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.infoImage1);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Controls.Add(this.txtFamilyNote);
			this.screenPanel1.Controls.Add(this.label21);
			this.screenPanel1.Controls.Add(this.lifebeltImage1);
			this.screenPanel1.Controls.Add(this.label20);
			this.screenPanel1.ScreenName = "Family Vist - Add Note";
			this.screenPanel1.Size = new System.Drawing.Size(415, 236);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdSave);
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 236);
			this.pnlButtonBar.Size = new System.Drawing.Size(415, 50);
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSave.Location = new System.Drawing.Point(221, 10);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(88, 28);
			this.cmdSave.TabIndex = 10;
			this.cmdSave.Text = "    &Save";
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(315, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 28);
			this.cmdCancel.TabIndex = 9;
			this.cmdCancel.Text = "    &Close";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(10, 46);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(396, 45);
			this.label20.TabIndex = 19;
			this.label20.Text = "If you are visiting the whole family, you can record this as a \"family visit\". Sim" +
				"ply enter a note in the box below - a visit, and this note, will be recorded agai" +
				"nst each family member";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(247, 98);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(159, 51);
			this.label21.TabIndex = 22;
			this.label21.Text = "Don\'t forget that you can also enter individual notes as well as this family note!" +
				"";
			// 
			// lifebeltImage1
			// 
			this.lifebeltImage1.BackColor = System.Drawing.Color.Transparent;
			this.lifebeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifebeltImage1.Image")));
			this.lifebeltImage1.Location = new System.Drawing.Point(227, 98);
			this.lifebeltImage1.Name = "lifebeltImage1";
			this.lifebeltImage1.Size = new System.Drawing.Size(20, 20);
			this.lifebeltImage1.TabIndex = 21;
			this.lifebeltImage1.Tooltip = "";
			// 
			// txtFamilyNote
			// 
			this.txtFamilyNote.Location = new System.Drawing.Point(12, 98);
			this.txtFamilyNote.Multiline = true;
			this.txtFamilyNote.Name = "txtFamilyNote";
			this.txtFamilyNote.Size = new System.Drawing.Size(209, 89);
			this.txtFamilyNote.TabIndex = 23;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(29, 197);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(205, 36);
			this.label1.TabIndex = 24;
			this.label1.Text = "To remove a family note simply delete all the text here and click \"Save\"";
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(12, 197);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(21, 15);
			this.infoImage1.TabIndex = 25;
			this.infoImage1.Tooltip = "";
			// 
			// FamilyVisit
			// 
			this.AcceptButton = this.cmdSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(415, 286);
			this.Name = "FamilyVisit";
			this.Text = "Family Vist - Add Note";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private Renlabex.Controls.IconImages.LifebeltImage lifebeltImage1;
		private System.Windows.Forms.TextBox txtFamilyNote;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private System.Windows.Forms.Label label1;
	}
}
