using System;
using System.Collections.Generic;
using System.Data;
using Renlabex.Reports.Controls;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// A tab of the reports screen: the built-in reports (OmegaReport subclasses) of its category,
	/// then the custom reports saved in tblReports under its name. Modules subclass it to give
	/// their categories; frmReports also builds one for each row of tblReportCategories.
	/// </summary>
	public class OmegaReportCategory : ReportCategory
	{
		private int priority = 0;

		/// <summary>
		/// Place among the module categories; lower comes first.
		/// </summary>
		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		/// <summary>
		/// The reports screen's layout, which custom reports notify when clicked or changed.
		/// </summary>
		public ReportCategoryLayout ReportCategoryLayout
		{
			get { return LayoutContainer; }
			set { LayoutContainer = value; }
		}

		public override void LoadReportItems()
		{
			base.LoadReportItems();
			if (OmegaReport.Reports != null)
			{
				foreach (OmegaReport report in OmegaReport.Reports)
				{
					if (report.CategoryName != this.CategoryName) continue;
					OmegaReportItem item = report.ReportItem;
					if (item == null) continue;
					item.Owner = this;
					AddReportItem(item);
				}
			}

			DataTable custom = DataManager.Query("SELECT report_id FROM tblReports WHERE " +
				DataManager.ReturnExpressionAsString("report_cat", this.CategoryName, Renlabex.Omega.Core.SqlExpression.Equals, Renlabex.Omega.Core.SqlType.String) + " ORDER BY report_name");
			foreach (DataRow row in custom.Rows)
			{
				OmegaCustomReportItem item = new OmegaCustomReportItem(this, row["report_id"].ToString(), null);
				item.Owner = this;
				item.ReportCategoryLayout = this.ReportCategoryLayout;
				AddReportItem(item);
			}
		}
	}

	/// <summary>
	/// Orders report categories by Priority.
	/// </summary>
	public class OmegaReportCategoryComparer : IComparer<OmegaReportCategory>
	{
		public int Compare(OmegaReportCategory x, OmegaReportCategory y)
		{
			return x.Priority.CompareTo(y.Priority);
		}
	}
}
