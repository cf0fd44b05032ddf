/*
 * Abstract base for application modules: it puts a module's screen panel into the shared
 * application panel, records that screen on the manager's screen stack, and keeps a per-instance
 * string store. Each Launch overload builds a panel through ModuleManager.CreateScreenPanel, sizes
 * it to fill the application panel, merges lookup text into it, then adds it and gives it focus.
 * Signal is a hook that returns null unless a subclass overrides it.
 */
using System.Windows.Forms;

namespace Renlabex.Omega.Core.Interfaces
{
	using static Renlabex.Omega.Core.Managers;
    public abstract class ModuleInterfaceBase : IModule
    {
        ModuleInfo moduleInfo;
        string ModuleName;
        OmegaScreen ComponentSet;

        public ModuleInfo ModuleInfo
        {
            get { return moduleInfo; }
            set { moduleInfo = value; }
        }

        public string Name
        {
            get { return moduleInfo.Name; }
        }

        /// <summary>
        /// Per-instance key/value store. SetModuleData writes only strings, and GetModuleData reads
        /// them back through ToString.
        /// </summary>
        private System.Collections.Hashtable moduleData = new System.Collections.Hashtable();

        public ModuleInterfaceBase(string ModuleName)
        {
            this.ModuleName = ModuleName;
        }

        public virtual object Signal(string SignalCode, object SignalData)
        {
            return null;
        }

        /// <summary>
        /// Clears the application panel before the new screen is created, so the previous screen is
        /// gone before the new one is built. The stack entry has the form
        /// "ModuleName:ComponentSetName".
        /// </summary>
        public void Launch(string ComponentSetName)
        {
            Panel apPanel = ModuleManager.ApplicationPanel;
            apPanel.Controls.Clear();

            ComponentSet = ModuleManager.CreateScreenPanel(ModuleName, ComponentSetName, true);
            ModuleManager.ScreenStack.Push(ModuleName + ":" + ComponentSetName);

            ComponentSet.ScreenPanel.Left = 0;
            ComponentSet.ScreenPanel.Top = 0;
            ComponentSet.ScreenPanel.Width = apPanel.Width;
            ComponentSet.ScreenPanel.Height = apPanel.Height;
            StringLookup.MergeTextInControl(ComponentSet.ScreenPanel);
            ModuleManager.ApplicationPanel.Controls.Add(ComponentSet.ScreenPanel);
            ComponentSet.ScreenPanel.Focus();
        }

        public virtual void Launch()
        {
            Panel apPanel = ModuleManager.ApplicationPanel;

            // Unlike the named overload, this one clears the application panel only after the new
            // panel is built and its text merged. It also calls Application.DoEvents before
            // setting focus.
            ComponentSet = ModuleManager.CreateScreenPanel(ModuleName, "Main");
            ModuleManager.ScreenStack.Push(ModuleName + ":Main");

            ComponentSet.ScreenPanel.Left = 0;
            ComponentSet.ScreenPanel.Top = 0;
            ComponentSet.ScreenPanel.Width = apPanel.Width;
            ComponentSet.ScreenPanel.Height = apPanel.Height;

            StringLookup.MergeTextInControl(ComponentSet.ScreenPanel);
            apPanel.Controls.Clear();
            apPanel.Controls.Add(ComponentSet.ScreenPanel);
            Application.DoEvents();
            ComponentSet.ScreenPanel.Focus();
        }

        public void LogMessage(string Code, string Data)
        {
            LogManager.LogMessage(Code, Data);
        }

        /// <summary>
        /// A missing key yields an empty string rather than null.
        /// </summary>
        public string GetModuleData(string Key)
        {
            if (moduleData.ContainsKey(Key))
                return moduleData[Key].ToString();
            else
                return "";
        }

        public void SetModuleData(string Key, string Value)
        {
            moduleData[Key] = Value;
        }
    }
}
