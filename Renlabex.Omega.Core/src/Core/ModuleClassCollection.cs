/*
 * Keyed collection of loaded modules stored in a Hashtable by module name. Its enumerator yields
 * the IModule values instead of key/value entries, in the Hashtable's order.
 */
using System.Collections;

using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Core
{
	public class ModuleClassCollectionEnumerator : IEnumerator
	{
		private IDictionaryEnumerator myEnum;
		private IModule currentModule;

		public ModuleClassCollectionEnumerator( Hashtable Collection )
		{
			myEnum = Collection.GetEnumerator();
		}

		/// <summary>
		/// Null until the first successful MoveNext.
		/// </summary>
		public object Current
		{
			get
			{
				return currentModule;
			}
		}

		public bool MoveNext() 
		{
			bool ret = myEnum.MoveNext();
			if( ret )
			{
				currentModule = myEnum.Value as IModule;
			}
			return ret;
		}

		public void Reset() 
		{
			myEnum.Reset();
		}
	}

	public class ModuleClassCollection : IEnumerable
	{
		internal Hashtable			Modules		= new Hashtable();

		public int Count 
		{
			get { return Modules.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return new ModuleClassCollectionEnumerator( Modules );
		}

		/// <summary>
		/// Throws on a duplicate key, while the indexer's setter replaces an existing entry.
		/// </summary>
		public void Add( string Key, IModule Value )
		{
			Modules.Add( Key, Value);
		}

		public bool ContainsKey( string Key )
		{
			return Modules.ContainsKey( Key );
		}

		public IModule this[string ModuleName] 
		{
			get
			{
				// A missing name raises ModuleException instead of returning null.
				if( !ContainsKey( ModuleName ) )
				{
					throw new ModuleException( "Module does not exist in collection." );
				}
				return Modules[ ModuleName] as IModule;
			}
			set 
			{
				Modules[ModuleName] = value;
			}
		}
	}
}
