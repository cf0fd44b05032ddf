/*
 * Builds a tree of security function paths from the inventory's SecurityItems node and lets the
 * user set each one to Allowed, Denied or Not Specified for one user or one group. LoadItems
 * removes repeated names, then AddNode and CreateChild split each path into nested nodes and store
 * the full path in each node's Tag. Selecting a node calls LoadCurrentSetting, which saves the
 * path in currentPermission and sets the matching radio button while loading is true. Later user
 * clicks reach the shared CheckedChanged handler, which rewrites that path's row in
 * tblSecurityPriv.
 */
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Edits the permissions of one user or one user group. Each change is written to
    /// tblSecurityPriv as soon as an option is picked, so the OK button only closes the form.
    /// </summary>
    public class frmPermissions : Renlabex.Omega.Controls.OmegaBaseForm
    {
        #region Private Members

        /// <summary>
        /// Holds the user_id or group_id of the subject. It is added to every query without quotes,
        /// so it must be valid in that position.
        /// </summary>
        private string id = "";
        /// <summary>
        /// Chooses the name table, the ID column, and whether TestByUser or TestByGroup is called.
        /// </summary>
        private bool isUser = false;
        /// <summary>
        /// Set while LoadCurrentSetting moves the radio buttons, so the change handler does not
        /// rewrite the stored row.
        /// </summary>
        private bool loading = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the full backslash path of the selected node. The radio buttons can't be clicked
        /// before a node is selected, because pnlPermission starts hidden.
        /// </summary>
        private string currentPermission = "";
        #endregion
        public frmPermissions(string id, bool isUser)
            : base()
        {
            this.InitializeComponent();
            this.id = id;
            this.isUser = isUser;

            // Separates the caption from the name appended below.
            this.label1.Text += " ";
            if (isUser)
                this.label1.Text += (DataManager.ReturnValue("SELECT user_name FROM tblUser WHERE user_id = " + id)).ToString();
            else
                this.label1.Text += (DataManager.ReturnValue("SELECT group_name FROM tblUserGroup WHERE group_id = " + id)).ToString();

            // Runs after InitializeComponent, because the tree view must exist before nodes can be
            // added to it.
            LoadItems();
        }

        private void LoadItems()
        {
            XmlNode node = ModuleInventory.Node.ReturnNodeByType("SecurityItems");
            // Names are kept in the order they first appear, so the tree keeps the inventory's
            // order.
            List<string> list = new List<string>();
            // A name that appears more than once is added to the tree only once.
            foreach (XmlNode childNode in node.Nodes)
            {
                if (!list.Contains(childNode.Name))
                    list.Add(childNode.Name);
            }

            // Paths that begin with the same segments share those nodes. For example, "A\B" and
            // "A\C" become two children under one "A" node.
            foreach (string item in list)
                AddNode(item);
        }

        /// <summary>
        /// Splits a backslash path into one tree node per segment and reuses nodes that already
        /// exist. For example, "Administration\Permissions" gives "Administration" tagged
        /// "Administration", with a child "Permissions" tagged "Administration\Permissions".
        /// </summary>
        private void AddNode(string path)
        {
            // StringSplitOptions.None keeps empty segments. So "A\" gives the parts "A" and "",
            // which adds a node with empty text under "A", tagged "A\".
            string[] parts = path.Split(new string[] { "\\" },
                               StringSplitOptions.None);

            // Starting from null places the first segment at the root.
            TreeNode currentNode = null;
            string history = "";
            foreach (string child in parts)
            {
                currentNode = CreateChild(currentNode, child, history);
                // The trailing backslash lets CreateChild build the full path as history + child.
                history += child + "\\";
            }
        }

        /// <summary>
        /// Returns the node for the segment, and AddNode uses that node as the parent of the next
        /// segment.
        /// </summary>
        private TreeNode CreateChild(TreeNode parent, string child, string history)
        {
            TreeNodeCollection nodes;
            if (parent == null)
            {
                nodes = this.tvPermissions.Nodes;
            }
            else
                nodes = parent.Nodes;

            // Nodes are keyed by segment text, so a repeated segment under the same parent returns
            // the existing node.
            if (nodes.ContainsKey(child))
            {
                return nodes[child];
            }
            else
            {
                // The segment is both the key and the text. TreeNodeCollection ignores case when
                // it compares keys, so "Reports" and "reports" under the same parent share one
                // node.
                TreeNode newNode = nodes.Add(child, child);
                newNode.Tag = history + child;
                return newNode;
            }
        }

        private void tvPermissions_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // CreateChild sets a Tag on every node, so the Tag always holds the full path.
            LoadCurrentSetting(e.Node.Tag.ToString());
        }

        private void LoadCurrentSetting(string permission)
        {
            // Setting Checked raises CheckedChanged right away, so the flag must be set before any
            // radio button changes.
            loading = true;
            this.currentPermission = permission;
            // Both panels sit at the same position, so only one may be visible.
            this.pnlInstruct.Visible = false;
            this.pnlPermission.Visible = true;
            SecurityState state;
            if (this.isUser)
                state = SecurityManager.TestByUser(this.currentPermission, this.id, SecurityState.Undecided);
            else
                state = SecurityManager.TestByGroup(this.currentPermission, this.id);

            // Any other state leaves the radio buttons as they were.
            switch (state)
            {
                case SecurityState.Undecided:
                    this.rbUnspecified.Checked = true;
                    break;
                case SecurityState.Allowed:
                    this.rbAllowed.Checked = true;
                    break;
                case SecurityState.Denied:
                    this.rbDenied.Checked = true;
                    break;
            }
            loading = false;
        }

        /// <summary>
        /// Shared by all three radio buttons, so one click raises it for both the button being
        /// unchecked and the one being checked. The result depends only on which button is checked
        /// at the time, so the repeat is harmless.
        /// </summary>
        private void rbAllowed_CheckedChanged(object sender, EventArgs e)
        {
            if (loading) return;

            // The column name matches the isUser choice made in the constructor.
            string field = this.isUser ? "user_id" : "group_id";
            // Quotes are doubled so the code fits inside the SQL string literal.
            string permission = (this.currentPermission ?? "").Replace("'", "''");

            // The delete comes first so at most one row exists per subject and function. "Not
            // Specified" leaves no row at all.
            DataManager.Execute("DELETE FROM tblSecurityPriv WHERE " + field + " = " + id + " AND security_func_code = '" + permission + "'");

            // For example, user 5 choosing Allowed on "Administration\Permissions" deletes any
            // existing row, then inserts user_id 5, that code, and a true state.
            if (this.rbAllowed.Checked)
                DataManager.Execute("INSERT INTO tblSecurityPriv ( " + field + ", security_func_code, security_priv_state ) VALUES ( " + id + ", '" + permission + "', " + DataManager.ReturnValueAsString(true, SqlType.Bool) + " )");
            if (this.rbDenied.Checked)
                DataManager.Execute("INSERT INTO tblSecurityPriv ( " + field + ", security_func_code, security_priv_state ) VALUES ( " + id + ", '" + permission + "', " + DataManager.ReturnValueAsString(false, SqlType.Bool) + " )");
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPermissions));
            this.label1 = new System.Windows.Forms.Label();
            this.tvPermissions = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlInstruct = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlPermission = new Renlabex.Controls.GroupBoxArea();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rbUnspecified = new System.Windows.Forms.RadioButton();
            this.rbAllowed = new System.Windows.Forms.RadioButton();
            this.rbDenied = new System.Windows.Forms.RadioButton();
            this.cmdSave = new Renlabex.Omega.Controls.SecureButton();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.pnlInstruct.SuspendLayout();
            this.pnlPermission.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.pnlPermission);
            this.screenPanel1.Controls.Add(this.pnlInstruct);
            this.screenPanel1.Controls.Add(this.tvPermissions);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.user1_lock_24_shadow;
            this.screenPanel1.ScreenName = "Configure Permissions";
            this.screenPanel1.Size = new System.Drawing.Size(558, 337);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdSave);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 337);
            this.pnlButtonBar.Size = new System.Drawing.Size(558, 50);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Configure Permissions For:";
            // 
            // tvPermissions
            // 
            this.tvPermissions.Location = new System.Drawing.Point(11, 93);
            this.tvPermissions.Name = "tvPermissions";
            this.tvPermissions.Size = new System.Drawing.Size(233, 224);
            this.tvPermissions.TabIndex = 1;
            this.tvPermissions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPermissions_AfterSelect);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Available Permissions";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.Location = new System.Drawing.Point(24, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(246, 43);
            this.label3.TabIndex = 3;
            this.label3.Text = "To configure individual permissions, simply select a permisison item from the tree" +
                " on the left.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlInstruct
            // 
            this.pnlInstruct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInstruct.Controls.Add(this.label4);
            this.pnlInstruct.Controls.Add(this.label3);
            this.pnlInstruct.Location = new System.Drawing.Point(254, 93);
            this.pnlInstruct.Name = "pnlInstruct";
            this.pnlInstruct.Size = new System.Drawing.Size(292, 224);
            this.pnlInstruct.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.Location = new System.Drawing.Point(22, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(246, 43);
            this.label4.TabIndex = 4;
            this.label4.Text = "Note: Setting the permissions for a branch will also apply automatically to all s" +
                "ub items.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPermission
            // 
            this.pnlPermission.BackColor = System.Drawing.Color.White;
            this.pnlPermission.BarColor = System.Drawing.Color.DarkRed;
            this.pnlPermission.Controls.Add(this.pictureBox1);
            this.pnlPermission.Controls.Add(this.label6);
            this.pnlPermission.Controls.Add(this.label5);
            this.pnlPermission.Controls.Add(this.rbUnspecified);
            this.pnlPermission.Controls.Add(this.rbAllowed);
            this.pnlPermission.Controls.Add(this.rbDenied);
            this.pnlPermission.DisabledBarColor = System.Drawing.Color.Transparent;
            this.pnlPermission.Highlighted = false;
            this.pnlPermission.Location = new System.Drawing.Point(254, 93);
            this.pnlPermission.Name = "pnlPermission";
            this.pnlPermission.Size = new System.Drawing.Size(292, 224);
            this.pnlPermission.TabIndex = 7;
            this.pnlPermission.Title = "Change Permission Setting";
            this.pnlPermission.TitleColor = System.Drawing.Color.White;
            this.pnlPermission.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pnlPermission.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Renlabex.Omega.Properties.Resources.help2;
            this.pictureBox1.Location = new System.Drawing.Point(18, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(40, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(231, 57);
            this.label6.TabIndex = 3;
            this.label6.Text = "Choosing \'Not Specified\' will mean that the overall permission setting for this" +
                " item will be inherited from permissions higher up, or from their permission temp" +
                "late.";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(40, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(231, 44);
            this.label5.TabIndex = 3;
            this.label5.Text = "To change the permission setting for this item, simply choose Allowed or Denied f" +
                "rom the options below.";
            // 
            // rbUnspecified
            // 
            this.rbUnspecified.AutoSize = true;
            this.rbUnspecified.Location = new System.Drawing.Point(18, 189);
            this.rbUnspecified.Name = "rbUnspecified";
            this.rbUnspecified.Size = new System.Drawing.Size(89, 17);
            this.rbUnspecified.TabIndex = 2;
            this.rbUnspecified.TabStop = true;
            this.rbUnspecified.Text = "Not Specified";
            this.rbUnspecified.UseVisualStyleBackColor = true;
            this.rbUnspecified.CheckedChanged += new System.EventHandler(this.rbAllowed_CheckedChanged);
            // 
            // rbAllowed
            // 
            this.rbAllowed.AutoSize = true;
            this.rbAllowed.Location = new System.Drawing.Point(18, 143);
            this.rbAllowed.Name = "rbAllowed";
            this.rbAllowed.Size = new System.Drawing.Size(62, 17);
            this.rbAllowed.TabIndex = 0;
            this.rbAllowed.TabStop = true;
            this.rbAllowed.Text = "Allowed";
            this.rbAllowed.UseVisualStyleBackColor = true;
            this.rbAllowed.CheckedChanged += new System.EventHandler(this.rbAllowed_CheckedChanged);
            // 
            // rbDenied
            // 
            this.rbDenied.AutoSize = true;
            this.rbDenied.Location = new System.Drawing.Point(18, 166);
            this.rbDenied.Name = "rbDenied";
            this.rbDenied.Size = new System.Drawing.Size(59, 17);
            this.rbDenied.TabIndex = 1;
            this.rbDenied.TabStop = true;
            this.rbDenied.Text = "Denied";
            this.rbDenied.UseVisualStyleBackColor = true;
            this.rbDenied.CheckedChanged += new System.EventHandler(this.rbAllowed_CheckedChanged);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(437, 9);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.SecurityFunction = "Administration\\Permissions";
            this.cmdSave.Size = new System.Drawing.Size(109, 29);
            this.cmdSave.TabIndex = 5;
            this.cmdSave.Text = "&OK";
            this.cmdSave.UseVisualStyleBackColor = true;
            // 
            // frmPermissions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 387);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPermissions";
            this.Text = "Configure Permissions";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlInstruct.ResumeLayout(false);
            this.pnlPermission.ResumeLayout(false);
            this.pnlPermission.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView tvPermissions;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlInstruct;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// DialogResult is OK and no Click handler is attached, so the button only closes the
        /// dialog and returns OK. Every change has already been written.
        /// </summary>
        private SecureButton cmdSave;
        private GroupBoxArea pnlPermission;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbUnspecified;
        private System.Windows.Forms.RadioButton rbAllowed;
        private System.Windows.Forms.RadioButton rbDenied;
        private PictureBox pictureBox1;
        private Label label6;
    }
}
