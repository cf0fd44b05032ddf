/*
 * Shows a small dialog that adds a row to tblCategory or renames an existing one. The constructor
 * used decides the mode: the ID constructor stores the ID and fills the text box with the current
 * name from the database. Save runs an INSERT when categoryID is empty and an UPDATE otherwise,
 * then closes. Cancel closes without writing anything.
 */
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Adds a report category, or renames one when constructed with an ID.
    /// </summary>
    public class frmCategory : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Empty means a new category, and saving inserts a row.
        /// </summary>
        private string categoryID = "";
        /// <summary>
        /// Written only on insert. A rename leaves category_grouping unchanged.
        /// </summary>
        private bool grouping = false;

        
        /// <summary>
        /// New-category mode. The empty ID makes Save insert, and the grouping flag is written into
        /// the new row.
        /// </summary>
        public frmCategory(bool grouping)
            : base()
        {
            InitializeComponent();
            categoryID = "";
            this.grouping = grouping;
        }

        /// <summary>
        /// categoryID is added to the SQL text as it is, with no quotes, so it must be a value the
        /// queries accept as a category_id.
        /// </summary>
        public frmCategory(string categoryID, bool grouping)
            : base()
        {
            InitializeComponent();
            this.categoryID = categoryID;
            this.grouping = grouping;
            // Shows the current name so it can be edited in place.
            this.txtCategory.Text = (DataManager.ReturnValue("SELECT category_name FROM tblCategory WHERE category_id = " + this.categoryID)).ToString();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (this.categoryID == "")
            {
                // ReturnValueAsString turns the typed name and the grouping flag into SQL text,
                // using the SqlType given for each.
                DataManager.Execute("INSERT INTO tblCategory (category_name, category_grouping) VALUES (" + DataManager.ReturnValueAsString(txtCategory.Text, Core.SqlType.String) + ", " + DataManager.ReturnValueAsString(grouping, Core.SqlType.Bool) + " )");
            }
            else
                DataManager.Execute("UPDATE tblCategory SET category_name = " + DataManager.ReturnValueAsString(txtCategory.Text, Core.SqlType.String) + " WHERE category_id = " + this.categoryID);

            // The form closes after either statement. An empty name is written as typed, because
            // nothing checks the text first.
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategory));
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdSave = new Renlabex.Omega.Controls.SecureButton();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.checkbox_shadow_24;
            this.screenPanel1.ScreenName = "Review Category";
            this.screenPanel1.Size = new System.Drawing.Size(248, 147);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdSave);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 147);
            this.pnlButtonBar.Size = new System.Drawing.Size(248, 50);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.txtCategory);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(12, 46);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(224, 87);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Enter the category name";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // txtCategory
            // 
            this.txtCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCategory.Location = new System.Drawing.Point(71, 41);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(140, 20);
            this.txtCategory.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Category";
            // 
            // cmdSave
            // 
            this.cmdSave.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(12, 9);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.SecurityFunction = "Administration\\Configuration\\Categories";
            this.cmdSave.Size = new System.Drawing.Size(109, 29);
            this.cmdSave.TabIndex = 2;
            this.cmdSave.Text = "    &Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(127, 9);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(109, 29);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmCategory
            // 
            this.AcceptButton = this.cmdSave;
            this.AccessibleDescription = "Allows editing and entering of categories";
            this.AccessibleName = "Review Category";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 197);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategory";
            this.Text = "Review Category";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// AcceptButton points at this button, so pressing Enter also saves.
        /// </summary>
        private SecureButton cmdSave;
        private Button cmdCancel;

    }
}
