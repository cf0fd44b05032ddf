/*
 * Holds the report designer's smaller dialogs. PreviewDialog generates a report's data with its
 * preview fields and shows the first resulting table, flattened, in a read-only grid with a row
 * count. CreateFieldDialog uses reflection to list the CustomField types that have a parameterless
 * constructor, and on OK it builds one and names it. CustomFieldsDialog opens that dialog from its
 * New button, adds the result to the data selection's CustomisedFields and refreshes its grid; its
 * Remove button takes out the grid's selected field. DataSelectionComparer supplies an ordering
 * for sorting data selections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Generation.Gui;

namespace Renlabex.Reports.Dialogs
{
	/// <summary>
	/// Shows the rows a report would give, with the data selection's preview fields and the
	/// filtered fields, filtered and sorted.
	/// </summary>
	public class PreviewDialog : Form
	{
		private RenlabexReport report;
		private DataGridView grid = new DataGridView();
		private Label lblCount = new Label();

		public PreviewDialog(RenlabexReport report)
		{
			this.report = report;
			Text = "Report Preview";
			ClientSize = new Size(640, 400);
			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			// Without this the grid shows a blank new-row line under the data, which would look
			// like an extra record.
			grid.AllowUserToAddRows = false;
			lblCount.Dock = DockStyle.Bottom;
			Controls.Add(grid);
			Controls.Add(lblCount);
		}

		public DataTable PreviewData
		{
			// Stays null until GeneratePreview has set the grid's source, because the as cast
			// gives null for a null DataSource.
			get { return grid.DataSource as DataTable; }
		}

		public void GeneratePreview()
		{
			GenerationSettings settings = report.GenerationSettings;
			// GenerateData receives a new List<Field> built from AllPreviewFields, not the
			// settings' own collection.
			DataSet data = settings.GenerateData(new List<Field>(settings.AllPreviewFields));
			// Only the first table of the generated set is shown, passed through FlattenData. When
			// generation yields no tables at all, an empty DataTable is bound instead, so the
			// label reads "0 row(s)".
			DataTable table = data.Tables.Count > 0 ? GenerationSettings.FlattenData(data.Tables[0]) : new DataTable();
			grid.DataSource = table;
			lblCount.Text = table.Rows.Count + " row(s)";
		}
	}

	/// <summary>
	/// Orders data selections by priority, then by title.
	/// </summary>
	public class DataSelectionComparer : IComparer<DataSelection>
	{
		public int Compare(DataSelection x, DataSelection y)
		{
			// CompareTo decides first, and only a tie falls through to the titles, compared by the
			// current culture's rules. For example, two selections of equal priority titled "b"
			// and "a" give a positive result, so "a" sorts first. Neither argument may be null,
			// because x.CompareTo is called directly.
			int result = x.CompareTo(y);
			return result != 0 ? result : string.Compare(x.Title, y.Title, StringComparison.CurrentCulture);
		}
	}

	/// <summary>
	/// Picks a kind of custom field (any CustomField class loaded) and names the new field.
	/// </summary>
	public class CreateFieldDialog : Form
	{
		private ListBox lstTypes = new ListBox();
		private TextBox txtName = new TextBox();
		private Button cmdOK = new Button();
		private Button cmdCancel = new Button();
		private CustomField customField;

		public CreateFieldDialog()
		{
			Text = "Create a new field";
			ClientSize = new Size(320, 260);
			lstTypes.SetBounds(12, 12, 296, 160);
			Label lblName = new Label();
			lblName.Text = "Field name:";
			lblName.SetBounds(12, 184, 80, 20);
			txtName.SetBounds(96, 181, 212, 20);
			cmdOK.Text = "OK";
			cmdOK.SetBounds(152, 222, 75, 23);
			cmdCancel.Text = "Cancel";
			cmdCancel.SetBounds(233, 222, 75, 23);
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdOK.Click += new EventHandler(cmdOK_Click);
			Controls.AddRange(new Control[] { lstTypes, lblName, txtName, cmdOK, cmdCancel });
			// Enter runs cmdOK_Click. Escape goes to cmdCancel, whose DialogResult closes the
			// dialog with customField left null.
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
			// Only types with a public parameterless constructor are listed, because cmdOK_Click
			// creates the chosen type through Activator.CreateInstance with no arguments.
			foreach (Type t in Reflection.GetTypes("CustomField"))
				if (t.GetConstructor(Type.EmptyTypes) != null)
					lstTypes.Items.Add(new FieldType(t));
		}

		/// <summary>
		/// Wraps a Type so that the list box shows a readable name, since ListBox displays each
		/// item through ToString.
		/// </summary>
		private class FieldType
		{
			public Type Type;
			public FieldType(Type type) { Type = type; }
			public override string ToString()
			{
				object[] attributes = Type.GetCustomAttributes(typeof(CustomFieldDescription), false);
				// Uses the Name of the first CustomFieldDescription attribute declared on the
				// class itself (inherited attributes are not searched), or the bare class name
				// when there is none.
				return attributes.Length > 0 ? ((CustomFieldDescription)attributes[0]).Name : Type.Name;
			}
		}

		public CustomField CustomField { get { return customField; } }

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// A name made only of spaces counts as empty. The dialog stays open because
			// DialogResult is left unset.
			if (lstTypes.SelectedItem == null || txtName.Text.Trim() == "")
			{
				Renlabex.Controls.Prompt.Alert("Please choose a kind of field and give it a name.", "Create Field");
				return;
			}
			customField = (CustomField)Activator.CreateInstance(((FieldType)lstTypes.SelectedItem).Type);
			customField.FieldName = txtName.Text.Trim();
			// Setting DialogResult closes the modal dialog and makes ShowDialog return OK. It
			// comes after customField is set, so the caller can read CustomField.
			DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// Lists a data selection's custom fields, to add new ones or remove them.
	/// </summary>
	public class CustomFieldsDialog : Form
	{
		private DataSelection dataSelection;
		private CustomFieldGrid grid;

		public CustomFieldsDialog(DataSelection dataSelection)
		{
			this.dataSelection = dataSelection;
			Text = "Custom Fields";
			ClientSize = new Size(360, 300);
			grid = new CustomFieldGrid(dataSelection);
			grid.SetBounds(12, 12, 250, 276);
			grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Button cmdAdd = new Button(), cmdRemove = new Button(), cmdClose = new Button();
			cmdAdd.Text = "&New...";
			cmdRemove.Text = "&Remove";
			cmdClose.Text = "Close";
			cmdAdd.SetBounds(273, 12, 75, 23);
			cmdRemove.SetBounds(273, 41, 75, 23);
			cmdClose.SetBounds(273, 265, 75, 23);
			cmdAdd.Anchor = cmdRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// Close ends the dialog with OK. Adds and removes act directly on dataSelection, so
			// there is nothing to confirm or roll back.
			cmdClose.DialogResult = DialogResult.OK;
			cmdAdd.Click += new EventHandler(cmdAdd_Click);
			cmdRemove.Click += new EventHandler(cmdRemove_Click);
			Controls.AddRange(new Control[] { grid, cmdAdd, cmdRemove, cmdClose });
			CancelButton = cmdClose;
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			CreateFieldDialog dialog = new CreateFieldDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// The grid is rebuilt after each change so that it matches CustomisedFields.
				dataSelection.CustomisedFields.Add(dialog.CustomField);
				grid.PopulateFieldList();
			}
		}

		private void cmdRemove_Click(object sender, EventArgs e)
		{
			Field field = grid.SelectedField;
			// When no field is selected, nothing changes.
			if (field == null) return;
			dataSelection.CustomisedFields.Remove(field);
			grid.PopulateFieldList();
		}
	}
}
