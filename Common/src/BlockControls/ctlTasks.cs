/*
 * Lists the current user's uncompleted tasks as ctlTask child controls, stacked from the top.
 * loadTasks rebuilds the list from the database when the block is built, on each 10-second timer
 * tick while DataManager is not Locked, and whenever a child raises ReloadTasks. Each rebuild
 * stores the bottom of the stack in i_height. OnPaint draws a colour legend below that point, then
 * sets the block's height to fit and calls heightChanged. Resize lays the existing children out
 * again without querying, and the add button opens a frmTaskNew dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renlabex.Omega.BlockControls
{
	/// <summary>
	/// Summary description for ctlTasks.
	/// </summary>
	public class ctlTasks : Renlabex.Omega.Controls.BlockControl
	{
		public ctlTasks()
		{
			InitializeComponent();

			// Load the tasks
			loadTasks();

			this.Resize += new EventHandler(ctlTasks_Resize);

		}

		private void loadTasks() 
		{
			// Each old child is detached from ReloadTasks and disposed before the lists are
			// cleared. A rebuild therefore leaves no earlier controls or handlers behind.
			tasks.Clear();
			foreach (Control c in taskControls) 
			{
				this.Controls.Remove(c);
				((ctlTask)c).ReloadTasks -= new EventHandler(task_ReloadTasks);
				c.Dispose();
			}
			taskControls.Clear();
			this.typeToColor.Clear();
			this.typeToName.Clear();

			// Left position
			int next = 40;

			// The join adds the assigning user's name, and rows come in deadline order. Prefixing
			// "" turns a null user code into an empty string, and doubling single quotes lets the
			// code sit inside the SQL string literal.
			System.Data.DataTable dt = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT * FROM tblTasks INNER JOIN tblUser ON tblTasks.assigned_by = tblUser.user_code " +
				" WHERE tblTasks.assigned_to = '" + ("" + Renlabex.Omega.Core.Managers.CurrentUser.Code).Replace("'", "''") + "' AND completed = 0 ORDER BY task_deadline ASC");
			foreach (System.Data.DataRow dr in dt.Rows) 
			{
				// Create a task
				Task newTask = new Task();
				newTask.AssignedBy = dr["assigned_by"].ToString();
				newTask.AssignedByName = dr["user_name"].ToString();
				newTask.TaskBody = dr["task_body"].ToString();
				// A null or unparseable date makes Parse throw. The empty catch leaves that time
				// unset and lets the row still load.
				try 
				{
					newTask.TaskCreatedTime = DateTime.Parse(dr["task_created"].ToString());
				} 
				catch (Exception) 
				{}
				try 
				{
					newTask.TaskDeadlineTime = DateTime.Parse(dr["task_deadline"].ToString());
				} 
				catch (Exception) 
				{}

				newTask.TaskID = dr["task_id"].ToString();
				newTask.TaskTitle = dr["task_title"].ToString();
				newTask.AssignedTo = Renlabex.Omega.Core.Managers.CurrentUser.Code;
				newTask.AssignedToName = Renlabex.Omega.Core.Managers.CurrentUser.Name;
				newTask.Priority = (int)dr["task_priority"];
				// One extra query per task fetches the priority's description.
				newTask.PriorityText = (string)Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT priority_description FROM tblTaskPriorities WHERE priority_id = " + dr["task_priority"].ToString());

				tasks.Add(newTask);
				ctlTask ct = new ctlTask();
				ct.Task = newTask;

				ct.ReloadTasks  += new EventHandler(task_ReloadTasks);

				taskControls.Add(ct);
				// Color
				if (newTask.Priority == 4) 
				{
						// Red
					ct.ForeColor = Color.Red;
				} 
				else 
				{
					// Purple
					ct.ForeColor = Color.Purple;
				}
				// Controls stack with no gap. If the first two measure 30 and 25 high, they sit at
				// Top 40 and 70, and i_height becomes 95.
				ct.Left = 4;
				ct.Width = this.Width - 8;
				ct.Height = ct.MeasureHeight();
				ct.Top = next;
				this.Controls.Add(ct);
				next += ct.Height;

			}
			// Invalidate makes OnPaint run, which places the legend below i_height and resizes the
			// block.
			this.i_height = next;
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{			
			// Clear background
			e.Graphics.FillRectangle(new System.Drawing.SolidBrush(this.BackColor), this.ClientRectangle);
			base.OnPaint (e);

			int y = i_height;

			// Draw a legend for the colours
			Graphics x = e.Graphics; 
			System.Drawing.Font f = new Font("Tahoma", 8, FontStyle.Bold);

			int pos = 4;
			foreach (System.Collections.DictionaryEntry de in typeToColor) 
			{
				string text = typeToName[de.Key].ToString();
				System.Drawing.Color c = (System.Drawing.Color)de.Value;

				SizeF s_x = x.MeasureString(text, f, 99999, StringFormat.GenericDefault);
				// A new legend row starts only when the entry is not first on its row and it would
				// pass the right edge. With width 224, pos 100 and text 100 wide, 100+100+4+30 =
				// 234 > 224, so it wraps 20 pixels lower.
				if ((pos > 4) && (((int)s_x.Width + pos + 4 + 30) > this.Width))
				{
					pos = 4;
					y+= 20;
				}

				x.FillRectangle(new System.Drawing.SolidBrush(c), pos, y, 15,15);
				x.DrawString(text,f, new System.Drawing.SolidBrush(c), pos + 20, y, StringFormat.GenericDefault);

				// The swatch is 15 wide at pos and the text starts at pos+20. The next entry
				// begins after the text width plus 38.
				pos += (int)s_x.Width + 30 + 8;
			}
			y+= 20;
			y += 30;
			// The height is set only when it differs, so the repaint it causes finds it equal and
			// stops. With i_height 95 and no legend entries, y becomes 145 and the height 155.
			if (this.Height != y + 10) 
			{
				this.Height = y + 10;
				heightChanged();
			}
		}


		#region Disposal Code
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.cmdNewTask = new Renlabex.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 10000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// cmdNewTask
			// 
			this.cmdNewTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdNewTask.BackColor = System.Drawing.Color.Transparent;
			this.cmdNewTask.BorderColor = System.Drawing.Color.Transparent;
			this.cmdNewTask.ButtonText = "";
			this.cmdNewTask.ImageOff = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.add2_shadow_16));
			this.cmdNewTask.ImageOn = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.add2));
			this.cmdNewTask.Location = new System.Drawing.Point(200, 11);
			this.cmdNewTask.Name = "cmdNewTask";
			this.cmdNewTask.RollOverBackColor = System.Drawing.Color.Transparent;
			this.cmdNewTask.RollBorderColor = System.Drawing.Color.Transparent;
			this.cmdNewTask.Size = new System.Drawing.Size(16, 16);
			this.cmdNewTask.TabIndex = 3;
			this.cmdNewTask.Tooltip = "Press to Create a New Task";
			this.cmdNewTask.Click += new System.EventHandler(this.cmdNewTask_Click);
			// 
			// ctlTasks
			// 
			this.Controls.Add(this.cmdNewTask);
			this.Icon = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.checkbox_shadow_24));
			this.Name = "ctlTasks";
			this.Size = new System.Drawing.Size(224, 264);
			this.Title = "Tasks";
			this.ResumeLayout(false);

		}
		#endregion

		private void ctlTasks_Resize(object sender, EventArgs e)
		{
			// Left position
			int next = 40;

			foreach (ctlTask ct in taskControls) 
			{
				// The same controls are placed again at the new width, at left 14 and width minus
				// 14, with no new query.
				ct.Left = 14;
				ct.Width = this.Width - 14;
				ct.Height = ct.MeasureHeight();
				ct.Top = next;
				next += ct.Height;
			}
			this.i_height = next + 4;
		}

		private void cmdNewTask_Click(object sender, EventArgs e)
		{
			frmTaskNew frm = new frmTaskNew();
			frm.ShowDialog();
		}
		/// <summary>
		/// tasks and taskControls hold each Task and its ctlTask in query order. Both are emptied
		/// on every rebuild.
		/// </summary>
		ArrayList tasks = new ArrayList();
		ArrayList taskControls = new ArrayList();
		System.Drawing.Color[] a_colors = new Color[] {
														  Color.Green,
														  Color.Purple,
														  Color.Brown};
		/// <summary>
		/// Both tables share keys. OnPaint takes each entry's colour from typeToColor and its label
		/// from typeToName.
		/// </summary>
		System.Collections.Hashtable typeToColor = new Hashtable();
		System.Collections.Hashtable typeToName = new Hashtable();
		private System.Windows.Forms.Timer timer1;
		private int i_height;
		private Renlabex.Controls.ImageButton cmdNewTask;
		private System.ComponentModel.IContainer components = null;
	
		private void timer1_Tick(object sender, EventArgs e)
		{
			// A locked DataManager skips this tick, and loading is tried again at the next one.
			if (Renlabex.Omega.Core.Managers.DataManager.Locked == true)
				return;

			loadTasks();
		}

		/// <summary>
		/// Any child can ask for a rebuild. The rebuild disposes every current child, including the
		/// sender.
		/// </summary>
		private void task_ReloadTasks(object sender, System.EventArgs e) 
			{
				loadTasks();
			}
	}
	
}
