/*
 * Dialog shown after a person is marked deceased, offering follow-up database updates chosen
 * through check boxes. The constructor looks up the person's marriage record and spouse. If a
 * marriage is found, only the envelope option is hidden; otherwise the marriage, marital status
 * and tax-payer options are hidden, and ShouldShow becomes false when the person holds no
 * envelope. ProcessDeath, run from OK, reads the checked boxes and issues the matching updates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Core;

using Renlabex.Omega;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmWizardDeath.
	/// </summary>
	public class frmWizardDeath : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkMarriage;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.CheckBox chkMaritalStatus;
		private System.Windows.Forms.CheckBox chkUnallocateSingleEnvelope;
		private System.Windows.Forms.CheckBox chkMoveTaxPayer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string recordId;
		private string marriageId, spouseId;
		private bool married = false;

		private bool shouldShow = true;
		public frmWizardDeath(string recordId)
		{
			//
			// Required for Windows Form Designer support
			//
			this.recordId = recordId;
			InitializeComponent();
			
			try 
			{
				// Any exception in these lookups is swallowed. married is set only after the
				// marriage id is read, so a failure there leaves married false, while a failure in
				// the spouse lookup leaves married true with spouseId unset.
				marriageId = DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_id = 2 AND rel_data_a = "+recordId ).ToString();
				married = true;
				spouseId = DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_id = 2 AND rel_data_b = "+marriageId +" AND rel_data_a <> " + recordId ).ToString();
			}
			catch( Exception ) {}

			if( ! married ) 
			{
				// check if the person holds an envelope
				string results = DataManager.ReturnValue("SELECT COUNT(*) FROM tblCRN WHERE record_id = " + recordId ).ToString();
				// A count of "0" means no envelope row references this person, so an unmarried
				// person with none leaves the dialog nothing to do.
				if(results == "0")
				{
					shouldShow = false;
				}


				// Hidden options are also unchecked so their state matches what the user sees.
				chkMaritalStatus.Checked = false;
				chkMaritalStatus.Visible = false;
				chkMarriage.Checked = false;
				chkMarriage.Visible = false;
				chkMoveTaxPayer.Checked = false;
				chkMoveTaxPayer.Visible = false;
				
			}
			else
			{
				chkUnallocateSingleEnvelope.Checked = false;
				chkUnallocateSingleEnvelope.Visible = false;

			}

			
		}

		/// <summary>
		/// Read after construction to decide whether to show the dialog at all. It is false only
		/// for an unmarried person with no envelope rows.
		/// </summary>
		public bool ShouldShow 
		{
			get { return shouldShow; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWizardDeath));
			this.label1 = new System.Windows.Forms.Label();
			this.chkMarriage = new System.Windows.Forms.CheckBox();
			this.chkMaritalStatus = new System.Windows.Forms.CheckBox();
			this.chkUnallocateSingleEnvelope = new System.Windows.Forms.CheckBox();
			this.chkMoveTaxPayer = new System.Windows.Forms.CheckBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(312, 64);
			this.label1.TabIndex = 0;
			this.label1.Text = "You have marked this person deceased. Normally the tasks below need done upon a" +
				" member dying. We can however automate these steps. Please choose from the follo" +
				"wing options:";
			// 
			// chkMarriage
			// 
			this.chkMarriage.Checked = true;
			this.chkMarriage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMarriage.Location = new System.Drawing.Point(40, 88);
			this.chkMarriage.Name = "chkMarriage";
			this.chkMarriage.Size = new System.Drawing.Size(248, 32);
			this.chkMarriage.TabIndex = 1;
			this.chkMarriage.Text = "Change the titles for the marriage (e.g. Late Mr and Mrs)";
			// 
			// chkMaritalStatus
			// 
			this.chkMaritalStatus.Checked = true;
			this.chkMaritalStatus.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMaritalStatus.Location = new System.Drawing.Point(40, 128);
			this.chkMaritalStatus.Name = "chkMaritalStatus";
			this.chkMaritalStatus.Size = new System.Drawing.Size(248, 24);
			this.chkMaritalStatus.TabIndex = 2;
			this.chkMaritalStatus.Text = "Change Marital Statuses";
			this.chkMaritalStatus.CheckedChanged += new System.EventHandler(this.chkMaritalStatus_CheckedChanged);
			// 
			// chkUnallocateSingleEnvelope
			// 
			this.chkUnallocateSingleEnvelope.Checked = true;
			this.chkUnallocateSingleEnvelope.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUnallocateSingleEnvelope.Location = new System.Drawing.Point(40, 160);
			this.chkUnallocateSingleEnvelope.Name = "chkUnallocateSingleEnvelope";
			this.chkUnallocateSingleEnvelope.Size = new System.Drawing.Size(248, 40);
			this.chkUnallocateSingleEnvelope.TabIndex = 3;
			this.chkUnallocateSingleEnvelope.Text = "Unallocate the envelope held by this person.";
			// 
			// chkMoveTaxPayer
			// 
			this.chkMoveTaxPayer.Checked = true;
			this.chkMoveTaxPayer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMoveTaxPayer.Location = new System.Drawing.Point(40, 208);
			this.chkMoveTaxPayer.Name = "chkMoveTaxPayer";
			this.chkMoveTaxPayer.Size = new System.Drawing.Size(280, 32);
			this.chkMoveTaxPayer.TabIndex = 4;
			this.chkMoveTaxPayer.Text = "Mark the tax payer of their joint envelope to be the spouse.";
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(240, 248);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 5;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmWizardDeath
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 277);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.chkMoveTaxPayer);
			this.Controls.Add(this.chkUnallocateSingleEnvelope);
			this.Controls.Add(this.chkMaritalStatus);
			this.Controls.Add(this.chkMarriage);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmWizardDeath";
			this.Text = "Making a Person Deceased";
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			ProcessDeath();
		}

		public void ProcessDeath()
		{

			
			if(married) 
			{
				if(chkMarriage.Checked)
				{

					// The naming options are rebuilt by a module method found by name. The report
					// name read next must come after this rebuild, because it is copied into the
					// marriage's record name.
					IMethod method = ModuleManager.ReturnMethod("ReconstructNamingOptions");
					method.Invoke( new object[]{marriageId});

					// Now we need to update the report name
					string newName = DataManager.ReturnValue("SELECT name_address_report FROM tblName WHERE record_id = " + marriageId ).ToString();
					DataManager.Execute("UPDATE tblRecord SET record_name = " + DataManager.ReturnValueAsString(newName, SqlType.QuotedType)+ " WHERE record_id = " + marriageId);




				}
				if(chkMaritalStatus.Checked)
				{
					// The deceased and the spouse both receive the same marital status value.
					DataManager.Execute("UPDATE tblPerson SET marital_status = 5 WHERE record_id = " + recordId + " OR record_id = " + spouseId);
				}

				if(chkMoveTaxPayer.Checked)
				{
					// The update runs only when an envelope row belongs to the marriage record,
					// and then points that row's gift_id at the spouse.
					string crn = DataManager.ReturnValue("SELECT COUNT(*) FROM tblCRN WHERE record_id = " + marriageId).ToString();
					if(crn != "0") 
					{
						DataManager.Execute("UPDATE tblCRN SET gift_id = " + spouseId + " WHERE record_id = " + marriageId );
					}
				}

			}
			else
			{
				// Not married 

				// unallocate the env

				if(chkUnallocateSingleEnvelope.Checked)
				{
					string crn = DataManager.ReturnValue("SELECT COUNT(*) FROM tblCRN WHERE record_id = " + recordId).ToString();
					if(crn != "0") 
					{
						// This clears the envelope row's in-use flag and all its link fields, then
						// the person's own crn reference, so neither side still points to the
						// other.
						DataManager.Execute("UPDATE tblCRN SET crn_in_use = 0, record_id_delayed = NULL, gift_id_delayed = NULL, record_id = NULL, gift_id = NULL, name_id = NULL WHERE record_id = " + recordId);
						DataManager.Execute("UPDATE tblRecord SET record_crn = NULL WHERE record_id = " + recordId);
					}
				}
				

			}


		}

		private void chkMaritalStatus_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
