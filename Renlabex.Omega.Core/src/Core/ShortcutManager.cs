/*
 * Routes a key event through the stored shortcuts and reports whether any of them handled it.
 */
using System.Windows.Forms;
using System.Collections;

namespace Renlabex.Omega.Core
{
	public class ShortcutManager
	{
		Hashtable shortcuts = new Hashtable();
		public ShortcutManager()
		{
		}

		public Hashtable Shortcuts
		{
			get{return shortcuts;}
		}




		public void LoadShortcuts()
		{
			
		}


		public bool Process(KeyEventArgs Key)
		{
			// Hashtable order is not fixed, so when several shortcuts would accept a key, the
			// first to return true stops the search.
			foreach(int i in shortcuts.Keys)
			{
				if (((Shortcut)shortcuts[i]).Handle(Key))
				{
					return true;
				}
			}
			return false;
		}
	}
}
