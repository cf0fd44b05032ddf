using System;
using System.Collections;
using System.Data;
using Renlabex.Reports;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Output.Labels;

namespace Renlabex.Omega
{
	/// <summary>
	/// Communion token labels: one label for each person on the communion roll (the Members
	/// selection, communicants only), in record sort order, laid out as the saved "communion"
	/// label template says.
	/// </summary>
	public class CommunionLabels : Renlabex.Omega.Controls.LaunchLabel
	{
		public CommunionLabels()
		{
			Text = "Label: Communion Tokens";
			labelName = "communion";
		}

		/// <summary>Keeps the rows whose field is true.</summary>
		private class TrueOnly : Renlabex.Reports.Generation.Filters.FilterControl
		{
			public override ArrayList Filter(DataTable reportData, Field field)
			{
				ArrayList rows = new ArrayList();
				for (int i = 0; i < reportData.Rows.Count; i++)
				{
					object value = reportData.Rows[i][field.FieldName];
					if (value != DBNull.Value && Convert.ToBoolean(value)) rows.Add(i);
				}
				return rows;
			}
		}

		protected override LabelsOutputSettings DefaultLabelSettings
		{
			get
			{
				LabelsOutputSettings los = new LabelsOutputSettings();
				los.LabelRows.Clear();
				foreach (string field in new string[] { "ReportName", "Address1", "Address2", "Town", "Postcode" })
				{
					LabelRow lr = new LabelRow();
					lr.LabelItems.Add(new LabelItemField(field));
					los.LabelRows.Add(lr);
				}
				return los;
			}
		}

		protected override RenlabexReport LabelReport
		{
			get
			{
				RenlabexReport rpt = new RenlabexReport();
				rpt.GenerationSettings.DataSelection = new DataSelections.Members();
				rpt.GenerationSettings.AddFilter("Communicant", new TrueOnly());
				Renlabex.Reports.Generation.Sorts.SortInformation s = new Renlabex.Reports.Generation.Sorts.SortInformation();
				s.FieldName = "RecordSort";
				s.SortDirection = "ASC";
				rpt.GenerationSettings.SortListSettings.SortList.Sorts.Clear();
				rpt.GenerationSettings.SortListSettings.SortList.AddSort(s);
				rpt.LabelsOutputSettings = Settings;
				return rpt;
			}
		}
	}
}
