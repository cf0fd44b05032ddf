/*
 * Draws one table cell that lists involvement rows from a DataTable. When Current is true it lists
 * rows that are ongoing today under a "Current" heading; otherwise it lists rows that ended before
 * today under a "Previous" heading. Draw walks the rows once and stacks each drawn line below the
 * last by adding to an offset, and that offset is returned as the height used. Set Data, Current
 * and UseBoldFont before Draw. The table needs the columns involvement_start, involvement_end,
 * involvement_name and involvement_leader.
 */
using System;
using System.Data;
using System.Drawing;
using Renlabex.Controls.DisplayTable;

namespace Renlabex.Omega.InfoPanels
{
    class DisplayTableItemInvolvementInfo : DisplayTableItemFieldValue
    {
        private DataTable data;
        private Font myFont;
        /// <summary>
        /// Name carried from the previous row in the Previous list, so that a repeated name can be
        /// blanked.
        /// </summary>
        private string invString = "";
        
        /// <summary>
        /// Selects which of the two lists Draw produces.
        /// </summary>
        private bool current = false;
        private bool useBoldFont = false;

        public DisplayTableItemInvolvementInfo()
            : base("", "")
        {
        }

        public bool Current
        {
            get { return current; }
            set { current = value; }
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
        /// Stores the chosen font in myFont, which Draw uses only for the heading; row text always
        /// uses Font.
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
            // Draw must call this first, because myFont is null until it runs and would otherwise
            // not follow later changes to UseBoldFont.
            CheckFont();

            SizeF strSize;
            RectangleF myRect;

            // Vertical distance below bounds.Top for the next line; it also becomes the return
            // value.
            int offset = 0;
            // Always 0, so x positions here and the fixed x values below are not shifted by
            // bounds.Left.
            int myX = 0;

            // Counts the rows drawn in either list; its only use is to draw the heading once, just
            // before the first row.
            int totalCurrent = 0;
            System.Drawing.Image myImage = Properties.Resources.user1_16;

            // With no table nothing is drawn and the reported height is 0.
            if (Data == null) return 0;

            if (current)
            {
                foreach (DataRow row in data.Rows)
                {
                    // Rows missing a start date are skipped; an empty end date means ongoing. A
                    // non-empty date that doesn't parse makes DateTime.Parse throw out of Draw.
                    if (!string.IsNullOrEmpty(row["involvement_start"].ToString()))
                    {
                        // Start must be strictly before today and end after today or empty. With
                        // today as 10 May, a row starting on 10 May is not listed.
                        if ((string.IsNullOrEmpty(row["involvement_end"].ToString()) || DateTime.Parse(row["involvement_end"].ToString()).CompareTo(DateTime.Today) > 0) && DateTime.Parse(row["involvement_start"].ToString()).CompareTo(DateTime.Today) < 0)
                        {
                            totalCurrent++;
                            if (totalCurrent == 1)
                            {
                                strSize = g.MeasureString("Current", myFont, bounds.Width);
                                myRect = new RectangleF(myX, bounds.Top + offset, strSize.Width, strSize.Height);
                                g.DrawString("Current", myFont, new System.Drawing.SolidBrush(Color.Black), myRect);
                                offset += (int)strSize.Height;
                            }

                            strSize = g.MeasureString(row["involvement_name"].ToString(), Font, bounds.Width);
                            // The name is clipped to a width of 118 while its measure is limited
                            // only by bounds.Width.
                            myRect = new RectangleF(myX, bounds.Top + offset, 118, strSize.Height);
                            g.DrawString(row["involvement_name"].ToString(), Font, new System.Drawing.SolidBrush(Color.Black), myRect);

                            // When the measured name is wider than the clip, ".." is drawn at x
                            // 112 over the cut-off tail.
                            if (strSize.Width > 118)
                            {
                                if (row["involvement_name"].ToString() != "")
                                {
                                    myRect = new RectangleF(112, bounds.Top + offset, 20, strSize.Height);
                                    g.DrawString("..", Font, new System.Drawing.SolidBrush(Color.Black), myRect);
                                }
                            }

                            // The measure uses the raw start string, not the formatted "since"
                            // text; its width also places the leader icon 25 to the left of that
                            // width.
                            strSize = g.MeasureString("since " + row["involvement_start"].ToString(), Font, bounds.Width);
                            myRect = new RectangleF(145, bounds.Top + offset, strSize.Width, strSize.Height);

                            if (row["involvement_start"].ToString() != "")
                                g.DrawString("since " + DateTime.Parse(row["involvement_start"].ToString()).ToString("MMM yy"), Font, new System.Drawing.SolidBrush(Color.Black), myRect);

                            // A boolean true value gives "True" from ToString, so the icon shows
                            // only for that value.
                            if (row["involvement_leader"].ToString() == "True")
                                g.DrawImage(myImage, strSize.Width - 25, offset + bounds.Top, 16, 16);

                            offset += (int)strSize.Height;
                        }
                    }
                }
            }
                
            else  //if not curent
            {
                // Draws nothing visible and only reserves a 5-pixel gap, so the Previous list
                // reports a height of at least 5 even when no row qualifies.
                myRect = new RectangleF(myX, bounds.Top + offset, 5, 5);
                g.DrawString("", myFont, new System.Drawing.SolidBrush(Color.Black), myRect);
                offset += 5;
                invString = "";

                foreach (DataRow row in data.Rows)
                {
                    // Only rows with both dates can be listed as previous.
                    if (!string.IsNullOrEmpty(row["involvement_end"].ToString()) && !string.IsNullOrEmpty(row["involvement_start"].ToString()))
                    {
                        // The end must be strictly before today; a row ending today is in neither
                        // list.
                        if (DateTime.Parse(row["involvement_end"].ToString()).CompareTo(DateTime.Today) < 0)
                        {

                            // invString is cleared at the start of each draw. A repeated name is drawn
                            // blank, then the next repeat shows again: A, A, A draws "A", "", "A".
                            // The first row of a redraw is compared with an empty name.
                            if (row["involvement_name"].ToString() == invString)
                                invString = "";
                            else
                                invString = row["involvement_name"].ToString();
                            totalCurrent++;

                            if (totalCurrent == 1)
                            {
                                strSize = g.MeasureString("Previous", myFont, bounds.Width);
                                myRect = new RectangleF(myX, bounds.Top + offset, strSize.Width, strSize.Height);
                                g.DrawString("Previous", myFont, new System.Drawing.SolidBrush(Color.Black), myRect);
                                offset += (int)strSize.Height;
                            }

                            // invString may be empty for a repeated name, which leaves the name
                            // column blank while the dates still draw.
                            strSize = g.MeasureString(invString, Font, bounds.Width);
                            myRect = new RectangleF(myX, bounds.Top + offset, 120, strSize.Height);
                            g.DrawString(invString, Font, new System.Drawing.SolidBrush(Color.Black), myRect);

                            if (strSize.Width > 120)
                            {
                                if (invString != "")
                                {
                                    myRect = new RectangleF(115, bounds.Top + offset, 20, strSize.Height);
                                    g.DrawString("..", Font, new System.Drawing.SolidBrush(Color.Black), myRect);
                                }
                            }

                            // The icon x comes from this raw start-string width plus 10.
                            strSize = g.MeasureString(row["involvement_start"].ToString(), Font, bounds.Width);
                            myRect = new RectangleF(150, bounds.Top + offset, strSize.Width, strSize.Height);

                            // A row from 2015-03-01 to 2018-06-30 draws "2015-2018".
                            if (row["involvement_end"].ToString() != "")
                                g.DrawString(DateTime.Parse(row["involvement_start"].ToString()).ToString("yyyy") + "-" + DateTime.Parse(row["involvement_end"].ToString()).ToString("yyyy"), Font, new System.Drawing.SolidBrush(Color.Black), myRect);

                            if (row["involvement_leader"].ToString() == "True")
                                g.DrawImage(myImage, strSize.Width + 10, offset + bounds.Top , 16, 16);

                            offset += (int)strSize.Height;
                        }
                    }
                }
            }

            // The caller gets the total height drawn: headings, rows and any gap.
            return offset;
        }
    }
}
