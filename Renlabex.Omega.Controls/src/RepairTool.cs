using System;
using Renlabex.Omega.Core.General;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// A data repair step. Subclasses carry a RepairToolName attribute giving the name the step
	/// is shown under. As a sanity check tool it is run by Tools > Data Consistancy Check.
	/// </summary>
	public abstract class RepairTool : SanityCheckTool
	{
		protected RepairTool()
		{
			RepairToolNameAttribute attribute = (RepairToolNameAttribute)Attribute.GetCustomAttribute(GetType(), typeof(RepairToolNameAttribute));
			if (attribute != null)
				Name = attribute.Name;
		}

		/// <summary>
		/// The data check runs the repair as a user does, with its prompts.
		/// </summary>
		public override void Repair()
		{
			Repair(false);
		}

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
