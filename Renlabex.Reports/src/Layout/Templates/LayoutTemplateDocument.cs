/*
 * Builds a one-page report layout with an empty header title, a footer rule and a list in the
 * detail band, so callers only need to set a title and add columns. The constructor places the
 * objects with 60-unit side insets and registers the page in ReportPages.
 */
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using System.Drawing;

namespace Renlabex.Reports.Layout.Templates
{
    public class LayoutTemplateDocument : ReportDocument
    {
        public ListObject list;
        public ReportPage page;
        LabelObject title;
        
        //we are just using this as a means of passing a load of columns ti a report
        public LayoutTemplateDocument()
        {

            page = new ReportPage();
            title = new LabelObject();
            title.Text = "";
            title.X = 60;
            title.Y = 60;
            title.Width = 500;
            title.Height = 30;
            title.FontSize = 16;
            page.PageHeader.Objects.Add(title);

            LineObject lineObject = new LineObject();
            lineObject.X = 60;
            lineObject.Width = page.PageSize.Width - 120;
            lineObject.Y = 90;
            lineObject.Height = 0;
            page.PageFooter.Objects.Add(lineObject);


            list = new ListObject();
            list.X = 60;
            list.Y = 0;
            list.Width = page.PageSize.Width - 120;
            // The list height is the page height minus 180.
            list.Height = (page.PageSize.Height - 120 - 60);
            page.Detail.Objects.Add(list);
            ReportPages.Add(page);
        }
        public void SetTitle(string titleName) 
        {
            title.Text = titleName;
        }


        /// <summary>
        /// Only the font's family name and size are read, so the caller keeps ownership of the
        /// Font. The header is always bold, whatever the font's own style.
        /// </summary>
        public void AddColumn(string tableName, string fieldName, string description, float width, Font font)
        {
            Column column = new Column(list);
            column.Text = description;
            column.FieldName = fieldName;
            column.TableName = tableName;
            column.ColumnWidth = width;
            column.FontStyle = System.Drawing.FontStyle.Bold;
            column.FontFamily = font.FontFamily.Name;
            column.FontSize = font.Size;
            list.AddColumn(column);
        }

    }
}
