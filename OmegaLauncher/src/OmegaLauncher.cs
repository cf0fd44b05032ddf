using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Renlabex.Omega.Launcher
{
	/// <summary>
	/// The Omega updater. A client whose server offers an update downloads the server's Update folder
	/// to Update beside its own folder and starts this program from there (ClientConnection.GetUpdate)
	/// with its process id and its folder. It waits for that client to end, copies the update's Client
	/// folder over the client's folder and its Modules folder over the client's Modules, then starts
	/// Omega.exe again.
	/// </summary>
	public class OmegaLauncher
	{
		static void Main(string[] Args)
		{
			string update = AppDomain.CurrentDomain.BaseDirectory, client = Args[1];
			try
			{
				// GetProcessById throws once the client has ended (under Mono, only if the process
				// found before has been disposed)
				while (true)
					using (Process.GetProcessById(int.Parse(Args[0])))
						Thread.Sleep(500);
			}
			catch (ArgumentException)
			{
			}
			CopyFolder(Path.Combine(update, "Client"), client);
			CopyFolder(Path.Combine(update, "Modules"), Path.Combine(client, "Modules"));
			ProcessStartInfo omega = new ProcessStartInfo(Path.Combine(client, "Omega.exe"));
			omega.WorkingDirectory = client;
			Process.Start(omega);
		}

		private static void CopyFolder(string source, string dest)
		{
			if (!Directory.Exists(source))
				return;
			Directory.CreateDirectory(dest);
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(dest, Path.GetFileName(file)), true);
			foreach (string folder in Directory.GetDirectories(source))
				CopyFolder(folder, Path.Combine(dest, Path.GetFileName(folder)));
		}
	}
}
