/*
 * A two-page wizard that allocates a single or joint envelope to a record. On the intro page the
 * user picks a record; if that record already has an envelope number, the user is asked whether to
 * continue, and then a marriage lookup shows the joint-envelope choice only when a marriage is
 * found. The fields recordID, marriageID, spouseID and jointEnv are pushed into the
 * AllocateEnvelope control through LoadInfo whenever the record or the yes/no choice changes. Save
 * lets the control save first, then logs the allocation and signals a record refresh.
 */
using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Membership
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmAllocateWizard.
	/// </summary>
	public class frmAllocateWizard : OmegaWizardForm
	{
		private System.Windows.Forms.TabPage tbIntro;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbNo;
		private System.Windows.Forms.RadioButton rbYes;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblMarried;
		private System.Windows.Forms.Panel pnlMarried;
		private System.Windows.Forms.TabPage tbChoose;
		private Renlabex.Omega.IncomeRecording.Controls.AllocateEnvelope allocateEnvelope1;
		private Renlabex.Omega.Controls.FocusArea focusArea1;
		private Renlabex.Omega.Controls.RecordSearchBox record_id;

		private System.ComponentModel.IContainer components = null;

		private bool married = false;
		private bool jointEnv = false;
		private string marriageID;
		private string spouseID = "";
		private string recordID = "";

		/// <summary>
		/// The constructor takes a Record ID, sets up the record search
		/// and loads the envelope allocation details
		/// </summary>
		public frmAllocateWizard( string recordID, bool alreadyAllocated )
		{

			InitializeComponent();
			// Designer hosting stops here, before the module configuration lookup and data
			// loading.
			if( DesignMode ) return;

			XmlNode config = ModuleInventory.Node.ReturnNode ("RecordSearch", "GeneralSearch");
			RecordSearch search = new RecordSearch (config);
			record_id.RecordSearch = search;

			this.recordID = recordID;
			record_id.RecordID = recordID;


			// Nothing is known about a marriage yet: jointEnv is false, spouseID is empty and
			// marriageID is unset until a record is selected and MarriageCheck runs.
			allocateEnvelope1.LoadInfo( this.recordID, jointEnv, spouseID,marriageID );

		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAllocateWizard));
			this.tbIntro = new System.Windows.Forms.TabPage();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
			this.record_id = new Renlabex.Omega.Controls.RecordSearchBox();
			this.pnlMarried = new System.Windows.Forms.Panel();
			this.lblMarried = new System.Windows.Forms.Label();
			this.rbNo = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.rbYes = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.tbChoose = new System.Windows.Forms.TabPage();
			this.allocateEnvelope1 = new Renlabex.Omega.IncomeRecording.Controls.AllocateEnvelope();
			this.tbControl.SuspendLayout();
			this.tbIntro.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.focusArea1.SuspendLayout();
			this.pnlMarried.SuspendLayout();
			this.tbChoose.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbControl
			// 
			this.tbControl.Controls.Add(this.tbIntro);
			this.tbControl.Controls.Add(this.tbChoose);
			this.tbControl.Size = new System.Drawing.Size(400, 296);
			// 
			// panel1
			// 
			this.panel1.Size = new System.Drawing.Size(400, 64);
			// 
			// tbIntro
			// 
			this.tbIntro.Controls.Add(this.groupBoxArea2);
			this.tbIntro.Location = new System.Drawing.Point(4, 22);
			this.tbIntro.Name = "tbIntro";
			this.tbIntro.Size = new System.Drawing.Size(392, 270);
			this.tbIntro.TabIndex = 0;
			this.tbIntro.Tag = "Introduction";
			this.tbIntro.Text = "Introduction";
			this.tbIntro.UseVisualStyleBackColor = true;
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.focusArea1);
			this.groupBoxArea2.Controls.Add(this.pnlMarried);
			this.groupBoxArea2.Controls.Add(this.label1);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(0, 1);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(389, 265);
			this.groupBoxArea2.TabIndex = 0;
			this.groupBoxArea2.Title = " Introduction";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// focusArea1
			// 
			this.focusArea1.BackColor = System.Drawing.Color.Transparent;
			this.focusArea1.BarColor = System.Drawing.Color.Teal;
			this.focusArea1.Controls.Add(this.record_id);
			this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
			this.focusArea1.Location = new System.Drawing.Point(21, 73);
			this.focusArea1.Name = "focusArea1";
			this.focusArea1.Size = new System.Drawing.Size(262, 76);
			this.focusArea1.TabIndex = 5;
			this.focusArea1.Title = "Search for Record";
			this.focusArea1.TitleColor = System.Drawing.Color.WhiteSmoke;
			this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// record_id
			// 
			this.record_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.record_id.Location = new System.Drawing.Point(9, 40);
			this.record_id.Name = "record_id";
			this.record_id.RecordDisplay = null;
			this.record_id.RecordID = null;
			this.record_id.RecordName = null;
			this.record_id.RecordSearch = null;
			this.record_id.Size = new System.Drawing.Size(237, 20);
			this.record_id.TabIndex = 1;
			this.record_id.RecordSelected += new System.EventHandler(this.record_id_RecordSelected);
			// 
			// pnlMarried
			// 
			this.pnlMarried.Controls.Add(this.lblMarried);
			this.pnlMarried.Controls.Add(this.rbNo);
			this.pnlMarried.Controls.Add(this.label2);
			this.pnlMarried.Controls.Add(this.rbYes);
			this.pnlMarried.Location = new System.Drawing.Point(3, 147);
			this.pnlMarried.Name = "pnlMarried";
			this.pnlMarried.Size = new System.Drawing.Size(383, 111);
			this.pnlMarried.TabIndex = 5;
			this.pnlMarried.Visible = false;
			// 
			// lblMarried
			// 
			this.lblMarried.Location = new System.Drawing.Point(14, 9);
			this.lblMarried.Name = "lblMarried";
			this.lblMarried.Size = new System.Drawing.Size(361, 31);
			this.lblMarried.TabIndex = 1;
			this.lblMarried.Text = "As this person is married, you can allocate a joint envelope. Contributions will " +
				"be recorded against both the husband and wife.";
			// 
			// rbNo
			// 
			this.rbNo.AutoSize = true;
			this.rbNo.Location = new System.Drawing.Point(42, 81);
			this.rbNo.Name = "rbNo";
			this.rbNo.Size = new System.Drawing.Size(39, 17);
			this.rbNo.TabIndex = 4;
			this.rbNo.Text = "No";
			this.rbNo.UseVisualStyleBackColor = true;
			this.rbNo.CheckedChanged += new System.EventHandler(this.rbNo_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(213, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Would you like to allocate a joint envelope?";
			// 
			// rbYes
			// 
			this.rbYes.AutoSize = true;
			this.rbYes.Checked = true;
			this.rbYes.Location = new System.Drawing.Point(42, 62);
			this.rbYes.Name = "rbYes";
			this.rbYes.Size = new System.Drawing.Size(43, 17);
			this.rbYes.TabIndex = 3;
			this.rbYes.TabStop = true;
			this.rbYes.Text = "Yes";
			this.rbYes.UseVisualStyleBackColor = true;
			this.rbYes.CheckedChanged += new System.EventHandler(this.rbYes_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(366, 41);
			this.label1.TabIndex = 0;
			this.label1.Text = "Welcome to the allocate envelope wizard. This allows you to allocate a single or " +
				"joint envelope. If you want to allocate a joint envelope just search for one of" +
				" the indivduals.";
			// 
			// tbChoose
			// 
			this.tbChoose.Controls.Add(this.allocateEnvelope1);
			this.tbChoose.Location = new System.Drawing.Point(4, 22);
			this.tbChoose.Name = "tbChoose";
			this.tbChoose.Size = new System.Drawing.Size(688, 282);
			this.tbChoose.TabIndex = 1;
			this.tbChoose.Tag = "Choose an envelope";
			this.tbChoose.Text = "Choose Envelope";
			this.tbChoose.UseVisualStyleBackColor = true;
			// 
			// allocateEnvelope1
			// 
			this.allocateEnvelope1.Location = new System.Drawing.Point(-3, 2);
			this.allocateEnvelope1.Name = "allocateEnvelope1";
			this.allocateEnvelope1.Size = new System.Drawing.Size(405, 255);
			this.allocateEnvelope1.TabIndex = 0;
			// 
			// frmAllocateWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 395);
			this.HideTabs = true;
			this.Name = "frmAllocateWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Allocate an Envelope";
			this.WizardIcon = ((System.Drawing.Image)(resources.GetObject("$this.WizardIcon")));
			this.WizardTitle = "Allocate Envelope Wizard";
			this.tbControl.ResumeLayout(false);
			this.tbIntro.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.focusArea1.ResumeLayout(false);
			this.focusArea1.PerformLayout();
			this.pnlMarried.ResumeLayout(false);
			this.pnlMarried.PerformLayout();
			this.tbChoose.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void MarriageCheck()
		{
			// Rows with rel_id 2 link a record (rel_data_a) to a marriage ID (rel_data_b). The
			// second query takes the other record on the same marriage as the spouse.
			if (this.recordID != null)
			{
				// Do we need to check for marriage
				object obj = DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_id = 2 AND rel_active = 1 AND rel_data_a = "+ this.recordID);
				if ( obj != null )
				{
					this.marriageID = obj.ToString();
					married = true;
					obj = DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_id = 2 AND rel_active = 1 AND rel_data_b = "+ marriageID+" AND rel_data_a <> "+recordID );
					if (obj != null) this.spouseID = obj.ToString();
					else spouseID = "";
				}
				else
				{
					married = false;
					this.marriageID = "";
				}
				if (married) 
				{
					pnlMarried.Visible = true;
				}
				else pnlMarried.Visible = false;
				
				
			}
			// When married, jointEnv is set true only if Yes is checked; otherwise it keeps
			// whatever value the radio handlers last set.
			if (married)
			{
				if (rbYes.Checked) jointEnv = true;
			}
			else 
				jointEnv = false;

			allocateEnvelope1.LoadInfo( this.recordID, jointEnv, this.spouseID, marriageID );


		}

		// Save
		public override bool Save()
		{
			// Nothing is logged or signalled unless the control's own save succeeds.
			bool retval = allocateEnvelope1.Save();
			
			
			if (retval)
			{
				// A joint allocation is logged against the marriage ID, a single one against the
				// record ID.
				if (jointEnv)
				{
					LogManager.LogMessage("1007", marriageID);
				}
				else
				{
					LogManager.LogMessage("1007", recordID);
				}

				ApplicationData["recordID"] = this.recordID;
				ModuleManager.Signal("RefreshRecord", ApplicationData["recordID"].ToString());

				return true;
			}
			else return false;
		}

		private void rbNo_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio handlers share this logic, so either CheckedChanged event leaves jointEnv
			// matching the checked button and reloads the control.
			if (rbNo.Checked)
				jointEnv = false;
			if (rbYes.Checked)
				jointEnv = true;
			allocateEnvelope1.LoadInfo( this.recordID, jointEnv, this.spouseID, marriageID );
		}

		private void rbYes_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbNo.Checked)
				jointEnv = false;
			if (rbYes.Checked)
				jointEnv = true;
			allocateEnvelope1.LoadInfo( this.recordID, jointEnv, this.spouseID, marriageID );
		}

		private void record_id_RecordSelected(object sender, System.EventArgs e)
		{
			// Check if the record has an envelope already
			try
			{
				// If the query returns null, ToString throws, and the catch carries on as if there
				// were no envelope. A value of "" or "0" also means none. Answering No clears the
				// selection and returns before MarriageCheck runs.
				string crnNum = DataManager.ReturnValue ("SELECT record_crn FROM tblRecord WHERE record_id = "+record_id.RecordID).ToString();
				if ( crnNum != "" && crnNum != "0" )
				{
					// if it has, warn the user
					if (Prompt.YesNo ("This person already has an envelope ( #"+crnNum+" ) - do you wish to continue allocating a new envelope?", "Allocate Envelope") == DialogResult.No) { record_id.RecordID = null; return; }
				}
			}
			catch( Exception )
			{
				// Ignore - not a critical error.
			}
			
			recordID = record_id.RecordID;
			MarriageCheck();
		}

		protected override WizardForm.WizardFormValidation ValidateStep(int from, int to)
		{
			if (from == 0 && to == 1)
			{
				// Moving from page 0 to page 1 needs both a record ID and text in the search box.
				if (record_id.RecordID == "" || record_id.Text == "")
				{
					return new WizardFormValidation(false, "Please select a record");
				}
			}
			return new WizardFormValidation(true, "");
		}
	}
}
