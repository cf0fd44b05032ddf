using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Modal view of one task opened from its tile; ticking "completed" writes straight to tblTasks,
	/// which takes the task off the Tasks block on its next reload.
	/// </summary>
	public class frmTask : Form
	{
		private Label lblTitle = new Label();
		private Label lblDetails = new Label();
		private Label lblBody = new Label();
		private CheckBox chkCompleted = new CheckBox();
		private Button cmdOK = new Button();
		private ctlTask taskControl;

		public frmTask()
		{
			Text = "Task";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(380, 260);
			lblTitle.SetBounds(8, 8, 364, 24);
			lblTitle.Font = new Font("Tahoma", 10, FontStyle.Bold);
			lblDetails.SetBounds(8, 36, 364, 48);
			lblBody.SetBounds(8, 88, 364, 110);
			chkCompleted.SetBounds(8, 200, 250, 24);
			chkCompleted.Text = "Mark as completed (removes from list)";
			chkCompleted.Click += new EventHandler(chkCompleted_Click);
			cmdOK.SetBounds(292, 226, 80, 28);
			cmdOK.Text = "&OK";
			cmdOK.DialogResult = DialogResult.OK;
			Controls.AddRange(new Control[] { lblTitle, lblDetails, lblBody, chkCompleted, cmdOK });
			AcceptButton = cmdOK;
		}

		/// <summary>
		/// The tile whose task is shown; must be set before showing.
		/// </summary>
		public ctlTask Task
		{
			get { return taskControl; }
			set
			{
				taskControl = value;
				Task task = value.Task;
				lblTitle.Text = task.TaskTitle;
				lblTitle.ForeColor = value.ForeColor;
				lblDetails.Text = "Assigned By: " + task.AssignedByName + "\nPriority: " + task.PriorityText
					+ "\nDeadline: " + (task.TaskDeadlineTime != DateTime.MinValue ? task.TaskDeadlineTime.ToShortDateString() : "None");
				lblBody.Text = task.TaskBody;
			}
		}

		private void chkCompleted_Click(object sender, EventArgs e)
		{
			DataManager.Execute("UPDATE tblTasks SET completed = " + (chkCompleted.Checked ? "1" : "0") + " WHERE task_id = " + long.Parse(taskControl.Task.TaskID));
		}
	}
}
