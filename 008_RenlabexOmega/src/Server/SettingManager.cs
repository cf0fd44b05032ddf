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
	}
}
