using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Renlabex.Omega.Controls.Core.Server;

namespace Renlabex.Omega.Server
{
	/// <summary>
	/// The Omega Server program (Managers.IsServer knows it by its file name): it starts a server
	/// for each instance of its omega.config that is set to serve, and runs until it is stopped.
	/// </summary>
	public class OmegaServerTaskBarDriver
	{
		static void Main(string[] Args)
		{
			// Relative paths in the settings resolve against the program's folder.
			Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
			InstanceFactory factory = new InstanceFactory();
			factory.StartInstances();
			Console.WriteLine("Omega Server started.");
			Thread.Sleep(Timeout.Infinite);
			GC.KeepAlive(factory);
		}
	}
}
