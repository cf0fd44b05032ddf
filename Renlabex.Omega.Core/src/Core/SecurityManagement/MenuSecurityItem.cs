
/*
 * Builds a flat list of menu security items from the module inventory's Menu node. Each item
 * carries its name and a backslash-separated category path made from its ancestors. GetItems
 * returns an empty list when there is no Menu node, and otherwise walks each top menu recursively.
 */
namespace Renlabex.Omega.Core.SecurityManagement
{
	using static Renlabex.Omega.Core.Managers;
    public class MenuSecurityItem : SecurityItem
    {
        public MenuSecurityItem() { }
        public override System.Collections.ArrayList GetItems()
        {
            System.Collections.ArrayList ret = new System.Collections.ArrayList();
            XmlNode menuNode = ModuleInventory.Node.ReturnNodeByType("Menu");
            if (menuNode == null) return ret;
            foreach (XmlNode menu in menuNode.Nodes)
            {
                AddItemsFromMenu(ret, menu, "Menu");
            }
            return ret;
        }
        private void AddItemsFromMenu(System.Collections.ArrayList list, XmlNode startNode, string path)
        {
            MenuSecurityItem msi = new MenuSecurityItem();
            msi.category = path;
            msi.name = startNode.Name;
            list.Add(msi);
            MenuSecurityItem mnuItem;
            foreach (XmlNode node in startNode.Nodes)
            {
                mnuItem = new MenuSecurityItem();
                mnuItem.category = path + "\\" + msi.name;
                mnuItem.name = node.Name;
                list.Add(mnuItem);
                foreach (XmlNode subMenu in node.Nodes)
                {
                    // Each call adds two levels, the start node and its children, and then
                    // recurses at the grandchildren. For example, File > Open > Recent gives
                    // categories "Menu", "Menu\File" and "Menu\File\Open".
                    AddItemsFromMenu(list, subMenu, path + "\\" + msi.name + "\\" + mnuItem.name);
                }
            }
        }
    }
}
