/*
 * An abstract text report object. It turns GetData into a string through an optional formatter,
 * then adds Prefix and Suffix or falls back to WhenBlank. When ParseValues is on, it replaces
 * {table.column} and {parameter} placeholders. The result goes into a Text primitive together with
 * the font, alignment, bounds and tab stops. Print sends that primitive and any single or double
 * border lines to page.ReportPrinter unless it is only measuring, and returns the primitive's
 * measured height. The Font is built lazily from family, size and style, and Scale rebuilds it.
 */
using System;
using System.Drawing;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Reports.Layout.PrintControl;
using System.Text.RegularExpressions;
using System.Data;
using Renlabex.Reports.Layout.Primitives;
using Renlabex.Reports.Layout.Designer;

namespace Renlabex.Reports.Layout.Objects
{
	public abstract class TextObjectBase : ObjectBase
	{
		private string fontFamily = "Trebuchet MS";
		private float fontSize = 8.25F;
		private FontStyle fontStyle = FontStyle.Regular;
		private FormatBase formatter;
		private string prefix;
		private string suffix;
		private string whenBlank;
		private StringAlignment horizontalAlignment = StringAlignment.Near;
		/// <summary>
		/// Cached: changing FontFamily, FontSize or FontStyle after the font was built has no
		/// effect until Scale runs or Font is set to null.
		/// </summary>
		private Font font;

		public bool ParseValues { get => parseValues; set => parseValues = value; }
		public float[] TabStops { get => tabStops; set => tabStops = value; }

		private float[] tabStops = new float[] { };
		private bool parseValues = false;
		protected TextObjectBase(string name) : base(name)
		{

		}

		protected TextObjectBase()
		{

		}

		public string FontFamily { get => fontFamily; set => fontFamily = value; }

		public float FontSize { get => fontSize; set => fontSize = value; }

		public FontStyle FontStyle { get => fontStyle; set => fontStyle = value; }

		public bool NoWrap { get => noWrap; set => noWrap = value; }

		private bool noWrap = true;
		public FormatBase Formatter { get => formatter; set => formatter = value; }

		public string Prefix { get => prefix; set => prefix = value; }

		public string Suffix { get => suffix; set => suffix = value; }

		public string WhenBlank { get => whenBlank; set => whenBlank = value; }

		public Font Font
		{
			get
			{
				if (font == null)
				{
					CreateFont();
				}
				return font;
			}
			set
			{
				if (value != null)
				{
					// Copying the font's size, family and style back keeps a later CreateFont
					// (from Scale) producing the same font; setting null only clears the cache.
					fontSize = value.Size;
					fontFamily = value.FontFamily.Name;
					fontStyle = value.Style;
				}
				font = value;
			}
		}

		/// <summary>
		/// The base returns "", so without an override GetFormattedData yields WhenBlank or "".
		/// </summary>
		public virtual object GetData()
		{
			return "";
		}

        public string GetFormattedData()
        {
            var s = "";
            if (formatter == null)
                s = GetData().ToString();
            else
                s = formatter.ConvertToString(GetData());

            // Prefix and suffix wrap only non-empty text: data "12", prefix "$" and suffix " USD"
            // give "$12 USD", while empty data with WhenBlank "n/a" gives just "n/a".
            if (!string.IsNullOrEmpty(s))
            {
                if (!string.IsNullOrEmpty(prefix))
                {
                    s = prefix + s;
                }
                if (!string.IsNullOrEmpty(suffix))
                {
                    s = s + suffix;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(whenBlank))
                {
                    s = whenBlank;
                }
            }
            return s;
        }

		private void CreateFont()
		{
			// The first font is built only to read its GdiCharSet and GdiVerticalFont for the
			// second, which states the point unit explicitly.
			var f = new Font(fontFamily, fontSize, fontStyle);
			font = new Font(fontFamily, fontSize, fontStyle, GraphicsUnit.Point, f.GdiCharSet, f.GdiVerticalFont);
		}

		public override void Scale()
		{
            base.Scale();
			CreateFont();
		}

		public override DesignerBase GetDesigner()
		{
			return new TextObjectDesigner(this);
		}

		public StringAlignment HorizontalAlignment { get => horizontalAlignment; set => horizontalAlignment = value; }

