using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Accounts
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The module class of module "OmegaAccounts" (OmegaAccounts.xml). ModuleManager.GetModuleClass
	/// finds it by its base class and builds it with the module name.
	/// </summary>
	public class OmegaAccountsModule : ModuleInterfaceBase
	{
		public OmegaAccountsModule(string ModuleName) : base(ModuleName)
		{
			ModuleInfo = ModuleInventory.Modules[ModuleName];
		}
	}
}
