/*
 * Edits one permission template row of tblUserGroup. The parameterless constructor starts a new
 * record, and the string constructor loads an existing record by id and fills the form from it.
 * Save writes the name back and copies the stored group_id into groupId. The Permissions button
 * depends on that id, because a template must be saved before frmPermissions can open for it, so
 * an empty groupId marks a template that has not been saved yet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Renlabex;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	public class frmGroupEdit : OmegaBaseForm
	{
		private Table tblGroup;
        private SecureButton cmdPermissionSettings;
        private GroupBoxArea groupBoxArea1;
        private TextBox group_name;
        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private Label label1;
        private Label label2;
        private Button cmdCancel;
        private Button cmdSave;
        /// <summary>
        /// Stays empty until a record is loaded or first saved; cmdPermissionSettings_Click treats
        /// the empty string as an unsaved template.
        /// </summary>
        private string groupId = "";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public frmGroupEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.tblGroup = RelationshipManager.Tables["tblUserGroup"];
            // Because this is a new record, the later tblGroup.Save inserts a template instead of
            // updating one.
            this.tblGroup.NewRecord();

		}

		public frmGroupEdit(string groupId)
		{
			InitializeComponent();

            this.groupId = groupId;
            this.tblGroup = RelationshipManager.Tables["tblUserGroup"];
            long id;
            // A non-numeric id leaves id at 0, so the query becomes "group_id = 0".
            long.TryParse(groupId, out id);
            this.tblGroup.Query("group_id = " + id);
            this.tblGroup.PopulateControlData(this.groupBoxArea1);
		}

        private void cmdPermissionSettings_Click(object sender, EventArgs e)
        {
            if (groupId == "")
            {
                if (Prompt.YesNo("To change permission settings this new template must be saved. Would you like to continue?", "Permission Settings") == DialogResult.Yes)
                {
                    // Once this Save succeeds, groupId holds the new id, so later clicks open the
                    // permissions straight away without asking again.
                    if (!Save()) return;
                }
                else
                    return;
            }
            var form = new frmPermissions(groupId, false);
            form.ShowDialog();
        }

        private bool Save()
        {
            if (group_name.Text.Trim().Length == 0)
            {
                Prompt.Information("Sorry you must enter a template name.", "Permission Settings");
                return false;
            }
            // The name is stored as typed, including spaces; only the emptiness check uses the
            // trimmed text.
            this.tblGroup.CurrentRow["group_name"] = this.group_name.Text;
            this.tblGroup.Save();

            this.groupId = tblGroup.CurrentRow["group_id"].ToString();

            return true;
        }
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // DialogResult is set to OK only after a successful save; Cancel closes through the
            // designer-set DialogResult.Cancel.
            if(!Save()) return;

            this.DialogResult = DialogResult.OK;
            
            this.Close();
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGroupEdit));
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.group_name = new System.Windows.Forms.TextBox();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdPermissionSettings = new Renlabex.Omega.Controls.SecureButton();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.lock_view_24_shadow;
            this.screenPanel1.ScreenName = "Permission Template Settings";
            this.screenPanel1.Size = new System.Drawing.Size(458, 193);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdSave);
            this.pnlButtonBar.Controls.Add(this.cmdPermissionSettings);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 193);
            this.pnlButtonBar.Size = new System.Drawing.Size(458, 50);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.group_name);
            this.groupBoxArea1.Controls.Add(this.ideaImage1);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(42, 45);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(369, 132);
            this.groupBoxArea1.TabIndex = 4;
            this.groupBoxArea1.Title = "Template Details";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // group_name
            // 
            this.group_name.Location = new System.Drawing.Point(71, 32);
            this.group_name.Name = "group_name";
            this.group_name.Size = new System.Drawing.Size(271, 20);
            this.group_name.TabIndex = 1;
            // 
            // ideaImage1
            // 
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(40, 70);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(22, 16);
            this.ideaImage1.TabIndex = 6;
            this.ideaImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(68, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(286, 44);
            this.label1.TabIndex = 2;
            this.label1.Text = "Enter a name which broadly represents the users who will be using the template. E" +
                ".g.  \'Finance\', or \'Reporting Only\'";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Name";
            // 
            // cmdPermissionSettings
            // 
            this.cmdPermissionSettings.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdPermissionSettings.Image = global::Renlabex.Omega.Properties.Resources.lock_ok;
            this.cmdPermissionSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPermissionSettings.Location = new System.Drawing.Point(150, 10);
            this.cmdPermissionSettings.Name = "cmdPermissionSettings";
            this.cmdPermissionSettings.SecurityFunction = "Administration\\Permissions";
            this.cmdPermissionSettings.Size = new System.Drawing.Size(165, 28);
            this.cmdPermissionSettings.TabIndex = 5;
            this.cmdPermissionSettings.Text = "&Permission Settings...";
            this.cmdPermissionSettings.UseVisualStyleBackColor = true;
            this.cmdPermissionSettings.Click += new System.EventHandler(this.cmdPermissionSettings_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(14, 10);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(94, 28);
            this.cmdSave.TabIndex = 6;
            this.cmdSave.Text = "&Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(353, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(93, 28);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmGroupEdit
            // 
            this.AcceptButton = this.cmdSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(458, 243);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGroupEdit";
            this.Text = "Permission Template Settings";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
