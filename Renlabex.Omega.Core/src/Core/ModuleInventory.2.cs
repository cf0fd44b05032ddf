using System;
using System.Xml;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// Contains the meta-data tree for available modules..
	/// </summary>
	public class ModuleInventory
	{
		/// <summary>
		/// Contains the meta data tree
		/// </summary>
		public TreeNode Node = new TreeNode("All Modules");
		
		/// <summary>
		/// Constructs a new instance of the ModuleInventory class.
		/// </summary>
		public ModuleInventory()
		{
		}

		/// <summary>
		/// Returns the key field for the specified type
		/// </summary>
		/// <param name="typeName"></param>
		/// <returns></returns>
		public string GetKeyField(string typeName)
		{
  			DataSet structure = Managers.DataManager.GetData("select tblName from tblFields where tblName = '" + (typeName ?? "").Replace("'", "''") + "'");
  
			if (structure.Tables[0].Rows.Count == 0)
				return typeName + "Id";
  
			string keyField = structure.Tables[0].Rows[0][0].ToString();
			return keyField;
		}
		
		/// <summary>
		/// Clears the current inventory.
		/// </summary>
		public void ClearInventory()
		{
			Node.Nodes.Clear();
		}

		/// <summary>
		/// Loops through all the moduleinfo's and totals their sizes.
		/// </summary>
		/// <returns></returns>
		public long CalculateModuleSizes()
		{
			long ret = 0;
			foreach (TreeNode tn in Node.Nodes)
			{
				ModuleInfo mi = (ModuleInfo)tn;
				ret += mi.Size;
			}
			return ret;
		}

		/// <summary>
		/// Builds the modules.xml file that is in /modules
		/// </summary>
		public void BuildModulesXML()
		{
			TypeStructureList list = new TypeStructureList();
			foreach (TreeNode tn in Node.Nodes)
			{
				ModuleInfo mi = (ModuleInfo)tn;
				foreach (TreeNode tn2 in mi.Nodes)
				{
					TypeStructure item = new TypeStructure();
					item.Parent = (tn2.Parent as ModuleInfo).ModuleName;
					item.Name = tn2.Text;
					item.Fields = new List<SchemaField>();
					GenerateFields(item.Fields,tn2);
					list.Add(item);
				}
			}

			FileStream fs = new FileStream(Path.GetDirectoryName(Application.ExecutablePath) +
				@"\..\Modules.xml", FileMode.Create, FileAccess.Write);
			System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(list
				.GetType());
			xs.Serialize(fs, list);
			fs.Close();

		}
		
		/// <summary>
		/// Recursive function for generating the fields of the TypeStructure
		/// </summary>
		/// <param name="fields"></param>
		/// <param name="node"></param>
		private void GenerateFields(List<SchemaField> fields, TreeNode node)
		{
			// add .Name and .DataType
			FieldTypeNode ftn;
			SchemaField field;

			foreach (TreeNode n in node.Nodes)
			{
				ftn = (n as FieldTypeNode);
				if (ftn.FieldTypes == FieldTypes.Formula)
				{
					// skip.. formula's are processed during the consolidate method
				}
				else
				{
					field = new SchemaField();
					field.Name = ftn.FieldName;
					field.DataType = ftn.FieldType;
					field.FieldType = ftn.FieldTypes;
					field.MinSize = ftn.MinSize;
					field.StringSize = ftn.StringSize;
					field.Precision = ftn.Precision;
					field.Scale = ftn.Scale;
					field.Represents = ftn.Represents;
					field.Default = ftn.DefaultValue;
					field.BoolValue = ftn.BoolValue;
					field.NotNull = ftn.NonNullable;
					fields.Add(field);
				}
			}
		}

		private IDataManager dataManager = null;
		/// <summary>
		/// Gets the data manager.
		/// </summary>
		public IDataManager DataManager
		{
			get
			{
				if (dataManager == null)
					dataManager = Managers.DataManager;
				return dataManager;
			}
		}

		/// <summary>
		/// Gets the module info node given its name
		/// </summary>
		/// <param name="ModuleName"></param>
		/// <returns></returns>
		public ModuleInfo GetModuleInfoByName(string ModuleName)
		{
			ModuleInfo ret;
			foreach (TreeNode tn in Node.Nodes)
			{
				ret = (ModuleInfo)tn;
				if (ret.ModuleName == ModuleName)
					return ret;
			}
			return null;
		}

		/// <summary>
		/// Contains a collection of all modules we know about so we can add to it without overwriting for documentation
		/// </summary>
		List<ModuleInfo> AllReadModules = new List<ModuleInfo>();

		/// <summary>
		/// Reads the module inventory.
		/// </summary>
		/// <remarks>MergeModulesXML() is called after completion of this function.</remarks>
		public void ReadInventory()
		{			
			Node.Nodes.Clear();
			string path = Path.GetDirectoryName(Application.ExecutablePath);
			if (File.Exists(path + "\\Modules.xml"))
				File.Delete(path + "\\Modules.xml");

			// First get all the world modules
			// to be nice to the user, go ahead and process the omega core first...
			ProcessModuleInfoXML(path + "\\Omega2\\OmegaCore\\module.xml", "Omega.Core");
			ProcessModuleInfoXML(path + "\\Modules\\Debug\\module.xml", "Debug");
			ProcessModuleInfoXML(path + "\\Modules\\Release\\module.xml", "Release");
			// process all the rest of the modules
			String[] hads = Directory.GetFiles(path, "*.had", SearchOption.AllDirectories);
			foreach (String had in hads)
			{
				switch (had)
				{
				    default:
						ProcessModuleInfoXML(Path.GetDirectoryName(Path.GetFullPath(had)) + "\\module.xml", "Omega.Service");
						break;
				}
			}
			// get private modules
			path = Path.GetDirectoryName(Path.GetDirectoryName(path));
			DirectoryInfo di = new DirectoryInfo(path);
			DirectoryInfo[] directories = di.GetDirectories();
			foreach (DirectoryInfo dirInfo in directories)
			{
				if (File.Exists(dirInfo.FullName + "\\module.xml"))
					ProcessModuleInfoXML(dirInfo.FullName + "\\module.xml");
			}
		}
		
		/// <summary>
		/// reads metadata from a module.xml and adds them to the ModuleInventory
		/// </summary>
		/// <param name="filename"></param>
		private void ProcessModuleInfoXML(string filename)
		{
			// 1 add the default module.xml to our AllReadModules Collection so we can save them out to the modules.xml
			//
			FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
			XmlSerializer xs = new XmlSerializer(typeof(ModuleInfo));
			
			System.Xml.XmlReaderSettings settings = new XmlReaderSettings();
			settings.CheckCharacters = false;
			settings.ProhibitDtd = false;
			settings.XmlResolver = null;

			XmlReader reader = XmlReader.Create(fs, settings);
			ModuleInfo mi = (ModuleInfo)xs.Deserialize(reader);
			AllReadModules.Add(mi);
			fs.Close();			
			ProcessModuleInfoXML(filename,mi.ModuleName);
		}

		/// <summary>
		/// reads metadata from a module.xml and adds them to the ModuleInventory
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="parent"></param>
		private void ProcessModuleInfoXML(string filename, string parent)
		{
			FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
			XmlSerializer xs = new XmlSerializer(typeof(ModuleInfo));

			System.Xml.XmlReaderSettings settings = new XmlReaderSettings();
			settings.CheckCharacters = false;
			settings.ProhibitDtd = false;
			settings.XmlResolver = null;

			XmlReader reader = XmlReader.Create(fs, settings);
			ModuleInfo mi = (ModuleInfo)xs.Deserialize(reader);
			fs.Close();

			if (mi.Override)
			{
				this.Node.Nodes.Add(mi);
			}
			else
				ProcessModuleInfoXML(parent, mi);
		}

		// go through the module and make sure the tables are taken care of
		/// <summary>
		/// Processes module info xml.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="moduleInfo"></param>
		private void ProcessModuleInfoXML(string parent, ModuleInfo moduleInfo)
		{
			foreach (ModuleInfo mi in AllReadModules)
			{
				if (mi.ModuleName == moduleInfo.ModuleName && mi.Version == -1)
				{
					moduleInfo.Module = mi.Module;
					moduleInfo.Size = mi.Size;
					mi.Version = 0;
				}
			}

			// count remove existing modules
			if (parent != "Omega.Service")
			{
				int i = 0;
				while (i < moduleInfo.Nodes.Count)
				{
					ModuleInfo child = moduleInfo.Nodes[i] as ModuleInfo;
					if (child != null && GetModuleInfoByName(child.ModuleName) != null)
						moduleInfo.Nodes.RemoveAt(i);
					else
						i++;
				}
			}

			if (moduleInfo.Nodes.Count > 0)
				this.Node.Nodes.Add(moduleInfo);

			ArrayList addedThings = new ArrayList();

			foreach (TreeNode tn2 in moduleInfo.Nodes)
			{
				if (tn2 is ModuleInfo)
				{
					ProcessModuleInfoXML(moduleInfo.ModuleName, (ModuleInfo)tn2);
					if (tn2.Nodes.Count == 0)
						addedThings.Add(tn2);
				}
			}
			foreach (TreeNode tn2 in addedThings)
				moduleInfo.Nodes.Remove(tn2);

			for (int i = (moduleInfo.Nodes.Count - 1); i >= 0; i--)
			{
				TypeStructure tNode = moduleInfo.Nodes[i] as TypeStructure;
				if (tNode != null)
				{
					// remove the field that is a duplicate of the parent's keyfield
					string removeField = moduleInfo.KeyField;
					TypeStructure parentStructure = tNode.Parent as TypeStructure;
					if (parentStructure != null)
						removeField = parentStructure.KeyField;

					// for each table node
					for (int j = tNode.Fields.Count - 1; j >= 0; j--)
					{
						if (String.Compare(removeField, tNode.Fields[j].Name, true) == 0)
						{
							tNode.Fields.Remove(tNode.Fields[j]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads the Modules.xml file.
		/// </summary>
		public void MergeModulesXML()
		{
			string path = Path.GetDirectoryName(Application.ExecutablePath);
			if (!File.Exists(path + "\\Modules.xml"))
			{
				throw new ModuleException("Cannot open Module.xml; invalid location or file does not exist.");
			}

			FileStream fs = new FileStream(path + "\\Modules.xml", FileMode.Open, FileAccess.Read);
			XmlSerializer xs = new XmlSerializer(typeof(TypeStructureList));
			TypeStructureList list = (TypeStructureList)xs.Deserialize(fs);
			fs.Close();
		}
	}
}
