/*
 * Edits one level of grouping for a list layout: the field to group by, the heading fields, the
 * listed columns, the totals and an optional count. Each button opens a dialog seeded with the
 * current choice and stores the result only when it returns OK. Levels nest: an inner GroupControl
 * sits in pnlBody of the outer one, and GroupControlSettings reads and writes the whole chain
 * recursively through that child. A level with a child shows its group-by and heading panels; the
 * innermost level shows the column list instead.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Reports.Layout.SimpleDesigner.Controls;

namespace Renlabex.Reports.Output.Layout
{
    public partial class GroupControl : UserControl
    {
        /// <summary>
        /// Passed to every dialog; the parameterless constructor leaves it null, and children
        /// created from settings copy it from their parent.
        /// </summary>
        private RenlabexReport report;

        /// <summary>
        /// Columns of the body list; null until chosen in a dialog or loaded from settings.
        /// </summary>
        private List<ListedField> listedFields;
        private List<ListedField> listedTotalFields;

        private bool showGroupByOptions = false;
        private bool printLandscape = false;


        private ListedField groupListedField = null;
        private List<ListedField> groupHeadingListedFields = null;

        /// <summary>
        /// The nested inner level, or null when this is the innermost one.
        /// </summary>
        private GroupControl groupControl = null;

        public GroupControl()
        {
            InitializeComponent();

        }

        public GroupControl(RenlabexReport report)
        {
            InitializeComponent();
            this.report = report;
        }

        /// <summary>
        /// False collapses both header panels to zero height and shows the column list, totals
        /// button and count controls; true restores the 24-pixel panels and hides those.
        /// </summary>
        public bool ShowGroupByOptions
        {
            get { return showGroupByOptions; }
            set
            {
                showGroupByOptions = value;

                if (!showGroupByOptions)
                {
                    pnlGroupBy.Height = 0;
                    pnlGroupHeader.Height = 0;

                    cmdAddContents.Visible = true;
                    cmdColumnTotals.Visible = true;
                    lstBody.Visible = true;
                    chkShowCount.Visible = true;
                    pnlCount.Visible = true;

                }
                else
                {
                    pnlGroupBy.Height = 24;
                    pnlGroupHeader.Height = 24;

                    cmdAddContents.Visible = false;
                    cmdColumnTotals.Visible = false;
                    lstBody.Visible = false;
                    chkShowCount.Visible = false;
                    pnlCount.Visible = false;

                }

            }
        }


        /// <summary>
        /// Only stored; it reaches lstBody when columns are rebuilt and a child only when one is
        /// created.
        /// </summary>
        public bool PrintLandscape
        {
            get { return printLandscape; }
            set { printLandscape = value; }
        }

        private void cmdGroupBy_Click(object sender, EventArgs e)
        {
            frmConfigureGroupBy dialog = new frmConfigureGroupBy(report);
            dialog.GroupBylistedField = groupListedField;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                groupListedField = dialog.GroupBylistedField;

                // A null or empty field name shows "None".
                if (string.IsNullOrEmpty(groupListedField.FieldName))
                    lblGroupBy.Text = "None";
                else
                    lblGroupBy.Text = groupListedField.FieldName;
            }
        }

        private void cmdGroupHeadingFields_Click(object sender, EventArgs e)
        {
            frmConfigureHeading dialog = new frmConfigureHeading(report);
            dialog.ListedFields = groupHeadingListedFields;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                groupHeadingListedFields = new List<ListedField>();
                groupHeadingListedFields = dialog.ListedFields;
                lblGroupHeading.Text = "";
                // The label lists each field name followed by two spaces, e.g. "Region  City  ".
                foreach (ListedField lf in groupHeadingListedFields)
                {
                    lblGroupHeading.Text += lf.FieldName;
                    lblGroupHeading.Text += "  ";
                }

            }
        }

        private void cmdAddContents_Click(object sender, EventArgs e)
        {
            frmConfigureHeading dialog = new frmConfigureHeading(report);
            dialog.ListedFields = listedFields;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                listedFields = new List<ListedField>();
                listedFields = dialog.ListedFields;

                lstBody.PrintLandscape = printLandscape;
                // Columns are rebuilt from scratch: each field name is passed as both arguments of
                // NewColumn and its width becomes the column's print width.
                lstBody.Columns.Clear();
                for (int i = 0; i < listedFields.Count; i++)
                {
                    Column col;
                    col = lstBody.Columns.NewColumn(listedFields[i].FieldName, listedFields[i].FieldName);
                    col.PrintWidth = listedFields[i].Width;
                }
                lstBody.Invalidate();
            }
        }

        private void cmdColumnTotals_Click(object sender, EventArgs e)
        {
            frmConfigureListTotals dialog = new frmConfigureListTotals(report);
            dialog.TotalFields = listedTotalFields;

            // Totals are only stored for GroupControlSettings; nothing on this control shows them.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                listedTotalFields = new List<ListedField>();
                listedTotalFields = dialog.TotalFields;

            }
        }

        private void chkShowCount_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowCount.Checked)
                pnlCount.Visible = true;
            else
                pnlCount.Visible = false;
        }


        /// <summary>
        /// Each read builds a new settings object, and a child adds its own settings as
        /// ChildGroupControlSettings, so the result describes every level down to the innermost.
        /// </summary>
        public GroupControlSettings GroupControlSettings
        {
            get
            {
                GroupControlSettings groupControlSettings = new GroupControlSettings();
                groupControlSettings.GroupByListedField = groupListedField;
                groupControlSettings.GroupHeadingListedFields = groupHeadingListedFields;

                // When columns were ever set, the list is rebuilt from lstBody's current columns,
                // taking Description as name and PrintWidth as width; while still null it stays
                // null.
                if (listedFields != null)
                {
                    lstBody.PrintLandscape = printLandscape;
                    listedFields = new List<ListedField>();

                    foreach (Column col in lstBody.Columns)
                    {
                        ListedField listedField = new ListedField();
                        listedField.FieldName = col.Description;
                        listedField.Width = col.PrintWidth;
                        listedFields.Add(listedField);
                    }
                }

                groupControlSettings.ListedFields = listedFields;
                groupControlSettings.ListedTotalFields = listedTotalFields;

                groupControlSettings.PrintLandscape = printLandscape;
                groupControlSettings.ShowCount = chkShowCount.Checked;
                groupControlSettings.CountLabel = txtCountLabel.Text.ToString();

                if (groupControl != null)
                {
                    groupControlSettings.ChildGroupControlSettings = groupControl.GroupControlSettings;
                }
                return groupControlSettings;

            }

            // A null value changes nothing; a null group-by or heading list leaves its label text
            // as it was.
            set
            {
                if (value != null)
                {

                    /* Group By */
                    groupListedField = value.GroupByListedField;
                    if (groupListedField != null)
                    {
                        if (!string.IsNullOrEmpty(groupListedField.FieldName))
                            lblGroupBy.Text = groupListedField.FieldName;
                        else
                            lblGroupBy.Text = "None";
                    }

                    /* Group Heading */
                    groupHeadingListedFields = value.GroupHeadingListedFields;
                    if (groupHeadingListedFields != null)
                    {
                        lblGroupHeading.Text = "";
                        foreach (ListedField lf in groupHeadingListedFields)
                        {
                            lblGroupHeading.Text += lf.FieldName;
                            lblGroupHeading.Text += "  ";
                        }

                    }

                    groupListedField = value.GroupByListedField;
                    listedFields = value.ListedFields;
                    listedTotalFields = value.ListedTotalFields;
                    printLandscape = value.PrintLandscape;

                    chkShowCount.Checked = value.ShowCount;
                    pnlCount.Visible = value.ShowCount;
                    txtCountLabel.Text = value.CountLabel;

                    // With a child, this level shows group options and passes the nested settings
                    // down, creating the child first if needed. For a chain A to B to C where only
                    // C has no child, A and B show group panels and C shows columns.
                    if (value.ChildGroupControlSettings != null)
                    {
                        ShowGroupByOptions = true;

                        if (groupControl != null)
                            groupControl.GroupControlSettings = value.ChildGroupControlSettings;
                        else
                        {
                            groupControl = new GroupControl();
                            this.pnlBody.Controls.Add(groupControl);


                            // The child sits 15 pixels in from each side of pnlBody and 8 pixels
                            // shorter, anchored on all sides so it resizes with it.
                            groupControl.Left = 15;
                            groupControl.Top = 0;
                            groupControl.Width = pnlBody.Width - 30;
                            groupControl.Height = pnlBody.Height - 8;
                            groupControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

                            groupControl.PrintLandscape = printLandscape;
                            groupControl.report = this.report;
                            // The child starts with its columns showing; its own settings setter
                            // then switches that according to whether it has a child.
                            groupControl.ShowGroupByOptions = false;
                            groupControl.GroupControlSettings = value.ChildGroupControlSettings;

                        }

                    }
                    else
                    {
                        // The innermost level clears its columns and rebuilds them from
                        // listedFields when that list is not null.
                        ShowGroupByOptions = false;
                        lstBody.Columns.Clear();

                        if (listedFields != null)
                        {
                            lstBody.PrintLandscape = printLandscape;
                            for (int i = 0; i < listedFields.Count; i++)
                            {
                                Column col;
                                col = lstBody.Columns.NewColumn(listedFields[i].FieldName, listedFields[i].FieldName);
                                col.PrintWidth = listedFields[i].Width;
                            }
                            lstBody.Invalidate();
                        }


                    }



                }

            }
        }

        /// <summary>
        /// Assigning a control adds it to pnlBody with the same placement as a child created from
        /// settings; assigning null only clears the reference and leaves any control already in
        /// pnlBody.
        /// </summary>
        public GroupControl GroupControl1
        {
            get { return groupControl; }
            set
            {
                groupControl = value;
                if (groupControl == null)
                    return;
                this.pnlBody.Controls.Add(groupControl);


                groupControl.Left = 15;
                groupControl.Top = 0;
                groupControl.Width = pnlBody.Width - 30;
                groupControl.Height = pnlBody.Height - 8;
                groupControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            }

        }

        private void cmdDeleteGroup_Click(object sender, EventArgs e)
        {
            if (Renlabex.Controls.Prompt.YesNo("Are you sure you wish to delete this group?", "Delete Group") == DialogResult.Yes)
            {
                RemoveMyself();
            }
        }

        /// <summary>
        /// A nested group's parent is its owner's pnlBody, so Parent.Parent tells nesting apart.
        /// The outermost group asks the top-level settings dialog to remove it; a nested one hands
        /// its own child to the owner, which moves that child into the owner's pnlBody, and then is
        /// removed, so the levels above and below join up.
        /// </summary>
        private void RemoveMyself()
        {
            if (!(this.Parent.Parent is GroupControl))
            {
                (this.TopLevelControl as LayoutOutputSettingsDialog).RemoveOuterGroup();
            }
            else
            {
                (this.Parent.Parent as GroupControl).GroupControl1 = this.GroupControl1;
                (this.Parent.Parent as GroupControl).RemoveGroup(this);
            }
        }
        /// <summary>
        /// Only detaches the control from pnlBody; the caller has already replaced the child
        /// reference.
        /// </summary>
        private void RemoveGroup(GroupControl groupControl)
        {



            this.pnlBody.Controls.Remove(groupControl);
        }
    }
}
