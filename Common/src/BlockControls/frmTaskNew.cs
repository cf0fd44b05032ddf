/*
 * Dialog that creates a task. The constructor fills the assignee and priority combo boxes from
 * tblUser and tblTaskPriorities. The OK handler copies the field values into a new tblTasks
 * record, saves it and closes the form. Cancel closes without writing anything, and because it is
 * also the form's CancelButton, Escape does the same.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
	public class frmTaskNew : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox user_code;
		private System.Windows.Forms.TextBox task_body;
		private System.Windows.Forms.TextBox task_title;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Renlabex.Controls.RenlabexCalendarTextBox task_deadline;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox lstPriorities;
        private Label label6;
		private System.ComponentModel.Container components = null;
        private Controls.ScreenPanel screenPanel1;

		public frmTaskNew()
		{
			InitializeComponent();

			// Load all the available users
            DataTable dtUsers = DataManager.Query("SELECT user_code, user_name FROM tblUser ORDER BY user_name");

			user_code.DisplayMember	= "user_name";
			user_code.ValueMember	= "user_code";
			// DataSource is set after DisplayMember and ValueMember, so SelectedValue yields the
			// user_code column, which is later stored as assigned_to.
			user_code.DataSource	= dtUsers;

			DataTable dtPriorities = DataManager.Query("SELECT * FROM tblTaskPriorities ORDER BY priority_id");

			lstPriorities.DisplayMember	= "priority_description";
			lstPriorities.ValueMember	= "priority_id";
			lstPriorities.DataSource	= dtPriorities;
			// Starts on the first row by priority_id. This needs tblTaskPriorities to hold at
			// least one row, since selecting index 0 of an empty list throws.
			lstPriorities.SelectedIndex = 0;

			// Make this control valid so that the calendar will always be
			// used and the error provider will never pop up
			task_deadline.ForceValid = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.lstPriorities = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.task_deadline = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.task_title = new System.Windows.Forms.TextBox();
            this.task_body = new System.Windows.Forms.TextBox();
            this.user_code = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.screenPanel1 = new Renlabex.Omega.Controls.ScreenPanel();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(55, 367);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 24);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "    OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(141, 367);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 24);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "    Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 164);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 16);
            this.label6.TabIndex = 62;
            this.label6.Text = "Priority";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstPriorities
            // 
            this.lstPriorities.Location = new System.Drawing.Point(12, 180);
            this.lstPriorities.Name = "lstPriorities";
            this.lstPriorities.Size = new System.Drawing.Size(216, 21);
            this.lstPriorities.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(200, 16);
            this.label5.TabIndex = 60;
            this.label5.Text = "Deadline";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // task_deadline
            // 
            this.task_deadline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.task_deadline.Date = new System.DateTime(0L);
            this.task_deadline.Location = new System.Drawing.Point(12, 140);
            this.task_deadline.Name = "task_deadline";
            this.task_deadline.Size = new System.Drawing.Size(128, 20);
            this.task_deadline.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 204);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 16);
            this.label2.TabIndex = 26;
            this.label2.Text = "Body";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 16);
            this.label1.TabIndex = 25;
            this.label1.Text = "Title";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // task_title
            // 
            this.task_title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.task_title.Location = new System.Drawing.Point(12, 100);
            this.task_title.Name = "task_title";
            this.task_title.Size = new System.Drawing.Size(216, 20);
            this.task_title.TabIndex = 1;
            // 
            // task_body
            // 
            this.task_body.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.task_body.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.task_body.Location = new System.Drawing.Point(12, 220);
            this.task_body.Multiline = true;
            this.task_body.Name = "task_body";
            this.task_body.Size = new System.Drawing.Size(217, 134);
            this.task_body.TabIndex = 4;
            // 
            // user_code
            // 
            this.user_code.Location = new System.Drawing.Point(12, 60);
            this.user_code.Name = "user_code";
            this.user_code.Size = new System.Drawing.Size(216, 21);
            this.user_code.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Who should the task be assigned to?";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // screenPanel1
            // 
            this.screenPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.screenPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.screenPanel1.Controls.Add(this.cmdOK);
            this.screenPanel1.Controls.Add(this.label6);
            this.screenPanel1.Controls.Add(this.cmdCancel);
            this.screenPanel1.Controls.Add(this.user_code);
            this.screenPanel1.Controls.Add(this.lstPriorities);
            this.screenPanel1.Controls.Add(this.label4);
            this.screenPanel1.Controls.Add(this.label5);
            this.screenPanel1.Controls.Add(this.task_body);
            this.screenPanel1.Controls.Add(this.task_deadline);
            this.screenPanel1.Controls.Add(this.task_title);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.checkbox_shadow_24;
            this.screenPanel1.Location = new System.Drawing.Point(0, 0);
            this.screenPanel1.Name = "screenPanel1";
            this.screenPanel1.ScreenName = "Create a Task";
            this.screenPanel1.Size = new System.Drawing.Size(242, 400);
            this.screenPanel1.TabIndex = 8;
            // 
            // frmTaskNew
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(242, 400);
            this.Controls.Add(this.screenPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmTaskNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmMessageNew";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Get a link to the task table
            Core.Table tblTasks = RelationshipManager.Tables["tblTasks"];

			// Add a new record
			tblTasks.NewRecord();
			// SelectedValue is null when no user is selected, so this ToString needs a selection,
			// and with an empty tblUser list OK cannot complete.
			tblTasks.CurrentRow["assigned_to"]		= user_code.SelectedValue.ToString();
			tblTasks.CurrentRow["assigned_by"]		= CurrentUser.Code;
			tblTasks.CurrentRow["task_title"]		= task_title.Text;
			tblTasks.CurrentRow["task_body"]		= task_body.Text;
			tblTasks.CurrentRow["task_created"]		= System.DateTime.Now;
			// Deadline comes from the calendar box, whose designer default is DateTime
			// tick zero if the user never changes it; that default is stored as no deadline.
			tblTasks.CurrentRow["task_deadline"]	= task_deadline.Date == DateTime.MinValue ? (object)DBNull.Value : task_deadline.Date;
			tblTasks.CurrentRow["task_priority"]	= lstPriorities.SelectedValue;
			// The record is written only here, and no field is checked first, so an empty title or
			// body is saved as it stands.
			tblTasks.Save();

			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}
}
