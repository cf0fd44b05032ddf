/*
 * Builds report security items from the module inventory as a flat list. Each child of the
 * ReportSelections node gives one item under the category Reports\Selection Types. That item is
 * followed by one item for each entry in the child's Fields node, filed under Reports\Fields\ plus
 * the selection name.
 */
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Xml;


namespace Renlabex.Omega.Core.SecurityManagement 
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for ReportSecurityItem.
	/// </summary>
	public class ReportSecurityItem : SecurityItem
	{
        public ReportSecurityItem()
        {
        }

        public override ArrayList GetItems()
        {
            ArrayList arr = new ArrayList();

            XmlNode node = ModuleInventory.Node.ReturnNodeByType("ReportSelections");
            // With no ReportSelections node, the caller gets an empty list rather than null.
            if (node == null)
                return arr;

            foreach (XmlNode relationship in node.Nodes)
            {
                // For a selection Orders with the fields Date and Total, the list gains Orders,
                // Date and Total in that order, and the two fields go under Reports\Fields\Orders.
                ReportSecurityItem selectionItem  = new ReportSecurityItem();
                selectionItem.name = relationship.Name;
                selectionItem.category = "Reports\\Selection Types";
                arr.Add(selectionItem);

                XmlNode fields = relationship.ReturnNodeByType("Fields");
                foreach (XmlNode field in fields.Nodes)
                {
                    ReportSecurityItem fieldItem  = new ReportSecurityItem();
                    fieldItem.name = field.Name;
                    fieldItem.category = "Reports\\Fields\\" + relationship.Name;
                    arr.Add(fieldItem);
                }
            }
            return arr;
        }

	}
}
