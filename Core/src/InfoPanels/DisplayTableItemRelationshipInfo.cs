/*
 * Draws a two-column family listing from the Data table, then a block for each marriage row, and
 * returns the height it used. The first column shows a member's name with an optional age, and the
 * second shows their role. Draw walks the rows twice. The first pass lists people whose Marriage
 * column is not "True". The second pass adds a bold "Marriage (age)" heading and a name for each
 * row whose Marriage column is not "False". Data must be set before Draw runs, because both passes
 * read its Rows.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Renlabex.Controls.DisplayTable;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.InfoPanels
{
    class DisplayTableItemRelationshipInfo : DisplayTableItemFieldValue
    {
        /// <summary>
        /// Rows are read by the columns Name, Age, Role, Marriage, NonMember and RecordInactive,
        /// and every value is compared as a string.
        /// </summary>
        private DataTable data;

        private Font myFont;
        private bool useBoldFont = false;

        public DisplayTableItemRelationshipInfo() : base("","")
        {
        }

        public DataTable Data
        {
            get { return data; }
            set { data = value; }
        }

        public bool UseBoldFont
        {
            get { return useBoldFont; }
            set { useBoldFont = value; }
        }
        /// <summary>
        /// Stores and returns BoldFont when UseBoldFont is set, otherwise Font.
        /// </summary>
        protected Font CheckFont()
        {
            if (useBoldFont)
                myFont = BoldFont;
            else
                myFont = Font;

            return myFont;
        }
        public override int Draw(Graphics g, Rectangle bounds)
        {
            CheckFont();
            // The headings and marriage labels use the bold font whatever UseBoldFont is set to.
            Font myFontX = BoldFont;
            
            SizeF stringSize = new SizeF();
            RectangleF rect;
            int boundsOffset=0;
            // The x positions are fixed: names start at 5 and roles at 120, whatever bounds.Left
            // is. Only the vertical placement follows bounds.Top.
            int labelOffset = 5;

            stringSize = g.MeasureString("Family Member", myFontX, bounds.Width);
            rect = new RectangleF((float)labelOffset, (float)bounds.Top + boundsOffset, stringSize.Width, stringSize.Height);
            g.DrawString("Family Member", BoldFont, new SolidBrush(Color.Black), rect);
            stringSize = g.MeasureString("Family Role", myFontX, bounds.Width);
            rect = new RectangleF(120, (float)bounds.Top + boundsOffset, stringSize.Width,stringSize.Height);
            g.DrawString("Family Role", myFontX, new SolidBrush(Color.Black), rect);

            // The heading line takes 18 pixels before the first person row.
            boundsOffset += 18;
            foreach (DataRow dr in data.Rows)
            {
                SolidBrush brush = new SolidBrush(Color.Black);
                // A value other than "True" or "False" passes both this test and the marriage test
                // below, so such a row is drawn in both passes.
                if (dr["Marriage"].ToString() != "True")
                {
                    if (dr["Age"].ToString() != "")
                    {
                        stringSize = g.MeasureString(dr["Name"].ToString() + " (" + dr["Age"].ToString() +")", Font, bounds.Width);
                        rect = new RectangleF((float)labelOffset, (float)bounds.Top + boundsOffset, stringSize.Width,stringSize.Height);
                        // The later checks win: an inactive record is drawn red even when it is
                        // also a non-member, who would otherwise be steel blue.
                        if (dr["RecordInactive"].ToString() == "False")
                            brush.Color = Color.Black;
                        if (dr["NonMember"].ToString() == "True")
                            brush.Color = Color.SteelBlue;
                        if (dr["RecordInactive"].ToString() == "True")
                            brush.Color = Color.Red;
                       

                        g.DrawString(dr["Name"].ToString() + " (" + dr["Age"].ToString() +")", Font, brush, rect);
                    }
                    else
                    {
                        stringSize = g.MeasureString(dr["Name"].ToString(), Font, bounds.Width);
                        rect = new RectangleF((float)labelOffset, (float)bounds.Top + boundsOffset, stringSize.Width,stringSize.Height);
                        if (dr["RecordInactive"].ToString() == "False")
                            brush.Color = Color.Black;
                        if (dr["NonMember"].ToString() == "True")
                            brush.Color = Color.SteelBlue;
                        if (dr["RecordInactive"].ToString() == "True")
                            brush.Color = Color.Red;
                       

                        g.DrawString(dr["Name"].ToString(), Font, brush, rect);
                    }
                    stringSize = g.MeasureString(dr["Role"].ToString(), Font, bounds.Width);
                    rect = new RectangleF(120, (float)bounds.Top + boundsOffset, stringSize.Width,stringSize.Height);
                    g.DrawString(dr["Role"].ToString(), Font, new SolidBrush(Color.Black), rect);

                    // Each person row adds a fixed 15 pixels, whatever the measured text height
                    // is.
                    boundsOffset += 15;
                }
            }
            foreach (DataRow dr in data.Rows)
            {
                if (dr["Marriage"].ToString() == "False")
                {
                }
                else
                {
                    // Each marriage adds a 10-pixel gap, then the heading's measured height, then
                    // 15 pixels for the name line.
                    boundsOffset += 10;
                    stringSize = g.MeasureString("Marriage (" + dr["Age"].ToString() + ")", myFontX, bounds.Width);
                    rect = new RectangleF((float)labelOffset, (float)bounds.Top + boundsOffset, stringSize.Width,stringSize.Height);
                    g.DrawString("Marriage (" + dr["Age"].ToString() + ")", myFontX, new SolidBrush(Color.Black), rect);
                    boundsOffset += (int)stringSize.Height;

                    stringSize = g.MeasureString(dr["Name"].ToString(), Font, bounds.Width);
                    rect = new RectangleF((float)labelOffset, (float)bounds.Top + boundsOffset, stringSize.Width,stringSize.Height);
                    g.DrawString(dr["Name"].ToString(), Font, new SolidBrush(Color.Black), rect);
                    boundsOffset += 15;
                }
            }

            // For example, an 18-pixel heading, two people at 30 and no marriages, plus 25 pixels
            // of padding, returns 73 as the height used below bounds.Top.
            boundsOffset += 25;
            return boundsOffset;
        }
    }
}
