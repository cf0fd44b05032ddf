/*
 * A drop-down picker that paints the chosen tree node as a flat box and shows a TreeView in a
 * popup form beneath it. Clicking or tabbing in calls FocusReceived, which puts the full node set
 * back, stores a cloned snapshot of it in fullCollection, and highlights the node whose Tag
 * matches the current selection. Typing in the search box replaces the tree with flat matches
 * taken from that snapshot, and an empty box puts the snapshot back. A mouse click, Enter in the
 * tree, or SelectedValue stores the choice in selectedNode, raises NodeSelected and hides the
 * search box so OnPaint can draw the node's text and image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace Renlabex.Controls {
  public class ComboTree : UserControl {
    public delegate void NodeSelectedHandler(TreeNode node);
    public event NodeSelectedHandler NodeSelected;

    private TextBox txtSearch;
    private RenlabexPopupForm popup;
    private TreeView treeView;
    /// <summary>
    /// When false, nodes whose Tag is null can't be chosen, and assigning one to SelectedNode
    /// clears the selection instead.
    /// </summary>
    private bool selectNullTags = true;
    private TreeNode selectedNode;
    /// <summary>
    /// Unfiltered snapshot of the tree's top-level nodes, used to restore the tree after a search
    /// has replaced it with flat matches; it is null until the first FocusReceived or search
    /// keystroke, and again after ClearNodes.
    /// </summary>
    private List<TreeNode> fullCollection;

    public ComboTree() {
      this.InitializeComponent();
      this.KeyUp += new KeyEventHandler(this.ComboTree_KeyUp);
      // Caps the height at one line; OnPaint draws the drop-down button 19 pixels tall from y 1.
      this.MaximumSize = new Size(10000, 21);
      this.BackColor = SystemColors.Window;
      this.txtSearch.TabStop = false;

      this.treeView = new TreeView();
      this.treeView.Dock = DockStyle.Fill;
      treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
      treeView.KeyPress += new KeyPressEventHandler(treeView_KeyPress);
      treeView.KeyUp += new KeyEventHandler(treeView_KeyUp);
      Panel panel = new Panel();
      panel.Controls.Add(this.treeView);
      popup = new RenlabexPopupForm();
      popup.Controls.Add(panel);
      panel.Dock = DockStyle.Fill;

      this.DoubleBuffered = true;

      txtSearch.Left = 2;
      txtSearch.Top = 2;
      // Leaves room on the right for the drop-down button, which OnPaint draws 17 pixels in from
      // the edge.
      this.txtSearch.Width = this.Width - 19;
      txtSearch.Height = Height - 4;
      txtSearch.LostFocus += new EventHandler(txtSearch_LostFocus);
      treeView.HideSelection = false;
      treeView.FullRowSelect = true;
    }

    protected override void OnParentChanged(EventArgs e) {
      base.OnParentChanged(e);

      if (this.Parent != null) {
        if (TopLevelControl != null) {
          // Owning the popup ties it to the hosting form, so it stays above that form.
          if (TopLevelControl is Form) {
            (TopLevelControl as Form).AddOwnedForm(popup);
          }
        }
      }
    }

    private void txtSearch_LostFocus(object sender, EventArgs e) {
      // When focus stays on this control the search stays open; otherwise the current selection is
      // assigned again, which hides the search box, repaints and raises NodeSelected again when a
      // node is set.
      if (!((this.TopLevelControl as Form).ActiveControl == this)) {
        this.SelectedNode = selectedNode;
      }
    }

    private void ComboTree_KeyUp(object sender, KeyEventArgs e) {
      // A Tab key-up that reaches the control resets the tree and shows the search box, as a click
      // does, but it doesn't open the popup.
      if (e.KeyCode == Keys.Tab) {
        this.FocusReceived();
      }
    }

    public bool SelectNullTags {
      get { return selectNullTags; }
      set { this.selectNullTags = value; }
    }

    private void treeView_KeyUp(object sender, KeyEventArgs e) {
      // Escape closes the popup and leaves selectedNode unchanged.
      if (e.KeyData == Keys.Escape) {
        this.popup.HidePopup();
        this.Invalidate();
      }
    }

    private void treeView_KeyPress(object sender, KeyPressEventArgs e) {
      // Enter (character 13) commits the node highlighted in the tree, and the key is marked
      // handled.
      if (e.KeyChar == 13) {
        e.Handled = true;
        this.SelectedNode = treeView.SelectedNode;
        this.popup.HidePopup();
        this.Invalidate();
      }
    }

    public void ClearNodes() {
      // Only the snapshot is dropped; the nodes in the tree stay, and the next FocusReceived or
      // search keystroke takes a fresh snapshot from whatever the tree then holds.
      fullCollection = null;
    }

    private void FocusReceived() {
      txtSearch.Text = "";

      txtSearch.Visible = true;
      txtSearch.Focus();

      // A search may have left flat match copies in the tree, so the snapshot goes back in first.
      if (fullCollection != null) {
        treeView.Nodes.Clear();
        foreach (TreeNode node in fullCollection) {
          treeView.Nodes.Add(node);
        }
      }

      treeView.ExpandAll();
      // The tree now holds the previous snapshot's node objects, so a new set of clones becomes
      // the snapshot for the next search.
      fullCollection = CopyTreeCollection();
      // and now expand to the selected item if we have one

      if (selectedNode != null && selectedNode.Tag != null) {
        // The stored selectedNode may come from an earlier snapshot or a search copy rather than
        // from the nodes now in the tree, so the match is made by Tag text.
        TreeNode foundNode = FindTreeNode(selectedNode.Tag.ToString());
        if (foundNode != null) {
          treeView.SelectedNode = foundNode;
          foundNode.EnsureVisible();
        }
      }
    }

    [Browsable(false)]
    public TreeNode SelectedNode {
      get { return this.selectedNode; }
      set {
        // Clearing raises no NodeSelected, leaves the search box as it is and doesn't repaint.
        if (value == null || (value.Tag == null && !selectNullTags)) {
          this.selectedNode = null;
        }
        else {
          this.selectedNode = value;
          if (!this.selectedNode.IsSelected)
            this.treeView.SelectedNode = this.selectedNode;

          if (this.NodeSelected != null) {
            this.NodeSelected(this.selectedNode);
          }
          txtSearch.Visible = false;
          Invalidate();
        }
      }
    }

    [Browsable(false)]
    public string SelectedValue {
      // An empty string stands both for no selection and for a selected node that has no Tag.
      get { return (selectedNode == null ? "" : (selectedNode.Tag == null? "":selectedNode.Tag.ToString())); }
      set {        
        if (value == null) this.SelectedNode = null;
        else {
          // An empty string leaves the selection unchanged and returns before the repaint below.
          if (String.IsNullOrEmpty(value.ToString())) return;
          bool found = false;
          TreeNode foundNode;
          // Searches the nodes the tree shows now; after a search these are the flat match copies,
          // so a value outside the current filter is not found and clears the selection.
          foreach (TreeNode node in this.treeView.Nodes) {
            foundNode = this.FindAndReturnNode(node, value);
            if (foundNode != null) {
              found = true;
              this.SelectedNode = foundNode;
              break;
            }
          }
          if (!found) {
            this.SelectedNode = null;
          }
        }
        Invalidate();
      }
    }

    private TreeNode FindTreeNode(string value) {
      TreeNode foundNode;
      foreach (TreeNode node in treeView.Nodes) {
        foundNode = this.FindAndReturnNode(node, value);
        if (foundNode != null) {
          return foundNode;
        }
      }
      return null;
    }

    /// <summary>
    /// Pre-order depth-first search: a node is tested before its children, so with duplicate Tags
    /// the first one in display order wins; nodes with a null Tag never match, but their children
    /// are still searched.
    /// </summary>
    private TreeNode FindAndReturnNode(TreeNode node, string value) {
      if (node.Tag != null) {
        if (node.Tag.ToString() == value) return node;
      }

      TreeNode foundNode;
      foreach (TreeNode child in node.Nodes) {
        foundNode = FindAndReturnNode(child, value);
        if (foundNode != null) return foundNode;
      }

      return null;
    }

    private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
      // Clicks left of the node's text bounds, such as on the expand glyph or the indentation, do
      // nothing here, so opening a branch doesn't pick it.
      if (e.X < e.Node.Bounds.Left) return;
      this.popup.HidePopup();
      this.SelectedNode = e.Node;
      this.Invalidate();
    }

    [Browsable(false)]
    public TreeView TreeView {
      get { return treeView; }
      set { treeView = value; }
    }

    /// <summary>
    /// Hover switches the drop-down button between Normal and Hot in OnPaint, so entering or
    /// leaving repaints.
    /// </summary>
    protected override void OnMouseEnter(EventArgs e) {
      base.OnMouseEnter(e);
      this.Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e) {
      base.OnMouseLeave(e);
      this.Invalidate();
    }

    /// <summary>
    /// A click that did not make this the active control (another control's Validating cancelled it)
    /// takes no mouse capture. Mono looks for the cancel in this control's own container, so it would
    /// capture anyway; with the button-up lost to the alert, every later click would come back here
    /// and validate the other control again.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e) {
      if (Parent != null && Parent.GetContainerControl().ActiveControl != this) { Capture = false; return; }
      base.OnMouseDown(e);
    }

    protected override void OnClick(EventArgs e) {
      // Clicking toggles: an open popup closes without changing the selection; otherwise
      // FocusReceived resets the tree before the popup opens.
      if (popup.Visible) {
        popup.HidePopup();
      }
      else {
        FocusReceived();
        this.OpenPopup();
      }
    }

    private void OpenPopup() {
      popup.Width = this.Width;
      popup.Height = 200;

      // Screen point at the control's bottom-left, so the popup starts just below the box.
      Point pointOnScreen = this.PointToScreen(new Point(0, this.Height));

      popup.Location = pointOnScreen;
      popup.ShowPopup(this.TopLevelControl as Form);
      Rectangle testBounds = popup.TestBounds;
      // The bounds reported by TestBounds are grown upward by the control's height. For example, a
      // 21-pixel box with a bounds top of 121 and a height of 200 becomes top 100 and height 221.
      popup.SetBounds(new Rectangle(testBounds.Left, testBounds.Top - this.Height, testBounds.Width, testBounds.Height + Height));

      this.txtSearch.Visible = true;
      this.txtSearch.Focus();
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);

      Color txtColor = ForeColor;

      if (this.Enabled) {
        e.Graphics.Clear(BackColor);
      }
      else {
        txtColor = Color.DarkGray;
        e.Graphics.Clear(ControlPaint.LightLight(Color.LightGray));
      }

      ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, Width, Height), Border3DStyle.SunkenInner);

      if (ComboBoxRenderer.IsSupported) {
        ComboBoxState state = ComboBoxState.Normal;
        // Hot is chosen from the cursor's screen position, and Disabled overrides it.
        if (this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position)) state = ComboBoxState.Hot;
        if (!this.Enabled) state = ComboBoxState.Disabled;
        ComboBoxRenderer.DrawDropDownButton(e.Graphics, new Rectangle(Width - 17, 1, 16, 19), state);
      }

      string textToDraw = (this.SelectedNode != null ? this.SelectedNode.Text : "Please Select");

      Image img = null;
      // An image is drawn only when SelectedImageIndex is a valid index into the tree's ImageList;
      // -1 or an index at or past the count leaves none.
      if (this.SelectedNode != null && this.treeView.ImageList != null && this.SelectedNode.SelectedImageIndex >= 0 && this.treeView.ImageList.Images.Count > this.SelectedNode.SelectedImageIndex) {
        img = this.treeView.ImageList.Images[this.SelectedNode.SelectedImageIndex];
      }

      float xPos = 3;
      if (img != null) {
        e.Graphics.DrawImage(img, new RectangleF(xPos, 3, img.Width, img.Height));
        xPos += img.Width + 3;
      }

      // When an image is drawn, the text starts after it and a 3-pixel gap.
      RectangleF textRect = new RectangleF(xPos, 3, Width - 17 - 4, Height - 6);      

      e.Graphics.DrawString(textToDraw, this.Font, new SolidBrush(txtColor), textRect);
    }

    private void InitializeComponent() {
      this.txtSearch = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // txtSearch
      // 
      this.txtSearch.AcceptsReturn = true;
      this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtSearch.Location = new System.Drawing.Point(0, 0);
      this.txtSearch.Multiline = true;
      this.txtSearch.Name = "txtSearch";
      this.txtSearch.Size = new System.Drawing.Size(240, 33);
      this.txtSearch.TabIndex = 0;
      this.txtSearch.Visible = false;
      this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
      this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
      // 
      // ComboTree
      // 
      this.Controls.Add(this.txtSearch);
      this.Name = "ComboTree";
      this.Size = new System.Drawing.Size(260, 33);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private void FindNodes(List<TreeNode> foundNodes, TreeNode node, string text) {
      // Matching is a case-insensitive substring test on node Text, and every node is visited,
      // including the children of matches.
      if(node.Text.ToLower().Contains(text.ToLower())) {
        // Matches become new nodes that carry only Text and Tag, so the results are a flat list
        // without hierarchy or images. For example, "ab" matching a parent "Abc" and its child
        // "Tab" gives two sibling rows.
        TreeNode foundNode = new TreeNode(node.Text);
        foundNode.Tag = node.Tag;
        foundNodes.Add(foundNode);
      }

      foreach(TreeNode child in node.Nodes) {
        this.FindNodes(foundNodes, child, text);
      }
    }

    private List<TreeNode> CopyTreeCollection() {
      List<TreeNode> newCollection = new List<TreeNode>();

      foreach (TreeNode node in treeView.Nodes) {
        // TreeNode.Clone copies each top-level node with its subtree, so the snapshot doesn't
        // share nodes with the tree.
        newCollection.Add(node.Clone() as TreeNode);
      }
      return newCollection;
    }

    private void txtSearch_KeyUp(object sender, KeyEventArgs e) {
      // Any key released in the search box opens the popup if it is closed.
      if (!popup.Visible) this.OpenPopup();
      // fullCollection is set by FocusReceived; after ClearNodes it is taken here from the nodes
      // the tree now holds.
      if (fullCollection == null) fullCollection = CopyTreeCollection();
      TreeNode node;
      // Whitespace-only text counts as empty and restores the whole snapshot. The snapshot nodes
      // themselves go into the tree, while search matches are cloned again before being added.
      if (txtSearch.Text.Trim() == "") {
        // Clearing comes first because a node still attached to the tree can't be added again.
        treeView.Nodes.Clear();
        foreach (TreeNode n in fullCollection) {
          node = n;
          treeView.Nodes.Add(node);
        }
      }
      else {
        List<TreeNode> foundNodes = new List<TreeNode>();
        foreach (TreeNode n in fullCollection) {
          node = n;
          this.FindNodes(foundNodes, node, txtSearch.Text);
        }

        treeView.Nodes.Clear();
        foreach (TreeNode n in foundNodes) {
          node = n;
          this.TreeView.Nodes.Add(node.Clone() as TreeNode);
        }
      }
    }

    private void txtSearch_KeyDown(object sender, KeyEventArgs e) {
      // Down arrow moves focus to the tree, so its Enter and Escape handlers take over.
      if (e.KeyCode == Keys.Down) {
        this.treeView.Focus();
        e.Handled = true;
      }
    }
  }
}
