/*
 * Prints a ledger balance table into a report layout: a title column, an optional notes column,
 * and current and prior year amount columns. The constructor fixes the column list; Print then
 * draws the headings and one line per row of the supplied DataTable, adding each returned height
 * to Y. Headings must be printed before any row, because printing them is the only step that
 * records each column's left edge. Rows are styled from their display_type, ledger_level and
 * underline values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;

using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Primitives;

using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Reports
{


    public class BalanceGrid : TextObjectBase
    {
        /// <summary>
        /// Mutable value type: a copy taken from the list must be written back for changes to
        /// stick.
        /// </summary>
        private struct IndentedColumnSpec
        {
            public string text;
            public string field;
            public float width;
            /// <summary>
            /// Zero until PrintColumnHeadings has run in non-measure mode.
            /// </summary>
            public float left;
            public bool isNumber;
        }

        private DataTable sofaData;

        private List<IndentedColumnSpec> columns = new List<IndentedColumnSpec>();
 
        /// <summary>
        /// Amount cells of type "0" rows are printed only when the row's ledger_level is at least
        /// this value; a value of 2 also adds the Notes column.
        /// </summary>
        private int levelStop = 0;
        private float columnGap = 12f;

        /// <summary>
        /// Columns are, in order: title, notes (only when levelStop is 2), current year, prior
        /// year. The title narrows from 270 to 220 so that the notes column fits.
        /// </summary>
        public BalanceGrid(DataTable sofaData, int levelStop)
        {
            this.levelStop = levelStop;
            this.sofaData = sofaData;

            IndentedColumnSpec spec = new IndentedColumnSpec();
            spec.text = "";
            spec.field = "ledger_title";
            spec.width = 270;
            spec.isNumber = false;

            if (levelStop == 2)
            {
                spec.width = 220;
                columns.Add(spec);

                spec = new IndentedColumnSpec();
                spec.text = "Notes";
                spec.field = "notes";
                spec.width = 50;
                spec.isNumber = false;
            }
            columns.Add(spec);

            spec = new IndentedColumnSpec();            
            // The setting value is used both as the current year heading and as the base for the
            // prior year heading.
            string year = SettingManager.ReturnDbSetting("FinancialYear", DateTime.Now.Year.ToString());
            spec.text = year;
            spec.field = "ledger_total_total";
            spec.width = 80;
            spec.isNumber = true;
            columns.Add(spec);

            spec = new IndentedColumnSpec();
            // The setting value must parse as a year within this date string, or DateTime.Parse
            // throws and construction fails.
            DateTime fyearDate = DateTime.Parse("01/01/" + year);
            spec.text = (fyearDate.Year - 1).ToString();
            spec.field = "ledger_total_prior";
            spec.width = 80;
            spec.isNumber = true;
            columns.Add(spec);
        }

        /// <summary>
        /// Lays columns left to right from the layout's left edge, leaving a 12-unit gap after
        /// each. With levelStop 2, offsets are 0, 232, 294 and 386; otherwise they are 0, 282 and
        /// 374. In measure mode nothing is drawn, and no positions are set.
        /// </summary>
        private float PrintColumnHeadings(bool measureOnly)
        {
            float x = base.LayoutRectangle.Left;

            for (int index = 0; index < columns.Count; index++)
            {
                IndentedColumnSpec spec = columns[index];
                if (!measureOnly)
                {
                    Text textObject = new Text();
                    textObject.Bounds = new RectangleF(x, base.LayoutRectangle.Top, spec.width, 100);
                    textObject.TextToPrint = spec.text;
                    textObject.Font = this.Font;
                    if (spec.isNumber)
                    {
                        textObject.HorizontalAlignment = System.Drawing.StringAlignment.Far;
                    }
                    spec.left = x;
                    x += (spec.width + columnGap);
                    // Write the copied struct back, otherwise PrintRow would see left as zero for
                    // every column.
                    columns[index] = spec;

                    page.ReportPrinter.PrintPrimitive(textObject);
                }
            }
            // A fixed heading height, whatever the font.
            return 15;
        }

        /// <summary>
        /// Returns the tallest cell height plus 2. In measure mode no cell is measured, so the
        /// result is 2.
        /// </summary>
        private float PrintRow(DataRow row, bool measureOnly)
        {
            float rowHeight = 0;

            NumberFormatInfo numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalDigits = 2;
            numberFormat.NumberGroupSeparator = ",";
            // An empty negative sign lets negatives be wrapped in parentheses instead: -1234.5
            // formats as "1,234.50" and then becomes "(1,234.50)".
            numberFormat.NegativeSign = "";

            foreach (IndentedColumnSpec spec in columns)
            {
                int indentLevel = 0;
                int.TryParse(row["ledger_level"].ToString(), out indentLevel);

                string display_type = row["display_type"].ToString();

                Font font = this.Font;
                // section rows in bold
                if (display_type == "2")
                {
                    font = new Font (font, FontStyle.Bold);
                }

                // Rows of type "0" below levelStop show only their title.
                if  ((spec.field != "ledger_title" && display_type == "0") 
                    && (indentLevel < levelStop))
                {
                    continue;
                }

                switch (display_type)
                {
                    case "0":
                        // Deeper levels print smaller: level 2 gives a 7-point font.
                        font = new Font(font.FontFamily, 9 - indentLevel);
                        break;
                    case "1":
                        break;
                    case "2":
                        if (!spec.isNumber)
                        {
                            font = new Font(font.FontFamily, 8, FontStyle.Bold|FontStyle.Italic);
                        }
                        else
                        {
                            font = new Font(font.FontFamily, 8, FontStyle.Bold);
                        }
                        break;
                    case "3":
                        font = new Font(font.FontFamily, 6, FontStyle.Bold | FontStyle.Italic); 
                        break;
                }
               if (!measureOnly)
                {
                    Text textObject = new Text();
                    float x = spec.left;
                    if (spec.field == "ledger_title")
                    {
                        // The title is indented 30 units per level.
                        x += (30 * indentLevel);
                        textObject.TextToPrint = row[spec.field].ToString();
                    }
                    else if (spec.isNumber)
                    {
                        if (row[spec.field] == System.DBNull.Value) {
                            // Writes zero back into the source table, so the null is replaced for
                            // later readers too. The cast below needs the column to hold doubles.
                            row[spec.field] = 0.0;
                        }
                        double num = (double)row[spec.field];
                        // Zero amounts stay blank except on type "2" and "3" rows.
                        if (num != 0 || display_type == "2" || display_type == "3")
                        {
                            textObject.TextToPrint = num.ToString("N", numberFormat);
                        }
                        if (num < 0)
                        {
                            textObject.TextToPrint = "(" + textObject.TextToPrint + ")";
                        }
                    }
                    else
                    {
                        textObject.TextToPrint = row[spec.field].ToString();
                    }
                    textObject.Bounds = new RectangleF(x, base.LayoutRectangle.Top, spec.width, 100);
                    textObject.HorizontalAlignment = System.Drawing.StringAlignment.Far;
                    // Text cells on type "2" and "3" rows keep the far alignment set above; all
                    // other text cells align near.
                    if (!spec.isNumber)
                    {
                        if (display_type != "2" && display_type != "3")
                        {
                            textObject.HorizontalAlignment = System.Drawing.StringAlignment.Near;
                        }
                    }
                    else
                    {
                        if (display_type == "2")
                        {
                            textObject.Underline = UnderlineType.Thin;
                        }
                    }
                    if (row["underline"].ToString() == "True" && spec.isNumber)
                    {
                        textObject.Underline = UnderlineType.Thin;
                    }

                    textObject.Font = font;
                    x += (spec.width + columnGap);

                    page.ReportPrinter.PrintPrimitive(textObject);
                    // Measured after printing; underlines and type "2"/"3" rows each add 5 units
                    // of spacing.
                    float textHeight = textObject.Measure();
                    if (textObject.Underline == UnderlineType.Thin)
                    {
                        textHeight += 5;
                    }
                    if (display_type == "2" || display_type == "3")
                    {
                        textHeight += 5;
                    }
                    rowHeight = Math.Max(rowHeight, textHeight);
                }

            }
            return rowHeight+2;
        }

        /// <summary>
        /// Measure mode returns a fixed 100 without drawing. The same 100 is returned after
        /// printing, whatever the number of rows.
        /// </summary>
        public override float Print(bool measureOnly)
        {
            if (measureOnly) return 100;

            Y += PrintColumnHeadings(measureOnly);

            foreach (DataRow row in sofaData.Rows)
            {
                float rowHeight = PrintRow(row, measureOnly);
                Y += rowHeight;
            }

            return 100;
        }
            
    }

}
