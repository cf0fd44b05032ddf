namespace Renlabex.Reports.Layout.Objects
{
	/// <summary>
	/// The part of a page or report a section stands for.
	/// </summary>
	public enum SectionType
	{
		General, Detail = General, PageHeader, PageFooter, SectionHeader, Footer, ReportHeader, ReportFooter,
		GroupHeader, GroupIndependant, ListEnd
	}
}
