namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for ILogManager.
	/// </summary>
	public interface ILogManager
	{
		/// <summary>
		/// Name of the table that log entries are written to.
		/// </summary>
		string LogTable{get;}
		/// <summary>
		/// Code is normally a LogCode number given as a string.
		/// </summary>
		void LogMessage(string Code, string Data);
        bool Enabled { get; set; }
	}
}
