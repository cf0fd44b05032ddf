/*
 * Gives remote callers the process-wide settings held by the static
 * Renlabex.Omega.Core.SettingManager, forwarding each member unchanged. It keeps no state of its
 * own, so every instance works on the same settings.
 */
using System;

namespace Renlabex.Omega.Server
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for SettingManager.
	/// </summary>
	public class SettingManager : MarshalByRefObject, Renlabex.Omega.Core.Interfaces.ISettingManager
	{

		public override object InitializeLifetimeService()
		{
			return null;
		}
		/// <summary>
		/// Write-only. Assigning it changes static state shared by every caller in the process, not
		/// just this proxy.
		/// </summary>
		public string InstanceName
		{
			set
			{
				Renlabex.Omega.Core.SettingManager.InstanceName = value;
			}
		}

		public Renlabex.Omega.Controls.Core.Configuration.InstanceSettingsPortable CurrentSettings
		{
			get
			{
				return Renlabex.Omega.Core.SettingManager.CurrentSettings;
			}
		}

		public string ReturnDbSetting(string Name, string DefaultValue)
		{
			return Renlabex.Omega.Core.SettingManager.ReturnDbSetting(Name, DefaultValue);
		}

		public void SetDbSetting(string Name, string Value)
		{
			Renlabex.Omega.Core.SettingManager.SetDbSetting(Name, Value);
		}

		public string ReturnUserDbSetting(string Name, string DefaultValue)
		{
			return Renlabex.Omega.Core.SettingManager.ReturnUserDbSetting(Name, DefaultValue);
		}

		public void SetUserDbSetting(string Name, string Value)
		{
			Renlabex.Omega.Core.SettingManager.SetUserDbSetting(Name, Value);
		}
	}
}
