/*
 * Contract for settings: portable instance settings, a write-only instance name, and named string
 * settings kept globally or per user, where each read supplies the default to return.
 */
using Renlabex.Omega.Controls.Core.Configuration;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for ISettingManager.
	/// </summary>
	public interface ISettingManager
	{
        InstanceSettingsPortable CurrentSettings { get;}
        string InstanceName { set;}
        string ReturnDbSetting(string Name, string DefaultValue);
        void SetDbSetting(string Name, string Value);
        string ReturnUserDbSetting(string Name, string DefaultValue);
        void SetUserDbSetting(string Name, string Value);
	}
}
