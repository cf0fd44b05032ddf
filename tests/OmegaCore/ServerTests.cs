using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Omega.Tests.Modules;
using Renlabex.Omega.Client;
using Renlabex.Omega.Core;
using Xunit;

namespace Omega.Tests.OmegaCore
{
	using static Omega.Tests.TestHelpers;

	/// <summary>
	/// The Omega Server program (Server/OmegaServerTaskBarDriver.exe: InstanceFactory starts a Server
	/// for its served instance in its own process, the only one Managers.IsServer lets open the TCP
	/// remoting channel) on a copy of its build folder whose omega.config serves a database in that
	/// folder, with the modules' tables, on a free local port; this process is its client, connecting
	/// as ClientConnection does.
	/// </summary>
	[Collection("Modules")]
	public class ServerTests : IDisposable
	{
		readonly ModulesFixture fixture;
		readonly string dir = Path.Combine(Path.GetTempPath(), "omegasrv-" + Guid.NewGuid().ToString("N"));
		readonly string oldConfig = SettingManager.ConfigFile, oldInstance = SettingManager.InstanceName;
		Process server;

		public ServerTests(ModulesFixture fixture)
		{
			this.fixture = fixture;
		}

		/// <summary>
		/// Starts the server from a copy of its build folder in dir/Server, serving Data/OmegaData.sdf named
		/// relative to that folder (as its shipped omega.config names the run folder's), and sets this
		/// process up as its client from dir/client.config, whose Server connection names a database
		/// file of its own, as a copy of the run folder on another machine does.
		/// </summary>
		void StartServer()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			string serverDir = Path.Combine(dir, "Server");
			Directory.CreateDirectory(serverDir);
			foreach (string file in Directory.GetFiles(ModulesFixture.RepoFile("Server")))
				File.Copy(file, Path.Combine(serverDir, Path.GetFileName(file)));
			string where = "omegaServer=\"127.0.0.1\" serverPort=\"" + port + "\" modulePath=\"" + Path.Combine(fixture.Dir, "Modules") + "\"";
			WriteConfig(Path.Combine(serverDir, "omega.config"), "Local", "dbSource=\"MSSQLMobile\" serve=\"true\" dbPath=\"Data/OmegaData.sdf\" " + where);
			WriteConfig(Path.Combine(dir, "client.config"), "Server", "dbSource=\"OmegaServer\" dbPath=\"" + Path.Combine(dir, "run", "Data", "OmegaData.sdf") + "\" " + where);
			ManualResetEvent started = new ManualResetEvent(false);
			server = new Process { StartInfo = new ProcessStartInfo("mono", "OmegaServerTaskBarDriver.exe") { WorkingDirectory = serverDir, UseShellExecute = false, RedirectStandardOutput = true } };
			server.OutputDataReceived += (s, e) => { if (e.Data == "Omega Server started.") started.Set(); };
			server.Start();
			server.BeginOutputReadLine();
			Assert.True(started.WaitOne(120000));

			SettingManager.ConfigFile = Path.Combine(dir, "client.config");
			SettingManager.InstanceName = "Server";
			Managers.InitializeClient();
		}

		static void WriteConfig(string file, string instance, string attributes)
		{
			File.WriteAllText(file, @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""instances"">
      <section name=""" + instance + @""" type=""Renlabex.Omega.Controls.Core.Configuration.InstanceSettings, Renlabex.Omega.Core"" />
    </sectionGroup>
  </configSections>
  <appSettings><add key=""licenseCode"" value="""" /></appSettings>
  <instances>
    <" + instance + " " + attributes + @" />
  </instances>
</configuration>");
		}

		[Fact]
		public void ClientReachesTheServedInstanceOverTcpRemoting()
		{
			StartServer();
			// the settings are the served instance's, and what they store the server writes to the database
			Assert.True(RemotingServices.IsTransparentProxy(Managers.SettingManager));
			Assert.Equal("Local", Managers.SettingManager.CurrentSettings.Name);
			// and the database this client opens is the server's file, named in full
			Assert.Equal(Path.Combine(dir, "Server", "Data", "OmegaData.sdf"), Managers.SettingManager.CurrentSettings.DbPath);
			Managers.SettingManager.SetDbSetting("servedBy", "Omega Server");
			Assert.Equal("Omega Server", Managers.DataManager.ReturnValue("SELECT param_value FROM tblParameter WHERE param_name = 'servedBy'"));

			// the server holds no licence: a log-in that checks it is refused, as on a single machine
			DataManager.SanityCheck();
			DataTable admin = Managers.DataManager.Query("SELECT * FROM tblUser WHERE user_code = 'admin'");
			admin.Rows[0]["user_password"] = Convert.ToBase64String(new SHA256Managed().ComputeHash(Encoding.ASCII.GetBytes("Omega.NETadminsecret")));
			Managers.DataManager.SaveRow(admin.Rows[0], "tblUser", "user_id");
			Assert.Equal("9099", Managers.SecurityManager.TestLogin("admin", "secret", false).Code);

			server.Kill();
			server.WaitForExit();
			Assert.Throws<ServerNotAvailableException>(() => Managers.InitializeClient());
		}

		[Fact]
		public void ClientDownloadsAFileAddedToTheServersUpdateFolderAtItsStart()
		{
			StartServer();
			// the server offers the files of Update beside its folder
			Directory.CreateDirectory(Path.Combine(dir, "Update", "Client"));
			File.WriteAllText(Path.Combine(dir, "Update", "Client", "UpdateNote.txt"), "new");
			// a client run in client/run takes them into client/Update (beside its folder)
			string cwd = Environment.CurrentDirectory;
			Directory.CreateDirectory(Path.Combine(dir, "client", "run"));
			Environment.CurrentDirectory = Path.Combine(dir, "client", "run");
			try
			{
				object conn = Activator.CreateInstance(typeof(frmMain).Assembly.GetType("Renlabex.Omega.ClientConnection"), true);
				bool current = true;
				Answering(DialogResult.OK, () => current = (bool)Call(conn, "CheckModuleVersions"));
				Assert.False(current);
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
			Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "client", "Update", "Client", "UpdateNote.txt")));
		}

		public void Dispose()
		{
			if (server != null && !server.HasExited)
			{
				server.Kill();
				server.WaitForExit();
			}
			SettingManager.ConfigFile = oldConfig;
			SettingManager.InstanceName = oldInstance;
			if (!string.IsNullOrEmpty(oldInstance)) Managers.InitializeClient();
			Directory.Delete(dir, true);
		}
	}
}
