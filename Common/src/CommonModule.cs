using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The module class of module "Common" (Common.xml). ModuleManager.GetModuleClass finds it by its
	/// base class and builds it with the module name, and it hands the module's label sheets to the
	/// report engine.
	/// </summary>
	public class CommonModule : ModuleInterfaceBase
	{
		public CommonModule(string ModuleName) : base(ModuleName)
		{
			ModuleInfo = ModuleInventory.Modules[ModuleName];
			// the label output of every report reads its sheets from Tools > Label Sheets
			Renlabex.Reports.Output.Labels.LabelSheet.LabelSheetProvider = new Reports.LabelSheetProvider();
		}
	}
}
