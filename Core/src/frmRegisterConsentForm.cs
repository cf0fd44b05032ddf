/*
 * A dialog that registers one new consent form row for a record. The constructor fills the
 * organisation list, starts a new tblConsentForm row, attaches a general record search and
 * preselects any record and involvement passed in. Three radio buttons choose church, organisation
 * or activity scope and enable the matching combos. Picking an organisation reloads its
 * activities. Save copies the control data into the row, clears the columns the chosen scope or
 * continuous option make irrelevant, saves the row and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Registers a consent form for a record.
	/// </summary>
	public class frmRegisterConsentForm : OmegaBaseForm
	{
		/// <summary>
		/// Holds the row started by NewRecord in the constructor; cmdOK_Click writes to and saves
		/// its CurrentRow.
		/// </summary>
		Table tblConsentForm;
		/// <summary>
		/// These controls share their names with the tblConsentForm columns that cmdOK_Click
		/// overwrites after gathering control data.
		/// </summary>
		private System.Windows.Forms.ComboBox involvement_id;
		private Renlabex.Controls.GroupBoxArea pnlInfo;
		private Renlabex.Omega.Controls.RecordSearchBox record_id;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker consent_end;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker consent_start;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox consent_bound;
		private System.Windows.Forms.ComboBox activity_id;
		private System.Windows.Forms.RadioButton rbActivity;
		private System.Windows.Forms.RadioButton rbChurch;
		private System.Windows.Forms.RadioButton rbOrganisation;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private Renlabex.Controls.HelpButton helpButton1;

		private System.ComponentModel.Container components = null;

		public frmRegisterConsentForm(string recordId, string involvementId)
		{
			InitializeComponent();
			
			// The SelectedValueChanged handler is attached only at the end, so during setup
			// activities load through explicit LoadActivities calls rather than through the event.
			LoadOrganisations();
			tblConsentForm = RelationshipManager.Tables["tblConsentForm"];
            tblConsentForm.NewRecord();

            XmlNode node = ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch");
            RecordSearch s = new RecordSearch(node);
            record_id.RecordSearch = s;

			// An empty id means nothing is preselected: the record box keeps its null RecordID, or
			// the organisation combo keeps its bound default.
			if (recordId != "")
				record_id.RecordID = recordId;

			if (involvementId != "")
			{
				Service.SelectItemInCombo(involvement_id, involvementId);
				LoadActivities();
			}

			involvement_id.SelectedValueChanged += new EventHandler(involvement_id_SelectedValueChanged);
		}

		private void LoadOrganisations()
		{
			DataTable dtInvolvement = 
				DataManager.Query("SELECT involvement_id, involvement_name FROM tblInvolvement ORDER BY involvement_name");

			involvement_id.DisplayMember = "involvement_name";
			involvement_id.ValueMember = "involvement_id";
			involvement_id.DataSource = dtInvolvement;

			LoadActivities();
		}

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegisterConsentForm));
            this.involvement_id = new System.Windows.Forms.ComboBox();
            this.activity_id = new System.Windows.Forms.ComboBox();
            this.rbActivity = new System.Windows.Forms.RadioButton();
            this.rbOrganisation = new System.Windows.Forms.RadioButton();
            this.rbChurch = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlInfo = new Renlabex.Controls.GroupBoxArea();
            this.record_id = new Renlabex.Omega.Controls.RecordSearchBox();
            this.label4 = new System.Windows.Forms.Label();
            this.consent_end = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.consent_start = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.consent_bound = new System.Windows.Forms.CheckBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.involvement_id);
            this.screenPanel1.Controls.Add(this.pnlInfo);
            this.screenPanel1.Controls.Add(this.activity_id);
            this.screenPanel1.Controls.Add(this.rbActivity);
            this.screenPanel1.Controls.Add(this.rbChurch);
            this.screenPanel1.Controls.Add(this.rbOrganisation);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.ScreenName = "Register Consent Form";
            this.screenPanel1.Size = new System.Drawing.Size(568, 254);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 254);
            this.pnlButtonBar.Size = new System.Drawing.Size(568, 50);
            // 
            // involvement_id
            // 
            this.involvement_id.Location = new System.Drawing.Point(408, 169);
            this.involvement_id.Name = "involvement_id";
            this.involvement_id.Size = new System.Drawing.Size(144, 21);
            this.involvement_id.TabIndex = 26;
            // 
            // activity_id
            // 
            this.activity_id.Enabled = false;
            this.activity_id.Location = new System.Drawing.Point(408, 193);
            this.activity_id.Name = "activity_id";
            this.activity_id.Size = new System.Drawing.Size(144, 21);
            this.activity_id.TabIndex = 25;
            // 
            // rbActivity
            // 
            this.rbActivity.Location = new System.Drawing.Point(329, 128);
            this.rbActivity.Name = "rbActivity";
            this.rbActivity.Size = new System.Drawing.Size(208, 24);
            this.rbActivity.TabIndex = 24;
            this.rbActivity.Text = "Activity level consent form.";
            this.rbActivity.CheckedChanged += new System.EventHandler(this.rbActivity_CheckedChanged);
            // 
            // rbOrganisation
            // 
            this.rbOrganisation.Checked = true;
            this.rbOrganisation.Location = new System.Drawing.Point(329, 98);
            this.rbOrganisation.Name = "rbOrganisation";
            this.rbOrganisation.Size = new System.Drawing.Size(208, 24);
            this.rbOrganisation.TabIndex = 23;
            this.rbOrganisation.TabStop = true;
            this.rbOrganisation.Text = "Organisation level consent form.";
            this.rbOrganisation.CheckedChanged += new System.EventHandler(this.rbOrganisation_CheckedChanged);
            // 
            // rbChurch
            // 
            this.rbChurch.Location = new System.Drawing.Point(329, 73);
            this.rbChurch.Name = "rbChurch";
            this.rbChurch.Size = new System.Drawing.Size(208, 24);
            this.rbChurch.TabIndex = 22;
            this.rbChurch.Text = "Church level (blanket) consent form.";
            this.rbChurch.CheckedChanged += new System.EventHandler(this.rbChurch_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(328, 169);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 27;
            this.label1.Text = "Organisation:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(328, 193);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 28;
            this.label3.Text = "Activity:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.BarColor = System.Drawing.Color.DarkRed;
            this.pnlInfo.Controls.Add(this.helpButton1);
            this.pnlInfo.Controls.Add(this.record_id);
            this.pnlInfo.Controls.Add(this.label4);
            this.pnlInfo.Controls.Add(this.consent_end);
            this.pnlInfo.Controls.Add(this.label5);
            this.pnlInfo.Controls.Add(this.consent_start);
            this.pnlInfo.Controls.Add(this.label2);
            this.pnlInfo.Controls.Add(this.consent_bound);
            this.pnlInfo.DisabledBarColor = System.Drawing.Color.Transparent;
            this.pnlInfo.Highlighted = false;
            this.pnlInfo.Location = new System.Drawing.Point(22, 57);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(282, 166);
            this.pnlInfo.TabIndex = 20;
            this.pnlInfo.Title = "Consent Form Details";
            this.pnlInfo.TitleColor = System.Drawing.Color.White;
            this.pnlInfo.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // record_id
            // 
            this.record_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_id.Location = new System.Drawing.Point(13, 128);
            this.record_id.Name = "record_id";
            this.record_id.RecordDisplay = null;
            this.record_id.RecordID = null;
            this.record_id.RecordName = null;
            this.record_id.RecordSearch = null;
            this.record_id.Size = new System.Drawing.Size(200, 20);
            this.record_id.TabIndex = 31;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 16);
            this.label4.TabIndex = 32;
            this.label4.Text = "Select a Record:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // consent_end
            // 
            this.consent_end.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.consent_end.Location = new System.Drawing.Point(125, 82);
            this.consent_end.Name = "consent_end";
            this.consent_end.Size = new System.Drawing.Size(88, 20);
            this.consent_end.TabIndex = 30;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(13, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 16);
            this.label5.TabIndex = 29;
            this.label5.Text = "Ending Date:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // consent_start
            // 
            this.consent_start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.consent_start.Location = new System.Drawing.Point(125, 58);
            this.consent_start.Name = "consent_start";
            this.consent_start.Size = new System.Drawing.Size(88, 20);
            this.consent_start.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 16);
            this.label2.TabIndex = 27;
            this.label2.Text = "Starting Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // consent_bound
            // 
            this.consent_bound.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.consent_bound.Location = new System.Drawing.Point(13, 24);
            this.consent_bound.Name = "consent_bound";
            this.consent_bound.Size = new System.Drawing.Size(208, 24);
            this.consent_bound.TabIndex = 26;
            this.consent_bound.Text = "This consent form is continuous\r\n";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(476, 15);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 23;
            this.cmdCancel.Text = "  Cancel";
            // 
            // cmdOK
            // 
            this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(382, 15);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 28);
            this.cmdOK.TabIndex = 22;
            this.cmdOK.Text = "  Save";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "";
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(188, 28);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 29;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // frmRegisterConsentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(568, 304);
            this.Name = "frmRegisterConsentForm";
            this.ShowInTaskbar = false;
            this.Text = "Register Consent Form";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private void involvement_id_SelectedValueChanged(object sender, EventArgs e)
		{
			LoadActivities();
		}

		/// <summary>
		/// CheckedChanged also fires on the button being unchecked, so each scope handler acts only
		/// when its own button becomes checked.
		/// </summary>
		private void rbOrganisation_CheckedChanged(object sender, EventArgs e)
		{
			if (rbOrganisation.Checked)
			{
				involvement_id.Enabled = true;
				activity_id.Enabled = false;
			}
		}

		private void rbActivity_CheckedChanged(object sender, EventArgs e)
		{
			if (rbActivity.Checked)
			{
				involvement_id.Enabled = true;
				activity_id.Enabled = true;
			}
		}

		/// <summary>
		/// Church scope disables both combos, because saving clears both ids for this scope anyway.
		/// </summary>
		private void rbChurch_CheckedChanged(object sender, EventArgs e)
		{
			if (rbChurch.Checked)
			{
				activity_id.Enabled = false;
				involvement_id.Enabled = false;
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			tblConsentForm.GatherControlData(this);

			// A continuous form stores no dates, so both gathered dates are replaced with DBNull.
			if (consent_bound.Checked)
			{
				tblConsentForm.CurrentRow["consent_start"] = System.DBNull.Value;
				tblConsentForm.CurrentRow["consent_end"] = System.DBNull.Value;
			}

			// Church scope marks the form as blanket and nulls both ids. For example, with
			// organisation 5 and activity 9 selected, both are still stored as DBNull.
			if (rbChurch.Checked)
			{
				tblConsentForm.CurrentRow["consent_blanket"] = true;
				tblConsentForm.CurrentRow["involvement_id"] = System.DBNull.Value;
				tblConsentForm.CurrentRow["activity_id"] = System.DBNull.Value;
			}

			// Organisation scope keeps the gathered involvement_id but drops the activity;
			// activity scope keeps both as gathered.
			if (rbOrganisation.Checked)
				tblConsentForm.CurrentRow["activity_id"] = System.DBNull.Value;

			tblConsentForm.Save();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void LoadActivities()
		{
			// Returns with the activity list unchanged when there is no selection, an empty value
			// or a non-numeric value.
			if (involvement_id.SelectedValue == null)
			{
				return;
			}

			if (involvement_id.SelectedValue.ToString() == "")
			{
				return;
			}

			long involvementValue;
			if (!long.TryParse(involvement_id.SelectedValue.ToString(), out involvementValue))
			{
				return;
			}

			// Only a parsed long goes into the SQL text. For example, a selected value "12"
			// queries activities WHERE involvement_id = 12.
			DataTable dtActivity =
				DataManager.Query("SELECT involvement_activity_id, activity_name " + 
				"FROM tblInvolvementActivity WHERE involvement_id = "+ involvementValue.ToString());

			activity_id.DisplayMember = "activity_name";
			activity_id.ValueMember = "involvement_activity_id";
			activity_id.DataSource = dtActivity;
		}
	}
}
