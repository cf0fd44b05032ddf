/*
 * Draws a stacked list of short notices, each row showing a 16×16 icon chosen by its type beside a
 * bold dark red message. Callers reset the list with ClearInformation and then append entries with
 * AddInformation, which resizes the control to fit and asks for a repaint. OnPaint walks the list
 * twice: first to pick the background colour, then to draw the rows. Resizing also triggers a
 * repaint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Renlabex.Omega.Membership.Controls
{
    public partial class ImportantMemberInfo : UserControl
    {
        /// <summary>
        /// Stays null until ClearInformation runs, so AddInformation must not be called before it.
        /// </summary>
        List<InformationDetail> informationDetails;

        public ImportantMemberInfo()
        {
            InitializeComponent();

            // With UserPaint and AllPaintingInWmPaint, the separate background erase is skipped
            // and OnPaint draws everything; double buffering avoids flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.DoubleBuffered = true;
            // The border and fill depend on Width and Height, so any size change must repaint.
            this.Resize += new EventHandler(ImportantMemberInfo_Resize);
        }

        void ImportantMemberInfo_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        public struct InformationDetail
        {
            string message;
            public string Message
            {
                get { return message; }
                set { message = value; }
            }


            InformationType informationType;
            public InformationType Type
            {
                get { return informationType; }
                set { informationType = value; }
            }

        }

        /// <summary>
        /// Replaces the list rather than emptying it. Height is left unchanged until the next
        /// AddInformation.
        /// </summary>
        public void ClearInformation()
        {
            informationDetails = new List<InformationDetail>();
            informationDetails.Clear();
            Invalidate();
        }

        public void AddInformation(InformationDetail informationDetail)
        {
            informationDetails.Add(informationDetail);

            // For example, three entries give 20*3+5 = 65 pixels: rows start at Y 4, 24 and 44,
            // plus a margin.
            Height = 20 * informationDetails.Count + 5;

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Skips painting in the designer, where the list is never filled.
            if (DesignMode) return;

            if (informationDetails == null) return;

            int X = 5;
            int Y = 4;

            e.Graphics.Clear(Color.WhiteSmoke);


            // See if we have an inactive notification...

            bool hasInactiveNote = false;

            // This pass only records whether any entry is Inactive; its icon choice is not drawn.
            foreach (InformationDetail infomationDetail in informationDetails)
            {
                InformationDetail infomationLine = infomationDetail;
                Image icon = null;

                switch (infomationLine.Type)
                {
                    case InformationType.Inactive:
                        icon = Properties.Resources.warning_16_shadow;
                        hasInactiveNote = true;
                        break;
                    case InformationType.EnvelopeButNotGiftAider:
                        icon = Properties.Resources.find_plain_16;
                        break;
                    case InformationType.Birthday:
                        icon = Properties.Resources.drink_red_shadow_16;
                        break;

                }
            }

            Color backColour;
            // A single Inactive entry turns the whole control pink, whatever other entries it
            // holds.
            if (hasInactiveNote) backColour = Color.Pink; else backColour = Color.Cornsilk;

            SolidBrush backBrush = new SolidBrush(backColour);


            // Draw Background
            e.Graphics.DrawRectangle(new Pen(ControlPaint.Dark(backColour)), 0, 0, Width - 2, Height - 1);
            // The border is drawn one pixel inside the right edge, and the fill is inset one pixel
            // inside the border.
            e.Graphics.FillRectangle(backBrush, 1, 1, Width - 3, Height - 2);

            foreach (InformationDetail infomationDetail in informationDetails)
            {
                InformationDetail infomationLine = infomationDetail;
                // X resets for each row while Y carries over, so rows stack vertically.
                X = 5;

                Image icon = null;

                switch (infomationLine.Type)
                {
                    case InformationType.Inactive:
                        icon = Properties.Resources.warning_16_shadow;
                        break;
                    case InformationType.EnvelopeButNotGiftAider:
                        icon = Properties.Resources.find_plain_16;
                        break;
                    case InformationType.Birthday:
                        icon = Properties.Resources.drink_red_shadow_16;
                        break;
                }



                Font infoFont = new Font("Arial", 10, FontStyle.Bold);
                SolidBrush infoBrush = new SolidBrush(Color.DarkRed);

                e.Graphics.DrawImage(icon, X, Y, 16, 16);

                // The text starts at 29, leaving an 8-pixel gap after the 16-pixel icon drawn at X
                // 5.
                X += 24;

                e.Graphics.DrawString(infomationLine.Message, infoFont, infoBrush, X, Y);

                Y += 20;
            }

        }
    }
}
