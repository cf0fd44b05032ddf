using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using Renlabex.Omega.Controls.Core.Configuration;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// The settings of the running program: the omega.config file that Main selects (its
	/// appSettings and the "instances" section group), the chosen instance, and the settings kept
	/// in the database table tblParameter (param_name, param_value), cached once read.
	/// </summary>
	public static class SettingManager
	{
		private static Configuration conf;
		private static string instanceName;
		private static Dictionary<string, string> dbSettings = new Dictionary<string, string>();

		/// <summary>
		/// The settings file Main selects (APP_CONFIG_FILE, which Mono doesn't apply to the domain);
		/// a relative name resolves against the program's folder.
		/// </summary>
		public static string ConfigFile = "omega.config";

		/// <summary>
		/// The configuration in ConfigFile, reopened when ConfigFile names another file.
		/// </summary>
		public static Configuration Conf
		{
			get
			{
				string file = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFile));
				if (conf == null || conf.FilePath != file)
				{
					ExeConfigurationFileMap map = new ExeConfigurationFileMap();
					map.ExeConfigFilename = file;
					conf = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
				}
				return conf;
			}
		}

		/// <summary>
		/// The name of the instance (connection) in use. Setting it drops the cached database settings.
		/// </summary>
		public static string InstanceName
		{
			get { return instanceName; }
			set
			{
				instanceName = value;
				ClearDbSettingsCache();
			}
		}

		/// <summary>
		/// True once both the configuration and an instance are set.
		/// </summary>
		public static bool Ready
		{
			get { return !string.IsNullOrEmpty(instanceName) && Conf != null; }
		}

		/// <summary>
		/// The settings of the current instance.
		/// </summary>
		public static InstanceSettingsPortable CurrentSettings
		{
			get { return new InstanceSettingsPortable(InstanceSettings.GetInstanceSettings(instanceName)); }
		}

		/// <summary>
		/// The instance used last, kept in the appSettings as "lastInstance" ("" if none).
		/// SaveSettings writes it to the file.
		/// </summary>
		public static string LastInstance
		{
			get
			{
				KeyValueConfigurationElement e = Conf.AppSettings.Settings["lastInstance"];
				return (e == null) ? "" : e.Value;
			}
			set
			{
				Conf.AppSettings.Settings.Remove("lastInstance");
				Conf.AppSettings.Settings.Add("lastInstance", value);
			}
		}

		public static List<InstanceSettings> GetAvailableConnections()
		{
			return InstanceSettings.GetAllInstanceSettings;
		}

		/// <summary>
		/// Writes Conf to the file. In full: under Mono, a save of the modified sections only drops
		/// the appSettings once they have been read.
		/// </summary>
		public static void SaveSettings()
		{
			Conf.Save(ConfigurationSaveMode.Full);
		}

		/// <summary>
		/// Drops the configuration read, so that Conf reads ConfigFile again.
		/// </summary>
		public static void ReloadSettings()
		{
			conf = null;
		}

		public static void ClearDbSettingsCache()
		{
			dbSettings.Clear();
		}

		/// <summary>
		/// Returns a database setting, or DefaultValue when the table holds none.
		/// </summary>
		public static string ReturnDbSetting(string Name, string DefaultValue)
		{
			return ReturnDbSetting(Name, DefaultValue, false);
		}

		/// <summary>
		/// Returns a database setting; with NoCache set it is read again from the database.
		/// </summary>
		public static string ReturnDbSetting(string Name, string DefaultValue, bool NoCache)
		{
			if (NoCache || !dbSettings.ContainsKey(Name))
			{
				DataRow row = FindSetting(ReadSettings(), Name);
				if (row == null)
					return DefaultValue;
				dbSettings[Name] = row["param_value"].ToString();
			}
			return dbSettings[Name];
		}

		/// <summary>
		/// Stores a database setting, updating its row or adding one.
		/// </summary>
		public static void SetDbSetting(string Name, string Value)
		{
			DataRow row = FindSetting(ReadSettings(), Name);
			if (row == null)
			{
				DataTable table = new DataTable("tblParameter");
				table.Columns.Add("param_name", typeof(string));
				table.Columns.Add("param_value", typeof(string));
				table.PrimaryKey = new DataColumn[] { table.Columns["param_name"] };
				table.Rows.Add(Name, Value);
				Managers.DataManager.InsertRow(table.Rows[0]);
			}
			else
			{
				row["param_value"] = Value;
				Managers.DataManager.SaveRow(row, "tblParameter", "param_name");
			}
			dbSettings[Name] = Value;
		}

		/// <summary>
		/// Returns a setting of the logged-in user (kept under the user's code), or DefaultValue.
		/// </summary>
		public static string ReturnUserDbSetting(string Name, string DefaultValue)
		{
			return ReturnDbSetting(UserSettingName(Name), DefaultValue);
		}

		public static void SetUserDbSetting(string Name, string Value)
		{
			SetDbSetting(UserSettingName(Name), Value);
		}

		private static string UserSettingName(string Name)
		{
			return ((Managers.CurrentUser == null) ? "" : Managers.CurrentUser.Code) + "\\" + Name;
		}

		private static DataTable ReadSettings()
		{
			return Managers.DataManager.Query("SELECT param_name, param_value FROM tblParameter");
		}

		/// <summary>
		/// The row of the given name; the last one if the name stands twice (as frmMain reads them).
		/// </summary>
		private static DataRow FindSetting(DataTable Table, string Name)
		{
			DataRow found = null;
			foreach (DataRow row in Table.Rows)
				if (row["param_name"].ToString() == Name)
					found = row;
			return found;
		}
	}
}
