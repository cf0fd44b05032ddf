/*
 * Lets the user build a chart of accounts as two trees, income and expense items on the first tab
 * and balance sheet items on the second, beside a third tree of ledger accounts not yet placed in
 * either. Every action that changes the chart trees (attach, remove, drop from the account list)
 * ends by calling PopulateAllAccountsTree, which rebuilds the account list and skips any ledger
 * that ContainsLedger reports in either chart tree. The tree on the active tab, returned by
 * SelectedTree, receives every addition. The radio buttons set by EvaluateInsertionPossibilities
 * decide whether a new item goes at top level or under that tree's selected node. OK warns while
 * unplaced accounts remain, then saves both trees.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Properties;
using Renlabex.Omega.Controls;
using Renlabex.Reports;
using Renlabex.Controls;
using Renlabex.Controls.IconImages;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Reports
{
	using static Renlabex.Omega.Core.Managers;
    public class EditChartOfAccounts : OmegaBaseForm
    {
        #region Private Members

        /// <summary>
        /// Ledger table loaded on the first rebuild of the account list and reused by every later
        /// rebuild, so the database is queried only once per form.
        /// </summary>
        DataTable ledgerData = null;
        string chartId = "";
        /// <summary>
        /// Node under the cursor in the active chart tree, set on each DragOver and read by
        /// DragDrop; null means the drop lands at root level.
        /// </summary>
        TreeNode dropNode = null;

        #endregion
        #region Controls and Designer
        private TabControl tbExistingItems;
        private TabPage tabPage1;
        private ChartTreeView treeChartIncomeExpense;
        private TabPage tabPage2;
        private ChartTreeView treeChartBalance;
        private GroupBoxArea groupBoxArea1;
        private Button cmdAttachNominal;
        private GroupBoxArea groupBoxArea2;
        private Button cmdRemoveSelected;
        private Button cmdCancel;
        private Button cmdOK;
        private Button cmdAddHeading;
        private Label label2;
        private TextBox txtNewHeading;
        private GroupBoxArea groupBoxArea3;
        private TreeView treeAllAccounts;
        private Label label1;
        private LifebeltImage lifebeltImage1;
        private RadioButton rbAccountSub;
        private RadioButton rbAccountTli;
        private Label label3;
        private Label label4;
        private RadioButton rbHeadingSub;
        private RadioButton rbHeadingTli;
        private PictureBox pictureBox1;
        private Label label6;
        private PictureBox pictureBox2;
        private Label label5;
        private Label label7;
        private IdeaImage ideaImage1;
        
        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// The account list is built last, after both chart trees have their chart id, because
        /// building it asks each tree which ledgers it already contains.
        /// </summary>
        public EditChartOfAccounts(string chartId)
        {
            this.chartId = chartId;
            InitializeComponent();
            // These sizes are applied after InitializeComponent, so they replace the designer's
            // values for these two controls.
            groupBoxArea1.Width = 475;
            groupBoxArea1.Height = 430;
            tbExistingItems.Height = 365;
            tbExistingItems.Width = 469; 
            treeChartBalance.ChartID = chartId;
            treeChartIncomeExpense.ChartID = chartId;
            //This is here to use some nice icons shared across the application.
            ImageList shared = new ImageList();
            // The order of the Add calls fixes the indexes used when building the account list: 0
            // for a category, 1 for a selected category and 2 for an account.
            shared.ColorDepth = ColorDepth.Depth32Bit;
            shared.ImageSize = new System.Drawing.Size(16, 16);
            shared.Images.Add(Resources.book_blue_16_plain);
            shared.Images.Add(Resources.book_open_16_plain);
            shared.Images.Add(Resources.pie_chart_16_plain);
            treeAllAccounts.ImageList = shared;
            PopulateAllAccountsTree();
        }
        /// <summary>
        /// Evaluates where new tree items can be put based on user selection and editing capabilities.
        /// </summary>
        private void EvaluateInsertionPossibilities()
        {
            // Without a selection there is no parent to nest under, so the sub-item options are
            // hidden and both groups fall back to top level. The two pairs sit in different group
            // boxes, so each pair keeps its own checked button.
            if (SelectedTree.SelectedNode == null)
            {
                rbHeadingSub.Visible = false;
                rbAccountSub.Visible = false;
                rbAccountTli.Checked = true;
                rbHeadingTli.Checked = true;
            }
            else {
                // With a selection, both sub-item options are labelled with the node's text and
                // become the default for headings and attached accounts alike.
                rbAccountSub.Text = "As a sub item of " + SelectedTree.SelectedNode.Text;
                rbHeadingSub.Text = "As a sub item of " + SelectedTree.SelectedNode.Text;
                rbHeadingSub.Visible = true;
                rbAccountSub.Visible = true;
                rbAccountSub.Checked = true;
                rbHeadingSub.Checked = true;
            }
        }
        /// <summary>
        /// OK button click.  Load changes to the DB.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Any node still in the account list is an account or a category holding one that is
            // not in either chart. Answering No returns without saving and leaves the form open.
            if (treeAllAccounts.Nodes.Count > 0)
            {
                DialogResult save = Prompt.YesNo(
                    "There are still some nominal accounts that have not been included in your chart of accounts. " + 
                    "Running the SOFA or Balance Sheet reports may product inaccurate results if these are not included." +
                    "\r\n\r\nYou can however continue to save and come back later to correct these issues." +
                    "\r\n\r\nPress 'Yes' to continue saving your changes and 'No' to continue editing.",
                    "Not all nominal accounts are included.");
                if (save != DialogResult.Yes) return;
            }

            // Both trees are saved before the dialog result is set. The Cancel button only closes
            // the form with DialogResult.Cancel and saves nothing.
            treeChartBalance.SaveTree();
            treeChartIncomeExpense.SaveTree();
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Adds a category heading to the current chart.
        /// </summary>
        private void cmdAddHeading_Click(object sender, EventArgs e)
        {
            // A heading made only of spaces is rejected. The trimmed text is what gets added.
            if (txtNewHeading.Text.Trim().Length == 0)
            {
                Prompt.Alert("Sorry, you must enter a heading first.", "Blank Heading");
            }
            else
            {
                // A null parent adds the heading at the root. Otherwise it goes under the selected
                // node of the active tab's tree.
                SelectedTree.AddCategory(txtNewHeading.Text.Trim(), (rbHeadingTli.Checked ? null : SelectedTree.SelectedNode));
                // The selected node is expanded even when the heading went to top level.
                if (SelectedTree.SelectedNode != null) SelectedTree.SelectedNode.Expand();
                txtNewHeading.Text = "";
            }
        }
        /// <summary>
        /// Helper property which returns the currently enabled ChartTreeView
        /// </summary>
        ChartTreeView SelectedTree
        {
            get
            {
                // Tab index 0 is the income and expense tab. Any other index selects the balance
                // sheet tree.
                if (tbExistingItems.SelectedIndex == 0)
                {
                    return treeChartIncomeExpense;
                }
                else
                {
                    return treeChartBalance;
                }
            }
        }
        #region All Accounts Helper Functions
        
        /// <summary>
        /// Populates the 'All Accounts' tree.  If any other accounts are nested within each other, that structure is reproduced.
        /// </summary>
        private void PopulateAllAccountsTree()
        {
            // The selected node's full path is saved so the same node can be found and selected
            // again after the tree is rebuilt.
            string navTo = "";
            if (treeAllAccounts.SelectedNode != null)
            {
                navTo = treeAllAccounts.SelectedNode.FullPath;
            }

            treeAllAccounts.Nodes.Clear();
            // A placeholder node is shown, and DoEvents lets it paint before the possibly slow
            // query and rebuild.
            TreeNode loadingNode = new TreeNode("Loading...");
            treeAllAccounts.Nodes.Add(loadingNode);
            Application.DoEvents();
            if (ledgerData == null)
            {
                ledgerData = DataManager.Query("SELECT * FROM tblLedger");
            }
            DataView dataView = new DataView(ledgerData);
            // Ledgers with a ledger_parent of 0 are the roots. Their children are added by
            // PopulateAccountsNode.
            dataView.RowFilter = "ledger_parent = 0";
            List<TreeNode> firstNodes = new List<TreeNode>();
            foreach (DataRowView row in dataView)
            {
                // A ledger already in either chart tree is skipped with its whole subtree, so its
                // descendants are not listed either.
                if (treeChartBalance.ContainsLedger(row["ledger_id"].ToString())) continue;
                if (treeChartIncomeExpense.ContainsLedger(row["ledger_id"].ToString())) continue;
                ChartNodeInformation info = new ChartNodeInformation();
                // Compares against the text form of the column, so any value other than "True"
                // marks the ledger as an account.
                info.IsCategory = (row["ledger_is_cat"].ToString() == "True");
                info.LedgerID = row["ledger_id"].ToString();
                info.Text = row["ledger_title"].ToString();
                // Categories show a closed book, and an open book when selected. Accounts show the
                // pie chart in both states.
                int image = 0;
                int slImage = 1;
                if (!info.IsCategory)
                {
                    image = 2;
                    slImage = 2;
                }
                TreeNode node = new TreeNode(info.Text, image, slImage);
                node.Tag = info;
                PopulateAccountsNode(row["ledger_id"].ToString(), node);
                firstNodes.Add(node);
            }
            // Roots with no account anywhere beneath them are dropped. They are collected first
            // and removed afterwards because a list cannot be changed while foreach is running
            // over it.
            List<TreeNode> delNodes = new List<TreeNode>();
            foreach (TreeNode node in firstNodes)
            {
                if (!ScanNodeForAccounts(node))
                {
                    delNodes.Add(node);
                }
            }
            foreach (TreeNode tn in delNodes)
            {
                firstNodes.Remove(tn);
            }
            // This clears the placeholder before the rebuilt roots are added.
            treeAllAccounts.Nodes.Clear();
            foreach (TreeNode tn in firstNodes)
            {
                treeAllAccounts.Nodes.Add(tn);
            }
            if (!string.IsNullOrEmpty(navTo))
            {
                // FullPath joins node texts with the tree's path separator, which here is the
                // default backslash. For "Income\Sales" the loop finds "Income" among the roots,
                // expands it, then finds "Sales" among its children. A missing step stops the walk
                // and nothing is selected. Duplicate texts resolve to the first match.
                string[] steps = navTo.Split('\\');
                TreeNode childNode = null;
                foreach (string thisStep in steps)
                {
                    childNode = FindChild(thisStep, childNode);
                    if (childNode == null) break;
                    childNode.Expand();
                }
                if (childNode != null)
                {
                    treeAllAccounts.SelectedNode = childNode;
                }
            }
        }

        /// <summary>
        /// Finds a treenode within the treeview.
        /// </summary>
        /// <param name="childText">The treenode text</param>
        /// <param name="parent">The parent element, null if root.</param>
        /// <returns>A TreeNode instance or null</returns>
        private TreeNode FindChild(string childText, TreeNode parent)
        {
            // A null parent means the search runs over the root nodes.
            TreeNodeCollection coll = (parent == null) ? treeAllAccounts.Nodes : parent.Nodes;
            foreach (TreeNode thisNode in coll)
            {
                if (thisNode.Text == childText)
                {
                    return thisNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Scans and node and its children for nominal accounts.  If found, returns true.
        /// </summary>
        private bool ScanNodeForAccounts(TreeNode node)
        {
            // Children are scanned first, so pruning works bottom up. Example: category A holds an
            // empty category B and an account C. B returns false and is removed, C returns true,
            // so A returns true and keeps only C.
            List<TreeNode> toRemove = new List<TreeNode>();
            bool found = false;
            foreach (TreeNode child in node.Nodes)
            {
                if (!ScanNodeForAccounts(child))
                {
                    toRemove.Add(child);
                }
                else
                {
                    found = true;
                }
            }
            foreach (TreeNode tn in toRemove)
            {
                node.Nodes.Remove(tn);
            }
            // Every node in this tree carries a ChartNodeInformation tag, set when the node is
            // built.
            ChartNodeInformation nfo = (ChartNodeInformation)node.Tag;
            if (!nfo.IsCategory)
            {
                return true;
            }
            else
            {
                if (found)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Populates a TreeNode with the ledger items beneath the given parent ledger.
        /// </summary>        
        private void PopulateAccountsNode(string parentId, TreeNode parentNode)
        {
            DataView dataView = new DataView(ledgerData);
            // The filter is the parent's ledger_id joined to the expression as text. Each call
            // handles one level of ledger_parent links.
            dataView.RowFilter = "ledger_parent = " + parentId;
            foreach (DataRowView row in dataView)
            {
                string id = row["ledger_id"].ToString();
                if (treeChartBalance.ContainsLedger(id)) continue;
                if (treeChartIncomeExpense.ContainsLedger(id)) continue;
                ChartNodeInformation info = new ChartNodeInformation();
                info.IsCategory = (row["ledger_is_cat"].ToString() == "True");
                info.LedgerID = id;
                info.Text = row["ledger_title"].ToString();
                int image = 0;
                int slImage = 1;
                if (!info.IsCategory)
                {
                    image = 2;
                    slImage = 2;
                }
                TreeNode node = new TreeNode(info.Text, image, slImage);
                node.Tag = info;
                // The node is attached before recursing, so its children are added to a node that
                // is already in the tree.
                parentNode.Nodes.Add(node);
                PopulateAccountsNode(row["ledger_id"].ToString(), node);
            }
        }
        #endregion

        #region Chart Tree
        /// <summary>
        /// Removes the selected node from the tree(s).
        /// </summary>
        private void cmdRemoveSelected_Click(object sender, EventArgs e)
        {
            if (SelectedTree.SelectedNode == null)
            {
                Prompt.Alert("Sorry, you must select an item to remove.", "No item selected");
                return;
            }
            if (Prompt.YesNo("Are you sure you want to remove this item?", "Confirm remove item") != DialogResult.Yes) return;
            SelectedTree.RemoveNode(SelectedTree.SelectedNode);
            // The account list is rebuilt so ledgers from the removed subtree show up there again.
            // The insertion options are evaluated again because the selection has changed.
            PopulateAllAccountsTree();
            EvaluateInsertionPossibilities();
        }
        #endregion
        #region Attach Nominal
        /// <summary>
        /// Attaches the selected node to the tree.
        /// </summary>
        private void cmdAttachNominal_Click(object sender, EventArgs e)
        {
            if (treeAllAccounts.SelectedNode == null)
            {
                Prompt.Alert("Sorry, you must select an item from the accounts list above to continue.", "No item selected");
                return;
            }
            // The whole selected subtree is copied, under the active tree's selected node or at
            // root when top level is checked. The rebuild then hides the ledgers that were
            // attached.
            AddAllItems(treeAllAccounts.SelectedNode, (rbAccountTli.Checked ? null : SelectedTree.SelectedNode));
            PopulateAllAccountsTree();
        }
        /// <summary>
        /// Adds all items from one node, to the other.
        /// </summary>
        private void AddAllItems(TreeNode from, TreeNode to)
        {
            // Categories are added again as new headings by their text, and accounts by LedgerID.
            // Each child is added under the node returned for its parent, so the nesting is kept.
            ChartNodeInformation information = (ChartNodeInformation)from.Tag;
            TreeNode added = null;
            if (information.IsCategory)
            {
                added = SelectedTree.AddCategory(from.Text, to);
            }
            else
            {
                added = SelectedTree.AddLedger(information.LedgerID, to);
            }
            foreach (TreeNode child in from.Nodes)
            {
                AddAllItems(child, added);
            }
        }
        #endregion

        #region Events and Drag-n-Drop

        /// <summary>
        /// Wired to AfterSelect on all three trees. It always reads the selection of the active
        /// chart tree.
        /// </summary>
        private void treeAllAccounts_AfterSelect(object sender, TreeViewEventArgs e)
        {
            EvaluateInsertionPossibilities();
        }

        /// <summary>
        /// Switching tabs changes which tree SelectedTree returns, so the sub-item labels and
        /// visibility must follow.
        /// </summary>
        private void tbExistingItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            EvaluateInsertionPossibilities();
        }
        /// <summary>
        /// Wired to both chart trees and the tab control. Screen coordinates from the event are
        /// mapped onto the active tree. The loop walks up from the target's parent and refuses the
        /// move if the dragged node is one of those ancestors, so a node cannot be dropped into its
        /// own subtree. Dropping on empty space is allowed and means root level.
        /// </summary>
        private void treeChartIncomeExpense_DragOver(object sender, DragEventArgs e)
        {
            System.Drawing.Point pt = new Point(e.X, e.Y);
            pt = SelectedTree.PointToClient(pt);
            dropNode = SelectedTree.GetNodeAt(pt);
            if (dropNode != null)
            {
                TreeNode treeNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
                TreeNode findNode = dropNode.Parent;
                bool succeed = true;
                while (findNode != null)
                {
                    if (findNode == treeNode)
                    {
                        succeed = false;
                        break;
                    }
                    else
                    {
                        findNode  = findNode.Parent;
                    } 
                }
                if (succeed)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// A node from the account list takes the same path as the Attach button. A node from a
        /// chart tree is taken out and put back under the drop target, or at root when there is
        /// none.
        /// </summary>
        private void treeChartIncomeExpense_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode treeNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (treeNode == null) return;
            
            if (treeNode.TreeView == treeAllAccounts)
            {
                // Setting these selections fires AfterSelect, which re-evaluates the radio
                // buttons. The explicit Checked assignments that follow then force the placement
                // the drop position calls for.
                treeAllAccounts.SelectedNode = treeNode;
                if (dropNode != null )
                {
                    SelectedTree.SelectedNode = dropNode;
                    rbAccountSub.Checked = true;
                }
                else rbAccountTli.Checked = true;
                cmdAttachNominal_Click(sender, new EventArgs());
            }
            else
            {
                SelectedTree.RemoveNode(treeNode);
                if (dropNode != null) dropNode.Nodes.Add(treeNode);
                else SelectedTree.Nodes.Add(treeNode);
            }
        }

        private void treeChartBalance_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {

        }

        /// <summary>
        /// Starts a move drag that carries the TreeNode itself, which the chart trees' DragEnter
        /// and DragDrop read back by type.
        /// </summary>
        private void treeAllAccounts_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item as TreeNode, DragDropEffects.Move);
        }

        /// <summary>
        /// Only TreeNode data is accepted. Anything else is refused as soon as the cursor enters.
        /// </summary>
        private void treeChartIncomeExpense_DragEnter(object sender, DragEventArgs e)
        {
            TreeNode treeNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (treeNode != null)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Lets nodes already in a chart tree be dragged, so they can be reordered or moved under
        /// another node.
        /// </summary>
        private void treeChartIncomeExpense_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item as TreeNode, DragDropEffects.Move);
        }
        #endregion
        #region Designer
        /// <summary>
        /// Disposes the designer's component container, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditChartOfAccounts));
            this.tbExistingItems = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.treeChartIncomeExpense = new Renlabex.Omega.Accounts.Controls.ChartTreeView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.treeChartBalance = new Renlabex.Omega.Accounts.Controls.ChartTreeView();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.cmdRemoveSelected = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lifebeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.label4 = new System.Windows.Forms.Label();
            this.rbHeadingSub = new System.Windows.Forms.RadioButton();
            this.rbHeadingTli = new System.Windows.Forms.RadioButton();
            this.cmdAddHeading = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNewHeading = new System.Windows.Forms.TextBox();
            this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
            this.label3 = new System.Windows.Forms.Label();
            this.rbAccountSub = new System.Windows.Forms.RadioButton();
            this.rbAccountTli = new System.Windows.Forms.RadioButton();
            this.treeAllAccounts = new System.Windows.Forms.TreeView();
            this.cmdAttachNominal = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.label7 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.tbExistingItems.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.groupBoxArea3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea3);
            this.screenPanel1.Controls.Add(this.groupBoxArea2);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.lifebeltImage1);
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.address_book_24_shadow;
            this.screenPanel1.ScreenName = "Edit Chart of Accounts";
            this.screenPanel1.Size = new System.Drawing.Size(901, 575);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.label7);
            this.pnlButtonBar.Controls.Add(this.ideaImage1);
            this.pnlButtonBar.Controls.Add(this.label6);
            this.pnlButtonBar.Controls.Add(this.pictureBox2);
            this.pnlButtonBar.Controls.Add(this.label5);
            this.pnlButtonBar.Controls.Add(this.pictureBox1);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 575);
            this.pnlButtonBar.Size = new System.Drawing.Size(901, 50);
            // 
            // tbExistingItems
            // 
            this.tbExistingItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExistingItems.Controls.Add(this.tabPage1);
            this.tbExistingItems.Controls.Add(this.tabPage2);
            this.tbExistingItems.Location = new System.Drawing.Point(3, 24);
            this.tbExistingItems.Name = "tbExistingItems";
            this.tbExistingItems.SelectedIndex = 0;
            this.tbExistingItems.Size = new System.Drawing.Size(469, 366);
            this.tbExistingItems.TabIndex = 1;
            this.tbExistingItems.SelectedIndexChanged += new System.EventHandler(this.tbExistingItems_SelectedIndexChanged);
            this.tbExistingItems.DragOver += new System.Windows.Forms.DragEventHandler(this.treeChartIncomeExpense_DragOver);
            this.tbExistingItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeChartIncomeExpense_DragDrop);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.treeChartIncomeExpense);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(461, 340);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = "1";
            this.tabPage1.Text = "Income & Expense Items";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // treeChartIncomeExpense
            // 
            this.treeChartIncomeExpense.AllowDrop = true;
            this.treeChartIncomeExpense.ChartID = null;
            this.treeChartIncomeExpense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeChartIncomeExpense.HideSelection = false;
            this.treeChartIncomeExpense.ImageIndex = 0;
            this.treeChartIncomeExpense.LedgerType = "1";
            this.treeChartIncomeExpense.Location = new System.Drawing.Point(3, 3);
            this.treeChartIncomeExpense.Name = "treeChartIncomeExpense";
            this.treeChartIncomeExpense.SelectedImageIndex = 0;
            this.treeChartIncomeExpense.Size = new System.Drawing.Size(455, 334);
            this.treeChartIncomeExpense.TabIndex = 0;
            this.treeChartIncomeExpense.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.treeChartBalance_QueryContinueDrag);
            this.treeChartIncomeExpense.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeAllAccounts_AfterSelect);
            this.treeChartIncomeExpense.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeChartIncomeExpense_DragDrop);
            this.treeChartIncomeExpense.DragOver += new System.Windows.Forms.DragEventHandler(this.treeChartIncomeExpense_DragOver);
            this.treeChartIncomeExpense.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeChartIncomeExpense_DragEnter);
            this.treeChartIncomeExpense.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeChartIncomeExpense_ItemDrag);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.treeChartBalance);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(0, 0);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Tag = "2";
            this.tabPage2.Text = "Balance Sheet Items";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // treeChartBalance
            // 
            this.treeChartBalance.AllowDrop = true;
            this.treeChartBalance.ChartID = null;
            this.treeChartBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeChartBalance.HideSelection = false;
            this.treeChartBalance.ImageIndex = 0;
            this.treeChartBalance.LedgerType = "2";
            this.treeChartBalance.Location = new System.Drawing.Point(3, 3);
            this.treeChartBalance.Name = "treeChartBalance";
            this.treeChartBalance.SelectedImageIndex = 0;
            this.treeChartBalance.Size = new System.Drawing.Size(0, 0);
            this.treeChartBalance.TabIndex = 0;
            this.treeChartBalance.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.treeChartBalance_QueryContinueDrag);
            this.treeChartBalance.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeAllAccounts_AfterSelect);
            this.treeChartBalance.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeChartIncomeExpense_DragDrop);
            this.treeChartBalance.DragOver += new System.Windows.Forms.DragEventHandler(this.treeChartIncomeExpense_DragOver);
            this.treeChartBalance.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeChartIncomeExpense_DragEnter);
            this.treeChartBalance.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeChartIncomeExpense_ItemDrag);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.cmdRemoveSelected);
            this.groupBoxArea1.Controls.Add(this.tbExistingItems);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(14, 127);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(475, 430);
            this.groupBoxArea1.TabIndex = 10;
            this.groupBoxArea1.Title = "Existing Chart Items";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // cmdRemoveSelected
            // 
            this.cmdRemoveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemoveSelected.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdRemoveSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemoveSelected.Location = new System.Drawing.Point(327, 391);
            this.cmdRemoveSelected.Name = "cmdRemoveSelected";
            this.cmdRemoveSelected.Size = new System.Drawing.Size(138, 25);
            this.cmdRemoveSelected.TabIndex = 11;
            this.cmdRemoveSelected.Text = "   &Remove Selected";
            this.cmdRemoveSelected.UseVisualStyleBackColor = true;
            this.cmdRemoveSelected.Click += new System.EventHandler(this.cmdRemoveSelected_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(45, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(822, 64);
            this.label1.TabIndex = 12;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // lifebeltImage1
            // 
            this.lifebeltImage1.BackColor = System.Drawing.Color.Transparent;
            this.lifebeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifebeltImage1.Image")));
            this.lifebeltImage1.Location = new System.Drawing.Point(14, 51);
            this.lifebeltImage1.Name = "lifebeltImage1";
            this.lifebeltImage1.Size = new System.Drawing.Size(16, 16);
            this.lifebeltImage1.TabIndex = 11;
            this.lifebeltImage1.Tooltip = "";
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.label4);
            this.groupBoxArea2.Controls.Add(this.rbHeadingSub);
            this.groupBoxArea2.Controls.Add(this.rbHeadingTli);
            this.groupBoxArea2.Controls.Add(this.cmdAddHeading);
            this.groupBoxArea2.Controls.Add(this.label2);
            this.groupBoxArea2.Controls.Add(this.txtNewHeading);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(495, 127);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(381, 141);
            this.groupBoxArea2.TabIndex = 13;
            this.groupBoxArea2.Title = "Add a new heading";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Create this heading as a:";
            // 
            // rbHeadingSub
            // 
            this.rbHeadingSub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbHeadingSub.AutoSize = true;
            this.rbHeadingSub.Location = new System.Drawing.Point(19, 108);
            this.rbHeadingSub.Name = "rbHeadingSub";
            this.rbHeadingSub.Size = new System.Drawing.Size(81, 17);
            this.rbHeadingSub.TabIndex = 15;
            this.rbHeadingSub.Text = "Sub item of ";
            this.rbHeadingSub.UseVisualStyleBackColor = true;
            this.rbHeadingSub.Visible = false;
            // 
            // rbHeadingTli
            // 
            this.rbHeadingTli.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbHeadingTli.AutoSize = true;
            this.rbHeadingTli.Checked = true;
            this.rbHeadingTli.Location = new System.Drawing.Point(19, 86);
            this.rbHeadingTli.Name = "rbHeadingTli";
            this.rbHeadingTli.Size = new System.Drawing.Size(96, 17);
            this.rbHeadingTli.TabIndex = 14;
            this.rbHeadingTli.TabStop = true;
            this.rbHeadingTli.Text = "Top Level Item";
            this.rbHeadingTli.UseVisualStyleBackColor = true;
            // 
            // cmdAddHeading
            // 
            this.cmdAddHeading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddHeading.Image = global::Renlabex.Omega.Accounts.Properties.Resources.add2_16_plain;
            this.cmdAddHeading.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddHeading.Location = new System.Drawing.Point(252, 66);
            this.cmdAddHeading.Name = "cmdAddHeading";
            this.cmdAddHeading.Size = new System.Drawing.Size(115, 25);
            this.cmdAddHeading.TabIndex = 2;
            this.cmdAddHeading.Text = "   &Add Heading";
            this.cmdAddHeading.UseVisualStyleBackColor = true;
            this.cmdAddHeading.Click += new System.EventHandler(this.cmdAddHeading_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Heading Text:";
            // 
            // txtNewHeading
            // 
            this.txtNewHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewHeading.Location = new System.Drawing.Point(100, 34);
            this.txtNewHeading.Name = "txtNewHeading";
            this.txtNewHeading.Size = new System.Drawing.Size(267, 20);
            this.txtNewHeading.TabIndex = 0;
            // 
            // groupBoxArea3
            // 
            this.groupBoxArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea3.BackColor = System.Drawing.Color.White;
            this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea3.Controls.Add(this.label3);
            this.groupBoxArea3.Controls.Add(this.rbAccountSub);
            this.groupBoxArea3.Controls.Add(this.rbAccountTli);
            this.groupBoxArea3.Controls.Add(this.treeAllAccounts);
            this.groupBoxArea3.Controls.Add(this.cmdAttachNominal);
            this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea3.Highlighted = false;
            this.groupBoxArea3.Location = new System.Drawing.Point(495, 274);
            this.groupBoxArea3.Name = "groupBoxArea3";
            this.groupBoxArea3.Size = new System.Drawing.Size(381, 283);
            this.groupBoxArea3.TabIndex = 14;
            this.groupBoxArea3.Title = "Attach a nominal account.";
            this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 206);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(181, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Attach this account or category as a:";
            // 
            // rbAccountSub
            // 
            this.rbAccountSub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbAccountSub.AutoSize = true;
            this.rbAccountSub.Location = new System.Drawing.Point(19, 248);
            this.rbAccountSub.Name = "rbAccountSub";
            this.rbAccountSub.Size = new System.Drawing.Size(81, 17);
            this.rbAccountSub.TabIndex = 12;
            this.rbAccountSub.Text = "Sub item of ";
            this.rbAccountSub.UseVisualStyleBackColor = true;
            this.rbAccountSub.Visible = false;
            // 
            // rbAccountTli
            // 
            this.rbAccountTli.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbAccountTli.AutoSize = true;
            this.rbAccountTli.Checked = true;
            this.rbAccountTli.Location = new System.Drawing.Point(19, 226);
            this.rbAccountTli.Name = "rbAccountTli";
            this.rbAccountTli.Size = new System.Drawing.Size(96, 17);
            this.rbAccountTli.TabIndex = 12;
            this.rbAccountTli.TabStop = true;
            this.rbAccountTli.Text = "Top Level Item";
            this.rbAccountTli.UseVisualStyleBackColor = true;
            // 
            // treeAllAccounts
            // 
            this.treeAllAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeAllAccounts.Location = new System.Drawing.Point(19, 27);
            this.treeAllAccounts.Name = "treeAllAccounts";
            this.treeAllAccounts.Size = new System.Drawing.Size(348, 167);
            this.treeAllAccounts.TabIndex = 11;
            this.treeAllAccounts.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeAllAccounts_AfterSelect);
            this.treeAllAccounts.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeAllAccounts_ItemDrag);
            // 
            // cmdAttachNominal
            // 
            this.cmdAttachNominal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAttachNominal.Image = global::Renlabex.Omega.Accounts.Properties.Resources.navigate_left2_16_plain;
            this.cmdAttachNominal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAttachNominal.Location = new System.Drawing.Point(252, 206);
            this.cmdAttachNominal.Name = "cmdAttachNominal";
            this.cmdAttachNominal.Size = new System.Drawing.Size(115, 25);
            this.cmdAttachNominal.TabIndex = 10;
            this.cmdAttachNominal.Text = "   Attach &Nominal";
            this.cmdAttachNominal.UseVisualStyleBackColor = true;
            this.cmdAttachNominal.Click += new System.EventHandler(this.cmdAttachNominal_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(788, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(101, 28);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "   &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(681, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(101, 28);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "   &OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Renlabex.Omega.Accounts.Properties.Resources.book_blue_16_plain;
            this.pictureBox1.Location = new System.Drawing.Point(14, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(36, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Heading";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Renlabex.Omega.Accounts.Properties.Resources.pie_chart_16_plain;
            this.pictureBox2.Location = new System.Drawing.Point(94, 10);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(116, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Nominal Account";
            // 
            // ideaImage1
            // 
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(241, 10);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 3;
            this.ideaImage1.Tooltip = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(263, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(235, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Try using drag and drop to attach or move items.";
            // 
            // EditChartOfAccounts
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(901, 625);
            this.Name = "EditChartOfAccounts";
            this.Text = "Edit Chart of Accounts";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlButtonBar.PerformLayout();
            this.tbExistingItems.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea2.PerformLayout();
            this.groupBoxArea3.ResumeLayout(false);
            this.groupBoxArea3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
