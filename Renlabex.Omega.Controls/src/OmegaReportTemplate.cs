using System.Drawing;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;

namespace Renlabex.Omega.Controls
{
    /// <summary>
    /// The template report with added functionality for use in the Omega System
    /// </summary>
    public partial class OmegaReportTemplate : OmegaReportDocument
    {
        public ReportPage page;
        public ListObject list = new ListObject();
        public string tableName = "";
        OmegaReportDocument reportDocument;

        /// <summary>
        /// Generates a report template using the omega save and view functionality
        /// </summary>
        /// <param name="reportTitle">Title of the report</param>
        /// <param name="tableName">The name of the table to view the data from</param>
        /// <param name="filterText">The filter text to be shown on the report</param>
        public OmegaReportTemplate(string reportTitle, string tableName, string filterText)
        {

           reportDocument = new OmegaReportDocument();
            this.tableName = tableName;
            // Both go through the base setters. FilterText is always assigned here, so the filter
            // row shows even when the text is empty.
            Title = reportTitle;
            FilterText = filterText;

            // This runs after FilterText. Both set Detail.Y to 140.
            SetupReport();
        }

        /// <summary>
        /// Sets up the steps to generate the report that the user will view
        /// </summary>
        public void SetupReport()
        {
            // The list fills the first page's detail band, 60 in from each side. With a page
            // height of 1100, its height is 1100 - 180 = 920.
            page = ReportPages[0];
            // This replaces the list created by the field initialiser. Calling SetupReport again
            // adds a second list, and later columns go to the newest one.
            list = new ListObject();
            list.X = 60;
            list.Y = 15;
            list.Width = page.PageSize.Width - 120;
            list.Height = page.PageSize.Height - 120 - 60;
            list.TableName = tableName;
            list.MoveToTopOnAdditionalPages = false;

            page.Detail.Y = 140;

            page.Detail.Objects.Add(list);
        }

        /// <summary>
        /// Add a column to be displayed on the report. The data binding is automatic and easy.
        /// </summary>
        /// <param name="tableName">Name of the table in the database to pull the data from</param>
        /// <param name="fieldName">Name of the field in the database to pull the data from</param>
        /// <param name="description">Title of the column</param>
        /// <param name="width">Width of the column on the report</param>
        /// <param name="font">Font used for the text in the column</param>
        public void AddColumn(string tableName, string fieldName, string description, float width, Font font)
        {
            // Columns always go to this.list. The tableName passed here may differ from
            // list.TableName.
            Column column = new Column(list);
            column.Text = description;
            column.FieldName = fieldName;
            column.TableName = tableName;
            column.ColumnWidth = width;
            column.FontStyle = FontStyle.Bold;
            column.FontFamily = font.FontFamily.Name;
            column.FontSize = font.Size;
            list.AddColumn(column);
        }

        public bool Landscape
        {
            set
            {
                // As in the base class, only true changes the aspect ratio.
                if (value == true)
                    ReportPages[0].AspectRatio = Renlabex.Reports.Layout.Configuration.AspectRatio.Landscape;
            }
        }
    }
}
