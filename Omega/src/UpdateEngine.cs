using System;
using System.Collections;

using Renlabex.Omega.Controls.Core.General;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Runs, in version order, the UpdateScript plug-ins that the loaded modules hold and that
	/// this database hasn't run yet. The version reached is kept in the database setting
	/// "updateVersion"; a script that fails stops the run so that it is tried again next start.
	/// </summary>
	public static class UpdateEngine
	{
		public static void ProcessUpdates()
		{
			ArrayList scripts = new ArrayList(Reflection.CreateObjectsByType("UpdateScript"));
			if (scripts.Count == 0)
				return;
			scripts.Sort((IComparer)scripts[0]);
			Version reached = new Version(SettingManager.ReturnDbSetting("updateVersion", "0.0"));
			foreach (UpdateScript script in scripts)
			{
				if (script.ToVersion <= reached)
					continue;
				if (!script.Process())
					break;
				reached = script.ToVersion;
				SettingManager.SetDbSetting("updateVersion", reached.ToString());
			}
		}
	}
}
