/*
 * Contract for a pluggable module: metadata, name, launch with an optional component set, logging,
 * key-value module data, and a Signal call returning an object.
 */
using System.Windows.Forms;


namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for IModule.
	/// </summary>
	public interface IModule
	{
        ModuleInfo ModuleInfo{get; set;}
		string Name{get;}
		void Launch();
		void Launch(string ComponentSetName);
		void LogMessage(string Code, string Data);
		string GetModuleData(string Key);
		void SetModuleData(string Key, string Value);
		object Signal(string SignalCode, object SignalData);
	}
}
