using System;
using System.IO;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// A module packed to be sent over remoting: its name with the contents of its DLL and XML.
	/// </summary>
	[Serializable]
	public class ModuleTransport
	{
		public string Name;
		public byte[] Dll;
		public byte[] Xml;

		public ModuleTransport(string Name, string DllPath, string XmlPath)
		{
			this.Name = Name;
			this.Dll = File.ReadAllBytes(DllPath);
			this.Xml = File.ReadAllBytes(XmlPath);
		}
	}
}
