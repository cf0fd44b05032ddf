/*
 * Copies an InstanceSettings into plain public fields so that the whole set can be serialized and
 * passed as one value. The constructor assigns each value over one at a time and keeps no
 * reference to the source object, so changes made to the InstanceSettings afterwards don't reach a
 * copy that already exists.
 */
using System;

namespace Renlabex.Omega.Controls.Core.Configuration
{
	/// <summary>
	/// A serializable copy of an instance's InstanceSettings, as handed over remoting by
	/// ISettingManager.CurrentSettings (a ConfigurationSection can't cross it).
	/// </summary>
	[Serializable]
	public class InstanceSettingsPortable
	{
		/// <summary>
		/// Every value except Serve is carried as a string, ServerPort and CheckForUpdate included,
		/// so whoever reads them must parse them.
		/// </summary>
		public string Name, CheckForUpdate, MailingListOutputPath, ExportOutputPath, BrochureOutputPath, BrochureTemplatePath,
			LetterOutputPath, LetterTemplatePath, SystemTemplatePath, PafUrl, XmlUrl, ImagePath, TemplatePath,
			DbSource, DbHost, DbUsername, DbPassword, DbPath, DbDatabase, DbRemoteHost, DbRemoteUsername, DbRemotePassword,
			DbRemoteDatabase, ModulePath, ModulesXml, OmegaServer, ServerPort, InstallationCode, LicenseCode, Installation, FriendlyName;
		public bool Serve;

		/// <summary>
		/// s must not be null, because the first read of it throws before any field is set. A field
		/// added to this class needs its own assignment here, or it stays null (false for a bool)
		/// wherever the copy is used.
		/// </summary>
		public InstanceSettingsPortable(InstanceSettings s)
		{
			Name = s.Name; CheckForUpdate = s.CheckForUpdate; MailingListOutputPath = s.MailingListOutputPath;
			ExportOutputPath = s.ExportOutputPath; BrochureOutputPath = s.BrochureOutputPath; BrochureTemplatePath = s.BrochureTemplatePath;
			LetterOutputPath = s.LetterOutputPath; LetterTemplatePath = s.LetterTemplatePath; SystemTemplatePath = s.SystemTemplatePath;
			PafUrl = s.PafUrl; XmlUrl = s.XmlUrl; ImagePath = s.ImagePath; TemplatePath = s.TemplatePath;
			DbSource = s.DbSource; DbHost = s.DbHost; DbUsername = s.DbUsername; DbPassword = s.DbPassword; DbPath = s.DbPath;
			DbDatabase = s.DbDatabase; DbRemoteHost = s.DbRemoteHost; DbRemoteUsername = s.DbRemoteUsername;
			DbRemotePassword = s.DbRemotePassword; DbRemoteDatabase = s.DbRemoteDatabase; Serve = s.Serve;
			ModulePath = s.ModulePath; ModulesXml = s.ModulesXml; OmegaServer = s.OmegaServer; ServerPort = s.ServerPort;
			InstallationCode = s.InstallationCode; LicenseCode = s.LicenseCode; Installation = s.Installation; FriendlyName = s.FriendlyName;
		}
	}
}
