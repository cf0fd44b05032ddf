/*
 * Handler signature for a navigation button selecting a module by name.
 */
namespace Renlabex.Omega.Controls {

    public delegate void NavigationButtonSelectedHandler(object sender, string moduleName);
}
