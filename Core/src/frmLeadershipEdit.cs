/*
 * Edits leader details for one record: always the tblPerson row, and also one tblInvolvements row
 * when an id is passed. The constructor queries the tables from RelationshipManager and pushes
 * their current rows into the form's controls with PopulateControlData. Save pulls the values back
 * with GatherControlData before writing. With a null id, the enrolment panel is collapsed and only
 * the person row is saved. Save closes the dialog with OK, and Cancel closes it without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Core;


namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmLeadershipEdit.
	/// </summary>
	public class frmLeadershipEdit : Renlabex.Omega.Controls.OmegaBaseForm
	{
		/// <summary>
		/// Assigned only when an id is given. Save checks id before using it.
		/// </summary>
		Table tblInvolvements;
        Table tblPerson;

		string involvementId;
        string id;
		
        private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private Renlabex.Omega.Controls.PeriodDropDown periodDropDown1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker involvement_end;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker involvement_start;
		private System.Windows.Forms.Label label2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private CheckBox person_training;
		private DateTimePicker person_training_date;
		private CheckBox person_pocs;
		private DateTimePicker person_pocs_date;
		/// <summary>
		/// Taken from the involvement row when editing an existing involvement, and from the
		/// constructor argument otherwise.
		/// </summary>
		string recordId;
		private System.ComponentModel.Container components = null;

		public frmLeadershipEdit(string id, string recordID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            if (id != null)
            {
                tblInvolvements = RelationshipManager.Tables["tblInvolvements"];
                tblInvolvements.Query("id = " + id);

                tblInvolvements.PopulateControlData(this);

                involvementId = tblInvolvements.CurrentRow["involvement_id"].ToString();
                this.recordId = tblInvolvements.CurrentRow["record_id"].ToString();
                this.id = id;

                // The dropdown gets its InvolvementID before Setup runs. The stored period from
                // the row is applied only after Setup.
                periodDropDown1.InvolvementID = tblInvolvements.CurrentRow["involvement_id"].ToString();
                periodDropDown1.Setup();
                periodDropDown1.PeriodID = tblInvolvements.CurrentRow["involvement_period"].ToString();
                periodDropDown1.RemoveAllPeriod = true;
            }
            else
            {
                // With no involvement row, the enrolment panel is hidden and the record id comes
                // from the caller.
                this.splitContainer1.Panel1Collapsed = true;
                this.recordId = recordID;
            }

            screenPanel1.ScreenName = "Leadership Details For: " + DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + recordId).ToString();

            tblPerson = RelationshipManager.Tables["tblPerson"];
            // The person row is loaded on both paths, so Save can always write it.
            tblPerson.Query("record_id = " + recordId);
            
            tblPerson.PopulateControlData(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdSave = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.periodDropDown1 = new Renlabex.Omega.Controls.PeriodDropDown();
			this.label1 = new System.Windows.Forms.Label();
			this.involvement_end = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.involvement_start = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.person_training = new System.Windows.Forms.CheckBox();
			this.person_training_date = new System.Windows.Forms.DateTimePicker();
			this.person_pocs = new System.Windows.Forms.CheckBox();
			this.person_pocs_date = new System.Windows.Forms.DateTimePicker();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.splitContainer1);
			this.screenPanel1.Dock = System.Windows.Forms.DockStyle.None;
			this.screenPanel1.Icon = Renlabex.Omega.Properties.Resources.edit_shadow_24;
			this.screenPanel1.ScreenName = "Edit Leader";
			this.screenPanel1.Size = new System.Drawing.Size(596, 172);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdSave);
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 177);
			this.pnlButtonBar.Size = new System.Drawing.Size(588, 50);
			// 
			// cmdCancel
			// 
			this.cmdCancel.BackColor = System.Drawing.Color.Transparent;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(490, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(94, 28);
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.Text = "  &Cancel";
			this.cmdCancel.UseVisualStyleBackColor = false;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancelOrder_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.BackColor = System.Drawing.Color.Transparent;
			this.cmdSave.Image = Renlabex.Omega.Properties.Resources.check;
			this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSave.Location = new System.Drawing.Point(390, 10);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(94, 28);
			this.cmdSave.TabIndex = 12;
			this.cmdSave.Text = "  &Save";
			this.cmdSave.UseVisualStyleBackColor = false;
			this.cmdSave.Click += new System.EventHandler(this.cmdRegisterClose_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Location = new System.Drawing.Point(3, 36);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.groupBoxArea1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.groupBoxArea2);
			this.splitContainer1.Size = new System.Drawing.Size(593, 131);
			this.splitContainer1.SplitterDistance = 291;
			this.splitContainer1.TabIndex = 0;
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.periodDropDown1);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.Controls.Add(this.involvement_end);
			this.groupBoxArea1.Controls.Add(this.label5);
			this.groupBoxArea1.Controls.Add(this.involvement_start);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(3, 8);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(283, 117);
			this.groupBoxArea1.TabIndex = 2;
			this.groupBoxArea1.Title = "Enrolment Details";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// periodDropDown1
			// 
			this.periodDropDown1.FormattingEnabled = true;
			this.periodDropDown1.Location = new System.Drawing.Point(125, 33);
			this.periodDropDown1.Name = "periodDropDown1";
			this.periodDropDown1.PeriodID = null;
			this.periodDropDown1.Size = new System.Drawing.Size(121, 21);
			this.periodDropDown1.TabIndex = 47;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(13, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 46;
			this.label1.Text = "Period:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// involvement_end
			// 
			this.involvement_end.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.involvement_end.Location = new System.Drawing.Point(125, 80);
			this.involvement_end.Name = "involvement_end";
			this.involvement_end.Size = new System.Drawing.Size(88, 20);
			this.involvement_end.TabIndex = 41;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(13, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 16);
			this.label5.TabIndex = 40;
			this.label5.Text = "Ending Date:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// involvement_start
			// 
			this.involvement_start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.involvement_start.Location = new System.Drawing.Point(125, 56);
			this.involvement_start.Name = "involvement_start";
			this.involvement_start.Size = new System.Drawing.Size(88, 20);
			this.involvement_start.TabIndex = 39;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(13, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 38;
			this.label2.Text = "Starting Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.person_training);
			this.groupBoxArea2.Controls.Add(this.person_training_date);
			this.groupBoxArea2.Controls.Add(this.person_pocs);
			this.groupBoxArea2.Controls.Add(this.person_pocs_date);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(3, 8);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(283, 117);
			this.groupBoxArea2.TabIndex = 3;
			this.groupBoxArea2.Title = "General Leader Details";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// person_training
			// 
			this.person_training.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.person_training.Location = new System.Drawing.Point(18, 66);
			this.person_training.Name = "person_training";
			this.person_training.Size = new System.Drawing.Size(140, 24);
			this.person_training.TabIndex = 48;
			this.person_training.Text = "Child Protection Training";
			// 
			// person_training_date
			// 
			this.person_training_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.person_training_date.Location = new System.Drawing.Point(161, 70);
			this.person_training_date.Name = "person_training_date";
			this.person_training_date.Size = new System.Drawing.Size(104, 20);
			this.person_training_date.TabIndex = 47;
			// 
			// person_pocs
			// 
			this.person_pocs.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.person_pocs.Location = new System.Drawing.Point(18, 36);
			this.person_pocs.Name = "person_pocs";
			this.person_pocs.Size = new System.Drawing.Size(138, 24);
			this.person_pocs.TabIndex = 46;
			this.person_pocs.Text = "PECS Check Performed";
			// 
			// person_pocs_date
			// 
			this.person_pocs_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.person_pocs_date.Location = new System.Drawing.Point(161, 38);
			this.person_pocs_date.Name = "person_pocs_date";
			this.person_pocs_date.Size = new System.Drawing.Size(104, 20);
			this.person_pocs_date.TabIndex = 45;
			// 
			// frmLeadershipEdit
			// 
			this.AcceptButton = this.cmdSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(588, 227);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLeadershipEdit";
			this.ShowInTaskbar = false;
			this.Text = "Edit Leader";
			this.screenPanel1.ResumeLayout(false);
			this.pnlButtonBar.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region methods
		/// <summary>
		/// The actual save function
		/// </summary>
		private void Save()
		{
            if (id != null)
            {
                tblInvolvements.GatherControlData(this);
                // The period comes from the dropdown and is set explicitly after gathering.
                tblInvolvements.CurrentRow["involvement_period"] = periodDropDown1.PeriodID;
                tblInvolvements.Save();
            }

            // Gathering happens before the DBNull overrides so that the overrides win. For
            // example, if person_pocs is unchecked while its picker shows a date, the stored
            // person_pocs_date becomes null.
            tblPerson.GatherControlData(this);

            if (!person_pocs.Checked)
                tblPerson.CurrentRow["person_pocs_date"] = DBNull.Value;

            if (!person_training.Checked)
                tblPerson.CurrentRow["person_training_date"] = DBNull.Value;
            
            tblPerson.Save();
		}
		#endregion

		#region events

		private void cmdRegisterClose_Click(object sender, System.EventArgs e)
		{
			Save();
			// DialogResult is set to OK before closing, so the caller's ShowDialog returns OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cmdCancelOrder_Click(object sender, System.EventArgs e)
		{
			// Closes without saving. cmdCancel's DialogResult is Cancel.
			Close();
		}

		#endregion
	}
}
