using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Controls
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Tree of the nominal ledgers that are not archived (tblLedger), each node's Tag being its
    /// ledger_id; when FilterForChartID is set, only the categories and the ledgers placed in that
    /// chart.
    /// </summary>
    public class LedgerTreeView : TreeView
    {
        public enum LedgerChoiceTypes
        {
            All
        }

        private LedgerChoiceTypes ledgerTypes = LedgerChoiceTypes.All;
        private string filterForChartID = "";

        public LedgerChoiceTypes LedgerTypes
        {
            get { return ledgerTypes; }
            set { ledgerTypes = value; Reload(); }
        }

        public string FilterForChartID
        {
            get { return filterForChartID; }
            set { filterForChartID = value ?? ""; Reload(); }
        }

        public void Reload()
        {
            if (!Connected) return;
            string criteria = "ledger_archived = 0";
            if (filterForChartID != "")
                criteria += " AND ( ledger_is_cat = 1 OR ledger_id IN ( SELECT ledger_id FROM tblChartItems WHERE chart_id = " + long.Parse(filterForChartID) + " ) )";
            DataTable ledgers = DataManager.Query("SELECT ledger_id, ledger_parent, ledger_code, ledger_title FROM tblLedger WHERE " + criteria + " ORDER BY ledger_code");
            BeginUpdate();
            Nodes.Clear();
            AddChildren(ledgers, "0", Nodes);
            EndUpdate();
        }

        private void AddChildren(DataTable ledgers, string parent, TreeNodeCollection nodes)
        {
            foreach (DataRow row in ledgers.Select("ledger_parent = " + parent))
            {
                // Top-level nodes show the title only, the others "code title".
                TreeNode node = new TreeNode(parent == "0" ? row["ledger_title"].ToString() : row["ledger_code"] + " " + row["ledger_title"]);
                node.Tag = row["ledger_id"].ToString();
                nodes.Add(node);
                AddChildren(ledgers, row["ledger_id"].ToString(), node.Nodes);
            }
        }
    }
}
