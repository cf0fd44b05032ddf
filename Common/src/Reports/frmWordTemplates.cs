/*
 * Shows the server's Word template folders as a tree, each folder node holding its template nodes.
 * Add-folder and add-template dialogs are opened from here, and a selected template can be
 * deleted. LoadTemplates re-reads the whole tree from ServerCommunication at construction, after
 * an add dialog returns OK, and after a delete, so no local edits to the tree are kept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Reports
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Lists the server's Word template folders and their templates; adds folders and templates
	/// and deletes templates.
	/// </summary>
	public class frmWordTemplates : Form
	{
		private TreeView tvTemplates = new TreeView();
		private Button cmdNewFolder = new Button();
		private Button cmdNewTemplate = new Button();
		private Button cmdDelete = new Button();
		private Button cmdClose = new Button();

		public frmWordTemplates()
		{
			Text = "Word Templates";
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			ClientSize = new Size(420, 360);
			tvTemplates.SetBounds(12, 12, 396, 294);
			tvTemplates.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// Keeps the selected node highlighted while focus moves to a button, since Delete acts
			// on that node.
			tvTemplates.HideSelection = false;
			AddButton(cmdNewFolder, "New &Folder...", 12, AnchorStyles.Bottom | AnchorStyles.Left, cmdNewFolder_Click);
			AddButton(cmdNewTemplate, "New &Template...", 112, AnchorStyles.Bottom | AnchorStyles.Left, cmdNewTemplate_Click);
			AddButton(cmdDelete, "&Delete", 212, AnchorStyles.Bottom | AnchorStyles.Left, cmdDelete_Click);
			AddButton(cmdClose, "&Close", 320, AnchorStyles.Bottom | AnchorStyles.Right, delegate { Close(); });
			Controls.Add(tvTemplates);
			CancelButton = cmdClose;
			LoadTemplates();
		}

		/// <summary>
		/// Every button sits on row 318 with width 94; only the x position and anchor differ, so
		/// resizing keeps them on the bottom edge.
		/// </summary>
		private void AddButton(Button button, string text, int left, AnchorStyles anchor, EventHandler click)
		{
			button.Text = text;
			button.SetBounds(left, 318, 94, 28);
			button.Anchor = anchor;
			button.Click += click;
			Controls.Add(button);
		}

		/// <summary>
		/// One node per folder, each holding its templates; a template node's Tag is its file name.
		/// </summary>
		private void LoadTemplates()
		{
			// Clearing first stops a reload from duplicating nodes.
			tvTemplates.Nodes.Clear();
			foreach (string category in ServerCommunication.GetDocumentTemplateCategories())
			{
				// Folder nodes get no Tag, which is how Delete tells them apart from templates.
				TreeNode folder = tvTemplates.Nodes.Add(category);
				foreach (string template in ServerCommunication.GetDocumentTemplates(category))
					folder.Nodes.Add(template).Tag = template;
			}
			tvTemplates.ExpandAll();
		}

		private void cmdNewFolder_Click(object sender, EventArgs e)
		{
			if (new frmNewTemplateFolder().ShowDialog() == DialogResult.OK)
				LoadTemplates();
		}

		private void cmdNewTemplate_Click(object sender, EventArgs e)
		{
			if (new frmNewTemplate().ShowDialog() == DialogResult.OK)
				LoadTemplates();
		}

		private void cmdDelete_Click(object sender, EventArgs e)
		{
			TreeNode node = tvTemplates.SelectedNode;
			// A null Tag marks a folder node, so folders cannot be deleted here.
			if (node == null || node.Tag == null)
			{
				Renlabex.Controls.Prompt.Alert("Sorry, you must first select a template to delete.", "Delete Template");
				return;
			}
			if (Renlabex.Controls.Prompt.YesNo("Are you sure you wish to delete the template " + node.Text + "?", "Delete Template") != DialogResult.Yes)
				return;
			// The parent node's text is the folder name the server needs alongside the file name.
			ServerCommunication.DeleteDocumentTemplate(node.Parent.Text, node.Tag.ToString());
			LoadTemplates();
		}
	}
}
