/*
 * Builds one row of a report's filter list, plus the plain-text filter control that can sit inside
 * it. A FilterItem offers a tree drop-down of filterable fields. Picking one looks up the Field,
 * takes its FilterControl, links it to this row's FilterItemSettings and shows it in the settings
 * panel. Filter then passes the report table and the field to that control, which returns a list
 * of rows. The delete button hands the settings object to DeleteClicked listeners. Text compares a
 * column's lower-cased, trimmed value with the typed text under one of four conditions.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Reports.Generation.Filters;
using Renlabex.Reports.Properties;

namespace Renlabex.Reports.Generation.Filters
{
    public class FilterItem : UserControl
    {
        private System.Windows.Forms.Panel pnlFilterSettings;
        private ImageButton cmdDelete;
        /// <summary>
        /// Tree drop-down of categories and fields; its NodeSelected event drives SetField.
        /// </summary>
        private ComboTree fieldName;
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterItem));
            this.pnlFilterSettings = new System.Windows.Forms.Panel();
            this.fieldName = new Renlabex.Controls.ComboTree();
            this.cmdDelete = new Renlabex.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // pnlFilterSettings
            // 
            this.pnlFilterSettings.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFilterSettings.Location = new System.Drawing.Point(213, 0);
            this.pnlFilterSettings.Name = "pnlFilterSettings";
            this.pnlFilterSettings.Size = new System.Drawing.Size(215, 29);
            this.pnlFilterSettings.TabIndex = 1;
            // 
            // fieldName
            // 
            this.fieldName.BackColor = System.Drawing.SystemColors.Window;
            this.fieldName.Location = new System.Drawing.Point(3, 3);
            this.fieldName.MaximumSize = new System.Drawing.Size(10000, 21);
            this.fieldName.Name = "fieldName";
            this.fieldName.SelectedNode = null;
            this.fieldName.SelectedValue = "";
            this.fieldName.SelectNullTags = true;
            this.fieldName.Size = new System.Drawing.Size(204, 21);
            this.fieldName.TabIndex = 0;
            this.fieldName.NodeSelected += new Renlabex.Controls.ComboTree.NodeSelectedHandler(this.fieldName_NodeSelected);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDelete.BackColor = System.Drawing.Color.Transparent;
            this.cmdDelete.BorderColor = System.Drawing.Color.Transparent;
            this.cmdDelete.ButtonText = "";
            this.cmdDelete.ImageOff = ((System.Drawing.Image) (resources.GetObject("cmdDelete.ImageOff")));
            this.cmdDelete.ImageOn = global::Renlabex.Reports.Properties.Resources.delete;
            this.cmdDelete.Location = new System.Drawing.Point(432, 2);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdDelete.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdDelete.Size = new System.Drawing.Size(24, 24);
            this.cmdDelete.TabIndex = 2;
            this.cmdDelete.Tooltip = "Click to delete this filter";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // FilterItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fieldName);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.pnlFilterSettings);
            this.Name = "FilterItem";
            this.Size = new System.Drawing.Size(457, 29);
            this.VisibleChanged += new System.EventHandler(this.FilterItem_VisibleChanged);
            this.ResumeLayout(false);
        }

		public DataSelection DataSelection
		{
			get
			{
				return _dataSelection;
			}
			set
			{
				_dataSelection = value;
			}
		}

        public FilterControl FilterSettingsControl {
            get {
                return _filterSettingsControl;
            }
            set {
                _filterSettingsControl = value;
            }
        }

        // Variable to hold the selected field.
        string _selectedFieldName;
        // Pointer back to the clause which creates this item.
        FilterItemSettings _filterItemSettings;
        // Pointer back to the DataSelection
        DataSelection _dataSelection;
        // Input Control
        FilterControl _filterSettingsControl;

		public System.EventHandler DeleteFilter;

		/// <summary>
		/// Node for creating a custom field, recognised by reference in fieldName_NodeSelected.
		/// </summary>
		System.Windows.Forms.TreeNode _newFieldNode;

		#region Constructors

		/// <summary>
		/// With no settings object, _filterItemSettings stays null, and the field source comes from
		/// DataSelection.UnSerializingDataSelection.
		/// </summary>
		public FilterItem()
		{
			InitializeComponent();
			_dataSelection = DataSelection.UnSerializingDataSelection;

			Setup();
		}

		public FilterItem(FilterItemSettings filterItemSettings)
		{
			InitializeComponent();
			_filterItemSettings = filterItemSettings;
			_dataSelection = filterItemSettings.FilterListSettings.GenerationSettings.DataSelection;

			Setup();
		}

		#endregion

		private void Setup()
		{
			// Image indices follow the add order: 0 folder for category nodes, 1 data for standard
			// fields, 2 gear for custom fields and 3 add for the new-field node. The TreeNode
			// indices in PopulateFieldList rely on this order.
			System.Windows.Forms.ImageList images = new ImageList();
			images.ImageSize = new Size(16, 16);
			images.ColorDepth = ColorDepth.Depth32Bit;
			images.Images.Add(Resources.folder_16_plain);
			images.Images.Add(Resources.data_16_plain);
			images.Images.Add(Resources.document_gear_16_plain);
			images.Images.Add(Resources.add2);
			fieldName.TreeView.ImageList = images;
			// This overrides the designer's true value, so it must run after InitializeComponent.
			fieldName.SelectNullTags = false;
		}

		public string SelectedFieldName
		{
			get
			{
				return _selectedFieldName;
			}
			set
			{
				_selectedFieldName = value;
			}
		}

		/// <summary>
		/// Rebuilds the whole tree: one node per category with its filterable standard fields, then
		/// All Fields, then Custom Fields, each sorted by name. Only fields with a FilterControl
		/// are listed.
		/// </summary>
		public void PopulateFieldList()
		{
			fieldName.TreeView.Nodes.Clear();
			System.Collections.Generic.List<string> categories = _dataSelection.FieldCategories;

			// Add each category.
			System.Windows.Forms.TreeNode categoryNode;
			
			System.Collections.Generic.SortedList<string, Field> sortedFields = new System.Collections.Generic.SortedList<string, Field>();

			System.Collections.Generic.List<Field> standardFields = _dataSelection.StandardFields;
			Field field;
			System.Windows.Forms.TreeNode fieldNode;
			foreach (string category in categories) {

				sortedFields.Clear();
				categoryNode = new System.Windows.Forms.TreeNode(category, 0, 0);
				fieldName.TreeView.Nodes.Add(categoryNode);

				foreach (Field tempField in standardFields) {
					field = tempField;
					if (field.FilterControl != null && field.FieldCategory == category) {
						// Field names must be unique within a category, because SortedList.Add
						// throws ArgumentException on a repeated key.
						sortedFields.Add(field.FieldName, field);
					}
				}

				foreach (Field tempField in sortedFields.Values) {
					field = tempField;
					fieldNode = new System.Windows.Forms.TreeNode(field.FieldName, 1, 1);
					fieldNode.Tag = field;
					categoryNode.Nodes.Add(fieldNode);
				}
			}

			categoryNode = new System.Windows.Forms.TreeNode("All Fields", 0, 0);
			fieldName.TreeView.Nodes.Add(categoryNode);

			sortedFields.Clear();

			foreach (Field tempField in standardFields) {
				field = tempField;
				if (field.FilterControl != null) {
					// Here a repeated name keeps the first field and skips the rest, so a field
					// listed under two categories appears once.
					if (!sortedFields.ContainsKey(field.FieldName))
						sortedFields.Add(field.FieldName, field);
				}
			}

			foreach (Field tempField in sortedFields.Values) {
				field = tempField;
				fieldNode = new System.Windows.Forms.TreeNode(field.FieldName, 1, 1);
				fieldNode.Tag = field;
				categoryNode.Nodes.Add(fieldNode);
			}

			// All Fields is dropped when no standard field is filterable; the Custom Fields node
			// below stays even when empty.
			if (categoryNode.Nodes.Count == 0)
				fieldName.TreeView.Nodes.Remove(categoryNode);

			// Print any customised fields.
			categoryNode = new System.Windows.Forms.TreeNode("Custom Fields", 0, 0);
			fieldName.TreeView.Nodes.Add(categoryNode);

			sortedFields.Clear();
			foreach (Field tempField in _dataSelection.CustomisedFields) {
				field = tempField;
				if (field.FilterControl != null) {
					if (!sortedFields.ContainsKey(field.FieldName))
						sortedFields.Add(field.FieldName, field);
				}
			}

			foreach (Field tempField in sortedFields.Values) {
				field = tempField;
				fieldNode = new System.Windows.Forms.TreeNode(field.FieldName, 2, 2);
				fieldNode.Tag = field;
				categoryNode.Nodes.Add(fieldNode);
			}

			_newFieldNode = new System.Windows.Forms.TreeNode("Create a new field", 3, 3);
			_newFieldNode.Tag = 1;

			fieldName.TreeView.SelectedNode = null;
		}

		/// <summary>
		/// Binds the named field to this row. For example, SetField("Name") looks up that field,
		/// gives its FilterControl this row's settings, records the name in the settings and shows
		/// the control in the panel.
		/// </summary>
		public void SetField(string field)
		{
			// First set the defaults.
			_selectedFieldName = field;

			// How do we get from a field name to a field class?
			Field fieldRef = _dataSelection.FieldByName(_selectedFieldName);
			FilterControl fieldControl = fieldRef.FilterControl;
			fieldControl.FilterItemSettings = _filterItemSettings;

			// A current control with the same type name is kept, so criteria already entered
			// survive a switch between fields of that type; a different type replaces it.
			if (_filterSettingsControl == null || _filterSettingsControl.GetType().Name != fieldControl.GetType().Name) {
				_filterSettingsControl = fieldControl;
			}

			_filterItemSettings.FieldName = _selectedFieldName;

			AttachSelectedField();
		}

		private void AttachSelectedField()
		{
			pnlFilterSettings.Controls.Clear();
			pnlFilterSettings.Controls.Add(_filterSettingsControl);
		}

        public ArrayList Filter(DataTable reportData) {
			FilterList.filterNumber++;
			Renlabex.Reports.Dialogs.ProgressDialog progress = Renlabex.Reports.Dialogs.ProgressDialog.GetDialog("Generation");
			Field curField = _filterItemSettings.FilterListSettings.GenerationSettings.DataSelection.FieldByName(_selectedFieldName);
            return _filterSettingsControl.Filter(reportData, curField);
        }

        public event EventHandler DeleteClicked;
        private void cmdDelete_Click(object sender, EventArgs e) {
            // Pass the current filter on to the main box for removal.
            if (DeleteClicked != null) {
                // Listeners receive the settings object as sender, not this control.
                DeleteClicked(_filterItemSettings, new EventArgs());
            }
        }

        private void FilterItem_VisibleChanged(object sender, EventArgs e) {
            // Re-selects the saved field in the drop-down whenever visibility changes and a name
            // is set.
            if (_selectedFieldName != "") {
                Renlabex.Controls.Toolkit.SelectItemInComboTree(fieldName, _selectedFieldName);
            }
        }

		private void fieldName_NodeSelected(TreeNode node)
		{
            // The create node opens CreateFieldDialog; on OK, the new field joins
            // CustomisedFields, the tree is rebuilt and the new field is selected.
            if (node == this._newFieldNode)
            {
                Renlabex.Reports.Dialogs.CreateFieldDialog createFieldDialog = new Renlabex.Reports.Dialogs.CreateFieldDialog();
                if (createFieldDialog.ShowDialog() == DialogResult.OK) {
                    CustomField customField = createFieldDialog.CustomField;
                    _dataSelection.CustomisedFields.Add(customField);
                    PopulateFieldList();
                    Renlabex.Controls.Toolkit.SelectItemInComboTree(fieldName, customField.FieldName);
                }
            }
            else
            {
                // Need to clear the controls off the panel here to aviod 
                // the forced scoll bar nastiness.
                pnlFilterSettings.Controls.Clear();
                // The node's text is used as the field name, which equals FieldName for field
                // nodes.
                SetField(node.Text);
            }
		}
    }
}

namespace Renlabex.Reports.Generation.FilterControls
{
	/// <summary>
	/// Used to put a basic text box with a method to filter!
	/// </summary>
	public class Text : FilterControl
	{
		private System.Windows.Forms.ComboBox cmbText;
		private System.Windows.Forms.TextBox txtText;
		private System.ComponentModel.IContainer components = null;

		public Text(FilterItemSettings filterItemSettings) : base(filterItemSettings)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		
		public Text()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the rows that fail the chosen condition. Both sides are lower-cased and trimmed:
		/// with Equals and the text "abc", a cell holding " ABC" is left out and "abd" is returned.
		/// With empty text, Contains returns no rows and Does Not Contain returns every row, since
		/// IndexOf of an empty string is 0.
		/// </summary>
		public override ArrayList Filter(DataTable reportData, Field field)
		{
			// Alright so we're filtering this field based on the criteria
			// presented back to us by cmbText and txtText.
			ArrayList results = new ArrayList();

			// Main code for filtering a given table of data.
			// The ideal place to put this is in each of these filtering tools
			// as this makes them very easy to change and alter.
			int pos = 0;
			Renlabex.Reports.Dialogs.ProgressDialog gp = Renlabex.Reports.Dialogs.ProgressDialog.GetDialog("Generation");
			Renlabex.Reports.Dialogs.ProgressInformation info = gp[FilterItemSettings.FilterProgressName];
			foreach (DataRow row in reportData.Rows) {
				pos++;
				// Progress is refreshed on every row with the running position.
				info.Count = reportData.Rows.Count;
				info.Position = pos;
				info.Message = "Filtering " + field.FieldName;
				info.Complete = false;

				gp.UpdateStatus();
				// Alright we're going through fields and checking as appropriat;
				// Get the two bits of input, first get the members.
				string setting = row[field.FieldName].ToString().ToLower().Trim();
				// cmbText is editable; any text other than the four listed conditions matches no
				// case and adds no rows.
				string condition = cmbText.Text;
				string control = txtText.Text.ToLower().Trim();

				// Then we go through them and what not.
				switch (condition)
				{
					case "Equals":
						if (setting != control)
							results.Add(row);
						break;

					case "Not Equals":
						if (setting == control)
							results.Add(row);
						break;

					case "Contains":
						if (setting.IndexOf(control) == -1)
							results.Add(row);
						break;

					case "Does Not Contain":
						if (setting.IndexOf(control) != -1)
							results.Add(row);
						break;
				}
			}
			// Marks the bar full after the loop; with no rows, the loop never runs and this is the
			// only update.
			info.Count = reportData.Rows.Count;
			info.Position = reportData.Rows.Count;
			info.Message = "Filtering " + field.FieldName;
			gp.UpdateStatus();
			return results;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cmbText = new System.Windows.Forms.ComboBox();
			this.txtText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// cmbText
			// 
			this.cmbText.FormattingEnabled = true;
			this.cmbText.Items.AddRange(new object[] {
            "Contains",
            "Does Not Contain",
            "Equals",
            "Not Equals"});
			this.cmbText.Location = new System.Drawing.Point(3, 3);
			this.cmbText.Name = "cmbText";
			this.cmbText.Size = new System.Drawing.Size(121, 21);
			this.cmbText.TabIndex = 0;
			this.cmbText.Text = "Contains";
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(130, 3);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(180, 20);
			this.txtText.TabIndex = 1;
			// 
			// Text
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.cmbText);
			this.Name = "Text";
			this.Size = new System.Drawing.Size(319, 31);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
