using System;
using System.IO;
using System.Reflection;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.Modules
{
	/// <summary>
	/// The shipped module manifests on an SQLite file, set up as the program does: a modules folder
	/// with &lt;Name&gt;/&lt;Name&gt;.dll and &lt;Name&gt;.xml for each module whose manifest is in the repository
	/// (the DLLs from the test's folder), an omega.config naming it, then InitializeClient and
	/// DataManager.ConsolidateStructure. Managers keeps one ModuleInventory per process, so it is
	/// read again here, and dropped at the end for the next user to read with its own settings.
	/// </summary>
	public class ModulesFixture : IDisposable
	{
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "omegamod-" + Guid.NewGuid().ToString("N"));
		readonly string oldConfig = SettingManager.ConfigFile, oldInstance = SettingManager.InstanceName;

		/// <summary>Module name, the part folder holding its manifest, the DLL it ships.</summary>
		static readonly string[,] modules = {
			{ "Common", "Common", "Common.dll" },
			{ "OmegaAccounts", "Renlabex.Omega.Accounts", "OmegaAccountsLibrary.dll" },
			{ "Core", "Core", "Core.dll" } };

		public static string RepoFile(string path)
		{
			DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (!File.Exists(Path.Combine(d.FullName, "Omega.sln"))) d = d.Parent;
			return Path.Combine(d.FullName, path);
		}

		public ModulesFixture()
		{
			for (int i = 0; i < modules.GetLength(0); i++)
			{
				string name = modules[i, 0], xml = RepoFile(Path.Combine(modules[i, 1], name + ".xml"));
				if (!File.Exists(xml)) continue;
				string folder = Path.Combine(Dir, "Modules", name);
				Directory.CreateDirectory(folder);
				File.Copy(xml, Path.Combine(folder, name + ".xml"));
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, modules[i, 2]), Path.Combine(folder, name + ".dll"));
			}
			string config = Path.Combine(Dir, "omega.config");
			File.WriteAllText(config, @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""instances"">
      <section name=""Local"" type=""Renlabex.Omega.Controls.Core.Configuration.InstanceSettings, Renlabex.Omega.Core"" />
    </sectionGroup>
  </configSections>
  <appSettings><add key=""licenseCode"" value="""" /></appSettings>
  <instances>
    <Local dbSource=""MSSQLMobile"" dbPath=""" + Path.Combine(Dir, "OmegaData.sdf") + @""" modulePath=""" + Path.Combine(Dir, "Modules") + @""" friendlyName=""Local File"" />
  </instances>
</configuration>");
			Use(config, "Local");
			DataManager.ConsolidateStructure();
			DataManager.SanityCheck();
			// As ClientConnection.ConnectServer does: each module's class, so that its assembly is loaded
			// for the screens that find their tools and reports among the loaded types.
			foreach (ModuleInfo module in Managers.ModuleInventory.Modules)
				Managers.ModuleManager.GetModuleClass(module.Name);
		}

		static void Use(string config, string instance)
		{
			SettingManager.ConfigFile = config;
			SettingManager.InstanceName = instance;
			Managers.ModuleInventory.ReadInventory();
			Managers.ModuleInventory.MergeModulesXML();
			Managers.RelationshipManager = null;
			// The record search reads record types once per process: read them from this database.
			typeof(Renlabex.Omega.Controls.ControlManager).GetField("recordTypes", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Managers.InitializeClient();
		}

		public void Dispose()
		{
			SettingManager.ConfigFile = oldConfig;
			SettingManager.InstanceName = oldInstance;
			typeof(Managers).GetField("moduleInventory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Managers.RelationshipManager = null;
			if (!string.IsNullOrEmpty(oldInstance)) Managers.InitializeClient();
		}
	}

	[CollectionDefinition("Modules")]
	public class ModulesCollection : ICollectionFixture<ModulesFixture>
	{
	}
}
