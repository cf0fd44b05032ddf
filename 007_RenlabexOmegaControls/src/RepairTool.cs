using System;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// A data repair step. Subclasses carry a RepairToolName attribute giving the name the step
	/// is shown under.
	/// </summary>
	public abstract class RepairTool
	{
		/// <summary>
		/// Runs the repair; during an upgrade (upgrade true) it runs without prompting the user.
		/// </summary>
		public abstract void Repair(bool upgrade);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class RepairToolNameAttribute : Attribute
	{
		private string name;

		public RepairToolNameAttribute(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}
}
