/*
 * Filter control for numeric fields: a combo box picks the comparison and a text box holds the
 * value to compare against. Filter walks every row of the table and returns the rows to take out.
 * It reports progress to the shared "Generation" dialog under the step named by
 * FilterItemSettings.
 */
namespace Renlabex.Reports.Generation.FilterControls
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Windows.Forms;
	using Renlabex.Reports.Dialogs;
	using Renlabex.Reports.Generation.Filters;

	/// <summary>
	/// Filtering on number values: like the other filter controls it returns the rows that do
	/// not meet the condition; a value that is not a number does not meet it.
	/// </summary>
	public class Numeric : FilterControl
	{
		private ComboBox cmbNumeric = new ComboBox();
		private TextBox txtValue = new TextBox();

		public Numeric()
		{
			cmbNumeric.Name = "cmbNumeric";
			cmbNumeric.Items.AddRange(new object[] { "Equals", "Not Equals", "More Than", "Less Than" });
			cmbNumeric.SetBounds(3, 3, 121, 21);
			cmbNumeric.Text = "Equals";
			txtValue.Name = "txtValue";
			txtValue.SetBounds(130, 3, 88, 20);
			txtValue.Text = "0";
			Controls.Add(cmbNumeric);
			Controls.Add(txtValue);
			Size = new System.Drawing.Size(319, 31);
		}

		/// <summary>
		/// FilterItemSettings must be set, here or through the property, before Filter runs,
		/// because Filter reads its FilterProgressName.
		/// </summary>
		public Numeric(FilterItemSettings filterItemSettings) : this()
		{
			FilterItemSettings = filterItemSettings;
		}

		/// <summary>
		/// The condition: "Equals", "Not Equals", "More Than" or "Less Than".
		/// </summary>
		public string FilterExpression
		{
			get { return cmbNumeric.Text; }
			set { cmbNumeric.Text = value; }
		}

		public string FilterValue
		{
			get { return txtValue.Text; }
			set { txtValue.Text = value; }
		}

		public override ArrayList Filter(DataTable reportData, Field field)
		{
			ProgressDialog progressDialog = ProgressDialog.GetDialog("Generation");
			ProgressInformation progress = progressDialog[FilterItemSettings.FilterProgressName];
			ArrayList returnValue = new ArrayList();
			double control;
			// If the text does not parse, control is left at 0, so an empty or malformed entry
			// compares against 0.
			double.TryParse(txtValue.Text, out control);
			int count = 0;
			foreach (DataRow row in reportData.Rows)
			{
				count++;
				// Count, Position and Message are rewritten for every row. UpdateStatus can throw
				// ReportCancelledException out of this loop after Cancel is clicked.
				progress.Count = reportData.Rows.Count;
				progress.Position = count;
				progress.Message = "Filtering " + field.FieldName;
				progressDialog.UpdateStatus();

				double value;
				bool keep = false;
				if (double.TryParse(row[field.FieldName].ToString(), out value))
				{
					// Any other text typed into the editable combo box matches no case, so keep
					// stays false and every row is taken out. Example with "More Than" and 10: a
					// row holding 12 is kept, while rows holding 7 or "abc" are returned.
					switch (cmbNumeric.Text)
					{
						case "Equals": keep = value == control; break;
						case "Not Equals": keep = value != control; break;
						case "More Than": keep = value > control; break;
						case "Less Than": keep = value < control; break;
					}
				}
				if (!keep) returnValue.Add(row);
			}
			// Setting Position equal to Count marks the step finished even when the table has no
			// rows, so the dialog can hide.
			progress.Count = reportData.Rows.Count;
			progress.Position = reportData.Rows.Count;
			progressDialog.UpdateStatus();
			return returnValue;
		}
	}
}
