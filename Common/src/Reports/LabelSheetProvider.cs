using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Reports.Exceptions;
using Renlabex.Reports.Output.Labels;

namespace Renlabex.Omega.Reports
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The label sheets that Tools > Label Sheets (frmLabelSheets) keeps in tblLabel, handed to the
	/// report engine's label output; a sheet's key is its label_id. CommonModule sets it as
	/// LabelSheet.LabelSheetProvider when the program starts the module.
	/// </summary>
	public class LabelSheetProvider : ILabelSheetProvider
	{
		/// <summary>
		/// The sheet stored under the label_id, or the default sheet (Make Default) for a label that has
		/// none chosen; throws LabelSheetInvalidException when there is none.
		/// </summary>
		public LabelSheet ReturnSheet(object key)
		{
			long labelID;
			if (key == null)
				key = DataManager.ReturnValue("SELECT label_id FROM tblLabel WHERE label_default = 1");
			if (key == null || !long.TryParse(key.ToString(), out labelID))
				throw new LabelSheetInvalidException();
			DataTable dt = DataManager.Query("SELECT * FROM tblLabel WHERE label_id = " + DataManager.ReturnValueAsString(labelID, SqlType.Number));
			if (dt.Rows.Count == 0)
				throw new LabelSheetInvalidException();

			DataRow row = dt.Rows[0];
			LabelSheet sheet = new LabelSheet();
			sheet.PageWidth = Number(row, "label_page_width");
			sheet.PageHeight = Number(row, "label_page_height");
			sheet.LeftMargin = Number(row, "label_left_margin");
			sheet.TopMargin = Number(row, "label_top_margin");
			sheet.Columns = (int)Number(row, "label_columns");
			sheet.Rows = (int)Number(row, "label_rows");
			sheet.LabelWidth = Number(row, "label_width");
			sheet.LabelHeight = Number(row, "label_height");
			sheet.HorizontalSpacing = Number(row, "label_horizontal_spacing");
			sheet.VerticalSpacing = Number(row, "label_vertical_spacing");
			return sheet;
		}

		private static float Number(DataRow row, string column)
		{
			return row[column] == DBNull.Value ? 0 : Convert.ToSingle(row[column]);
		}

		/// <summary>
		/// Lists the sheets by name, label_id as the value, with the default sheet selected.
		/// </summary>
		public void PopulateSheetDropDown(ComboBox comboBox)
		{
			DataTable dt = DataManager.Query("SELECT label_id, label_name, label_default FROM tblLabel ORDER BY label_name");
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.DataSource = null;
			comboBox.DisplayMember = "label_name";
			comboBox.ValueMember = "label_id";
			comboBox.DataSource = dt;
			comboBox.SelectedIndex = -1;
			foreach (DataRow row in dt.Rows)
				if (row["label_default"] != DBNull.Value && Convert.ToBoolean(row["label_default"]))
					comboBox.SelectedIndex = dt.Rows.IndexOf(row);
		}

		/// <summary>
		/// Opens the label sheet setup; returns the new sheet's label_id, or null when cancelled.
		/// </summary>
		public object NewSheet()
		{
			frmLabelSheetSetup setup = new frmLabelSheetSetup();
			if (setup.ShowDialog() != DialogResult.OK)
				return null;
			return setup.LabelID;
		}
	}
}
