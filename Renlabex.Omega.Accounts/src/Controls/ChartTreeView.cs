using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using Renlabex.Omega.Accounts.Properties;
using Renlabex.Omega.Core;


namespace Renlabex.Omega.Accounts.Controls
{
	/// <summary>
	/// A treeview control containing the necessary operations to handle a chart of accounts
	/// </summary>
	public class ChartTreeView : TreeView
	{
		#region Member declarations
		/// <summary>
		/// Item ID of the chart being edited; the tree is only loaded once both this and ledgerType
		/// are set.
		/// </summary>
		string chartId;
		string ledgerType;
		/// <summary>
		/// Ledger IDs currently placed in the tree, one entry per placement, so a ledger added
		/// twice is listed twice until each node is removed.
		/// </summary>
		List<string> ledgersUsed = new List<string>();
		DataTable ledgerData;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public ChartTreeView()
		{
			// Keeps the selected node highlighted while focus is on another control.
			this.HideSelection = false;

			// Set up images
			ImageList icons = new ImageList();
			icons.ColorDepth = ColorDepth.Depth32Bit;
			icons.ImageSize = new System.Drawing.Size(16, 16);
			
			// Image order matters: index 0 is a closed category, 1 a selected category and 2 a
			// ledger, as used by every TreeNode built here.
			icons.Images.Add(Resources.book_blue_16_plain);
			icons.Images.Add(Resources.book_open_16_plain);
			icons.Images.Add(Resources.pie_chart_16_plain);
			this.ImageList = icons;
		}

		#region Properties
		/// <summary>
		/// ChartID
		/// </summary>
		[Browsable(false)]
		public string ChartID
		{
			get { return chartId; }
			set
			{
				// A null value is ignored, so the chart cannot be cleared through this setter.
				if(value == null) return;
				chartId = value;
				PopulateTree();
			}
		}


