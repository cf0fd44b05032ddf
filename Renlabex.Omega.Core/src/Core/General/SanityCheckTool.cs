using System;
using System.Collections.Generic;

namespace Renlabex.Omega.Core.General
{
    /// <summary>
    /// Sanity check tools are plugins designed to check the integrity and sanity of their linked objects. Warnings and errors are returned in the <see cref="Warnings"/> and <see cref="Errors"/> objects.
    /// </summary>
    public abstract class SanityCheckTool
    {
        /// <summary>
        /// Starts as an empty string so Name is not null unless a caller assigns null.
        /// </summary>
        private string name = "";
        /// <summary>
        /// The friendly name of the sanity check tool.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The delegate structure for the <see cref="SanityProgressChanged"/> property.
        /// </summary>
        /// <param name="count">The number of steps in the sanity check.</param>
        /// <param name="position">The current step in the sanity check.</param>
        /// <param name="message">A message describing what step is being processed.</param>
        public delegate void SanityProgressChangedHandler(int count, int position, string message);
        private SanityProgressChangedHandler h;
        /// <summary>
        /// Fired when the class is checking the sanity of its items.
        /// </summary>
        public event SanityProgressChangedHandler SanityProgressChanged
        {
            // Synchronized locks the instance while add and remove run, so concurrent subscribers
            // cannot lose each other's handler in the combine of h.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { h += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { h -= value; }
        }

        /// <summary>
        /// Both lists start empty rather than null, so a tool may add to them without creating them
        /// first.
        /// </summary>
        private List<string> warnings = new List<string>();
        /// <summary>
        /// The list of warning messages returned by the sanity check.
        /// </summary>
        public List<string> Warnings
        {
            get { return warnings; }
            set { warnings = value; }
        }
        private List<string> errors = new List<string>();
        /// <summary>
        /// The list of error messages returned by the sanity check.
        /// </summary>
        public List<string> Errors
        {
            get { return errors; }
            set { errors = value; }
        }

        /// <summary>
        /// Optional method that is called when the administrator has decided to repair entities which failed the sanity check.
        /// </summary>
        public virtual void Repair()
        {
        }

        /// <summary>
        /// Called by derived classes in order to send notifications of the progress of the sanity check.
        /// </summary>
        /// <param name="count">The number of steps in the sanity check.</param>
        /// <param name="position">The current step in the sanity check.</param>
        /// <param name="message">A message describing what step is being processed.</param>
        protected void OnSanityProgressChanged(int count, int position, string message)
        {
            // With no subscribers h is null, and invoking it would throw.
            if (h != null) h(count, position, message);
        }

        /// <summary>
        /// Returns a list of all sanity check tools in all currently loaded plugins.
        /// </summary>
        public static List<SanityCheckTool> SanityCheckTools
        {
            get
            {
                List<SanityCheckTool> list = new List<SanityCheckTool>();

                // Every read builds new instances of each type registered under this name, so
                // Warnings and Errors are never shared between two reads. A returned type that
                // does not derive from SanityCheckTool makes the cast throw.
                Type[] types = Renlabex.Omega.Core.Managers.ModuleManager.GetTypes("SanityCheckTool");
                foreach (Type type in types)
                {
                    SanityCheckTool o = (SanityCheckTool)Renlabex.Omega.Core.Managers.ModuleManager.CreateObjectByType(type);
                    list.Add(o);
                }

                return list;
            }
        }
    }
}
