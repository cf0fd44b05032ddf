/*
 * Lays out the label rows held in Settings as a stack of rows, each spanning this object's width.
 * Each item in a row gets a width share in proportion to its weight, and its report object is
 * measured and then printed unless only measuring. The tallest item that produced output sets the
 * row's height. Settings must be assigned before Print is called, because Print reads its rows
 * directly.
 */
using System;
using System.Drawing;

using Renlabex.Reports.Generation;
using Renlabex.Reports.Output.Labels;
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Reports.Layout.Objects {
    /// <summary>
    /// A pseudo-section object that represents all the information needed to print grid layout.
    /// </summary>
    public class LabelLayoutObject : SectionObject {
        private LabelsOutputSettings settings;

        public LabelLayoutObject(ReportPage page, SectionType sectionType)
            : base(page, sectionType) {
            Width = page.PageSize.Width;
            Height = page.PageSize.Height;
        }

        public override float Print(bool measureOnly) {
            float y = 0f;
            float height = 0;
            foreach (LabelRow labelRow in settings.LabelRows) {
                float totalWidth = 0;
                float maxHeight = 0;
                foreach (LabelItem item in labelRow.LabelItems) {
                    // A zero weight is written back to the item as 1, so the row total stays
                    // positive and the item still gets a share. For example, weights 0 and 2
                    // become 1 and 2, and the first item then takes a third of the width.
                    if (item.Width == 0f) {
                        item.Width = 1f;
                    }
                    totalWidth += item.Width;
                }
                float x = this.X;
                foreach (LabelItem labelItem in labelRow.LabelItems) {
                    labelItem.Y = y;
                    labelItem.X = x;
                    ObjectBase reportObject = labelItem.ReportObject;
                    if (reportObject is TextObjectBase) {
                        TextObjectBase txt = reportObject as TextObjectBase;
                        txt.Font = new Font(labelItem.FontFamily, labelItem.FontSize, labelItem.FontStyle);
                    }
                    reportObject.Parent = this;
                    reportObject.Page = page;
                    // Weight 1 out of a row total of 3 on a 300-wide object gives a width of 100.
                    reportObject.Width = (labelItem.Width / totalWidth) * this.Width;
                    reportObject.DataProvider = this.DataProvider;
                    // Do the final assembles - but only accept the measured height if output was generated...
                    float labelHeight = reportObject.Print(true);
                    if (labelHeight == 0f) {
                        // Don't add this label to the pile, there was no output...
                    } else {
                        if (!measureOnly) {
                            reportObject.Print(false);
                        }
                        x += reportObject.Width;
                        maxHeight = Math.Max(maxHeight, labelHeight);
                    }
                }
                // The row grows y and height by the same amount, so the return value is the sum of
                // the rows' tallest heights.
                y += maxHeight;
                height += maxHeight;
            }
            return height;
        }

        public LabelsOutputSettings Settings {
            get { return settings; }
            set { settings = value; }
        }
    }
}
