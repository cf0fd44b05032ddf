namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for IRepairTool.
	/// </summary>
	public interface IRepairTool
	{
		/// <summary>
		/// Returns a description of each problem found; Repair then acts on them.
		/// </summary>
		string[] Analyse();
		void Repair();
	}
}
