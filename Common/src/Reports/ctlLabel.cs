using System;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Reports
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Edits one label sheet in tblLabel: its name, paper, page size and margins, how many labels
	/// go across and down, each label's size and the gaps between them (all sizes in millimetres).
	/// </summary>
	public class ctlLabel : UserControl
	{
		private static readonly string[] sizes = { "label_page_width", "Page Width", "label_page_height", "Page Height", "label_left_margin", "Left Margin", "label_top_margin", "Top Margin", "label_columns", "Labels Across", "label_rows", "Labels Down", "label_width", "Label Width", "label_height", "Label Height", "label_horizontal_spacing", "Gap Across", "label_vertical_spacing", "Gap Down" };
		private Table table;
		private TextBox labelName = new TextBox();
		private ComboBox paperName = new ComboBox();
		private NumericUpDown[] values = new NumericUpDown[sizes.Length / 2];

		public ctlLabel()
		{
			AddRow(new Label(), "Name", labelName, 0, 0);
			paperName.Items.AddRange(new object[] { "A4", "A5", "Letter", "Legal" });
			AddRow(new Label(), "Paper Size", paperName, 0, 28);
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = new NumericUpDown();
				values[i].DecimalPlaces = 1;
				values[i].Maximum = 1000;
				AddRow(new Label(), sizes[i * 2 + 1] + (sizes[i * 2].EndsWith("columns") || sizes[i * 2].EndsWith("rows") ? "" : " (mm)"), values[i], (i % 2) * 230, 64 + (i / 2) * 28);
			}
		}

		private void AddRow(Label label, string text, Control box, int left, int top)
		{
			label.Text = text;
			label.SetBounds(left, top + 3, 110, 18);
			box.SetBounds(left + 114, top, left == 0 && top < 64 ? 330 : 100, 21);
			Controls.Add(label);
			Controls.Add(box);
		}

		/// <summary>
		/// The id of the label sheet being edited; empty until a new sheet is saved.
		/// </summary>
		public string LabelID
		{
			get { return table.IsNewRow && !table.NewRowSaved ? "" : table.CurrentRow[table.PrimaryKey].ToString(); }
		}

		public void NewLabel()
		{
			table = RelationshipManager.Tables["tblLabel"].Clone();
			table.NewRecord();
			ShowLabel();
		}

		public void Loadlabel(string labelID)
		{
			table = RelationshipManager.Tables["tblLabel"].Clone();
			table.Query(table.PrimaryKey + " = " + long.Parse(labelID));
			ShowLabel();
		}

		private void ShowLabel()
		{
			labelName.Text = table.CurrentRow["label_name"].ToString();
			paperName.Text = table.CurrentRow["paper_name"].ToString();
			for (int i = 0; i < values.Length; i++)
			{
				object value = table.CurrentRow[sizes[i * 2]];
				values[i].Value = value == DBNull.Value ? 0 : Convert.ToDecimal(value);
			}
		}

		/// <summary>
		/// Writes the sheet back; a sheet needs a name and labels that fit the page.
		/// </summary>
		public bool SaveLabel()
		{
			if (labelName.Text.Trim() == "")
			{
				Renlabex.Controls.Prompt.Alert("Sorry, you must give the label sheet a name.", "Label Sheet");
				return false;
			}
			// page width and height against margin + labels + gaps across and down
			for (int d = 0; d < 2; d++)
				if (values[2 + d].Value + values[4 + d].Value * values[6 + d].Value + (values[4 + d].Value - 1) * values[8 + d].Value > values[d].Value)
				{
					Renlabex.Controls.Prompt.Alert("Sorry, the labels do not fit on the page as set out.", "Label Sheet");
					return false;
				}
			table.CurrentRow["label_name"] = labelName.Text;
			table.CurrentRow["paper_name"] = paperName.Text;
			for (int i = 0; i < values.Length; i++)
				table.CurrentRow[sizes[i * 2]] = values[i].Value;
			return table.Save();
		}
	}
}
