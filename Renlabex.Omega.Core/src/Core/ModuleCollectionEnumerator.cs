/*
 * Walks a Hashtable's entries and yields each value as a ModuleInfo, so a foreach over the table
 * gives modules rather than key-value pairs.
 */
using System.Collections;
using Microsoft.Win32;

namespace Renlabex.Omega.Core
{
	public class ModuleCollectionEnumerator : IEnumerator
	{
		IDictionaryEnumerator myEnum;
		
		ModuleInfo currentModule;
		
		public ModuleCollectionEnumerator(Hashtable Collection)
		{
			this.myEnum = Collection.GetEnumerator();
		}

		#region IEnumerator Members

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
			
			if (ret)
			{
				// A value that isn't a ModuleInfo makes Current null.
				currentModule = myEnum.Value as ModuleInfo;
			}
			
			return ret;
		}

		public void Reset()
		{
			this.myEnum.Reset();
		}

		#endregion
	}
}
