/*
 * Keeps modules in a Hashtable keyed by module name, exposing add, lookup, count and enumeration
 * over that one table. Lookup by name throws ModuleException for an unknown name instead of
 * returning null.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// This class provides access to the modules defined in the application
	/// </summary>
	[Serializable()]
	public class ModuleCollection: IEnumerable
	{
		/// <summary>
		/// Get count of modules
		/// </summary>
		public int Count
		{
			get
			{
				return Modules.Count;
			}
		}

		/// <summary>
		/// Gets enumerator.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return new ModuleCollectionEnumerator(Modules);
		}

		/// <summary>
		/// Adds a module to the module collection
		/// </summary>
		/// <param name="Key"></param>
		/// <param name="Value"></param>
		public void Add(string Key, ModuleInfo Value)
		{
			// Hashtable.Add throws ArgumentException on a duplicate name and ArgumentNullException
			// on a null one, so each name can be added once.
			Modules.Add(Key, Value);
		}

		/// <summary>
		/// Determines if a module collection contains module name
		/// </summary>
		/// <param name="Key">module name to check</param>
		/// <returns></returns>
		public bool ContainsKey(string Key)
		{
			return Modules.ContainsKey(Key);
		}

		/// <summary>
		/// Gets ModuleInfo by name
		/// </summary>
		public ModuleInfo this[string ModuleName]
		{
			get
			{
				// The existence check comes first so a missing module surfaces as ModuleException
				// rather than a null ModuleInfo.
				if (!ContainsKey(ModuleName))
					throw new ModuleException("Module does not exist in collection.");
				else
					return Modules[ModuleName] as ModuleInfo;
			}
		}

		/// <summary>
		/// Hashtable used to store modules
		/// </summary>
		internal Hashtable Modules = new Hashtable();
	}
}
