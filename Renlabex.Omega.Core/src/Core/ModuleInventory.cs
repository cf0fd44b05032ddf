using System;
using System.IO;
using System.Collections;
using Microsoft.Win32;
using System.Reflection;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// Builds the module list from the Modules.xml manifest or the modules folder, merges their XML
	/// by load order, and picks modules to send.
	/// </summary>
	public class ModuleInventory
	{
		private XmlNode XMLNode;
		
		public XmlNode Node { get { return XMLNode; } }
		
		public ModuleCollection Modules = new ModuleCollection();
		private long moduleXmlLength = 0;
		
		public ModuleInventory()
		{
			
		}
		
		public long ModuleXmlLength {
			get { return moduleXmlLength; }
			set { moduleXmlLength = value; }
		}
		
		public static int NodeCount = 0;
		
		/// <summary>
		/// Clears and rebuilds the list and the XML length total. A manifest path takes precedence
		/// over ModulePath. A module counts only when both its .dll and .xml are found.
		/// </summary>
		public void ReadInventory()
		{
			Modules.Modules.Clear();
			moduleXmlLength = 0;
			
			string modulesPath = SettingManager.CurrentSettings.ModulesXml;
			
			if (modulesPath != null && modulesPath != "")
			{
				// Read Modules.xml file
				XmlNode mxml = ModuleInfo.ReadXML(modulesPath);
				
				// Get the current directory
				string oldPath = Directory.GetCurrentDirectory();
				
				// Strip off the filename of the Modules.xml path
				string modulesFolder = modulesPath.Substring(0, modulesPath.LastIndexOfAny(new char[] { '\\', '/' }));
				
				// Set the application directory to wherever Modules.xml is
				Directory.SetCurrentDirectory(modulesFolder);
				
				// Get the Modules XML node
				mxml = mxml.ReturnNodeByType("xml").ReturnNodeByType("Modules");
				
				// Iterate through each <Module> node
				foreach (XmlNode moduleNode in mxml.Nodes)
				{
					if (moduleNode.Type != "Module")
						continue;
					
					// Location may be relative. It resolves against the manifest's folder, which
					// was made the current directory above.
					string loc = moduleNode.Properties["Location"].ToString();
					string dname = moduleNode.Properties["Name"].ToString();
					
					// The core reports are part of the Omega Application
					if (dname == "Reports") continue;
					
					// Searches the folder specified in the location attribute
					// and any folders within it.
					string moduleDll = findFileInFolder(dname + ".dll", loc);
					
					// Find the module Xml in the same way
					string moduleXml = findFileInFolder(dname + ".xml", loc);
					
					Console.WriteLine(dname);
					
					// Only modules that have both the DLL and XML file are added.
					if (moduleDll != "" && moduleXml != "")
					{
						// Get full paths in case of relative
						FileInfo fi = new FileInfo(moduleDll);
						// Store absolute paths so they stay valid after the current directory is
						// restored below.
						moduleDll = fi.DirectoryName + Path.DirectorySeparatorChar + fi.Name;
						
						fi = new FileInfo(moduleXml);
						moduleXml = fi.DirectoryName + Path.DirectorySeparatorChar + fi.Name;
						
						// So we get a total module XML file length
						FileInfo xmlFile = new FileInfo(moduleXml);
						moduleXmlLength += xmlFile.Length;
						
						// Create a new module info
						ModuleInfo module = new ModuleInfo(moduleDll, moduleXml);
						
						// Add to the collection
						this.Modules.Add(module.Name, module);
					}
				}

				// Put back the directory that was current before the manifest was read.
				Directory.SetCurrentDirectory(oldPath);
			}
			else
			{
				// Get the modules path
				string modulePath = SettingManager.CurrentSettings.ModulePath;
				
				// These checks apply only when no manifest path is set.
				if (modulePath == "")
					throw new ModuleException("Module Path Setting Invalid");
				
				if (!Directory.Exists(modulePath))
					throw new ModuleException("Module Path not found");
				
				// Get the individual module directories
				foreach (string moduleDir in Directory.GetDirectories(modulePath))
				{
					string[] pathSplit = moduleDir.Split(new char[] { '\\', '/' } );
					// The folder name is the module name, so a folder ending in \Sales must hold
					// Sales.dll and Sales.xml.
					string moduleDName = pathSplit[pathSplit.Length - 1];

					if (moduleDName == "Reports") continue;
					
					// Searches the folder specified
					string moduleDll = findFileInFolder(moduleDName + ".dll", moduleDir);
					
					// Find the module Xml in the same way
					string moduleXml = findFileInFolder(moduleDName + ".xml", moduleDir);
					
					Console.WriteLine(moduleXml);
					
					// Enough error checking hopefully
					if (moduleDll != "" && moduleXml != "")
					{
						FileInfo xmlFile = new FileInfo(moduleXml);
						moduleXmlLength += xmlFile.Length;
						
						// Create a new module
						ModuleInfo module = new ModuleInfo(moduleDll, moduleXml);
						
						// Add to the collection
						this.Modules.Add(module.Name, module);
					}
				}
			}
		}
		
		/// <summary>
		/// Queries this Module Inventory to determine whether or not an update is required
		/// given the latest Omega Modules.
		/// </summary>
		/// <param name="Modules">The module collection you want to compare with.</param>
		/// <returns>True if an update is available, False if not.</returns>
		public bool QueryUpdate(ModuleCollection Modules)
		{
			// Returns true as soon as any local module is missing remotely or has a higher
			// version.
			if (this.Modules == null)
				throw new ModuleException("Module Inventory not yet read!");
			
			// Set default of false
			bool update = false;
			
			// Loop through the modules of this inventory
			foreach (ModuleInfo module in this.Modules)
			{
				// If it's not in the external, essentially always version 0.0.0.0
				try
				{
					// Versions are compared as numbers, not strings. "1.2" against "1.10" compares
					// 1.2 with 1.1, so 1.2 counts as newer.
					if (Modules[module.Name] == null || (double.Parse(module.Version) > double.Parse(Modules[module.Name].Version)))
					{
						// Output the fact we need to update this module
						update = true;
					}
				}
				catch (ModuleException)
				{
					// If the lookup or comparison throws a ModuleException, the module is treated
					// as needing an update.
					update = true;
				}
			}
			
			return update;
		}
		
		/// <summary>
		/// Returns an array of transportable modules to be serialised for communication.
		/// </summary>
		/// <param name="Modules">External module request.</param>
		public ModuleTransport[] GetModuleInventory(ModuleCollection Modules)
		{
			if (this.Modules == null)
				throw new ModuleException("Module Inventory not yet read!");

			// Array List of transports, since we don't know how many modules we are getting
			ArrayList transports = new ArrayList();
			
			// Add modules to list
			foreach (ModuleInfo module in this.Modules)
			{
				ModuleTransport transport = new ModuleTransport(module.Name, module.ModuleDLLPath, module.ModuleXMLPath);
				transports.Add(transport);
			}
			
			// Convert list to array
			ModuleTransport[] transportArray = new ModuleTransport[transports.Count];
			int i = 0;
			foreach (ModuleTransport trans in transports)
			{
				transportArray[i] = trans;
				i++;
			}
			
			return transportArray;
		}
		
		/// <summary>
		/// Queries this Module Inventory to determine specific transportable modules
		/// given the latest Omega Modules required. This is designed to return only
		/// necessary Modules as required by the remote side.
		/// </summary>
		/// <param name="Modules">The module collection you want to compare with.</param>
		/// <returns>The transportable modules that need to be sent.</returns>
		public ModuleTransport[] QueryModuleInventory(ModuleCollection Modules)
		{
			if (this.Modules == null)
				throw new ModuleException("Module Inventory not yet read!");

			// Array List of transports, since we don't know how many modules we are getting
			ArrayList transports = new ArrayList();
			
			// Loop through the modules of this inventory
			foreach (ModuleInfo module in this.Modules)
			{
				// If it's not in the external, essentially always version 0.0.0.0
				try
				{
					// Uses the same rule as QueryUpdate, but collects the modules that qualify.
					if (Modules[module.Name] == null || (double.Parse(module.Version) > double.Parse(Modules[module.Name].Version)))
					{
						// Output the fact we need to update this module
						ModuleTransport transport = new ModuleTransport(module.Name, module.ModuleDLLPath, module.ModuleXMLPath);
						transports.Add(transport);
					}
				}
				// We can't compare versions so we assume they're wrong and sync anyway.
				catch (ModuleException)
				{
					ModuleTransport transport = new ModuleTransport(module.Name, module.ModuleDLLPath, module.ModuleXMLPath);
					transports.Add(transport);
				}
			}
			
			// Convert list to array
			ModuleTransport[] transportArray = new ModuleTransport[transports.Count];
			int i = 0;
			foreach (ModuleTransport trans in transports)
			{
				transportArray[i] = trans;
				i++;
			}
			
			return transportArray;
		}
		
		/// <summary>
		/// Finds a file with the given name in the given folder, or
		/// any folders within it.
		/// </summary>
		/// <param name="FileName">File name and extension of the file to search for.</param>
		/// <param name="FolderPath">Path of the folder to look in.</param>
		/// <returns>The path to the file, or "" if it's not there.</returns>
		private static string findFileInFolder(string FileName, string FolderPath)
		{
			// Files in this folder are checked before any subfolder, so the shallowest match wins.
			// Subfolders are searched depth-first. Name matching is exact and case-sensitive.
			string[] files = Directory.GetFiles(FolderPath);
			
			for (int i = 0; i < files.Length; i++)
			{
				if (Path.GetFileName(files[i]).ToString() == FileName)
					return files[i];
			}
			
			string[] dirs = Directory.GetDirectories(FolderPath);
			
			for (int i = 0; i < dirs.Length; i++)
			{
				string r = findFileInFolder(FileName, dirs[i]);
				if (r != "") return r;
			}
			
			// Callers test for "" to detect a missing file.
			return "";
		}
		
		/// <summary>
		/// Rebuilds XMLNode from scratch on every call. Lower load orders merge first, so later
		/// modules can override properties or remove nodes.
		/// </summary>
		public void MergeModulesXML()
		{
			XMLNode = new XmlNode();
			
			// Sortedlist ensures modules will get processed in the correct order
			SortedList mergeList = new SortedList();
			
			// Calculate order to process XML
			foreach (object objMod in Modules)
			{
				ModuleInfo mod = (ModuleInfo)objMod;
				
				int loadOrder = mod.LoadOrder;

				// Load orders must be unique. SortedList.Add throws ArgumentException on a
				// duplicate key.
				mergeList.Add(loadOrder, mod);
			}
			
			IList moduleList = mergeList.GetValueList();
			
			// Process nodes into the XMLNode in the correct order
			for (int i = 0; i < moduleList.Count; i++)
			{
				MergeModuleXML(moduleList[i] as ModuleInfo);
			}
			
			// Hook module's XML nodes up directly to their ModuleInfo objects
			for (int i = 0; i < XMLNode.Nodes.Count; i++)
			{
				XmlNode n = XMLNode.Nodes[i];
				
				// Point each ModuleInfo at its node in the merged tree instead of its own file's
				// node.
				if (n.Type == "Module")
				{
					ModuleInfo mod = Modules[n.Name];
					
					mod.Node = n;
				}
			}
		}
		
		private void MergeModuleXML(ModuleInfo Module)
		{
			XmlNode mNode = Module.Node;
			
			// Loop through each user defined node at the root level
			for (int i = 0; i < mNode.Nodes.Count; i++)
			{
				XmlNode cNode = mNode.Nodes[i];
				
				// Each root-level child of the module's XML is merged into the shared tree.
				MergeNodes(XMLNode, cNode);
			}
		}
		
		private void MergeNodes(XmlNode Parent, XmlNode Child)
		{
			if (Child == null) return;
			if (Parent == null) return;
			
			// Nodes match on both name and type. With no match, the node is added as is, even if
			// it carries Remove="1".
			if (Parent.Contains(Child.Name, Child.Type))
			{
				// Addition with remove key
				if (Child.Properties.ContainsKey("Remove") && Child.Properties["Remove"].ToString() == "1")
				{
					// Drops the existing node along with the children that earlier modules merged
					// into it. The removing node itself is not added.
					Parent.Nodes.Remove(Parent.ReturnNode(Child.Type, Child.Name));
				}
				else
				{
					// Merge the properties of the node
					Parent.ReturnNode(Child.Type, Child.Name).MergeProperties(Child.Properties);
					
					// Properties are merged first, then children recurse into the existing node.
					XmlNode nextParent = Parent.ReturnNode(Child.Type, Child.Name);
					
					// Loop through the child nodes of this node
					for (int i = 0; i < Child.Nodes.Count; i++)
					{
						XmlNode cNode = Child.Nodes[i];
						
						// Recurse
						MergeNodes(nextParent, cNode);
					}
				}
			}
			else
			{
				// Create the node
				Parent.AddNode(Child);
			}
		}
	}
}