		public override float Print(bool measureOnly)
		{
			// The getter builds a new primitive on each call, rerunning formatting and placeholder
			// replacement.
			Text primitive = Primitive;
            var lr=primitive.Bounds;

            if (!measureOnly)
			{
                // This runs before the visibility check, so a hidden object still hands its data
                // on.
                if (PrintPump != null)//If containd within a table row, pass the data up to the table.
                {
                    PrintPump.ReceivePump(this,this.GetData());
                }

                // A hidden object returns 0 whether printing or measuring, so it takes no vertical
                // space.
                if (!Visible) return 0;

				// Empty text is not printed, but its borders still are.
				if (primitive.TextToPrint!="")
					page.ReportPrinter.PrintPrimitive(primitive);

                // Border lines span the Width property (3000 when unset); single lines sit at the
                // top edge and at top plus Height.
                if (Borders.Top==BorderType.Single)
                {
                    var line = new Primitives.Line();
                    line.Bounds = new RectangleF(lr.Left, lr.Top, Width, 0);
                    page.ReportPrinter.PrintPrimitive(line);
                }

                if (Borders.Bottom==BorderType.Single)
                {
                    var line = new Primitives.Line();
                    line.Bounds = new RectangleF(lr.Left, lr.Top + Height, Width, 0);
                    page.ReportPrinter.PrintPrimitive(line);
                }

                // The second line of a double border sits 3 units outside: for Top=100 and
                // Height=12 the bottom lines fall at 112 and 115, and a double top falls at 100
                // and 97.
                if (Borders.Bottom==BorderType.Double)
                {
                    var line = new Primitives.Line();
                    line.Bounds = new RectangleF(lr.Left, lr.Top + Height, Width, 0);
                    page.ReportPrinter.PrintPrimitive(line);
                    line = new Primitives.Line();
                    line.Bounds = new RectangleF(lr.Left, lr.Top + Height+3, Width, 0);
                    page.ReportPrinter.PrintPrimitive(line);
                }

                if (Borders.Top==BorderType.Double)
                {
                    var line = new Primitives.Line();
                    line.Bounds = new RectangleF(lr.Left, lr.Top, Width, 0);
                    page.ReportPrinter.PrintPrimitive(line);
                    line = new Primitives.Line();
                    line.Bounds = new RectangleF(lr.Left, lr.Top-3, Width, 0);
                    page.ReportPrinter.PrintPrimitive(line);
                }

            }
			else
			{
                if (!Visible) return 0;
            }
			
			// Measuring still builds the primitive, so placeholders are resolved the same way as
			// when printing.
			return primitive.Measure();
		}

        public Primitives.Text Primitive
        {
            get
            {
                var t = new Primitives.Text();
                string data = GetFormattedData();

                if (parseValues)
                {
                    // Matches tokens like "{Orders.Total}", which takes the Total column of the
                    // current Orders row; a token with no current row or no such column stays as
                    // literal text.
                    var r = new Regex(@"[{]([a-zA-Z0-9_]+)\.([a-zA-Z0-9_]+)[}]");
                    var ms = r.Matches(data);
                    foreach (var m0 in ms)
                    {
                        var m = (Match)m0;
                        string tableName = m.Groups[1].Value;
                        string tableColumn = m.Groups[2].Value;

                        var r0 = DataProvider.GetCurrentRow(tableName);
                        if (r0 == null) continue;

                        if (!r0.Table.Columns.Contains(tableColumn)) continue;

                        // Replace swaps every occurrence of the same token at once.
                        data = data.Replace(m.Value, r0[tableColumn].ToString());
                    }

                    // This pass runs on the text already changed by the table pass, so {name}
                    // tokens brought in from row values are also substituted; unknown names stay
                    // literal.
                    r = new Regex(@"[{]([a-zA-Z0-9_]+)[}]");
                    ms = r.Matches(data);
                    foreach (var m0 in ms)
                    {
                        var m = (Match)m0;
                        string varName = m.Groups[1].Value;
                        // Reads page directly, so Page must be set.
                        if (page.ParameterValues.ContainsKey(varName))
                            data = data.Replace(m.Value, page.ParameterValues[varName]);
                    }

                }

                t.TextToPrint = data;
                t.Font = Font;
                t.NoWrap = noWrap;
                // Far-aligned text gets a rectangle 5 units narrower, keeping it 5 units inside
                // the right edge.
                if (horizontalAlignment == StringAlignment.Far)
                {
                    var r = new RectangleF(LayoutRectangle.Left, LayoutRectangle.Top, LayoutRectangle.Width - 5, LayoutRectangle.Height);
                    t.Bounds = r;
                }
                else
                {
                    t.Bounds = LayoutRectangle;
                }
                t.HorizontalAlignment = horizontalAlignment;
                t.TabStops = tabStops;
                return t;
            }
        }
    }
}
