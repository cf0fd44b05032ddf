using System;
using System.Collections.Generic;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// One element of a manifest as ModuleInfo.ReadXML builds it: Type is the element name, Name
	/// its Name (or name) attribute, Properties its attributes, Value its text, Nodes its child
	/// elements. Serializable, as ModuleInfo and ModuleCollection cross remoting.
	/// </summary>
	[Serializable]
	public class XmlNode
	{
		public string Name { get; set; }
		public string Type { get; set; }
		public string Value { get; set; }
		public XmlNode Parent { get; set; }
		public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
		public List<XmlNode> Nodes { get; set; } = new List<XmlNode>();

		public XmlNode()
		{
		}

		/// <summary>
		/// Appends a child node.
		/// </summary>
		public void AddNode(XmlNode Node)
		{
			Nodes.Add(Node);
		}

		/// <summary>
		/// The direct children are tried first, then each child's subtree in order.
		/// Returns null when no node matches.
		/// </summary>
		private XmlNode Find(Predicate<XmlNode> Match, bool Deep)
		{
			foreach (XmlNode n in Nodes)
				if (Match(n)) return n;
			if (Deep)
			{
				foreach (XmlNode n in Nodes)
				{
					XmlNode found = n.Find(Match, true);
					if (found != null) return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the node of the given type and name below this one, or null.
		/// </summary>
		public XmlNode ReturnNode(string Type, string Name)
		{
			return Find(delegate(XmlNode n) { return n.Type == Type && n.Name == Name; }, true);
		}

		/// <summary>
		/// Returns the first node of the given type below this one, or null.
		/// </summary>
		public XmlNode ReturnNodeByType(string Type)
		{
			return ReturnNodeByType(Type, true);
		}

		/// <summary>
		/// Returns the first node of the given type among the children, and below them when
		/// Deep is set; null if there is none.
		/// </summary>
		public XmlNode ReturnNodeByType(string Type, bool Deep)
		{
			return Find(delegate(XmlNode n) { return n.Type == Type; }, Deep);
		}

		/// <summary>
		/// Returns the first node of the given name below this one, or null.
		/// </summary>
		public XmlNode ReturnNodeByName(string Name)
		{
			return Find(delegate(XmlNode n) { return n.Name == Name; }, true);
		}

		/// <summary>
		/// Whether a node of the given name stands below this one.
		/// </summary>
		public bool Contains(string Name)
		{
			return ReturnNodeByName(Name) != null;
		}

		/// <summary>
		/// Whether a direct child has the given name and type.
		/// </summary>
		public bool Contains(string Name, string Type)
		{
			return Find(delegate(XmlNode n) { return n.Type == Type && n.Name == Name; }, false) != null;
		}

		/// <summary>
		/// Adds the given attributes, overwriting those of the same name.
		/// </summary>
		public void MergeProperties(Dictionary<string, string> NewProperties)
		{
			foreach (KeyValuePair<string, string> p in NewProperties)
				Properties[p.Key] = p.Value;
		}
	}
}
