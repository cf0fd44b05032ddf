/*
 * Rollover states for button drawing, and Denominations with All as zero.
 */
using System.Windows.Forms;
using Renlabex.Controls;

namespace Renlabex.Controls {
    public enum RollOverStatus { Up = 0, Over = 1, Down = 2 }
}

namespace Renlabex.Omega.Controls {

    public enum Denominations { All = 0, PCI = 1, COI = 2 }
}
