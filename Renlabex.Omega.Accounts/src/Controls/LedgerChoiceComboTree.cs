/*
 * Shows a tree of ledgers from tblLedger in a drop-down, filtered by ledger type, and returns the
 * chosen ledger id. Trees are built once per type into a static cache shared by every instance,
 * and each control shows clones of the cached nodes. The cache is dropped when the "ledgerlist"
 * refresh linkage fires, or when an assigned ledger id is not found in the tree. Top-level ledgers
 * are read first and their descendants are added recursively, leaving out archived ledgers unless
 * asked for. Validation can refuse a category ledger.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Controls;
namespace Renlabex.Omega.Accounts.Controls
{
	using static Renlabex.Omega.Core.Managers;
    public class LedgerChoiceComboTree : Renlabex.Controls.ComboTree
    {
        /// <summary>
        /// When false, OnValidating rejects a selection whose tblLedger row has ledger_is_cat set.
        /// </summary>
        bool allowCategorySelection = false;

        /// <summary>
        /// Read only by PopulateChildren while a tree is built, so a change takes effect the next
        /// time the cache is built for that type.
        /// </summary>
        bool includeArchived = false;

        LedgerChoiceTypes ledgerTypes = LedgerChoiceTypes.All;

        /// <summary>
        /// Id of one ledger to include among the children even when it is archived; it is set by
        /// the LedgerID setter when the assigned id matched no node.
        /// </summary>
        private string optionalLedger = "";

        public LedgerChoiceComboTree()
        {
            // ledgerTypes is still All here, so the constructor builds or reuses the unfiltered
            // tree and never reaches the income default in PopulateTree.
            PopulateTree();
        }

        public bool AllowCategorySelection
        {
            get { return allowCategorySelection; }
            set { allowCategorySelection = value; }
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // An empty selection, or a value that is not a number, passes validation unchanged.
            if (string.IsNullOrEmpty(SelectedValue)) return;
            if (!AllowCategorySelection)
            {
                long ledgerId;
                if (!long.TryParse(SelectedValue, out ledgerId)) return;
                object isCat = DataManager.ReturnValue("SELECT ledger_is_cat FROM tblLedger WHERE ledger_id = " + ledgerId);
                if (isCat != null)
                {
                    // Only a value whose text is exactly "True" cancels validation; a missing row
                    // (null) or any other value lets focus leave.
                    if (isCat.ToString() == "True")
                    {
                        Prompt.Alert("Sorry, you have selected a nominal category. You must select a nominal code instead.", "Category Not Allowed");
                        e.Cancel = true;
                    }
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Every visibility change reloads the TreeView from the cache, so a cache cleared
            // elsewhere is rebuilt the next time the control is shown or hidden.
            PopulateFromCache();
        }

        static LedgerChoiceComboTree()
        {
            // Runs once before first use of the class; after that, the shared cache is emptied
            // whenever the "ledgerlist" linkage is refreshed.
            ModuleManager.RegisterRefreshLinkage("ledgerlist", ClearCache);
        }

        /// <summary>
        /// Keyed by the LedgerChoiceTypes value only; each list holds the top-level nodes, with
        /// their descendants attached.
        /// </summary>
        static Dictionary<LedgerChoiceTypes, List<TreeNode>> cachedTrees = new Dictionary<LedgerChoiceTypes, List<TreeNode>>();

        private static void ClearCache()
        {
            // Replaces the dictionary instead of clearing it; controls already showing a tree keep
            // their clones until they repopulate.
            cachedTrees = new Dictionary<LedgerChoiceTypes, List<TreeNode>>();
        }

        private void PopulateFromCache()
        {
            if (!Core.Managers.Connected) return;
            if (!cachedTrees.ContainsKey(ledgerTypes))
            {
                List<TreeNode> newTreeNode = new List<TreeNode>();

                string criteria = "";
                // Each case maps to explicit ledger_type numbers rather than using the enum's
                // numeric value; All and any combination not listed add no type filter.
                switch (ledgerTypes)
                {
                    case LedgerChoiceTypes.AssetAndLiability:
                        criteria = "( ledger_type = 3 OR ledger_type = 4) AND ";
                        break;
                    case LedgerChoiceTypes.AssetOnly:
                        criteria = "ledger_type = 3 AND ";
                        break;
                    case LedgerChoiceTypes.LiabilityOnly:
                        criteria = "ledger_type = 4 AND ";
                        break;
                    case LedgerChoiceTypes.ExpenseOnly:
                        criteria = "ledger_type = 2 AND ";
                        break;
                    case LedgerChoiceTypes.ExpenseAndAssets:
                        criteria = "( ledger_type = 2 OR ledger_type = 3 OR ledger_type = 4 ) AND ";
                        break;
                    case LedgerChoiceTypes.IncomeAndExpense:
                        criteria = "( ledger_type = 1 OR ledger_type = 2 ) AND ";
                        break;
                    case LedgerChoiceTypes.IncomeOnly:
                        criteria = "ledger_type = 1 AND ";
                        break;

                }
                criteria += " ledger_parent = 0 AND ";
                // Cuts the trailing " AND " (five characters). For AssetOnly, "ledger_type = 3 AND
                // ledger_parent = 0 AND " becomes " WHERE ledger_type = 3 AND  ledger_parent = 0";
                // for All it becomes " WHERE  ledger_parent = 0".
                criteria = " WHERE " + criteria.Substring(0, criteria.Length - 5);
                DataTable ledgers = DataManager.Query("SELECT * FROM tblLedger" + criteria);
                foreach (DataRow dr in ledgers.Rows)
                {
                    // Top-level nodes show only the title, while PopulateChildren prefixes the
                    // code; Tag holds the id string that selection and LedgerID use.
                    TreeNode tn = new TreeNode(dr["ledger_title"].ToString());
                    tn.Tag = dr["ledger_id"].ToString();
                    newTreeNode.Add(tn);
                    PopulateChildren(dr["ledger_id"].ToString(), tn);
                }
                cachedTrees.Add(ledgerTypes, newTreeNode);
            }
            TreeView.Nodes.Clear();
            List<TreeNode> nodeList = cachedTrees[ledgerTypes];
            foreach(TreeNode n in nodeList)
            {
                // Clones are added because a TreeNode can belong to only one tree at a time; Clone
                // also copies the child nodes, so the cached originals stay free for other
                // instances.
                TreeView.Nodes.Add((TreeNode)n.Clone());
            }
            ClearNodes();
        }

        private void PopulateTree()
        {
            if (!Core.Managers.Connected) return;
            PopulateFromCache();
            // Only the income-only view preselects a default: the ledger whose ledger_ref is
            // 'IncomeFunds', when that row exists.
            if (ledgerTypes == LedgerChoiceTypes.IncomeOnly)
            {
                object value = DataManager.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_ref = 'IncomeFunds'");
                if (value != null)
                {
                    string ledgerId = value.ToString();
                    if (!string.IsNullOrEmpty(ledgerId)) SelectedValue = ledgerId;
                }
            }
        }

        public bool IncludeArchived
        {
            get { return includeArchived; }
            set { includeArchived = value; }
        }

        /// <summary>
        /// Depth-first: each child is added under parentNode, and its own children are fetched
        /// before the next sibling, which means one query per node.
        /// </summary>
        private void PopulateChildren(string parent, TreeNode parentNode)
        {
            string archived = "";
            if (!includeArchived)
            {
                archived = "ledger_archived = 0";
                long optionalId;
                if (!string.IsNullOrEmpty(optionalLedger) && long.TryParse(optionalLedger, out optionalId))
                {
                    // With optionalLedger "42" the clause becomes "( ledger_archived = 0 OR
                    // ledger_id = 42 ) AND ", so that one archived ledger still appears.
                    archived = "( ledger_archived = 0 OR ledger_id = " + optionalId + " )";
                }
                archived += " AND ";
            }
            
            DataTable children = DataManager.Query("SELECT * FROM tblLedger WHERE " + archived + " ledger_parent = " + parent);

            foreach (DataRow dr in children.Rows)
            {
                TreeNode tn = new TreeNode(dr["ledger_code"].ToString() + " " + dr["ledger_title"].ToString());
                tn.Tag = dr["ledger_id"].ToString();
                parentNode.Nodes.Add(tn);
                PopulateChildren(dr["ledger_id"].ToString(), tn);
            }
        }

        public LedgerChoiceTypes LedgerTypes
        {
            get { return ledgerTypes; }
            set
            {
                // Assigning the current value does nothing; a new value rebuilds or reuses the
                // cached tree for that type.
                if (value != ledgerTypes) 
                {
                    ledgerTypes = value;
                    PopulateTree();
                }
            }
        }

        /// <summary>
        /// Valued as flags over the ledger types, so that callers may combine single types.
        /// </summary>
        public enum LedgerChoiceTypes
        {
            All = 0,
            /// <summary>
            /// These combine to 3 for IncomeAndExpense, 12 for AssetAndLiability and 14 for
            /// ExpenseAndAssets.
            /// </summary>
            IncomeAndExpense = IncomeOnly | ExpenseOnly,
            IncomeOnly = 1,
            ExpenseOnly = 2,
            ExpenseAndAssets = ExpenseOnly | AssetAndLiability,
            AssetAndLiability = AssetOnly | LiabilityOnly,
            AssetOnly = 4,
            LiabilityOnly = 8,
            Income = IncomeOnly,
            IncomeLedgerType = IncomeOnly,
            ExpenditureLedgerType = ExpenseOnly
        }

        [Browsable(false)]
        public string LedgerID
        {
            get
            {
                // Returns an empty string when nothing is selected or the selected node has no
                // Tag.
                if (SelectedNode == null) return "";
                if (SelectedNode.Tag == null) return "";
                return SelectedNode.Tag.ToString();
            }
            set
            {
                SelectedValue = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // An empty SelectedValue after a non-empty assignment means the id matched no
                    // node, for example a ledger left out as archived. It is then recorded as
                    // optionalLedger, and the shared cache is dropped so the tree is rebuilt with
                    // it. After that the selection is tried again.
                    if (SelectedValue == "")
                    {
                        optionalLedger = value;
                        ClearCache();
                        PopulateTree();
                        SelectedValue = value;
                    }
                }
            }
        }
    }
}
