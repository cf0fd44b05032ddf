/*
 * Shows one filter group as a small header control with the group name and edit and delete
 * buttons. Filtering and the filter list are delegated to the FilterListSettings passed to the
 * constructor, and the edit dialog can replace those settings when it is confirmed with OK.
 * Deletion goes through the Owner of FilterGroupSettings, which must be assigned through its
 * property before the delete button is clicked.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


#endregion

namespace Renlabex.Reports.Generation.Filters
{
    [Serializable]
    public class FilterGroup : UserControl
    {
        #region Private Members

        private Label label1;
        private Renlabex.Controls.ImageButton cmdDelete;
        private Renlabex.Controls.ImageButton cmdEditButton;
        private FilterListSettings filterListSettings;
        private FilterGroupSettings filterGroupSettings;

        #endregion

        #region Windows Form Designer Generated Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterGroup));
            this.label1 = new System.Windows.Forms.Label();
            this.cmdEditButton = new Renlabex.Controls.ImageButton();
            this.cmdDelete = new Renlabex.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(3, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(218, 29);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group Name";
            // 
            // cmdEditButton
            // 
            this.cmdEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditButton.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditButton.BorderColor = System.Drawing.Color.Transparent;
            this.cmdEditButton.ButtonText = "";
            this.cmdEditButton.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdEditButton.ImageOff")));
            this.cmdEditButton.ImageOn = global::Renlabex.Reports.Properties.Resources.window_view;
            this.cmdEditButton.Location = new System.Drawing.Point(227, 2);
            this.cmdEditButton.Name = "cmdEditButton";
            this.cmdEditButton.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdEditButton.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdEditButton.Size = new System.Drawing.Size(24, 24);
            this.cmdEditButton.TabIndex = 4;
            this.cmdEditButton.Tooltip = "";
            this.cmdEditButton.Click += new System.EventHandler(this.cmdEditButton_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDelete.BackColor = System.Drawing.Color.Transparent;
            this.cmdDelete.BorderColor = System.Drawing.Color.Transparent;
            this.cmdDelete.ButtonText = "";
            this.cmdDelete.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdDelete.ImageOff")));
            this.cmdDelete.ImageOn = global::Renlabex.Reports.Properties.Resources.delete;
            this.cmdDelete.Location = new System.Drawing.Point(257, 3);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdDelete.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdDelete.Size = new System.Drawing.Size(24, 24);
            this.cmdDelete.TabIndex = 3;
            this.cmdDelete.Tooltip = "";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // FilterGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdEditButton);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.label1);
            this.Name = "FilterGroup";
            this.Size = new System.Drawing.Size(284, 31);
            this.ResumeLayout(false);

        }
        public FilterGroupSettings FilterGroupSettings
        {
            get { return filterGroupSettings; }
            set { filterGroupSettings = value; }
        }
        #endregion

        private IContainer components = null;

        /// <summary>
        /// The label is filled after InitializeComponent because the designer code first assigns
        /// its placeholder text.
        /// </summary>
        public FilterGroup(FilterListSettings filterListSettings)
        {
            this.filterListSettings = filterListSettings;
            this.InitializeComponent();

            label1.Text = filterListSettings.GroupName;
        }

        /// <summary>
        /// This form leaves filterListSettings null, so Filter, AllFilters and the edit button
        /// depend on the other constructor.
        /// </summary>
        public FilterGroup()
        {
 	         InitializeComponent();
        }

        #region Public Methods and Properties
        public ArrayList Filter(DataTable reportData)
        {
            return filterListSettings.FilterList.Filter(reportData);
        }

        public List<IFilter> AllFilters
        {
            get 
            { 
                return filterListSettings.AllFilters; 
            }
        }
        #endregion

        #region Button Handlers
        private void cmdEditButton_Click(object sender, EventArgs e)
        {
            frmGroupEdit edit = new frmGroupEdit(filterListSettings);
            if (edit.ShowDialog() == DialogResult.OK)
            {
                // The settings are replaced only when the dialog returns OK; cancelling keeps the
                // current ones.
                filterListSettings = edit.Group;
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Removal is handed to the owner of the group settings rather than done by this
            // control itself.
            filterGroupSettings.Owner.RemoveFilter(filterGroupSettings);
        }
        #endregion

    }
}
