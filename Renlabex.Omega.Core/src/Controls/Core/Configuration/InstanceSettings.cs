/*
 * Reads and writes per-instance settings, each stored as one section inside an "instances" section
 * group of the configuration held by SettingManager.Conf. Every section attribute maps to a string
 * or bool property below, and most of them default to an empty string. GetInstanceSettings fetches
 * a section, or registers a fresh one in memory. It then fills still-empty module, license,
 * template and update values from appSettings. SaveInstance, NewInstance and RemoveInstance change
 * the group and then persist it through SettingManager. All of them except RemoveInstance reach
 * the group through InstancesGroup, which creates and saves the group first if it is missing.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renlabex.Omega.Core;
namespace Renlabex.Omega.Controls.Core.Configuration
{
	/// <summary>
	/// Summary description for InstanceSettings.
	/// </summary>
	[Serializable]
	public class InstanceSettings : System.Configuration.ConfigurationSection
	{
		#region Static Methods
		/// <summary>
		/// Returns the settings for the named instance.
		/// </summary>
		/// <param name="instanceName">The name of the instance</param>
		/// <returns></returns>
		public static InstanceSettings GetInstanceSettings(string instanceName)
		{
            // The section path is the group name, a slash and the instance name. A missing section
            // gives null, while a section of another type at that path makes the cast throw.
            InstanceSettings fs = (InstanceSettings)SettingManager.Conf.GetSection("instances/" + instanceName);
			if(fs==null) // Doesn't exist
			{
				// The new section is only added to the group in memory, so it reaches the file
				// only when the configuration is later saved, for example through SaveInstance.
				InstanceSettings instSetting = new InstanceSettings();

                ConfigurationSectionGroup secGroup = InstancesGroup();
                secGroup.Sections.Add(instanceName,instSetting);
				fs = instSetting;
			}
			// Defaults apply only to values that are still empty, so attributes set in the section
			// win. ModulesXml is filled together with ModulePath, keyed on ModulePath alone. For
			// example, a section with modulesXml set but no modulePath gets both values from
			// appSettings. The defaultModulePath and defaultModulesXml keys are expected in
			// appSettings, because Value is read from the indexer result directly.
			if(fs.ModulePath=="")
			{
                fs.ModulePath = SettingManager.Conf.AppSettings.Settings["defaultModulePath"].Value;
                fs.ModulesXml = SettingManager.Conf.AppSettings.Settings["defaultModulesXml"].Value;
			}
            // The same holds here: when licenseCode is empty, the licenseCode key is expected in
            // appSettings.
            if (fs.LicenseCode == "")
            {
                fs.LicenseCode = SettingManager.Conf.AppSettings.Settings["licenseCode"].Value;
            }
			if(fs.TemplatePath=="")
			{
                // A missing templatePath key gives a null element, so reading Value throws
                // NullReferenceException. The empty catch then leaves TemplatePath as the empty
                // string.
                try
                {
                    fs.TemplatePath = SettingManager.Conf.AppSettings.Settings["templatePath"].Value;
                }
                catch (NullReferenceException)
                {
                }
			}
			if(fs.CheckForUpdate=="")
			{
                // Absence is checked before reading here, so a missing checkForUpdate key just
                // leaves the value empty.
                if (SettingManager.Conf.AppSettings.Settings["checkForUpdate"] != null)
                {
                    fs.CheckForUpdate = SettingManager.Conf.AppSettings.Settings["checkForUpdate"].Value;
                }
			}
			// Name is not a configuration property, so it is set from the requested name on every
			// call rather than read from the file.
			fs.Name=instanceName;

			return fs;
		}

		/// <summary>
		/// Gets all the instance settings
		/// </summary>
		public static List<InstanceSettings> GetAllInstanceSettings
		{
			// Builds a new list on each call from the sections of the group, creating the group
			// first if needed. Sections of other types are skipped, and an empty group gives an
			// empty list.
			get
			{
                ConfigurationSectionGroup sg = InstancesGroup();
				List<InstanceSettings> l = new List<InstanceSettings>();
                // Named by their keys: under Mono a section added in this session has no
                // SectionInformation.Name.
                foreach (string key in sg.Sections.Keys)
				{
                    ConfigurationSection sec = sg.Sections[key];
                    if (sec is InstanceSettings)
                    {
                        (sec as InstanceSettings).Name = key;
                        l.Add(sec as InstanceSettings);
                    }
				}
				return l;
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the friendly name of the instance.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name=value;
			}
		}

		/// <summary>
        /// Gets or sets the path of the check for updates.chk file (if any)
		/// </summary>
        [ConfigurationProperty("checkForUpdate", DefaultValue = "")]
        public string CheckForUpdate
		{
			get
			{
				// The indexer returns the attribute value or, when the attribute is absent, the
				// declared DefaultValue. An unset checkForUpdate therefore reads as an empty
				// string, which is what GetInstanceSettings tests for.
				return (string)this["checkForUpdate"];
			}
			set
			{
				this["checkForUpdate"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the path of the mailing list output (if any)
		/// </summary>
        [ConfigurationProperty("mailingListOutputPath", DefaultValue = "")]
        public string MailingListOutputPath
		{
			get
			{
				return (string)this["mailingListOutputPath"];
			}
			set
			{
				this["mailingListOutputPath"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the path of the export output (if any)
		/// </summary>
        [ConfigurationProperty("exportOutputPath", DefaultValue = "")]
        public string ExportOutputPath
		{
			get
			{
				return (string)this["exportOutputPath"];
			}
			set
			{
				this["exportOutputPath"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the path of the brochure output (if any)
		/// </summary>
        [ConfigurationProperty("brochureOutputPath", DefaultValue = "")]
        public string BrochureOutputPath
		{
			get
			{
				return (string)this["brochureOutputPath"];
			}
			set
			{
				this["brochureOutputPath"]=value;
			}
		}

        /// <summary>
        /// Gets or sets the path of the brochure template path (if any)
        /// </summary>
        [ConfigurationProperty("brochureTemplatePath", DefaultValue = "")]
        public string BrochureTemplatePath
        {
            get
            {
                return (string)this["brochureTemplatePath"];
            }
            set
            {
                this["brochureTemplatePath"] = value;
            }
        }

		/// <summary>
		/// Gets or sets the path of the letter output (if any)
		/// </summary>
        [ConfigurationProperty("letterOutputPath", DefaultValue = "")]
        public string LetterOutputPath
		{
			get
			{
				return (string)this["letterOutputPath"];
			}
			set
			{
				this["letterOutputPath"]=value;
			}
		}

        /// <summary>
        /// Gets or sets the path of the letter template path (if any)
        /// </summary>
        [ConfigurationProperty("letterTemplatePath", DefaultValue = "")]
        public string LetterTemplatePath
        {
            get
            {
                return (string)this["letterTemplatePath"];
            }
            set
            {
                this["letterTemplatePath"] = value;
            }
        }

		/// <summary>
        /// Gets or sets the system documents template path (if any)
		/// </summary>
        [ConfigurationProperty("systemTemplatePath", DefaultValue = "")]
        public string SystemTemplatePath
		{
			get
			{
				return (string)this["systemTemplatePath"];
			}
			set
			{
				this["systemTemplatePath"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the PAF url (if any)
		/// </summary>
        [ConfigurationProperty("pafUrl", DefaultValue = "")]
        public string PafUrl
		{
			get
			{
				return (string)this["pafUrl"];
			}
			set
			{
				this["pafUrl"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the XML feed url (if any)
		/// </summary>
        [ConfigurationProperty("xmlUrl", DefaultValue = "http://feeds.propertynews.com/xml")]
        public string XmlUrl
		{
			get
			{
				// Unlike most properties here, an unset xmlUrl attribute reads as a non-empty
				// default rather than an empty string.
				return (string)this["xmlUrl"];
			}
			set
			{
				this["xmlUrl"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the image path (if any)
		/// </summary>
        [ConfigurationProperty("imagePath", DefaultValue = "")]
        public string ImagePath
		{
			get
			{
				return (string)this["imagePath"];
			}
			set
			{
				this["imagePath"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the brochure/flyer/letter template path (if any)
		/// </summary>
        [ConfigurationProperty("templatePath", DefaultValue = "")]
        public string TemplatePath
		{
			get
			{
				// GetInstanceSettings fills this from the templatePath appSetting when the section
				// leaves it empty and the key exists.
				return (string)this["templatePath"];
			}
			set
			{
				this["templatePath"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the database source
		/// </summary>
        [ConfigurationProperty("dbSource", DefaultValue = "MSSQLMobile")]
        public string DbSource
		{
			get
			{
				// An unset dbSource attribute reads as its declared non-empty default, not an
				// empty string.
				return (string)this["dbSource"];
			}
			set
			{
				this["dbSource"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the database host
		/// </summary>
        [ConfigurationProperty("dbHost", DefaultValue = "")]
        public string DbHost
		{
			get
			{
				return (string)this["dbHost"];
			}
			set
			{
				this["dbHost"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the database username
		/// </summary>
        [ConfigurationProperty("dbUsername", DefaultValue = "")]
        public string DbUsername
		{
			get
			{
				return (string)this["dbUsername"];
			}
			set
			{
				this["dbUsername"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the database password
		/// </summary>
        [ConfigurationProperty("dbPassword", DefaultValue = "")]
        public string DbPassword
		{
			get
			{
				return (string)this["dbPassword"];
			}
			set
			{
				this["dbPassword"]=value;
			}
		}

		/// <summary>
		/// Gets or sets the path to the .mdb file
		/// </summary>
        [ConfigurationProperty("dbPath", DefaultValue = "")]
        public string DbPath
		{
			get
			{
				return (string)this["dbPath"];
			}
			set
			{
				this["dbPath"]=value;
			}
		}

		/// <summary>
		/// The name of the database file
		/// </summary>
        [ConfigurationProperty("dbDatabase", DefaultValue = "")]
        public string DbDatabase
		{
			get
			{
				return (string)this["dbDatabase"];
			}
			set
			{
				this["dbDatabase"]=value;
			}
		}

		/// <summary>
		/// The hostname of the remote database server.
		/// </summary>
        [ConfigurationProperty("dbRemoteHost", DefaultValue = "")]
        public string DbRemoteHost
		{
			get
			{
				return (string)this["dbRemoteHost"];
			}
			set
			{
				this["dbRemoteHost"]=value;
			}
		}

		/// <summary>
		/// The username of the remote database server.
		/// </summary>
        [ConfigurationProperty("dbRemoteUsername", DefaultValue = "")]
        public string DbRemoteUsername
		{
			get
			{
				return (string)this["dbRemoteUsername"];
			}
			set
			{
				this["dbRemoteUsername"]=value;
			}
		}

		/// <summary>
		/// The password for the remote database server.
		/// </summary>
        [ConfigurationProperty("dbRemotePassword", DefaultValue = "")]
        public string DbRemotePassword
		{
			get
			{
				return (string)this["dbRemotePassword"];
			}
			set
			{
				this["dbRemotePassword"]=value;
			}
		}

		/// <summary>
		/// The database name for the remote server.
		/// </summary>
        [ConfigurationProperty("dbRemoteDatabase", DefaultValue = "")]
        public string DbRemoteDatabase
		{
			get
			{
				return (string)this["dbRemoteDatabase"];
			}
			set
			{
				this["dbRemoteDatabase"]=value;
			}
		}

		/// <summary>
		/// Should there be a remote server
		/// </summary>
        [ConfigurationProperty("serve", DefaultValue = false)]
        public bool Serve
		{
			get
			{
				// The cast to bool relies on the declared bool default, so a section without a
				// serve attribute reads as false.
				return (bool)this["serve"];
			}
			set
			{
				this["serve"]=value;
			}
		}

		/// <summary>
		/// The path where the modules for the instance will load from.
		/// </summary>
        [ConfigurationProperty("modulePath", DefaultValue = "")]
        public string ModulePath
		{
			get
			{
				// An empty value here makes GetInstanceSettings replace both this and ModulesXml
				// with the appSettings defaults.
				return (string)this["modulePath"];
			}
			set
			{
				this["modulePath"]=value;
			}
		}

		/// <summary>
		/// The path where the modules.xml file can be found. All module settings will
		/// be loaded from this file.
		/// </summary>
        [ConfigurationProperty("modulesXml", DefaultValue = "")]
        public string ModulesXml
		{
			get
			{
				return (string)this["modulesXml"];
			}
			set
			{
				this["modulesXml"]=value;
			}
		}

		/// <summary>
		/// The IP address of the main Omega server
		/// </summary>
        [ConfigurationProperty("omegaServer", DefaultValue = "")]
        public string OmegaServer
		{
			get
			{
				return (string)this["omegaServer"];
			}
			set
			{
				this["omegaServer"]=value;
			}
		}

		/// <summary>
		/// The port that the main remote server will connect to
		/// </summary>
        [ConfigurationProperty("serverPort", DefaultValue = "")]
        public string ServerPort
		{
			get
			{
				return (string)this["serverPort"];
			}
			set
			{
				this["serverPort"]=value;
			}
		}


		/// <summary>
		/// Contains the installation code for the PC.
		/// </summary>
        [ConfigurationProperty("installationCode", DefaultValue = "")]
        public string InstallationCode
		{
			get
			{
				return (string)this["installationCode"];
			}
			set
			{
				this["installationCode"]=value;
			}
		}

		/// <summary>
		/// Contains the code for the license
		/// </summary>
        [ConfigurationProperty("licenseCode", DefaultValue = "")]
        public string LicenseCode
		{
			get
			{
				// Filled from the licenseCode appSetting by GetInstanceSettings whenever the
				// section leaves it empty.
				return (string)this["licenseCode"];
			}
			set
			{
				this["licenseCode"]=value;
			}
		}

		/// <summary>
		/// Contains the timestamp of when this pc was added.
		/// </summary>
        [ConfigurationProperty("installation", DefaultValue = "")]
        public string Installation
		{
			get
			{
				return (string)this["installation"];
			}
			set
			{
				this["installation"]=value;
			}
		}

		/// <summary>
		/// Contains the friendly name for this installation.
		/// </summary>
        [ConfigurationProperty("friendlyName", DefaultValue = "")]
        public string FriendlyName
		{
			get
			{
				return (string)this["friendlyName"];
			}
			set
			{
				this["friendlyName"]=value;
			}
		}

		#endregion

		#region Overriden Methods
		public override string ToString()
		{
			// An instance without a friendlyName attribute shows as an empty string.
			return FriendlyName;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Saves an instance to app.config
		/// </summary>
		/// <param name="instanceName">The name of the instance</param>
		/// <param name="instanceSettings">The settings object to be serialised</param>
		public static void SaveInstance(string instanceName, InstanceSettings instanceSettings)
		{
			ConfigurationSectionGroup sg = InstancesGroup();
            // The comparison is by reference. When the very object passed in is already registered
            // under the name, only the save runs. Otherwise any section already using that name is
            // removed first, so that afterwards the name maps to the object passed in.
            if (sg.Sections[instanceName] != instanceSettings)
            {
                if (sg.Sections[instanceName] != null)
                {
                    sg.Sections.Remove(instanceName);
                }
                sg.Sections.Add(instanceName, instanceSettings);
            }
			SettingManager.SaveSettings();
		}

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="instanceName">The name of the instance to add</param>
		/// <param name="instanceSettings">The acutal settings to add</param>
		public static void NewInstance(string instanceName, InstanceSettings instanceSettings)
		{
			ConfigurationSectionGroup sg = InstancesGroup();
            // Nothing is removed first here, unlike SaveInstance, so the name is expected to be
            // absent from the group.
            sg.Sections.Add(instanceName, instanceSettings);
			SettingManager.SaveSettings();
		}

		/// <summary>
		/// Returns the config's "instances" section group, adding and saving it first if it is missing.
		/// </summary>
		private static ConfigurationSectionGroup InstancesGroup()
		{
			ConfigurationSectionGroup sg = SettingManager.Conf.GetSectionGroup("instances");
            if (sg == null)
            {
                // The new group is saved at once and then fetched again. This puts the group on
                // disk before any section is added to it, and the caller receives the group object
                // held by the configuration.
                SettingManager.Conf.SectionGroups.Add("instances", new ConfigurationSectionGroup());
                SettingManager.Conf.Save(ConfigurationSaveMode.Modified);
                sg = SettingManager.Conf.GetSectionGroup("instances");
            }
			return sg;
		}

		/// <summary>
		/// Removes an instance from config
		/// </summary>
		/// <param name="instanceName">The name of the instance</param>
		public static void RemoveInstance(string instanceName)
		{
            // The group is read directly here, not through InstancesGroup, so it is not created
            // when missing.
            ConfigurationSectionGroup sg = SettingManager.Conf.GetSectionGroup("instances");
            // The section is removed and the configuration saved before the file is opened as XML
            // below, so the raw edit works on the file as just saved.
            sg.Sections.Remove(instanceName);
			SettingManager.SaveSettings();
            // Mono's Remove drops the section's element but keeps its declaration, which lists the
            // instance again: the declaration is taken out of the file, and the file read again.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(SettingManager.Conf.FilePath);
            // The XPath selects the section declaration with this name under the instances group
            // in configSections. When no such declaration is left, the file is neither written nor
            // reloaded.
            System.Xml.XmlNode declaration = doc.SelectSingleNode("/configuration/configSections/sectionGroup[@name='instances']/section[@name='" + instanceName + "']");
            if (declaration != null)
            {
                declaration.ParentNode.RemoveChild(declaration);
                doc.Save(SettingManager.Conf.FilePath);
                SettingManager.ReloadSettings();
            }
		}
		#endregion

		#region Private Variables
		/// <summary>
		/// Kept in a plain field rather than as a configuration property, so it is never written to
		/// the file. GetInstanceSettings and GetAllInstanceSettings set it from the key of the
		/// section.
		/// </summary>
		private string name;
		#endregion
	}
}
