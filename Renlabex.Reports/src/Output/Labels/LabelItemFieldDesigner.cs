/*
 * A user control for editing one label item: it picks a field from a tree dropdown and holds the
 * prefix, suffix and when-blank texts. The constructor takes the current data selection from
 * LabelsOutputSettings and fills the tree. The tree has one group per category, then "All Fields",
 * then "Custom Fields". Each group lists only fields with a FilterControl, sorted by name without
 * duplicates. The properties read and write the child controls directly.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using Renlabex.Reports.Generation;
using Renlabex.Controls;
using Renlabex.Reports.Layout;

namespace Renlabex.Reports.Output.Labels {
    public partial class LabelItemFieldDesigner : UserControl {
        /// <summary>
        /// Read once in the constructor, so the tree always reflects the selection that was current
        /// when the control was created.
        /// </summary>
        private DataSelection dataSelection;

        public LabelItemFieldDesigner() {
            InitializeComponent();
            // Must be set before PopulateFieldList runs, because that method asserts it is not
            // null.
            dataSelection = LabelsOutputSettings.CurrentDataSelection;
            PopulateFieldList();
        }

        public void PopulateFieldList() {
            Debug.Assert(dataSelection != null);
            // Clearing first lets this method be called again without adding the groups twice.
            cmbFieldName.TreeView.Nodes.Clear();

            // Get the list of categories
            List<string> categories = dataSelection.FieldCategories;

            // Build the tree items...
            TreeNode groupNode;
            // Keyed by FieldName, so each group comes out in alphabetical order and a repeated
            // name keeps only its first field; for example "Town", "Name", "Town" gives "Name",
            // "Town".
            SortedList<string, Field> hashFields = new SortedList<string, Field>();
            List<Field> fields = dataSelection.StandardFields;
            Field field;
            TreeNode fieldNode;

            // Add in the categorized fields first...
            foreach (string category in categories) {
                // The same list is reused for every group, so it must be emptied before each one.
                hashFields.Clear();
                groupNode = new TreeNode(category, 0, 0);
                cmbFieldName.TreeView.Nodes.Add(groupNode);
                // Build a hash of the items in this category...
                foreach (Field f in fields) {
                    // Don't show the field unless it can be displayed in a filter
                    field = f;
                    // A field whose FieldCategory is not among the categories appears only under
                    // "All Fields".
                    if (field.FilterControl != null
                        && field.FieldCategory == category
                        && !hashFields.ContainsKey(field.FieldName)) hashFields.Add(field.FieldName, field);
                }
                // Now that the hash is built, work through it in order...
                foreach (Field f in hashFields.Values) {
                    field = f;
                    // Each node's Tag holds its Field object, so the selected node leads back to
                    // the full field.
                    fieldNode = new TreeNode(field.FieldName, 1, 1);
                    fieldNode.Tag = field;
                    groupNode.Nodes.Add(fieldNode);
                }
            }

            // Add in the other fields...
            groupNode = new TreeNode("All Fields", 0, 0);
            // This group takes every filterable standard field, whatever its category, so
            // categorized fields are listed twice.
            cmbFieldName.TreeView.Nodes.Add(groupNode);
            // Build a hash of the items in this category...
            hashFields.Clear();
            foreach (Field f in fields) {
                // Don't show the field unless it can be displayed in a filter
                field = f;
                if (field.FilterControl != null) {
                    if (!hashFields.ContainsKey(field.FieldName)) hashFields.Add(field.FieldName, field);
                }
            }
            // Now that the hash is built, work through it in order...
            foreach (Field f in hashFields.Values) {
                field = f;
                fieldNode = new TreeNode(field.FieldName, 1, 1);
                fieldNode.Tag = field;
                groupNode.Nodes.Add(fieldNode);
            }

            // Add the customised fields...
            groupNode = new TreeNode("Custom Fields", 0, 0);
            cmbFieldName.TreeView.Nodes.Add(groupNode);
            // Build a hash of the items in this category...
            hashFields.Clear();
            // Custom fields come from their own list, not from StandardFields.
            foreach (Field f in dataSelection.CustomisedFields) {
                // Don't show the field unless it can be displayed in a filter
                field = f;
                if (field.FilterControl != null) {
                    if (!hashFields.ContainsKey(field.FieldName)) hashFields.Add(field.FieldName, field);
                }
            }
            // Now that the hash is built, work through it in order...
            foreach (Field f in hashFields.Values) {
                field = f;
                // Image index 2 gives custom fields a different icon from standard fields, which
                // use 1.
                fieldNode = new TreeNode(field.FieldName, 2, 2);
                fieldNode.Tag = field;
                groupNode.Nodes.Add(fieldNode);
            }

            // Make this have no items selected
            cmbFieldName.TreeView.SelectedNode = null;
        }

        public string FieldName {
            get { return cmbFieldName.SelectedValue; }
            set { cmbFieldName.SelectedValue = value; }
        }

        public string Prefix {
            get { return txtPrefix.Text; }
            set { txtPrefix.Text = value; }
        }

        public string Suffix {
            get { return txtSuffix.Text; }
            set { txtSuffix.Text = value; }
        }

        public string WhenBlank {
            get { return txtWhenBlank.Text; }
            set { txtWhenBlank.Text = value; }
        }
    }
}
