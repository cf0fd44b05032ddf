using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega
{
	/// <summary>
	/// The module class of module Core: ModuleManager.GetModuleClass builds it with the module name
	/// (the only ModuleInterfaceBase subclass in Core.dll), and the module hears the signals through it.
	/// </summary>
	public class CoreModule : ModuleInterfaceBase
	{
		public CoreModule(string ModuleName) : base(ModuleName)
		{
		}
	}
}
