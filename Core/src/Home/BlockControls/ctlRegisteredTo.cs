/*
 * Shows registration details in a block control: the constructor reads four database settings
 * once, if a connection exists, and each paint draws them as stacked text lines, putting
 * placeholder text in for empty values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;


namespace Renlabex.Omega.Home.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
    public partial class ctlRegisteredTo : BlockControl
    {
        private string regTo;
        private string regAddress;
        private string charityNumber;
        private string version;

        public ctlRegisteredTo()
        {
            InitializeComponent();

            // Without a connection the fields stay null, so OnPaint shows the placeholders for the
            // first three.
            if (!Managers.Connected)
                return;

            regTo = SettingManager.ReturnDbSetting("RegTo", "");
            regAddress = SettingManager.ReturnDbSetting("RegAddress", "");
            charityNumber = SettingManager.ReturnDbSetting("CharityNumber", "");
            version = SettingManager.ReturnDbSetting("Denomination", "");
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            Font drawFont = new Font("Arial", 11, FontStyle.Bold);
            int heightOffset = 40;

            // The placeholder is stored back into the field, so the field keeps it for later
            // paints.
            if (String.IsNullOrEmpty(regTo))
            {
                regTo = "Church Name: Unknown";
            }
            g.DrawString(regTo, drawFont, new SolidBrush(Color.Maroon), 15, heightOffset);
            heightOffset += 25;

            drawFont = new Font("Arial", 9, FontStyle.Bold);

            if (String.IsNullOrEmpty(regAddress))
            {
                regAddress = "Address: Unknown";
            }
            g.DrawString(regAddress, drawFont, new SolidBrush(Color.Black), 15, heightOffset);

            // Leaves 60 pixels below the address, so the charity line starts at y 125 (40 + 25 +
            // 60).
            heightOffset += 60;

            if (String.IsNullOrEmpty(charityNumber))
            {
                charityNumber = "Unknown";
            }

            g.DrawString("Charity Number: " + charityNumber, drawFont, new SolidBrush(Color.Black), 15, heightOffset);

            heightOffset += 20;

            // Drawn at y 145 with no placeholder, so an empty or missing setting shows only the
            // label.
            g.DrawString("Omega Version: " + version, drawFont, new SolidBrush(Color.Black), 15, heightOffset);

        }
    }
}
