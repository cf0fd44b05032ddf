/*
 * Builds a one-page grid report: the constructor lays out a title label and a rule in the page
 * header and a single list object in the detail band, then adds the page to the document. Callers
 * then set the title with SetTitle, pick the orientation with PrintLandscape and call AddColumn
 * once per grid column. AddColumn appends a bold header column to the list and, depending on the
 * grid column's behaviour type, gives the column's linked field a number formatter or a date
 * format.
 */
using System;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using System.Drawing;
using Renlabex.Controls;

namespace Renlabex.Reports.Layout.Templates
{
    public class RenlabexGridTemplateDocument : ReportDocument
    {
        public ListObject list;
        public ReportPage page;

        private LabelObject title;

        /// <summary>
        /// Write-only: true selects landscape and false selects portrait for the single page. Sizes
        /// set in the constructor come from the page size at construction time and are not
        /// recalculated here.
        /// </summary>
        public bool PrintLandscape
        {
            set
            {
                if (value)
                    page.AspectRatio = Configuration.AspectRatio.Landscape;
                else
                    page.AspectRatio = Configuration.AspectRatio.Portrait;
            }
        }

        public RenlabexGridTemplateDocument()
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

            LineObject line = new LineObject();
            line.X = 60;
            // The rule sits at Y 90, the title's bottom edge (60 + 30), and its width leaves 60 on
            // each side: for a page width of 850 it runs from 60 to 790.
            line.Width = page.PageSize.Width - 120;
            line.Y = 90;
            line.Height = 0;

            page.PageHeader.Objects.Add(line);

            list = new ListObject();
            list.X = 60;
            list.Y = 10;
            list.Width = page.PageSize.Width - 120;
            // The height leaves 180 of the page height unused, so a page height of 1100 gives a
            // list 920 tall.
            list.Height = page.PageSize.Height - 120 - 60;

            page.Detail.Objects.Add(list);

            ReportPages.Add(page);
        }

        public void SetTitle(string titleName)
        {
            title.Text = titleName;
        }
        
        /// <summary>
        /// Adds a column to the report
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName">The data field name from the data table</param>
        /// <param name="description">The name of the column that is displayed to the user</param>
        /// <param name="width">The width of the column in pixels</param>
        public void AddColumn(string tableName, string fieldName, string description, float width, System.Drawing.Font font, RenlabexGridColumn gridCol)
        {
            // The column is bound to this list but only appended to it by list.AddColumn below: a
            // null font throws before that point, while a null gridCol throws after the column has
            // been added.
            Column col = new Column(this.list);
            col.Text = description;
            col.FieldName = fieldName;
            col.TableName = tableName;
            col.ColumnWidth = width;
            col.FontStyle = FontStyle.Bold;
            col.FontFamily = font.FontFamily.Name;
            col.FontSize = font.Size;
            list.AddColumn(col);

            FormatNumber fn;
            RenlabexGridCellBehaviourCurrency gcCurrency;
            FieldObject f;

            // These checks are separate ifs, so a behaviour that matches none of them leaves the
            // field with its default formatting.
            if (gridCol.ColumnBehaviour is RenlabexGridCellBehaviourCurrency)
            {
                fn = new FormatNumber();
                fn.DecimalPlaces = 2;
                fn.Symbol = "\xA3";
                fn.ThousandsSeperator = ",";
                gcCurrency = gridCol.ColumnBehaviour as RenlabexGridCellBehaviourCurrency;
                // Without a NumberFormat the defaults above stay in place; with one, its currency
                // decimal digits and group separator replace them.
                if (gcCurrency.NumberFormat != null)
                {
                    fn.DecimalPlaces = gcCurrency.NumberFormat.CurrencyDecimalDigits;
                    fn.Symbol = "\xA3";
                    fn.ThousandsSeperator = gcCurrency.NumberFormat.CurrencyGroupSeparator;
                }
                // The linked object must be a FieldObject; any other type leaves f null, and the
                // next line throws.
                f = col.LinkedObject as FieldObject;
                f.Formatter = fn;
                f.HorizontalAlignment = StringAlignment.Far;
            }

            if (gridCol.ColumnBehaviour is RenlabexGridCellBehaviourDecimal)
            {
                // This works like the currency branch, except that the symbol stays empty.
                fn = new FormatNumber();
                fn.DecimalPlaces = 2;
                fn.Symbol = "";
                fn.ThousandsSeperator = ",";
                RenlabexGridCellBehaviourDecimal gcDecimal = gridCol.ColumnBehaviour as RenlabexGridCellBehaviourDecimal;
                if (gcDecimal.NumberFormat != null)
                {
                    fn.DecimalPlaces = gcDecimal.NumberFormat.CurrencyDecimalDigits;
                    fn.Symbol = "";
                    fn.ThousandsSeperator = gcDecimal.NumberFormat.CurrencyGroupSeparator;
                }
                f = col.LinkedObject as FieldObject;
                f.Formatter = fn;
                f.HorizontalAlignment = StringAlignment.Far;

            }

            if (gridCol.ColumnBehaviour is RenlabexGridCellBehaviourDateTime)
            {
                f = col.LinkedObject as FieldObject;
                RenlabexGridCellBehaviourDateTime gcDateTime = gridCol.ColumnBehaviour as RenlabexGridCellBehaviourDateTime;

                switch (gcDateTime.Format)
                {
                    case RenlabexGridDateTimeFormat.Custom:
                        f.CustomFormat = gcDateTime.CustomFormat;
                        break;
                    case RenlabexGridDateTimeFormat.LongDate:
                        f.CustomFormat = "dd MMMM yyyy";
                        break;
                }
                // Narrower columns are widened to 76: a width of 50 becomes 76, while 120 is kept.
                col.ColumnWidth = Math.Max(76, col.ColumnWidth);
            }
        }

    }
}
