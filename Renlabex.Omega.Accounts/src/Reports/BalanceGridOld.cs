/*
 * Lays out an indented balance-sheet grid from a table's rows, with section totals and a "Total
 * Equity" line. Print drives the work: it prints the headings, then walks the rows of the named
 * view. The row index is kept in a field so that GetCurrentRow fetches the matching row. The
 * current section's key and title and its running totals live in fields, so PrintSectionTotals can
 * print them whenever the top-level item changes and once more after the last row. In measure-only
 * mode the layout steps still run but nothing is sent to the printer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Primitives;
using System.Data;
using Renlabex.Reports.Data;
using System.Globalization;

namespace Renlabex.Omega.Accounts.Reports
{
    public class BalanceGridOld : TextObjectBase, IDataProvider
    {
        /// <summary>
        /// The first spec is the label column; every later spec names a numeric field and gets a
        /// right-aligned amount.
        /// </summary>
        public List<BalanceIndentedColumnSpec> Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        /// <summary>
        /// Headings are right-aligned in each column's width plus the gap. The column position only
        /// advances when printing, and the returned height is a fixed 15 whatever the text is.
        /// </summary>
        private float PrintColumnHeadings(bool measureOnly)
        {
            float col = X;

            Text text;
            foreach (BalanceIndentedColumnSpec ic in columns)
            {
                if (!measureOnly)
                {
                    text = new Text();

                    text.Bounds = new RectangleF(col, LayoutRectangle.Top, ic.width, 100);

                    text.TextToPrint = ic.text;

                    text.Font = this.Font;
                    text.HorizontalAlignment = StringAlignment.Far;

                    col += ic.width + columnGap;

                    page.ReportPrinter.PrintPrimitive(text);
                }               
            }
            return 15;
        }

        private List<BalanceIndentedColumnSpec> columns = new List<BalanceIndentedColumnSpec>();

        /// <summary>
        /// Names the column holding each row's depth; Print casts it straight to int, so the column
        /// must hold boxed int values.
        /// </summary>
        private string levelField = "";       

        public string LevelField
        {
            get { return levelField; }
            set { levelField = value; }
        }

        private string tableName;

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// The row index that Print's loop sets and GetCurrentRow reads.
        /// </summary>
        private int row;

        /// <summary>
        /// Rows deeper than this are skipped, and rows exactly at this depth print unindented in a
        /// regular font from the "ledger_total_" fields.
        /// </summary>
        private int levelStop = 99;

        public int LevelStop
        {
            get { return levelStop; }
            set { levelStop = value; }
        }

        private float columnGap = 12;

        /// <summary>
        /// Section state shared with PrintSectionTotals: the item_id and title of the current
        /// top-level row, and per-field sums keyed by the unprefixed field name.
        /// </summary>
        string oldTopLevel = "";
        string oldTopText = "";
        Dictionary<string, double> totals = new Dictionary<string, double>();

        private void PrintSectionTotals(bool measureOnly, bool doubleLines)
        {
            // Two decimals, comma grouping and an empty negative sign, so -1234.5 prints as
            // "1,234.50".
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalDigits = 2;
            nfi.NumberGroupSeparator = ",";
            nfi.NegativeSign = "";

            float col = X;

            Text sectionTotals = null;

            int c = 0;

            foreach (BalanceIndentedColumnSpec ic in columns)
            {
                sectionTotals = new Text();
                if (c == 0)
                {
                    // The label column shows "Total " plus the section title instead of an amount.
                    sectionTotals.Font = new Font(Font.FontFamily, 10, FontStyle.Bold | FontStyle.Italic);
                    sectionTotals.TextToPrint = "Total " + oldTopText;
                    sectionTotals.HorizontalAlignment = StringAlignment.Far;
                }
                else
                {
                    sectionTotals.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);

                    double total;
                    // A field with no entry leaves total at 0 and prints "0.00".
                    totals.TryGetValue(ic.field, out total);
                    sectionTotals.TextToPrint = total.ToString("N", nfi);

                    sectionTotals.HorizontalAlignment = StringAlignment.Far;
                    sectionTotals.Underline = UnderlineType.Single;

                    if (doubleLines)
                        sectionTotals.Underline = UnderlineType.Double;

                }

                sectionTotals.Bounds = new RectangleF(col, LayoutRectangle.Top, ic.width, 25);

                if (!measureOnly)
                {
                    page.ReportPrinter.PrintPrimitive(sectionTotals);
                }

                col += ic.width + columnGap;
                c++;
            }
            
        }

        /// <summary>
        /// Restores Y to its value on entry before handing over to base.Print, so the rows only
        /// move Y while this method runs.
        /// </summary>
        public override float Print(bool measureOnly)
        {
            float headingHeight = PrintColumnHeadings(measureOnly);

            float startY = Y;
            Y += headingHeight;

            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalDigits = 2;
            nfi.NumberGroupSeparator = ",";
            nfi.NegativeSign = "";

            int rowCount = DataProvider.GetDataView(tableName).Count;

            oldTopLevel = "";
            oldTopText = "";
            // The section state is reset on each call, so a measure pass followed by a print pass
            // starts from the same totals. The subTotals used for "Total Equity" below last for
            // the whole call.
            totals = new Dictionary<string, double>();

            Dictionary<string,double> subTotals = new Dictionary<string, double>();

            for (row = 0; row < rowCount; row++)
            {
                DataRow thisRow = GetCurrentRow(tableName);

                // The first row read starts the first section, so no totals get printed before it.
                if (oldTopLevel == "") 
                {oldTopLevel = thisRow["item_id"].ToString();
                oldTopText = thisRow["ledger_title"].ToString();
                totals.Clear();
                }

                float hgt = 0;

                float col = X;

                int c = 0;

                int olvl = (int) GetCurrentRow(tableName)[levelField];

                int lvl = olvl;

                // Skipped rows add nothing to either running sum.
                if (lvl > LevelStop)
                    continue;

                float size = 9;

                // Deeper rows get smaller fonts: level 2 gives 9 - 2 = 7 point bold.
                size -= lvl;
                Font font = new Font(Font.FontFamily, size, FontStyle.Bold);

                string beginning = "ledger_";

                if (lvl == LevelStop)
                {
                    lvl = 0;
                    font = new Font(Font.FontFamily, size);
                    beginning = "ledger_total_";
                }

                // A change of item_id on a top-level row closes the previous section: its totals
                // print, Y moves down 30 and the sums restart for the new section.
                if (olvl == 0)
                {
                    if (oldTopLevel != thisRow["item_id"].ToString())
                    {
                        PrintSectionTotals(measureOnly, false);

                        Y += 30;

                        oldTopLevel = thisRow["item_id"].ToString();
                        oldTopText = thisRow["ledger_title"].ToString();
                        totals.Clear();
                    }

                    // Before a top-level row whose title contains "represented by funds", a "Total
                    // Equity" line prints the sign-adjusted subTotals.
                    if (thisRow["ledger_title"].ToString().ToLower().Contains("represented by funds"))
                    {
                        Text totalEquity = new Text();
                        totalEquity.Bounds = new RectangleF(X, LayoutRectangle.Top, columns[0].width, 100);
                        totalEquity.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);
                        totalEquity.TextToPrint = "Total Equity";
                        totalEquity.HorizontalAlignment = StringAlignment.Far;
                        if (!measureOnly)
                            page.ReportPrinter.PrintPrimitive(totalEquity);

                        float col2 = X;

                        int c2 = 0;
                        foreach (BalanceIndentedColumnSpec ic2 in columns)
                        {
                            string fld2 = ic2.field;

                            Text text2 = new Text();

                            text2.HorizontalAlignment = StringAlignment.Far;

                            if (c2 == 0)
                            {
                                text2.Font = new Font(Font.FontFamily, 8, FontStyle.Bold | FontStyle.Italic);

                                text2.TextToPrint = "";
                            }
                            else
                            {
                                text2.Font = new Font(Font.FontFamily, 10, FontStyle.Bold);

                                // The indexer needs an earlier row to have already put every
                                // non-label field into subTotals.
                                text2.TextToPrint = subTotals[ic2.field].ToString("N", nfi);
                                if (subTotals[ic2.field] > 0)
                                    text2.TextToPrint = text2.TextToPrint;


                                text2.Underline = UnderlineType.Double;
                            }

                            text2.Bounds = new RectangleF(col2, LayoutRectangle.Top, ic2.width, 25);
                            if (!measureOnly)
                            {
                                page.ReportPrinter.PrintPrimitive(text2);
                            }
                            col2 += ic2.width + columnGap;
                            c2++;
                        }
                        Y += 35;
                    }
                }


                foreach (BalanceIndentedColumnSpec ic in columns)
                {
                    string fld = ic.field;
                    Text text = new Text();
                    text.Font = font;
                    // Indentation is 15 points per level: at level 2 the text starts 30 points in
                    // and is 30 points narrower.
                    text.Bounds = new RectangleF(col + 15*lvl, LayoutRectangle.Top, ic.width - 15*lvl, 1000);

                    if (c != 0)
                    {
                        // Reset after the label column, so the final bounds of every later column
                        // use no indent.
                        lvl = 0;

                        text.HorizontalAlignment = StringAlignment.Far;
                    }
                    if (c >= 1)
                    {
                        // Amount columns read "ledger_" or "ledger_total_" plus the spec's field,
                        // but both sums stay keyed by the bare field name.
                        fld = beginning + fld;
                    }

                    // Only columns typed as double add to the sums. Section totals take the raw
                    // value, while subTotals flip the sign for ledger_type "4".
                    if (thisRow.Table.Columns[fld].DataType == typeof(double))
                    {
                        double d = 0;
                        double.TryParse(thisRow[fld].ToString(), out d);
                        if (!totals.ContainsKey(ic.field))
                        {
                            totals[ic.field] = d;
                        }
                        else
                        {
                            double t = totals[ic.field];
                            t += d;
                            totals[ic.field] = t;
                        }

                        if (thisRow["ledger_type"].ToString() == "4")
                            d = -d;

                        if (!subTotals.ContainsKey(ic.field))
                        {
                            subTotals[ic.field] = d;
                        }
                        else
                        {
                            double t = subTotals[ic.field];
                            t += d;
                            subTotals[ic.field] = t;
                        }

                    }

                    text.TextToPrint = GetCurrentRow(tableName)[fld].ToString();

                    // Zero or unparsable amounts print blank. The label column instead has "Fund
                    // Reserves" removed from its text.
                    if (c >= 1)
                    {
                        double d = 0;
                        double.TryParse(text.TextToPrint, out d);
                        if (d == 0)
                            text.TextToPrint = "";
                        else
                        {

                            text.TextToPrint = d.ToString("N", nfi);
                        }
                        
                    }
                    else
                        text.TextToPrint=text.TextToPrint.Replace("Fund Reserves","");

                    float ph = text.Measure();


                    // The row's height is its tallest cell. Y then advances by 1.25 times that, so
                    // a 12-point cell moves Y by 15.
                    hgt = Math.Max(ph, hgt);
                    if (!measureOnly)
                    {
                        text.Bounds=new RectangleF(col + 15 * lvl, LayoutRectangle.Top, ic.width - 15 * lvl, ph);
                        page.ReportPrinter.PrintPrimitive(text);
                    }
                    col += ic.width + columnGap;
                    c++;
                }

                Y += 1.25f*hgt;
            }

            // The last section is closed with double underlines, because no further top-level row
            // will trigger it.
            PrintSectionTotals(measureOnly, true);

            Y += 35;

            Y = startY;

            return base.Print(measureOnly);
        }

        /// <summary>
        /// Fetches the view again on each call and indexes it with the row field. This makes it
        /// valid only while Print's loop has that index within range.
        /// </summary>
        public override DataRow GetCurrentRow(string tableName)
        {
            DataView view = DataProvider.GetDataView(tableName);
            DataRow row = view[this.row].Row;

            return row;
            
        }

        public struct BalanceIndentedColumnSpec
        {
            public string text;
            public string field;
            public float width;
        }

 

        private event EventHandler _DataFiltered;
        /// <summary>
        /// Custom accessors add or remove handlers on the private delegate field by combining
        /// delegates.
        /// </summary>
        public event EventHandler DataFiltered
        {
            add { _DataFiltered = (EventHandler)Delegate.Combine(_DataFiltered, value); }
            remove { _DataFiltered = (EventHandler)Delegate.Remove(_DataFiltered, value); }
        }
    }
}
