using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms.Design;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// Base abstract class for modules.
	/// </summary>
	/// <remarks>Handles internal functions and normalized interfacing for all Omega modules</remarks>
	public abstract partial class RenlabexModule
	{
		/// <summary>
		/// Fires when a module has been initialized.
		/// </summary>
		public event EventHandler ModuleInitialized;

		//true if the module is open or started, false otherwise
		private bool p_started = false;		

		/// <summary>
		/// This method is called when the module is closed or the host computer shuts down
		/// </summary>
		/// <param name="pwd">password string if the module requires it, empty string if not.</param>
		public virtual void ImShuttingDown(string pwd)
		{
		}

		/// <summary>
		/// Default Shutdown procedure implemented on all modules
		/// </summary>
		/// <param name="pwd">Password, if the module requires it</param>
		public void Shutdown(string pwd)
		{
			Managers.ModuleManager.UnregisterAllModuleLinks(this);
			if (started)
			{
				AfterClosed();
				started = false;
			}
		}

		/// <summary>
		/// Called by Shutdown when a started module closes.
		/// </summary>
		protected abstract void AfterClosed();

		/// <summary>
		/// Used internally to change the state of the module
		/// </summary>
		protected bool started
		{
			get { return p_started; }
			set
			{
				p_started = value;
				Managers.ModuleManager.ModuleStatusChanged(this);
			}
		}

		/// <summary>
		/// Element used to read the contents of the omega.config file
		/// </summary>
		private XmlElement customElement;

		/// <summary>
		/// Returns the config element for the given module.
		/// </summary>
		public XmlElement CustomElement
		{
			get { return customElement; }
			set { customElement = value; }
		}

		/// <summary>
		/// Parent omega.config file element
		/// </summary>
		private XmlElement parentElement;

		/// <summary>
		/// Returns the parent module's config file element.
		/// </summary>
		public XmlElement ParentElement
		{
			get { return parentElement; }
			set { parentElement = value; }
		}

		/// <summary>
		/// Will return the status of the module
		/// </summary>
		public bool IsStarted
		{
			get { return p_started; }
		}

		/// <summary>
		/// Will return the ModuleInfo object associated with the currently executing module
		/// </summary>
		public ModuleInfo MyModuleInfo
		{
			get
			{
				return Managers.ModuleInventory.Modules[Managers.ModuleManager.GetName(this)];
			}
		}

		/// <summary>
		/// Declares a module as initialized and will fire the appropriate events
		/// </summary>
		public void Initialized()
		{
			if (ModuleInitialized != null)
				ModuleInitialized(this, new EventArgs());
		}
	}
}
