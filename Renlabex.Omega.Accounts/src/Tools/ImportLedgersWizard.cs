/*
 * A wizard form that lists ledger templates read from the XML files in a "Standard Ledgers" folder
 * beside the executable's folder. When the user picks a template, its description and ledger codes
 * and names are shown. Save then creates the ledgers from that template. Selecting a template
 * re-reads the file into selectedFile, which is the only state Save uses, so a selection must
 * happen before Save. ValidateStep blocks the move from step 1 to 2 until a template is selected.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using Renlabex.Omega;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Accounts.Tools
{
	/// <summary>
	/// Wizard with three tabs: an introduction, choosing a template, and a ready page. Save creates
	/// the ledgers of the template last chosen.
	/// </summary>
	public class ImportLedgersWizard : Renlabex.Omega.Controls.OmegaWizardForm
	{
		/// <summary>
		/// Stays null until UpdateList runs for a selection, and is replaced on every new
		/// selection.
		/// </summary>
		private LedgersImportFile selectedFile;
		private System.Windows.Forms.TabPage tabPage1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.ListBox lstFiles;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox lstAccounts;
		private System.Windows.Forms.Panel pnlDetails;
		private System.Windows.Forms.TabPage tabPage3;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pictureBox1;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Fills lstFiles once, in the order Directory.GetFiles returns the paths. Any exception
		/// from reading a file is not caught here, so it stops the wizard from being built.
		/// </summary>
		public ImportLedgersWizard()
		{	
			InitializeComponent();
			// load all the files in the standard ledgers folder
			string dir = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "..", "Standard Ledgers");
			// The folder is resolved next to the executable's parent folder, not the working
			// directory. Directory.GetFiles throws if it does not exist.
			string[] files = Directory.GetFiles(dir);
			
			foreach ( string s in files )
			{
				// Only the last three characters are compared, case-insensitively.
				if (s.Substring(s.Length-3, 3).ToLower() != "xml") continue; // ignore non xml files.
				// Each list entry is the object returned by ReadFile with true as its second
				// argument, and the list box shows that object's text.
				LedgersImportFile imp = LedgersImportFile.ReadFile( s, true );
				lstFiles.Items.Add( imp );
			}

			HasAdvancedOptions = false;
		}

		private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// get file description
			if ( lstFiles.SelectedIndex == -1 ) return;
			lblDescription.Text = ((LedgersImportFile)lstFiles.SelectedItem).Description;
			UpdateList();
		}

		private void lstAccounts_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// An index of -1 can reach this handler, for example when the list is empty, so
			// nothing is drawn.
			if ( e.Index == -1 ) return;

			e.DrawBackground();
			// Selected rows use the system highlight text colour so they stay readable on the
			// highlight background; other rows are black.
			Brush b = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemBrushes.HighlightText : new SolidBrush( Color.Black );
			LedgersImportFile.LedgerNode node = (LedgersImportFile.LedgerNode)lstAccounts.Items[e.Index];
			
			// Both strings are drawn at the row's top edge in the list's own font, and the code
			// starts 2 pixels in.
			e.Graphics.DrawString(node.code, lstAccounts.Font, b, new PointF(2, e.Bounds.Top));
			// Names start at a fixed x of 58, so codes are expected to fit in about 56 pixels.
			e.Graphics.DrawString(node.name, lstAccounts.Font, b, new PointF(58, e.Bounds.Top));

			e.DrawFocusRectangle();
		}

		/// <summary>
		/// Shows the selected template's ledgers in lstAccounts, whose owner-draw handler expects
		/// every item to be a LedgerNode.
		/// </summary>
		private void UpdateList()
		{
			if ( lstFiles.SelectedItem == null ) return;
  
			// The panel starts hidden in the designer and is shown on the first selection.
			pnlDetails.Visible = true;
			LedgersImportFile file = lstFiles.SelectedItem as LedgersImportFile;

			// The file is read again, and that result becomes selectedFile, which Save uses.
			selectedFile = LedgersImportFile.ReadFile( file.FileName );
			
			// Clearing first keeps a change of template from adding to the previous template's
			// ledgers.
			lstAccounts.Items.Clear();
			foreach ( LedgersImportFile.LedgerNode node in selectedFile.Ledgers )
				lstAccounts.Items.Add(node);
		}

		#region WizardForm Protocol
		/// <summary>
		/// Only the move from step 1 to 2 is checked; every other transition passes.
		/// </summary>
		protected override Renlabex.Controls.WizardForm.WizardFormValidation ValidateStep( int from, int to)
		{
			// check that user has selected a document.
			if ( from == 1 && to == 2 )
			{
				// The failed result carries the message to show, and passing requires only a
				// selection, not a readable file.
				if (lstFiles.SelectedItem == null) return new Renlabex.Controls.WizardForm.WizardFormValidation(false, "Sorry, you must first select a template to continue.");
			}
			return new Renlabex.Controls.WizardForm.WizardFormValidation(true, "");

		}

		/// <summary>
		/// Returns true unconditionally, and any exception from CreateLedgers passes to the caller.
		/// </summary>
		public override bool Save()
		{
			// Debug.Assert is compiled out of release builds.
			Debug.Assert( selectedFile != null, "Save: selectedFile is null.");
			selectedFile.CreateLedgers();
			return true;
		}
		#endregion

		private void label1_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The components container is disposed only when disposing is true, before the base form
		/// disposes its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportLedgersWizard));
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.pnlDetails = new System.Windows.Forms.Panel();
			this.lstAccounts = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lstFiles = new System.Windows.Forms.ListBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.tbControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.pnlDetails.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// tbControl
			// 
			this.tbControl.Controls.Add(this.tabPage1);
			this.tbControl.Controls.Add(this.tabPage2);
			this.tbControl.Controls.Add(this.tabPage3);
			this.tbControl.Size = new System.Drawing.Size(526, 257);
			// 
			// panel1
			// 
			this.panel1.Size = new System.Drawing.Size(526, 64);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBoxArea1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(518, 231);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Tag = "Welcome to the ledgers import wizard";
			this.tabPage1.Text = "Introduction";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.infoImage1);
			this.groupBoxArea1.Controls.Add(this.label4);
			this.groupBoxArea1.Controls.Add(this.label3);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(518, 231);
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Title = "";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(29, 168);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 2;
			this.infoImage1.Tooltip = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(51, 170);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(459, 18);
			this.label4.TabIndex = 1;
			this.label4.Text = "Caution: This wizard will reset your accounts data. Please backup before continui" +
				"ng.";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(26, 124);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(385, 18);
			this.label3.TabIndex = 1;
			this.label3.Text = "Ready? To begin press Next.";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(26, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(439, 27);
			this.label2.TabIndex = 1;
			this.label2.Text = "Use this wizard to import a template of ledger accounts and codes which best suit" +
				" your organisation.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(25, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(299, 22);
			this.label1.TabIndex = 0;
			this.label1.Text = "Welcome to the Ledger Import Wizard";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBoxArea2);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(518, 231);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Tag = "Choose which set of ledgers you would like to import.";
			this.tabPage2.Text = "Choose Set";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.pnlDetails);
			this.groupBoxArea2.Controls.Add(this.label5);
			this.groupBoxArea2.Controls.Add(this.lblDescription);
			this.groupBoxArea2.Controls.Add(this.lstFiles);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(518, 231);
			this.groupBoxArea2.TabIndex = 9;
			this.groupBoxArea2.Title = "";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.lstAccounts);
			this.pnlDetails.Location = new System.Drawing.Point(250, 22);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.Size = new System.Drawing.Size(257, 193);
			this.pnlDetails.TabIndex = 10;
			this.pnlDetails.Visible = false;
			// 
			// lstAccounts
			// 
			this.lstAccounts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lstAccounts.FormattingEnabled = true;
			this.lstAccounts.Location = new System.Drawing.Point(12, 38);
			this.lstAccounts.Name = "lstAccounts";
			this.lstAccounts.Size = new System.Drawing.Size(234, 147);
			this.lstAccounts.TabIndex = 7;
			this.lstAccounts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstAccounts_DrawItem);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(18, 38);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "Select a template to find out more:";
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(21, 167);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(213, 59);
			this.lblDescription.TabIndex = 8;
			// 
			// lstFiles
			// 
			this.lstFiles.FormattingEnabled = true;
			this.lstFiles.Location = new System.Drawing.Point(21, 60);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new System.Drawing.Size(213, 95);
			this.lstFiles.TabIndex = 7;
			this.lstFiles.SelectedIndexChanged += new System.EventHandler(this.lstFiles_SelectedIndexChanged);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBoxArea3);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(688, 282);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Tag = "Ready to import";
			this.tabPage3.Text = "Ready";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.pictureBox1);
			this.groupBoxArea3.Controls.Add(this.label8);
			this.groupBoxArea3.Controls.Add(this.label9);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(0, 0);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(688, 282);
			this.groupBoxArea3.TabIndex = 1;
			this.groupBoxArea3.Title = "";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Renlabex.Omega.Accounts.Properties.Resources.checkbox_plain_24;
			this.pictureBox1.Location = new System.Drawing.Point(29, 44);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 28);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(59, 87);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(385, 18);
			this.label8.TabIndex = 1;
			this.label8.Text = "Click finish to continue, or Cancel to exit without saving any changes.";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(59, 50);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(415, 17);
			this.label9.TabIndex = 0;
			this.label9.Text = "You are now ready to import your chosen ledger templates";
			// 
			// ImportLedgersWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(526, 356);
			this.HideTabs = true;
			this.Name = "ImportLedgersWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ledger Import Wizard";
			this.WizardIcon = global::Renlabex.Omega.Accounts.Properties.Resources.books_preferences_48_shadow;
			this.WizardTitle = "Ledger Import Wizard";
			this.tbControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea2.PerformLayout();
			this.pnlDetails.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.groupBoxArea3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
