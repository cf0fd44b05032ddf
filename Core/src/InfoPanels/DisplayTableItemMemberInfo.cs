/*
 * Draws a member's contact card onto a Graphics surface: a bold name line, then address lines,
 * then phone, mobile and email, each read by column name from Data. Every line is measured against
 * the bounds width, drawn at a 20-pixel indent, and moves a running top down by its measured
 * height, so later lines stack below earlier ones. Icons are drawn at x 0 at the current top,
 * before their text. Draw returns the total height it used, so the caller can place the next item.
 */
using Renlabex.Controls.DisplayTable;
using Renlabex.Omega.Membership.Controls;
using System.Drawing;

namespace Renlabex.Omega.InfoPanels
{
    /// <summary>
    /// Member info panel item
    /// </summary>
    public class DisplayTableItemMemberInfo : DisplayTableItemFieldValue	
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DisplayTableItemMemberInfo()
            :base("", "")
        {
        }
        /// <summary>
        /// Draw item
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public override int Draw(Graphics g, Rectangle bounds)
        {
            // top holds the y position for the next line; it starts at the item's top edge and
            // only ever grows.
            SizeF textSize;
            RectangleF textRect;
            int top = bounds.Top;
            int indent = 20;

            // With no data nothing is drawn, and top is returned unchanged.
            if (Data == null) return top;
            // The user icon marks the name line and is drawn even when no name text follows it.
            Image im = Renlabex.Omega.Properties.Resources.user1_16;

            g.DrawImage(im, 0, top, 16, 16);

            // Records whose record_type is "3" show only record_name; every other type builds the
            // name from the person columns, and only when person_surname is non-empty.
            if (Data["record_type"].ToString() == "3")
            {
                if (Data["record_name"].ToString() != "")
                {
                    // Measuring with bounds.Width as the maximum width lets long text wrap; the
                    // returned height covers all wrapped lines, and the draw rectangle reuses it.
                    textSize = g.MeasureString(Data["record_name"].ToString(), BoldFont, bounds.Width);
                    textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                    g.DrawString(Data["record_name"].ToString(), BoldFont, new SolidBrush(Color.Black), textRect);
                    // The cast truncates the measured height, so a line measured at 14.7 moves top
                    // down by 14.
                    top += (int)textSize.Height;
                }
            }
            else
            {
                if (Data["person_surname"].ToString() != "")
                {
                    // The greeting is added in brackets only when it is non-empty and differs from
                    // the forename, so a greeting equal to the forename is not repeated. Title,
                    // forename and surname are joined with single spaces either way, which leaves
                    // a leading space when the title is empty.
                    if (Data["person_greeting"].ToString() != Data["person_forename"].ToString() && Data["person_greeting"].ToString() != "")
                    {
                        textSize = g.MeasureString(Data["person_title"].ToString() + ' ' + Data["person_forename"].ToString() + ' ' + Data["person_surname"].ToString() + ' ' + "(" + Data["person_greeting"].ToString() + ")", BoldFont, bounds.Width);
                        textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                        g.DrawString(Data["person_title"].ToString() + ' ' + Data["person_forename"].ToString() + ' ' + Data["person_surname"].ToString() + ' ' + "(" + Data["person_greeting"].ToString() + ")", BoldFont, new SolidBrush(Color.Black), textRect);
                    }
                    else
                    {
                        textSize = g.MeasureString(Data["person_title"].ToString() +' ' + Data["person_forename"].ToString() + ' ' + Data["person_surname"].ToString(), BoldFont, bounds.Width);
                        textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                        g.DrawString(Data["person_title"].ToString()+' ' + Data["person_forename"].ToString() + ' ' + Data["person_surname"].ToString(), BoldFont, new SolidBrush(Color.Black), textRect);
                    }
                    top += (int)textSize.Height;
                }
            }

            // The mail icon is drawn at the current top whether or not any address column has
            // text.
            im = Renlabex.Omega.Properties.Resources.mail;
            g.DrawImage(im, 0, top, 16, 16);

            if (Data["record_address_house"].ToString() != "")
            {
                textSize = g.MeasureString(Data["record_address_house"].ToString(), Font, bounds.Width);
                textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                g.DrawString(Data["record_address_house"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                top += (int)textSize.Height;
            }

            if (Data["record_address_1"].ToString() != "")
            {
                textSize = g.MeasureString(Data["record_address_1"].ToString(), Font, bounds.Width);
                textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                g.DrawString(Data["record_address_1"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                top += (int)textSize.Height;
            }
            if (Data["record_address_2"].ToString() != "")
            {
                textSize = g.MeasureString(Data["record_address_2"].ToString(), Font, bounds.Width);
                textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                g.DrawString(Data["record_address_2"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                top += (int)textSize.Height;
            }
            if (Data["record_address_town"].ToString() != "")
            {
                textSize = g.MeasureString(Data["record_address_town"].ToString(), Font, bounds.Width);
                textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                g.DrawString(Data["record_address_town"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                top += (int)textSize.Height;
            }
            if (Data["record_address_county"].ToString() != "")
            {
                textSize = g.MeasureString(Data["record_address_county"].ToString(), Font, bounds.Width);
                textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                g.DrawString(Data["record_address_county"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                top += (int)textSize.Height;
            }
            if (Data["record_address_country"].ToString() != "")
            {
                textSize = g.MeasureString(Data["record_address_country"].ToString(), Font, bounds.Width);
                textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                g.DrawString(Data["record_address_country"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                top += (int)textSize.Height;
            }
            if (Data["record_address_postcode"].ToString() != "")
            {
                textSize = g.MeasureString(Data["record_address_postcode"].ToString(), Font, bounds.Width);
                textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                g.DrawString(Data["record_address_postcode"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                top += (int)textSize.Height;
            }

            // The phone line appears for every record type, while the mobile and email lines below
            // appear only when record_type is "1".
            if (Data["record_phone"].ToString() != "")
            {
                im = Renlabex.Omega.Properties.Resources.telephone;
                g.DrawImage(im, 0, top, 16, 16);

                textSize = g.MeasureString(Data["record_phone"].ToString(), Font, bounds.Width);
                textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                g.DrawString(Data["record_phone"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                top += (int)textSize.Height;
            }
            if (Data["record_type"].ToString() == "1")
            {
                if (Data["person_phone_mobile"].ToString() != "")
                {
                    im = Renlabex.Omega.Properties.Resources.mobilephone_16_plain;
                    g.DrawImage(im, 0, top, 16, 16);

                    textSize = g.MeasureString(Data["person_phone_mobile"].ToString(), Font, bounds.Width);
                    textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                    g.DrawString(Data["person_phone_mobile"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                    top += (int)textSize.Height;
                }
            }
            if (Data["record_type"].ToString() == "1")
            {
                if (Data["record_email"].ToString() != "")
                {
                    // Email lines use the workplace_16_plain icon rather than the mail icon used
                    // for the address.
                    im = Renlabex.Omega.Properties.Resources.workplace_16_plain;
                    g.DrawImage(im, 0, top, 16, 16);

                    textSize = g.MeasureString(Data["record_email"].ToString(), Font, bounds.Width);
                    textRect = new RectangleF(indent, top, textSize.Width, textSize.Height);

                    g.DrawString(Data["record_email"].ToString(), Font, new SolidBrush(Color.Black), textRect);
                    top += (int)textSize.Height;
                }
            }
            // Returns the height consumed rather than the final y. For example, with bounds.Top
            // 100, a name line of 15 and two address lines of 13 each, top ends at 141 and 41 is
            // returned.
            return top - bounds.Top;
        }
    }
}
