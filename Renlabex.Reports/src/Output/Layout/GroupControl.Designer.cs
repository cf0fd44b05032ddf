namespace Renlabex.Reports.Output.Layout
{
    partial class GroupControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.pnlGroupBy = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblGroupBy = new System.Windows.Forms.Label();
            this.pnlGroupHeader = new System.Windows.Forms.Panel();
            this.lblGroupHeading = new System.Windows.Forms.Label();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlCount = new System.Windows.Forms.Panel();
            this.txtCountLabel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkShowCount = new System.Windows.Forms.CheckBox();
            this.lstBody = new Renlabex.Reports.Layout.SimpleDesigner.Controls.ColumnLayout();
            this.cmdColumnTotals = new Renlabex.Controls.ImageButton();
            this.cmdAddContents = new Renlabex.Controls.ImageButton();
            this.cmdGroupHeadingFields = new Renlabex.Controls.ImageButton();
            this.cmdDeleteGroup = new Renlabex.Controls.ImageButton();
            this.cmdGroupBy = new Renlabex.Controls.ImageButton();
            this.pnlGroupBy.SuspendLayout();
            this.pnlGroupHeader.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.pnlCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGroupBy
            // 
            this.pnlGroupBy.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlGroupBy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGroupBy.Controls.Add(this.cmdDeleteGroup);
            this.pnlGroupBy.Controls.Add(this.label1);
            this.pnlGroupBy.Controls.Add(this.cmdGroupBy);
            this.pnlGroupBy.Controls.Add(this.lblGroupBy);
            this.pnlGroupBy.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGroupBy.Location = new System.Drawing.Point(0, 0);
            this.pnlGroupBy.Name = "pnlGroupBy";
            this.pnlGroupBy.Size = new System.Drawing.Size(290, 24);
            this.pnlGroupBy.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group Heading:";
            // 
            // lblGroupBy
            // 
            this.lblGroupBy.AutoSize = true;
            this.lblGroupBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupBy.Location = new System.Drawing.Point(88, 5);
            this.lblGroupBy.Name = "lblGroupBy";
            this.lblGroupBy.Size = new System.Drawing.Size(37, 13);
            this.lblGroupBy.TabIndex = 1;
            this.lblGroupBy.Text = "None";
            // 
            // pnlGroupHeader
            // 
            this.pnlGroupHeader.BackColor = System.Drawing.SystemColors.Control;
            this.pnlGroupHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGroupHeader.Controls.Add(this.lblGroupHeading);
            this.pnlGroupHeader.Controls.Add(this.cmdGroupHeadingFields);
            this.pnlGroupHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGroupHeader.Location = new System.Drawing.Point(0, 24);
            this.pnlGroupHeader.Name = "pnlGroupHeader";
            this.pnlGroupHeader.Size = new System.Drawing.Size(290, 24);
            this.pnlGroupHeader.TabIndex = 2;
            // 
            // lblGroupHeading
            // 
            this.lblGroupHeading.AutoSize = true;
            this.lblGroupHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupHeading.Location = new System.Drawing.Point(3, 4);
            this.lblGroupHeading.Name = "lblGroupHeading";
            this.lblGroupHeading.Size = new System.Drawing.Size(37, 13);
            this.lblGroupHeading.TabIndex = 2;
            this.lblGroupHeading.Text = "None";
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBody.Controls.Add(this.pnlCount);
            this.pnlBody.Controls.Add(this.chkShowCount);
            this.pnlBody.Controls.Add(this.cmdColumnTotals);
            this.pnlBody.Controls.Add(this.lstBody);
            this.pnlBody.Controls.Add(this.cmdAddContents);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 48);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(290, 140);
            this.pnlBody.TabIndex = 4;
            // 
            // pnlCount
            // 
            this.pnlCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlCount.Controls.Add(this.txtCountLabel);
            this.pnlCount.Controls.Add(this.label2);
            this.pnlCount.Location = new System.Drawing.Point(3, 108);
            this.pnlCount.Name = "pnlCount";
            this.pnlCount.Size = new System.Drawing.Size(277, 24);
            this.pnlCount.TabIndex = 6;
            this.pnlCount.Visible = false;
            // 
            // txtCountLabel
            // 
            this.txtCountLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCountLabel.Location = new System.Drawing.Point(77, 3);
            this.txtCountLabel.Name = "txtCountLabel";
            this.txtCountLabel.Size = new System.Drawing.Size(184, 20);
            this.txtCountLabel.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Count Label:";
            // 
            // chkShowCount
            // 
            this.chkShowCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowCount.AutoSize = true;
            this.chkShowCount.Location = new System.Drawing.Point(4, 90);
            this.chkShowCount.Name = "chkShowCount";
            this.chkShowCount.Size = new System.Drawing.Size(84, 17);
            this.chkShowCount.TabIndex = 3;
            this.chkShowCount.Text = "Show Count";
            this.chkShowCount.UseVisualStyleBackColor = true;
            this.chkShowCount.CheckedChanged += new System.EventHandler(this.chkShowCount_CheckedChanged);
            // 
            // lstBody
            // 
            this.lstBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBody.BorderWidth = 1;
            this.lstBody.HeadingHeight = 18;
            this.lstBody.Location = new System.Drawing.Point(0, 0);
            this.lstBody.Name = "lstBody";
            this.lstBody.PrintLandscape = false;
            this.lstBody.Size = new System.Drawing.Size(263, 38);
            this.lstBody.SystemUserControl = true;
            this.lstBody.TabIndex = 1;
            // 
            // cmdColumnTotals
            // 
            this.cmdColumnTotals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdColumnTotals.BackColor = System.Drawing.Color.Transparent;
            this.cmdColumnTotals.BorderColor = System.Drawing.Color.Transparent;
            this.cmdColumnTotals.ButtonText = "";
            this.cmdColumnTotals.ImageOff = global::Renlabex.Reports.Properties.Resources.table_selection_cell_shadow_16;
            this.cmdColumnTotals.ImageOn = global::Renlabex.Reports.Properties.Resources.table_selection_cell_plain_16;
            this.cmdColumnTotals.Location = new System.Drawing.Point(269, 27);
            this.cmdColumnTotals.Name = "cmdColumnTotals";
            this.cmdColumnTotals.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdColumnTotals.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdColumnTotals.Size = new System.Drawing.Size(16, 16);
            this.cmdColumnTotals.TabIndex = 2;
            this.cmdColumnTotals.Tooltip = "Click to select the columns you want to total";
            this.cmdColumnTotals.Click += new System.EventHandler(this.cmdColumnTotals_Click);
            // 
            // cmdAddContents
            // 
            this.cmdAddContents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddContents.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddContents.BorderColor = System.Drawing.Color.Transparent;
            this.cmdAddContents.ButtonText = "";
            this.cmdAddContents.ImageOff = global::Renlabex.Reports.Properties.Resources.table_selection_column_shadow_16;
            this.cmdAddContents.ImageOn = global::Renlabex.Reports.Properties.Resources.table_selection_column_plain_16;
            this.cmdAddContents.Location = new System.Drawing.Point(269, 5);
            this.cmdAddContents.Name = "cmdAddContents";
            this.cmdAddContents.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdAddContents.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdAddContents.Size = new System.Drawing.Size(16, 16);
            this.cmdAddContents.TabIndex = 0;
            this.cmdAddContents.Tooltip = "Click to add the columns for the list";
            this.cmdAddContents.Click += new System.EventHandler(this.cmdAddContents_Click);
            // 
            // cmdGroupHeadingFields
            // 
            this.cmdGroupHeadingFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdGroupHeadingFields.BackColor = System.Drawing.Color.Transparent;
            this.cmdGroupHeadingFields.BorderColor = System.Drawing.Color.Transparent;
            this.cmdGroupHeadingFields.ButtonText = "";
            this.cmdGroupHeadingFields.ImageOff = global::Renlabex.Reports.Properties.Resources.add2_shadow_16;
            this.cmdGroupHeadingFields.ImageOn = global::Renlabex.Reports.Properties.Resources.add2;
            this.cmdGroupHeadingFields.Location = new System.Drawing.Point(269, 4);
            this.cmdGroupHeadingFields.Name = "cmdGroupHeadingFields";
            this.cmdGroupHeadingFields.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdGroupHeadingFields.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdGroupHeadingFields.Size = new System.Drawing.Size(16, 16);
            this.cmdGroupHeadingFields.TabIndex = 1;
            this.cmdGroupHeadingFields.Tooltip = "Click to Add the fields  you want in the group heading";
            this.cmdGroupHeadingFields.Click += new System.EventHandler(this.cmdGroupHeadingFields_Click);
            // 
            // cmdDeleteGroup
            // 
            this.cmdDeleteGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeleteGroup.BackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteGroup.BorderColor = System.Drawing.Color.Transparent;
            this.cmdDeleteGroup.ButtonText = "";
            this.cmdDeleteGroup.ImageOff = global::Renlabex.Reports.Properties.Resources.delete2_shadow_16;
            this.cmdDeleteGroup.ImageOn = global::Renlabex.Reports.Properties.Resources.delete2_16_plain;
            this.cmdDeleteGroup.Location = new System.Drawing.Point(269, 3);
            this.cmdDeleteGroup.Name = "cmdDeleteGroup";
            this.cmdDeleteGroup.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdDeleteGroup.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteGroup.Size = new System.Drawing.Size(16, 16);
            this.cmdDeleteGroup.TabIndex = 2;
            this.cmdDeleteGroup.Tooltip = "Click to delete this group.";
            this.cmdDeleteGroup.Click += new System.EventHandler(this.cmdDeleteGroup_Click);
            // 
            // cmdGroupBy
            // 
            this.cmdGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdGroupBy.BackColor = System.Drawing.Color.Transparent;
            this.cmdGroupBy.BorderColor = System.Drawing.Color.Transparent;
            this.cmdGroupBy.ButtonText = "";
            this.cmdGroupBy.ImageOff = global::Renlabex.Reports.Properties.Resources.gear_edit_shadow_16;
            this.cmdGroupBy.ImageOn = global::Renlabex.Reports.Properties.Resources.gear_edit_plain_16;
            this.cmdGroupBy.Location = new System.Drawing.Point(247, 3);
            this.cmdGroupBy.Name = "cmdGroupBy";
            this.cmdGroupBy.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdGroupBy.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdGroupBy.Size = new System.Drawing.Size(16, 16);
            this.cmdGroupBy.TabIndex = 0;
            this.cmdGroupBy.Tooltip = "Click to what you want grouped by";
            this.cmdGroupBy.Click += new System.EventHandler(this.cmdGroupBy_Click);
            // 
            // GroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlGroupHeader);
            this.Controls.Add(this.pnlGroupBy);
            this.Name = "GroupControl";
            this.Size = new System.Drawing.Size(290, 188);
            this.pnlGroupBy.ResumeLayout(false);
            this.pnlGroupBy.PerformLayout();
            this.pnlGroupHeader.ResumeLayout(false);
            this.pnlGroupHeader.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.pnlCount.ResumeLayout(false);
            this.pnlCount.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlGroupBy;
        private System.Windows.Forms.Panel pnlGroupHeader;
        private System.Windows.Forms.Panel pnlBody;
        private Renlabex.Controls.ImageButton cmdGroupHeadingFields;
        private Renlabex.Controls.ImageButton cmdGroupBy;
        private Renlabex.Controls.ImageButton cmdAddContents;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblGroupBy;
        private Renlabex.Reports.Layout.SimpleDesigner.Controls.ColumnLayout lstBody;
        private System.Windows.Forms.Label lblGroupHeading;
        private Renlabex.Controls.ImageButton cmdColumnTotals;
        private System.Windows.Forms.Panel pnlCount;
        private System.Windows.Forms.TextBox txtCountLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkShowCount;
        private Renlabex.Controls.ImageButton cmdDeleteGroup;
    }
}
