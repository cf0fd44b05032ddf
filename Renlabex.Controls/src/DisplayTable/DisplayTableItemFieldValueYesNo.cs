/*
 * Draws a table row whose value is a yes/no flag read from a data row column: the label text, then
 * a check or cross image. GetData turns the column's text into "Yes" or "No", inverted when the
 * field name starts with "!". Draw uses that result to pick the image and returns the label's
 * measured height as the row height.
 */
using System;
using System.Drawing;

namespace Renlabex.Controls.DisplayTable
{
    public class DisplayTableItemFieldValueYesNo : DisplayTableItemFieldValue
    {
        public DisplayTableItemFieldValueYesNo(string label, string field)
            : base(label, field)
        {
        }

        protected override string GetData()
        {
            string val = "";
            string getField = field;
            bool invert = false;
            // A leading "!" is stripped to get the column name and flips the result, so "!Active"
            // holding "1" yields "No".
            if (field.IndexOf("!") == 0)
            {
                getField = field.Substring(1);
                invert = true;
            }
            if (Data != null && Data.Table.Columns.Contains(getField))
                val = Data[getField].ToString();

            bool yn = false;
            // Only the exact strings "Yes", "1" and "True" count as true; any other value, a
            // missing column or null Data reads as false.
            if (val == "Yes" || val == "1" || val == "True")
            {
                yn = true;
            }
            if (invert)
                yn = !yn;

            return yn ? "Yes" : "No";
        }


        public override int Draw(Graphics g, Rectangle bounds)
        {
            if (!CheckCondition())
                return 0;

            string val = GetData();
            if (val == "" && HideIfBlank)
                return 0;

            int labelWidth = CalculateLabelWidth(bounds.Width);
            int valueWidth = CalculateValueWidth(bounds.Width);

            // Five pixels are taken off each width as spacing between columns.
            labelWidth -= 5;
            valueWidth -= 5;

            SizeF size = g.MeasureString(label, Font, labelWidth);

            int height = (int)size.Height;

            RectangleF labelRc = new RectangleF(
                bounds.Left,
                bounds.Top,
                labelWidth,
                size.Height);
            g.DrawString(label, Font, new SolidBrush(Color.Black), labelRc);

            // The image is placed right after the label area at its own size; the returned height
            // covers only the label text, not the image.
            Image img = (val == "Yes") ? Renlabex.Controls.Properties.Resources.check : Renlabex.Controls.Properties.Resources.delete;
            RectangleF valueRc = new RectangleF(
                bounds.Left + labelWidth,
                bounds.Top,
                img.Width,
                img.Height);
            g.DrawImage(img, valueRc);

            return height;
        }


    }
}
