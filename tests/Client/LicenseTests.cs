/*
 * Points SettingManager at a throwaway config whose licenseCode is empty, then gives
 * LicenseManagement three bad codes. Each code must return 0 and leave no current licence, and the
 * file must still hold the empty value. The original config path is restored in the finally block.
 */
using System;
using System.IO;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.SecurityManagement;
using Xunit;

namespace Omega.Tests.Client
{
	public class LicenseTests
	{
		[Fact]
		public void MalformedLicenceCodeIsRefusedAndNothingIsSaved()
		{
			// A new GUID names the temporary folder, so each run gets a config file of its own.
			string dir = Path.Combine(Path.GetTempPath(), "omegaclient-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string config = Path.Combine(dir, "omega.config");
			File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings><add key=\"licenseCode\" value=\"\" /></appSettings></configuration>");
			string before = SettingManager.ConfigFile;
			SettingManager.ConfigFile = config;
			try
			{
				LicenseManagement licence = new LicenseManagement();
				Assert.Null(licence.CurrentLicense);
				// not hex, hex that doesn't decrypt, and nothing at all
				Assert.Equal(0, licence.InstallLicense("NOT-A-LICENCE"));
				Assert.Equal(0, licence.InstallLicense("0123-4567-89AB-CDEF"));
				Assert.Equal(0, licence.InstallLicense(""));
				Assert.Null(licence.CurrentLicense);
				Assert.Contains("<add key=\"licenseCode\" value=\"\" />", File.ReadAllText(config));
				// A new instance, which reads the config again, must also find no licence.
				Assert.Null(new LicenseManagement().CurrentLicense);
			}
			finally
			{
				SettingManager.ConfigFile = before;
			}
		}
	}
}
