/*
 * Lays out envelope labels as a two-row default (number, then holder's name) and builds the label
 * report each time LabelReport is read. The report uses the Envelopes selection limited to
 * allocated numbers and is sorted only by envelope number.
 */
using System;
using System.Windows.Forms;
using Renlabex.Reports;
using Renlabex.Reports.Output.Labels;

namespace Renlabex.Omega
{
	/// <summary>
	/// Labels for the allocated envelopes, in envelope number order: the number and the holder's
	/// name (the Envelopes selection), laid out as the saved "envelope" label template says.
	/// </summary>
	public class EnvelopeLabels : Renlabex.Omega.Controls.LaunchLabel
	{
		/// <summary>
		/// This option is added to screenPanel1 at a fixed position below the panel's own content.
		/// </summary>
		private CheckBox chkIncludePending = new CheckBox { Text = "Include pending envelope numbers", AutoSize = true, Left = 20, Top = 60 };

		public EnvelopeLabels()
		{
			Text = "Label: Envelopes";
			labelName = "envelope";
			screenPanel1.Controls.Add(chkIncludePending);
		}

		protected override LabelsOutputSettings DefaultLabelSettings
		{
			get
			{
				LabelsOutputSettings los = new LabelsOutputSettings();
				los.LabelRows.Clear();
				// Each field gets its own label row, so the number prints above the name.
				foreach (string field in new string[] { "EnvelopeNumber", "RecordName" })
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
				DataSelections.Envelopes ds = new DataSelections.Envelopes();
				ds.ShowAllocated = true;
				// The checkbox is read when LabelReport is fetched, so its state at that moment
				// decides whether pending numbers appear.
				ds.IncludePending = chkIncludePending.Checked;
				rpt.GenerationSettings.DataSelection = ds;
				Renlabex.Reports.Generation.Sorts.SortInformation s = new Renlabex.Reports.Generation.Sorts.SortInformation();
				s.FieldName = "EnvelopeNumber";
				s.SortDirection = "ASC";
				// Clearing the sorts first makes envelope number the only sort key.
				rpt.GenerationSettings.SortListSettings.SortList.Sorts.Clear();
				rpt.GenerationSettings.SortListSettings.SortList.AddSort(s);
				rpt.LabelsOutputSettings = Settings;
				return rpt;
			}
		}
	}
}
