/*
 * Page-number text object: GetData returns a fixed placeholder, and Print draws a PageNumber
 * primitive that takes the font, bounds and colour of the object's own text primitive.
 */
namespace Renlabex.Reports.Layout.Objects
{
    public class PageNumberObject : TextObjectBase
    {
        public PageNumberObject()
        {

        }

        public override object GetData()
        {
            return "Page - of -";
        }

        public override float Print(bool measureOnly)
        {
            Primitives.PageNumber prim = new Renlabex.Reports.Layout.Primitives.PageNumber();
            Primitives.Text t = this.Primitive;
            prim.Font = t.Font;
            prim.Bounds = t.Bounds;
            prim.Color = t.Color;
            if (!measureOnly)
            {
                this.page.ReportPrinter.PrintPrimitive(prim);
            }


            // The measurement uses "M" rather than any page text.
            prim.TextToPrint = "M";
            return prim.Measure();
        }

    }
}
