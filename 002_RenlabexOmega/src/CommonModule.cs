using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The module class of module "Common" (Common.xml). ModuleManager.GetModuleClass finds it by its
	/// base class and builds it with the module name.
	/// </summary>
	public class CommonModule : ModuleInterfaceBase
	{
		public CommonModule(string ModuleName) : base(ModuleName)
		{
			ModuleInfo = ModuleInventory.Modules[ModuleName];
		}
	}
}
