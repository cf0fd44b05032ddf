/*
 * Sets up a fresh temporary folder holding a config file and two modules, and points
 * SettingManager at the config's Main instance. Each module is a copy of the test assembly as its
 * DLL, next to its manifest, so frmTestScreen is available to a Screen whose Base names it. The
 * constructor writes both modules before the config. It then clears the module inventory and
 * relationship manager that Managers caches, so they are read again from these modules.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Omega.Tests.OmegaCore
{
	/// <summary>A form of a module, as a manifest Screen's Base names it.</summary>
	public class frmTestScreen : Form
	{
		public Panel pnlScreen = new Panel();
	}

	/// <summary>
	/// Writes omega.config (instances Main and Other) and a modules folder with two modules,
	/// TestModule and Second, each a DLL and its manifest, and points SettingManager at omega.config.
	/// </summary>
	public class ManifestFixture
	{
		/// <summary>
		/// The "N" format gives a hyphen-free GUID, so each fixture instance gets its own folder.
		/// </summary>
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "omegacore-" + Guid.NewGuid().ToString("N"));
		public string ModulesDir { get { return Path.Combine(Dir, "Modules"); } }
		public string ConfigFile { get { return Path.Combine(Dir, "omega.config"); } }

		/// <summary>
		/// TestModule declares two tables and a Tools menu item that opens the Test screen. Its
		/// Broken screen names frmNothing, which is not the form defined here.
		/// </summary>
		public const string TestModuleXml = @"<xml>
  <Module Name=""TestModule"" ReleaseDate=""2026-01-15"" LoadOrder=""1"">
    <Description>Test module</Description>
    <Screen Name=""TestScreen"" Base=""frmTestScreen.pnlScreen"" />
    <Screen Name=""Broken"" Base=""frmNothing.pnlScreen"" />
  </Module>
  <Tables Name=""Tables"">
    <Table Name=""tblTest"" Key=""test_id"">
      <Field Name=""test_id"" Type=""number"" Autonumber=""1"" Primary=""1"" />
      <Field Name=""test_name"" Type=""string"" Size=""80"" AllowNulls=""1"" />
      <Field Name=""test_date"" Type=""date"" />
      <Field Name=""test_active"" Type=""boolean"" />
    </Table>
    <Table Name=""tblParameter"" Key=""param_id"">
      <Field Name=""param_id"" Type=""number"" Autonumber=""1"" Primary=""1"" />
      <Field Name=""param_name"" Type=""string"" Size=""50"" />
      <Field Name=""param_value"" Type=""string"" Size=""255"" />
    </Table>
  </Tables>
  <Screens Name=""Screens"">
    <Screen Name=""Test"" Base=""TestModule.frmTestScreen"" />
  </Screens>
  <Menu Name=""Menu"">
    <Item Name=""Tools"" Title=""Tools"">
      <Item Name=""Test item"" Screen=""Test"" SecurityCode=""Tools\Test"" />
    </Item>
  </Menu>
</xml>";

		/// <summary>
		/// Second has a higher LoadOrder than TestModule. It names TestModule's tblTest again, with
		/// StaticData and an extra money field, and names its Tools/Test item again with Remove
		/// set.
		/// </summary>
		const string SecondXml = @"<xml>
  <Module Name=""Second"" ReleaseDate=""2026-02-01"" LoadOrder=""2""><Description>Second</Description></Module>
  <Tables Name=""Tables"">
    <Table Name=""tblTest"" StaticData=""1""><Field Name=""test_extra"" Type=""money"" /></Table>
  </Tables>
  <Menu Name=""Menu""><Item Name=""Tools""><Item Name=""Test item"" Remove=""1"" /></Item></Menu>
</xml>";

		public ManifestFixture()
		{
			WriteModule("TestModule", TestModuleXml);
			WriteModule("Second", SecondXml);
			// Main uses a local database file inside Dir and reads its modules from ModulesDir;
			// Other names a server connection instead.
			File.WriteAllText(ConfigFile, @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""instances"">
      <section name=""Main"" type=""Renlabex.Omega.Controls.Core.Configuration.InstanceSettings, Renlabex.Omega.Core"" />
      <section name=""Other"" type=""Renlabex.Omega.Controls.Core.Configuration.InstanceSettings, Renlabex.Omega.Core"" />
    </sectionGroup>
  </configSections>
  <appSettings>
    <add key=""defaultModulePath"" value=""" + Path.Combine(Dir, "DefaultModules") + @""" />
    <add key=""defaultModulesXml"" value="""" />
    <add key=""licenseCode"" value="""" />
  </appSettings>
  <instances>
    <Main dbSource=""MSSQLMobile"" dbPath=""" + Path.Combine(Dir, "OmegaData.odf") + @""" modulePath=""" + ModulesDir + @""" friendlyName=""Main church"" />
    <Other dbSource=""OmegaServer"" omegaServer=""server1"" serverPort=""4801"" />
  </instances>
</configuration>");
			SettingManager.ConfigFile = ConfigFile;
			// The name must match the Main section declared in the config.
			SettingManager.InstanceName = "Main";
			// Managers keeps these per process: they are read again from this fixture's modules
			typeof(Managers).GetField("moduleInventory", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			Managers.RelationshipManager = null;
		}

		public string ModuleFile(string module, string ext)
		{
			// For example, ModuleFile("Second", ".xml") gives Dir/Modules/Second/Second.xml.
			return Path.Combine(ModulesDir, module, module + ext);
		}

		void WriteModule(string name, string xml)
		{
			Directory.CreateDirectory(Path.Combine(ModulesDir, name));
			// File.Copy does not overwrite, which is fine here because the folder is new for each
			// fixture.
			File.Copy(typeof(ManifestFixture).Assembly.Location, ModuleFile(name, ".dll"));
			File.WriteAllText(ModuleFile(name, ".xml"), xml);
		}
	}
}
