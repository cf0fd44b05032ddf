using System;

namespace Renlabex.Omega.BlockControls
{
	/// <summary>
	/// Plain holder for one tblTasks row as the Tasks block shows it; names travel beside the user
	/// codes.
	/// </summary>
	public class Task
	{
		public string TaskID { get; set; }
		public string TaskTitle { get; set; }
		public string TaskBody { get; set; }
		public string AssignedBy { get; set; }
		public string AssignedByName { get; set; }
		public string AssignedTo { get; set; }
		public string AssignedToName { get; set; }
		public int Priority { get; set; }
		public string PriorityText { get; set; }
		public DateTime TaskCreatedTime { get; set; }
		public DateTime TaskDeadlineTime { get; set; }
	}
}
