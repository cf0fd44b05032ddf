/*
 * Gathers security items from all assemblies loaded in the current domain: each type whose base is
 * exactly SecurityItem is created through its parameterless constructor, and the items its
 * GetItems override returns are merged into one list.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;

namespace Renlabex.Omega.Core
{
    public class SecurityItem
    {
        public string Name
        {
            get { return name; }
        }

        public string Category
        {
            get { return category; }
        }

        public int DefaultLevel
        {
            get { return defaultLevel; }
            set { defaultLevel = value; }
        }

        public string PermissionName
        {
            // With category "Reports" and name "Print" this gives "Reports\Print".
            get { return category + "\\" + name; }
        }

        /// <summary>
        /// Direct subclasses must override this and return a list, because GetItemList enumerates
        /// whatever it returns.
        /// </summary>
        public virtual ArrayList GetItems()
        {
            return null;
        }

        public static ArrayList GetItemList()
        {
            ArrayList items = new ArrayList();

            ConstructorInfo ci;
            SecurityItem si;
            ArrayList l;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    foreach (Type objType in asm.GetTypes())
                    {
                        // Only direct subclasses qualify, so a class deriving from another
                        // subclass is skipped.
                        if (objType.BaseType == typeof(SecurityItem))
                        {
                            ci = objType.GetConstructor(Type.EmptyTypes);
                            si = (SecurityItem)ci.Invoke(new object[] { });
                            l = si.GetItems();

                            foreach (SecurityItem o in l)
                            {
                                items.Add(o);
                            }
                        }
                    }
                }
                catch (ReflectionTypeLoadException e)
                {
                    // When a type in an assembly fails to load, GetTypes throws, so that assembly
                    // adds no items and each loader error is shown instead.
                    foreach (Exception e2 in e.LoaderExceptions)
                    {
                        MessageBox.Show(e2.Message);
                    }
                }
            }
            return items;
        }

        protected string name = "";
        protected string category = "";
        protected int defaultLevel = 0;
    }
}
