/*
 * Lists the securable items for every loaded module. Each module gets one navigation button entry
 * under the category Modules\name. It also gets one screen entry for each ComponentSet node
 * directly below the module's root node, under Modules\name\Screens.
 */
using System;
using System.Collections;
using Renlabex.Omega.Core;

namespace  Renlabex.Omega.Core.SecurityManagement
{	
	public class ModuleSecurityItem : SecurityItem
	{
        public ModuleSecurityItem()
        { }

        /// <summary>
        /// Creates new item instances on each call, so the list reflects ModuleInventory.Modules as
        /// it is at call time.
        /// </summary>
        public  override System.Collections.ArrayList GetItems()
        {
            ArrayList returnList = new ArrayList();

            ModuleSecurityItem currentItem;
            ModuleSecurityItem currentModuleMenuItem;

            //Modules


            foreach (ModuleInfo module in Managers.ModuleInventory.Modules)
            {
                currentItem = new ModuleSecurityItem();
                currentItem.name = "Navigation Button";
                currentItem.category = "Modules\\" + module.Name;
                returnList.Add(currentItem);

                XmlNode modXml = module.Node;

                foreach (XmlNode modNode in modXml.Nodes)
                {
                    // Only direct children of the module node are checked; a screen is named by
                    // its Title attribute when one is present and by the node name otherwise.
                    if (modNode.Type == "ComponentSet")
                    {
                        currentModuleMenuItem = new ModuleSecurityItem();
                        if (modNode.Properties.ContainsKey("Title"))
                            currentModuleMenuItem.name = modNode.Properties["Title"].ToString();
                        else
                            currentModuleMenuItem.name = modNode.Name;
                        currentModuleMenuItem.category = "Modules\\" + module.Name + "\\Screens";
                        returnList.Add(currentModuleMenuItem);
                    }
                }
            }

            return returnList;
        }
    }
    
}