		/// <summary>
		/// Set the type of ledger we are dealing with
		/// </summary>
		public string LedgerType
		{
			get { return ledgerType; }
			set
			{
				if(value == null) return;
				ledgerType = value;
				PopulateTree();
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Returns the value as a numeric SQL literal, or NULL if it is not a whole number
		/// </summary>
		/// <param name="value">Value to place in a query</param>
		static string SqlNumber(string value)
		{
			// Any text that is not a whole number, such as "12a", becomes the literal NULL, so the
			// comparison in the query then matches no rows.
			long number;
			if(value != null && long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
				return number.ToString(CultureInfo.InvariantCulture);
			return "NULL";
		}

		private void PopulateTree()
		{
			if(!Managers.Connected) return;
			if(chartId == null) return;
			if(ledgerType == null) return;

			// Rebuilds from scratch, clearing both the nodes and ledgersUsed.
			Nodes.Clear();
			ledgersUsed.Clear();
			ledgerData = Managers.DataManager.Query("SELECT tblChartItems.*, tblLedger.ledger_title FROM tblChartItems LEFT JOIN tblLedger ON tblChartItems.ledger_id = tblLedger.ledger_id WHERE chart_id = " + SqlNumber(chartId) +  " AND item_type = " + SqlNumber(ledgerType));
			DataView dv = new DataView(ledgerData);
			// Top-level rows carry item_parent 0; their children are added recursively below.
			dv.RowFilter = "item_parent = 0";
			foreach(DataRowView drv in dv)
			{
				DataRow dr = drv.Row;
				ChartNodeInformation nodeInfo = new ChartNodeInformation();
				nodeInfo.IsCategory = bool.Parse(dr["item_is_cat"].ToString());
				// Categories show cat_name and ledgers show the joined ledger_title, which is
				// empty when the LEFT JOIN finds no ledger.
				nodeInfo.Text = dr["item_is_cat"].ToString() == "True" ? dr["cat_name"].ToString() : dr["ledger_title"].ToString();
				nodeInfo.IsNew = false;
				nodeInfo.ItemID = dr["item_id"].ToString();
				nodeInfo.LedgerID = dr["ledger_id"].ToString();
				if(nodeInfo.LedgerID != "0")
				{
					ledgersUsed.Add(nodeInfo.LedgerID);
				}

				int index = 0;
				int selectedIndex = 1;
				if(!nodeInfo.IsCategory)
				{
					index = 2;
					selectedIndex = 2;
				}

				TreeNode node = new TreeNode(nodeInfo.Text, index, selectedIndex);
				node.Tag = nodeInfo;
				Nodes.Add(node);
				PopulateChildren(dr["item_id"].ToString(), node);
			}

			foreach(TreeNode node in this.Nodes)
				node.Expand();

			// The table is only needed while building, so the recursion must finish before it is
			// released.
			ledgerData = null;
		}

		void PopulateChildren(string parent, TreeNode parentNode)
		{
			DataView dv = new DataView(ledgerData);
			// The parent ID is put into the filter as text, so it must be a numeric item_id.
			dv.RowFilter = "item_parent = " + parent;
			foreach(DataRowView drv in dv)
			{
				DataRow dr = drv.Row;
				ChartNodeInformation nodeInfo = new ChartNodeInformation();
				nodeInfo.IsCategory = bool.Parse(dr["item_is_cat"].ToString());
				nodeInfo.Text = dr["item_is_cat"].ToString() == "True" ? dr["cat_name"].ToString() : dr["ledger_title"].ToString();
				nodeInfo.IsNew = false;
				nodeInfo.ItemID = dr["item_id"].ToString();
				nodeInfo.LedgerID = dr["ledger_id"].ToString();
				// A ledger_id of 0 marks a category row, which uses no ledger.
				if(nodeInfo.LedgerID != "0")
				{
					ledgersUsed.Add(nodeInfo.LedgerID);
				}

				int index = 0;
				int selectedIndex = 1;
				if(!nodeInfo.IsCategory)
				{
					index = 2;
					selectedIndex = 2;
				}

				TreeNode node = new TreeNode(nodeInfo.Text, index, selectedIndex);
				node.Tag = nodeInfo;
				parentNode.Nodes.Add(node);
				PopulateChildren(dr["item_id"].ToString(), node);
			}
		}

		/// <summary>
		/// Remove a node and all its children
		/// </summary>
		/// <param name="node">Node to remove</param>
		public void RemoveNode(TreeNode node)
		{
			// Top-level nodes have no Parent and must be removed from the tree's own collection.
			if(node.Parent == null)
			{
				// Top level node - Remove direct from treeview
				Nodes.Remove(node);
			}
			else
			{
				node.Parent.Nodes.Remove(node);
			}
			// Runs after the node is detached, and still walks its children because they stay
			// attached to it.
			RemoveLedgersFromUsedList(node);
		}

		/// <summary>
		/// Remove Ledger IDs from list
		/// </summary>
		/// <param name="node">TreeNode to get Ledger ID from</param>
		void RemoveLedgersFromUsedList(TreeNode node)
		{
			ChartNodeInformation nodeInfo = (ChartNodeInformation)node.Tag;
			if(!nodeInfo.IsCategory)
			{
				// Removes only one occurrence, matching the single Add made for each placement.
				if(ledgersUsed.Contains(nodeInfo.LedgerID))
				{
					ledgersUsed.Remove(nodeInfo.LedgerID);
				}
			}

			foreach(TreeNode n in node.Nodes)
			{
				RemoveLedgersFromUsedList(n);
			}
		}

		/// <summary>
		/// Add a new category node to the parent node specified
		/// </summary>
		/// <param name="categoryName">New Category Name</param>
		/// <param name="parentNode">Parentnode to add to</param>
		public TreeNode AddCategory(string categoryName, TreeNode parentNode)
		{
			TreeNode catNode = new TreeNode(categoryName, 0, 1);
			ChartNodeInformation nodeInfo = new ChartNodeInformation();
			nodeInfo.IsCategory = true;
			nodeInfo.IsNew = true;
			// The ID stays empty until SaveNodes writes the record and reads back the new item_id.
			nodeInfo.ItemID = ""; // Not saved yet
			nodeInfo.Text = categoryName;


			if(parentNode == null)
				Nodes.Add(catNode);
			else
				parentNode.Nodes.Add(catNode);
			catNode.Tag = nodeInfo;
			return catNode;
		}

		/// <summary>
		/// Tells whether the read in chart contains a specific ledger
		/// </summary>
		/// <param name="ledgerId">Ledger ID</param>
		/// <returns>true if already contained</returns>
		public bool ContainsLedger(string ledgerId)
		{
			return ledgersUsed.Contains(ledgerId);
		}

		void SaveNodes(TreeNode parentNode)
		{
			// Save parent node
			Table chartItems = Managers.RelationshipManager.Tables["tblChartItems"];

			ChartNodeInformation nodeInfo = (ChartNodeInformation)parentNode.Tag;

			if(nodeInfo.IsNew)
			{
				// A new child's item_parent comes from its parent's ItemID, so parents must be
				// saved before their children, which the recursion below ensures.
				chartItems.NewRecord();
				if(parentNode.Parent != null)
				{
					chartItems.CurrentRow["item_parent"] = ((ChartNodeInformation)parentNode.Parent.Tag).ItemID;
				}
			}
			else
			{
				// Existing rows are loaded by ID so they are updated in place rather than inserted
				// again.
				chartItems.Query("item_id=" + nodeInfo.ItemID);
			}

			if(nodeInfo.IsCategory)
			{
				chartItems.CurrentRow["ledger_id"] = 0;
				chartItems.CurrentRow["cat_name"] = nodeInfo.Text;
			}
			else
			{
				chartItems.CurrentRow["ledger_id"] = nodeInfo.LedgerID;
			}
			chartItems.CurrentRow["chart_id"] = chartId;
			chartItems.CurrentRow["item_is_cat"] = nodeInfo.IsCategory ? 1 : 0;
			chartItems.CurrentRow["item_type"] = ledgerType;
			// Clearing the flag keeps this row from being deleted at the end of SaveTree.
			chartItems.CurrentRow["item_delete_flag"] = 0;
			chartItems.Save();

			// Reads back the ID given on insert so the children saved next can point to it.
			nodeInfo.ItemID = chartItems.CurrentRow["item_id"].ToString();
			parentNode.Tag = nodeInfo;

			foreach(TreeNode node in parentNode.Nodes)
			{
				SaveNodes(node);
			}
		}

		/// <summary>
		/// Save the chart of accounts
		/// </summary>
		public void SaveTree()
		{
			// Flag all items as deleted
			Managers.DataManager.Execute("UPDATE tblChartItems SET item_delete_flag = 1 WHERE chart_id = " + SqlNumber(chartId) +  " AND item_type = " + SqlNumber(ledgerType));

			// Iterate through all nodes. If they already exist, find them and dont set the flag.
			foreach(TreeNode node in Nodes)
			{
				// Each saved row clears its delete flag, so any row still flagged afterwards is no
				// longer in the tree.
				SaveNodes(node);
			}

			// Remove items that havent been modified
			Managers.DataManager.Execute("DELETE FROM tblChartItems WHERE item_delete_flag = 1 AND chart_id = " + SqlNumber(chartId) + " AND item_type = " + SqlNumber(ledgerType));
		}

		/// <summary>
		/// Add a ledger to the treeview
		/// </summary>
		/// <param name="ledger_id">Ledger ID</param>
		/// <param name="parentNode">Parentnode to add to</param>
		public TreeNode AddLedger(string ledger_id, TreeNode parentNode)
		{
			// The title is fetched once here; ToString fails if the query returns no value.
			string ledgerTitle = Managers.DataManager.ReturnValue("SELECT ledger_title FROM tblLedger WHERE ledger_id = " + SqlNumber(ledger_id)).ToString();
			TreeNode ledgerNode = new TreeNode(ledgerTitle, 2, 2);
			ChartNodeInformation nodeInfo = new ChartNodeInformation();
			nodeInfo.IsCategory = false;
			nodeInfo.LedgerID = ledger_id;
			nodeInfo.IsNew = true;

			if(parentNode == null)
			{
				Nodes.Add(ledgerNode);
			}
			else
			{
				parentNode.Nodes.Add(ledgerNode);
			}
			// Recorded so that ContainsLedger reports this ledger before the tree is saved.
			ledgersUsed.Add(ledger_id);
			ledgerNode.Tag = nodeInfo;
			return ledgerNode;
		}
		#endregion
	}
}
