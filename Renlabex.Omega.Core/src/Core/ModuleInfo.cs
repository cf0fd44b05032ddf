using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.SecurityManagement;

namespace Renlabex.Omega.Core
{    
	/// <summary>
	/// Describes one module from its manifest XML and its DLL. All values are read once, in the
	/// constructor.
	/// </summary>
	[Serializable]
	public class ModuleInfo
	{
						
		#region Properties

        XmlNode moduleNode;

        public XmlNode Node
        {
            get { return moduleNode; }
            set { moduleNode = value; }
        }

        private string s_moduleName;
        /// <summary>
        /// The name of the module
        /// </summary>
        public string Name
		{
			get{return s_moduleName;}
		}

        private string s_moduleVersion;
        /// <summary>
        /// The module version
        /// </summary>
        public string Version
        {
            get{return s_moduleVersion;}
        }

        private string s_moduleBuildVersion;
        /// <summary>
        /// The module build version, pulled from the dll
        /// </summary>
        public string BuildVersion
        {
            get { return s_moduleBuildVersion; }
        }

        private string s_moduleDescription;
        /// <summary>
        /// The module description
        /// </summary>
        public string Description
        {
          get{return s_moduleDescription;}
        }
		
		private int i_moduleLoadOrder;
        /// <summary>
        /// The module load order
        /// </summary>
        public int LoadOrder
		{
			get{return i_moduleLoadOrder;}
		}

        private DateTime d_moduleReleaseDate;
        /// <summary>
        /// The module release date
        /// </summary>
        public DateTime ReleaseDate
		{
			get{return d_moduleReleaseDate;}
		}

        private string s_moduleDLLPath;
        /// <summary>
        /// The path to the module DLL
        /// </summary>
        public string ModuleDLLPath
		{
			get{return s_moduleDLLPath;}
		}

        private string s_moduleXMLPath;
        /// <summary>
        /// The Path to the Module XML
        /// </summary>
        public string ModuleXMLPath
        {
            get{return s_moduleXMLPath;}
        }
        #endregion

		#region Constructor

        /// <summary>
        /// Constructor for ModuleInfo
        /// </summary>
        /// <param name="ModuleDLLPath">Path to the Module DLL</param>
        /// <param name="ModuleXMLPath">Path to the Module XML</param>
        public ModuleInfo(string ModuleDLLPath,string ModuleXMLPath)
        {
            // This check runs only in debug builds, and it compares against the empty string only.
            Debug.Assert(ModuleDLLPath != "" && ModuleXMLPath != "","Invalid DLL AND/OR XML Path");
            this.s_moduleDLLPath = ModuleDLLPath;
            this.s_moduleXMLPath = ModuleXMLPath;
            LoadModuleManifest();
		}

        
        /// <summary>
        /// Only ModuleException is caught, which ReadXML throws for a missing file. The properties
        /// then keep their defaults (null, 0, DateTime.MinValue). Missing attributes or parse
        /// failures still propagate.
        /// </summary>
        private void LoadModuleManifest()
        {            
            try
            {
                XmlNode XmlDoc = ReadXML(s_moduleXMLPath);
                FileInfo xmlFile = new FileInfo(s_moduleXMLPath);
                xml_file_Size = xmlFile.Length;
                // The first child of the unnamed root is the document element. Its first child
                // carries the module name, release date, load order and description.
                this.moduleNode = XmlDoc.Nodes[0];
                XmlNode info = moduleNode.Nodes[0];
                this.s_moduleName = info.Name;
                // DateTime.Parse uses the current culture, so the date format in the manifest must
                // match the machine's culture.
                this.d_moduleReleaseDate = DateTime.Parse(info.Properties["ReleaseDate"].ToString());
                this.s_moduleDescription = info.ReturnNodeByType("Description").Value;
                this.i_moduleLoadOrder = int.Parse(info.Properties["LoadOrder"].ToString());

                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(this.s_moduleDLLPath);
                this.s_moduleBuildVersion = fvi.FileVersion;
                this.s_moduleVersion = fvi.FileMajorPart + "." + fvi.FileMinorPart;
            }
            catch(ModuleException)
            { }
        }


