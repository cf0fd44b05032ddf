using System;
using System.Collections.Generic;
using System.Data;
using Renlabex.Reports;
using Renlabex.Reports.Dialogs;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// The report wizard for custom reports kept in tblReports: it offers the Omega report
	/// categories and, on finish, saves the report to its row (a new row for a new report).
	/// </summary>
	public class OmegaReportWizard : ReportWizard
	{
		private string reportId = null;

		public OmegaReportWizard() : base()
		{
		}

		public OmegaReportWizard(RenlabexReport report) : base(report)
		{
		}

		/// <summary>
		/// Opens the custom report saved under reportId for editing.
		/// </summary>
		public OmegaReportWizard(string reportId) : base(LoadReport(reportId))
		{
			this.reportId = reportId;
		}

		private static RenlabexReport LoadReport(string reportId)
		{
			object content = DataManager.ReturnValue("SELECT report_content FROM tblReports WHERE report_id = " + long.Parse(reportId));
			return RenlabexReport.FromByteArray((byte[])content);
		}

		/// <summary>
		/// Module categories (OmegaReportCategory subclasses) first, then those in
		/// tblReportCategories.
		/// </summary>
		protected override string[] ReportCategories
		{
			get
			{
				List<string> categories = new List<string>();
				foreach (object o in Renlabex.Reports.Generation.Reflection.CreateObjectsByType("OmegaReportCategory"))
				{
					if (o is OmegaReportCategory)
						categories.Add((o as OmegaReportCategory).CategoryName);
				}
				foreach (DataRow dr in DataManager.Query("SELECT category_name FROM tblReportCategories ORDER BY category_name").Rows)
					categories.Add(dr["category_name"].ToString());
				return categories.ToArray();
			}
		}

		public override bool Save()
		{
			report.CategoryName = CategoryName;
			Renlabex.Omega.Core.Table reports = RelationshipManager.Tables["tblReports"].Clone();
			if (reportId == null)
				reports.NewRecord();
			else
				reports.Query("report_id = " + long.Parse(reportId));
			reports.CurrentRow["report_name"] = report.ReportName;
			reports.CurrentRow["report_type"] = report.LastOutputType;
			reports.CurrentRow["report_cat"] = report.CategoryName;
			reports.CurrentRow["report_content"] = report.ReportSettings;
			reports.Save();
			reportId = reports.CurrentRow["report_id"].ToString();

			if (RunOnFinish)
				report.Launch();
			return true;
		}
	}
}
