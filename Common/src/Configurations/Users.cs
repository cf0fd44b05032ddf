/*
 * Lists active users in a grid and lets an administrator add, edit or deactivate them, or open the
 * permission template editor. The constructor builds the controls, defines the grid's columns and
 * data control, and then loads the list. LoadUsers queries the database and rebinds the grid; the
 * add, edit and remove handlers call it again after a confirmed change. The grid's SelectedValue
 * holds the user id, which edit and remove use to pick their target. SmallIconListItem exposes
 * this screen's title, description and icon as an entry that refers back to the screen.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Controls.IconList;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Users Screen
    /// </summary>
	public class Users : ConfigurationTool
	{
		private System.ComponentModel.IContainer components = null;

		#region Constructor + Variables
		/// <summary>
		/// Grid bound to the table from LoadUsers; its selection drives the edit and remove
		/// handlers.
		/// </summary>
		private RenlabexGrid lstUsers;
		private Label label1;
		/// <summary>
		/// Each SecureButton gets a SecurityFunction path and a DeniedMessage in
		/// InitializeComponent.
		/// </summary>
		private SecureButton cmdAdd;
        private SecureButton cmdEdit;
		private SecureButton cmdRemove;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private LinkLabel lblEditPermissions;

		/// <summary>
		/// InitializeComponent must run first because it creates lstUsers, which the column and
		/// width setup below uses.
		/// </summary>
		public Users() : base()
		{
            //
            // Required for Windows Form Designer support.
            //
			InitializeComponent();
             
                        
            // Read back through base.Title and base.Description when SmallIconListItem builds its
            // entry.
            Title = "Users";
            Description = "Create and manage usernames and passwords.";

            // Each column key must match a column name returned by the query in LoadUsers, or that
            // column stays blank.
            this.lstUsers.Columns.NewColumn("user_code", "Username");
            this.lstUsers.Columns.NewColumn("user_name", "Name");
            this.lstUsers.Columns.NewColumn("group_name", "Permission Template");

            lstUsers.DataControl = new RenlabexGridDataControlDataTable(lstUsers);
            // One width entry per column, in the order the columns were added above.
            lstUsers.ColumnWidths = "100,100%,100";

            
            // Runs only after the columns and data control are set up, so the first load binds to
            // them.
            LoadUsers();		
        }

        /// <summary>
        /// Each call replaces the grid's DataSource with a freshly queried table rather than
        /// updating rows in place.
        /// </summary>
        private void LoadUsers()
        {
            // user_id comes first in the select list. The edit and remove handlers treat the
            // grid's SelectedValue as that user id. Only active users are listed. The LEFT JOIN
            // keeps users with no permission template, whose template column is then empty.
            DataTable userList = DataManager.Query("SELECT user_id,* FROM tblUser LEFT JOIN tblUserGroup ON tblUser.group_id = tblUserGroup.group_id WHERE user_active = 1 ORDER BY user_name");
            lstUsers.DataSource = userList;
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Users));
            this.lstUsers = new Renlabex.Controls.RenlabexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdRemove = new Renlabex.Omega.Controls.SecureButton();
            this.cmdEdit = new Renlabex.Omega.Controls.SecureButton();
            this.cmdAdd = new Renlabex.Omega.Controls.SecureButton();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.lblEditPermissions = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lstUsers
            // 
            this.lstUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstUsers.BackColor = System.Drawing.Color.White;
            this.lstUsers.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstUsers.BorderWidth = 1;
            this.lstUsers.DefaultColumnWidth = 100;
            this.lstUsers.DefaultRowHeight = 18;
            this.lstUsers.EmptyMessage = "No Users setup";
            this.lstUsers.FireEvents = true;
            this.lstUsers.GridBehaviour = null;
            this.lstUsers.HeadingHeight = 18;
            this.lstUsers.Location = new System.Drawing.Point(3, 48);
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.PrintColumnWidths = "";
            this.lstUsers.PrintLandscape = false;
            this.lstUsers.PrintTitle = "Untitled";
            this.lstUsers.SelectedIndex = -1;
            this.lstUsers.SelectedValue = null;
            this.lstUsers.Size = new System.Drawing.Size(190, 148);
            this.lstUsers.SortColumn = null;
            this.lstUsers.SortDirection = true;
            this.lstUsers.TabIndex = 0;
            this.lstUsers.VScrollPosition = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(313, 35);
            this.label1.TabIndex = 1;
            this.label1.Text = "You can set up as many different usernames for the Omega System as you require. Active usernames are listed here.";
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemove.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRemove.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemove.Location = new System.Drawing.Point(199, 116);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.SecurityFunction = "Administration\\Users\\Remove";
            this.cmdRemove.Size = new System.Drawing.Size(117, 28);
            this.cmdRemove.TabIndex = 2;
            this.cmdRemove.Text = "    &Remove User";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEdit.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdEdit.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEdit.Location = new System.Drawing.Point(199, 82);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.SecurityFunction = "Administration\\Users\\Edit";
            this.cmdEdit.Size = new System.Drawing.Size(117, 28);
            this.cmdEdit.TabIndex = 2;
            this.cmdEdit.Text = "    &Edit User";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAdd.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAdd.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAdd.Location = new System.Drawing.Point(199, 48);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.SecurityFunction = "Administration\\Users\\Add";
            this.cmdAdd.Size = new System.Drawing.Size(117, 28);
            this.cmdAdd.TabIndex = 2;
            this.cmdAdd.Text = "    &Add User";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // infoImage1
            // 
            this.infoImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(4, 202);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 3;
            this.infoImage1.Tooltip = "";
            // 
            // lblEditPermissions
            // 
            this.lblEditPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEditPermissions.AutoSize = true;
            this.lblEditPermissions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEditPermissions.Location = new System.Drawing.Point(26, 202);
            this.lblEditPermissions.Name = "lblEditPermissions";
            this.lblEditPermissions.Size = new System.Drawing.Size(128, 13);
            this.lblEditPermissions.TabIndex = 4;
            this.lblEditPermissions.TabStop = true;
            this.lblEditPermissions.Text = "Edit permission templates.";
            this.lblEditPermissions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEditPermissions_LinkClicked);
            // 
            // Users
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblEditPermissions);
            this.Controls.Add(this.infoImage1);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstUsers);
            this.Name = "Users";
            this.Priority = 20;
            this.SecurityCode = "System Setup";
            this.Size = new System.Drawing.Size(319, 224);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public override SmallIconListItem SmallIconListItem
        {
            get
            {
                // A new item is built on every read. Reference points back to this screen so the
                // icon list can open it.
                SmallIconListItem item = new SmallIconListItem();
                item.Image = Omega.Properties.Resources.user1_lock_24;
                item.Description = base.Description;
                item.Title = base.Title;
                item.Reference = this;

                return item;
            }
        }

        #region Control Events

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // The parameterless constructor is used here, while cmdEdit passes the selected user
            // id.
            frmUserEdit edit = new frmUserEdit();
            // The list is reloaded only when the dialog returns OK, so a cancelled edit leaves the
            // grid as it was.
            if (edit.ShowDialog() == DialogResult.OK)
                LoadUsers();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected, and SelectedValue cannot be used then.
            if (lstUsers.SelectedIndex == -1)
            {
                Renlabex.Controls.Prompt.Alert("Please select a user from the list to edit.", "Users");
                return;
            }
            
            // SelectedValue is the user_id of the selected row, passed as text to the edit dialog.
            frmUserEdit edit = new frmUserEdit(lstUsers.SelectedValue.ToString());
            if (edit.ShowDialog() == DialogResult.OK)
                LoadUsers();
        }

        private void cmdRemove_Click(object sender, EventArgs e)
		{
			if (lstUsers.SelectedIndex == -1)
			{
                Renlabex.Controls.Prompt.Alert("Please select a user from the list to remove.", "Users");
				return;
			}
			
			// Any answer other than Yes leaves the user active and the grid unchanged.
			if(Renlabex.Controls.Prompt.YesNo("Are you sure you wish to delete this user?",
                "Delete User") == DialogResult.Yes)
			{
                // Removal only clears user_active and leaves the row in tblUser. LoadUsers filters
                // the user out, so it drops from the list.
                DataManager.Execute("UPDATE tblUser SET user_active = 0 WHERE user_id = " + lstUsers.SelectedValue.ToString());
				LoadUsers();
			}
		}

        #endregion

        /// <summary>
        /// The grid is not reloaded after this dialog closes, so changed template names show only
        /// after the next LoadUsers.
        /// </summary>
        private void lblEditPermissions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmPermissionTemplates frm = new frmPermissionTemplates();
            frm.ShowDialog();
        }
    }
}
