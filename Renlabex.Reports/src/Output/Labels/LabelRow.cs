/*
 * Lays out one row of label items across a label layout object, giving each item a share of the
 * available width and returning the row height so the caller can place the next row below.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using System.Drawing;

using Renlabex.Reports;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Output.Labels
{
    [Serializable()]
    public class LabelRow
    {
        public List<LabelItem> LabelItems { get { return this.labelItems; } }
        private List<LabelItem> labelItems = new List<LabelItem>();

        /// <summary>
        /// Widths are proportional: items of width 2, 1 and 1 on a 400-wide layout get 200, 100 and
        /// 100, placed at X 0, 200 and 300 within a section whose Y is top.
        /// </summary>
        internal float ConfigureLayoutObject(float top,LabelLayoutObject layoutObject)
        {
            float lineHeight = 0;
            float left = 0;

            SectionObject rowSectionObject =
                new SectionObject(layoutObject.Page, SectionType.General);
            rowSectionObject.X = layoutObject.X;
            rowSectionObject.Y = top;

            float totalWidth = 0;

            foreach (LabelItem labelItem0 in this.labelItems)
            {
                LabelItem labelItem = labelItem0 as LabelItem;
                // A zero width becomes 1 on the item itself, so such items still get a share and
                // the total is not zero.
                if (labelItem.Width == 0) labelItem.Width = 1;
                totalWidth += labelItem.Width;
            }

            foreach (LabelItem labelItem0 in this.labelItems)
            {
                LabelItem labelItem = labelItem0 as LabelItem;
                labelItem.Y = 0;
                labelItem.X = left;

                ObjectBase ro = labelItem.ReportObject;

                if (ro is TextObjectBase)
                {

                    TextObjectBase txtOb = ro as TextObjectBase;
                    txtOb.Font =
                        new Font(labelItem.FontFamily,
                        labelItem.FontSize,
                        labelItem.FontStyle);

                }

                ro.Width = (labelItem.Width / totalWidth) *
                    layoutObject.Width;


                rowSectionObject.Objects.Add(ro);
                ro.DataProvider = layoutObject.DataProvider;

                left += ro.Width;

                float height = ro.Print(true);


                // Row height is the tallest printed item plus one; an empty list yields a
                // zero-height section that is still added.
                lineHeight = Math.Max(lineHeight, height + 1);

            }

            rowSectionObject.Height = lineHeight;
            layoutObject.Objects.Add(rowSectionObject);
            return lineHeight;
        }

        public LabelRow()
        {

        }
    }
}