        long xml_file_Size = 0;
        /// <summary>
        /// The Xml file size
        /// </summary>
        public long XmlFileSize
        {
            get { return xml_file_Size; }
            set { xml_file_Size = value; }
        }
        #endregion

        #region Public Methods
                        
        /// <summary>
        /// Reads an XML Document and builds a node tree from the elements it contains
        /// </summary>
        /// <param name="FilePath">The path to the XML Document</param>
        /// <returns>A root node holding the tree of all elements in the document</returns>
        public static XmlNode ReadXML(string FilePath)
        {
            // The returned node is an unnamed root. Top-level elements become its children.
            XmlNode returnObject = new XmlNode();

            //Create Reader object to parse XML
            if (!File.Exists(FilePath)) throw new ModuleException("XML File not found at " + FilePath);
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(FilePath);
            // A null resolver stops external DTDs and entities from being fetched while parsing.
            reader.XmlResolver = null;

            XmlNode lastNode = returnObject;
            XmlNode rootNode = lastNode;
            XmlNode currNode = new XmlNode();
            int lvl = 0;
            int last_lvl = 0;

            // After a read error the message goes to the console and the loop stops once ReadState
            // is Error. The tree built so far is still returned.
            while (!reader.EOF && reader.ReadState != ReadState.Error)
            {
                try
                {
                    reader.Read();
                }
                catch (XmlException xmlEx)
                {
                    Console.WriteLine(xmlEx.Message);
                }
                
                if (reader.NodeType == XmlNodeType.Text)
                {
                    currNode.Value = reader.Value;
                } 

                if (reader.NodeType == XmlNodeType.Element)
                {
                    //Set Global Vars
                    last_lvl = lvl;
                    lvl = reader.Depth;
                    string type = reader.Name;

                    Dictionary<string, string> attributes = ReturnAttributes(reader);
                    string name;

                    // The node name is the "Name" attribute, then "name", then a generated name
                    // such as "node42".
                    if (attributes.ContainsKey("Name"))
                        name = attributes["Name"].ToString();
                    else
                    {
                        if (attributes.ContainsKey("name"))
                            name = attributes["name"].ToString();
                        else
                            name = "node" + ModuleInventory.NodeCount;
                    }

                    // The counter advances for every element, named or not.
                    ModuleInventory.NodeCount++;

                    //Lets put this into a node and build a tree
                    if (lvl > last_lvl)
                    {
                        lastNode = currNode;
                    }

                    // Climb one parent per level dropped. For <A><C><D/></C><E/></A>, E at depth 1
                    // after D at depth 2 climbs from C to A.
                    if (lvl < last_lvl)
                    {
                        for (int dI = last_lvl; dI > lvl; dI--)
                        {
                            lastNode = lastNode.Parent;
                        }
                    }

                    currNode = new XmlNode();
                    currNode.Name = name;
                    currNode.Type = type;
                    currNode.Properties = attributes;
                    currNode.Parent = lastNode;
                    lastNode.AddNode(currNode);
                }
                else if (reader.NodeType == XmlNodeType.Text)
                {
                    currNode.Value = reader.Value;
                }
            }
            reader.Close();
            return returnObject;
        }

        /// <summary>
        /// Returns a dictionary of the attributes of the current element
        /// </summary>
        /// <param name="xmlReader">The reader positioned on the element</param>
        /// <returns>The attribute values keyed by attribute name</returns>
        static Dictionary<string, string> ReturnAttributes(XmlTextReader xmlReader)
        {
            Dictionary<string, string> dictReturn = new Dictionary<string, string>();
            while (xmlReader.MoveToNextAttribute())
            {
                // Well-formed XML cannot repeat an attribute name, so Add does not meet duplicates
                // here.
                dictReturn.Add(xmlReader.Name, xmlReader.Value);
            }
            return dictReturn;
        }
	
		#endregion
    }
}
